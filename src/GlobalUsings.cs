// Namespaces whose types their users name without importing them.
global using Com.Cytavik.Puzzler.Runtime;
global using Casual.GameServices.Facebook.Commands;
global using Match3.Candy.Features.Refill.DataModel;
global using Match3.Candy.Features.Refill.Visualizer;
global using Pz.Contexts.GameDataContext.Data.Local;
global using Pz.Contexts.GameDataContext.Signals;
global using Pz.UI.HardCurrencyShop;
