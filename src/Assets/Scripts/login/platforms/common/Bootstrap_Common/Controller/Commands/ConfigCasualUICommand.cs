/*
 * Startup command that configures the UI manager. It hooks window-created and window-destroyed
 * listeners, which play a window's open and close sounds through an injected signal. It then
 * registers a WindowDesc for every floater and dialog named in UIDescriptor. Two helpers set the
 * shared defaults for dialogs (Dialogs layer, close button, blocker, pop animation, size and
 * aspect ratios) and for floaters (Floaters layer, no close button, top animation). AddDescriptors
 * then sets content, template, close button and buttons per window. All of it works on the
 * CasualUIManager.Instance that InitCasualUICommand initialises and gives its Floaters and Dialogs
 * layers.
 */
using Opencoding.CommandHandlerSystem;
using Com.ElroRia.CasualUI;
using strange.extensions.context.api;
using UnityEngine.EventSystems;
using UnityEngine;
 
public class ConfigCasualUICommand : BaseStartupCommand
{
	/// <summary>
	/// Injected through the StrangeIoC [Inject] attribute and used by both window listeners. If it
	/// is still null when a window with a sound opens or closes, the Dispatch call throws a
	/// NullReferenceException.
	/// </summary>
	[Inject]
	public PlaySoundEffectSignal PlaySoundEffectSignal { get; set; }

    public override void Execute()
    {
		Name = "ConfigCasualUICommand";
		base.Execute();

		// Only registers the callbacks; no window is created here. The callbacks fire later, for
		// every window the manager creates or destroys.
		CasualUIManager.Instance.AddOnWindowCreatedListener(OnWindowCreated);
		CasualUIManager.Instance.AddOnWindowDestroyedListener(OnWindowDestroyed);

        // Descriptors are added after the listeners, so every window these descriptors produce
        // already has its sounds hooked.
        AddDescriptors();
    }

	/// <summary>
	/// Plays the window's open sound when one is given. Each link, dialogVo, then propertiesVO,
	/// then OpenSound, is checked, so windows opened without properties or with an empty sound name
	/// stay silent. For example, a PurchaseBoosterDialogVO yields "UI_MenuOpen", so a
	/// PlaySoundVo("UI_MenuOpen", 0.0f, false) is dispatched.
	/// </summary>
	private void OnWindowCreated(IWindow window, IWindowContainer windowContainer, WindowDesc windowDesc, OpenDialogVO dialogVo)
	{
		if(dialogVo != null && dialogVo.propertiesVO != null && !string.IsNullOrEmpty(dialogVo.propertiesVO.OpenSound))
		{
			PlaySoundEffectSignal.Dispatch(new PlaySoundVo(dialogVo.propertiesVO.OpenSound, 0.0f, false));
		}
	}

	/// <summary>
	/// Counterpart of OnWindowCreated, reading CloseSound straight from the properties object. Null
	/// properties or an empty name dispatch nothing; a PurchaseBoosterDialogVO gives
	/// "UI_MenuClose".
	/// </summary>
	private void OnWindowDestroyed(IUIPropertiesVO propertiesVo)
	{
		if(propertiesVo != null && !string.IsNullOrEmpty(propertiesVo.CloseSound))
		{
			PlaySoundEffectSignal.Dispatch(new PlaySoundVo(propertiesVo.CloseSound, 0.0f, false));
		}
	}

    /// <summary>
    /// Registers 25 descriptors, one for each UIDescriptor constant, with a repeating pattern:
    /// create the descriptor (usually through a helper), set content and template, attach a new
    /// ActionDesc per button, then call AddDescriptor. The desc, dialogDesc and actionDesc
    /// variables are reassigned to a new instance for each window and each button rather than
    /// modified after being handed over.
    /// </summary>
    void AddDescriptors()
    {
		// Objective floater: Floaters layer, no close button, AppearTopAuto trigger, and a blocker
		// because showBlocker is true.
		var desc = CreateFloaterDescriptor(UIDescriptor.ObjectiveFloater, UITemplate.ObjectiveFloater, true);
		desc.SetContentFromPrefabPath(UIContent.ObjectiveFloaterMessage, WindowDesc.WindowOrientation.Both);
		CasualUIManager.Instance.AddDescriptor(desc);

		ActionDesc actionDesc;
		WindowDesc dialogDesc;
		
		// Last hurrah floater
		dialogDesc = new WindowDesc(UIDescriptor.LastHurrahFloater, false);
		// Built inline rather than through CreateFloaterDescriptor. It differs from that helper's
		// result in the ImageFloater template, the AppearDisappearPopAuto trigger instead of
		// AppearTopAuto, and ShowBlocker false.
		dialogDesc.LayerName = UILayers.Floaters;
		dialogDesc.EnableCloseButton = false;
		dialogDesc.SetTemplateName(UITemplate.ImageFloater, WindowDesc.WindowOrientation.Both);
		dialogDesc.AddAnimationTriggerName(UIAnimations.AppearDisappearPopAuto, WindowDesc.WindowOrientation.Both);
		dialogDesc.ShowBlocker = false;

		dialogDesc.SetContentFromPrefabPath(UIContent.LastHurrahImage, WindowDesc.WindowOrientation.Both);
		CasualUIManager.Instance.AddDescriptor(dialogDesc);

		// Out of moves
		desc = CreateFloaterDescriptor(UIDescriptor.OutOfMovesFloater, UITemplate.OutOfMovesFloater, true);
		// Same setup as the objective floater, including the blocker, but with its own template
		// and content.
		desc.SetContentFromPrefabPath(UIContent.OutOfMovesFloaterMessage, WindowDesc.WindowOrientation.Both);
		CasualUIManager.Instance.AddDescriptor(desc);

		// Shuffle floater
		dialogDesc = new WindowDesc(UIDescriptor.ShuffleFloater, false);
		// Configured exactly like the last hurrah floater; only the name and content image differ.
		dialogDesc.LayerName = UILayers.Floaters;
		dialogDesc.EnableCloseButton = false;
		dialogDesc.SetTemplateName(UITemplate.ImageFloater, WindowDesc.WindowOrientation.Both);
		dialogDesc.AddAnimationTriggerName(UIAnimations.AppearDisappearPopAuto, WindowDesc.WindowOrientation.Both);
		dialogDesc.ShowBlocker = false;

		dialogDesc.SetContentFromPrefabPath(UIContent.ShuffleImage, WindowDesc.WindowOrientation.Both);
		CasualUIManager.Instance.AddDescriptor(dialogDesc);

		//Welcome screen
		desc = CreateDialogDescriptor(UIDescriptor.WelcomeScreenDialog);
		// The welcome screen swaps the helper's GenericDialog template for its own and turns off
		// the close button. The Play and FacebookConnect buttons below are the only actions it
		// defines.
		desc.SetContentFromPrefabPath(UIContent.WelcomeScreenDialog, WindowDesc.WindowOrientation.Both);
		desc.SetTemplateName(UITemplate.WelcomeScreenDialog, WindowDesc.WindowOrientation.Both);
		desc.EnableCloseButton = false;

		actionDesc = new ActionDesc();
		actionDesc.Name = UIActions.Play;
		actionDesc.TemplateName = UITemplate.WelcomePlayButton;
		// "UI_Generic" is set on most buttons. The buttons of the FacebookFriends, connection, get
		// lives, app rating and thanks dialogs leave Sound unset.
		actionDesc.Sound = "UI_Generic";
		desc.AddAction(actionDesc);

		actionDesc = new ActionDesc();
		actionDesc.Name = UIActions.FacebookConnect;
		actionDesc.TemplateName = UITemplate.WelcomeFacebookButton;
		actionDesc.Sound = "UI_Generic";
		desc.AddAction(actionDesc);

		CasualUIManager.Instance.AddDescriptor(desc);

		//Start Window        
		desc = CreateDialogDescriptor(UIDescriptor.StartDialog);
		desc.SetContentFromPrefabPath(UIContent.StartDialog, WindowDesc.WindowOrientation.Both);
		// HighscoreDialog is the frame shared by the start, lose and win dialogs.
		desc.SetTemplateName(UITemplate.HighscoreDialog, WindowDesc.WindowOrientation.Both);

		actionDesc = new ActionDesc();
		actionDesc.Name = UIActions.Play;
		actionDesc.TemplateName = UITemplate.GreenButton;
		actionDesc.Sound = "UI_Generic";
		desc.AddAction(actionDesc);

		CasualUIManager.Instance.AddDescriptor(desc);

		// Shop window
		desc = CreateDialogDescriptor(UIDescriptor.ShopDialog);
		// The shop defines no buttons, so the helper's close button is its only control set here.
		// The booster multipack and starter package dialogs follow the same pattern.
		desc.SetContentFromPrefabPath(UIContent.ShopScroll, WindowDesc.WindowOrientation.Both);
		desc.SetTemplateName(UITemplate.SmallDialog, WindowDesc.WindowOrientation.Both);

		CasualUIManager.Instance.AddDescriptor(desc);

		// Purchase window
		desc = CreateDialogDescriptor(UIDescriptor.PurchaseDialog);
		// Like the error and reward dialogs: SmallDialog frame with a single green Continue
		// button.
		desc.SetTemplateName(UITemplate.SmallDialog, WindowDesc.WindowOrientation.Both);
		desc.SetContentFromPrefabPath(UIContent.PurchaseDialog, WindowDesc.WindowOrientation.Both);
		actionDesc = new ActionDesc();
		actionDesc.Name = UIActions.Continue;
		actionDesc.TemplateName = UITemplate.GreenButton;
		actionDesc.Sound = "UI_Generic";
		desc.AddAction(actionDesc);
		CasualUIManager.Instance.AddDescriptor(desc);

		// Tutorial window
		desc = CreateDialogDescriptor(UIDescriptor.TutorialDialog);
		// The tutorial has no close button, so its single Play button is the only action defined
		// for it.
		desc.EnableCloseButton = false;
		desc.SetTemplateName(UITemplate.TutorialDialog, WindowDesc.WindowOrientation.Both);
		desc.SetContentFromPrefabPath(UIContent.TutorialDialog, WindowDesc.WindowOrientation.Both);

		actionDesc = new ActionDesc();
		actionDesc.Name = UIActions.Play;
		actionDesc.TemplateName = UITemplate.GreenButton;
		actionDesc.Sound = "UI_Generic";
		desc.AddAction(actionDesc);

		CasualUIManager.Instance.AddDescriptor(desc);

		// Error window
		desc = CreateDialogDescriptor(UIDescriptor.ErrorDialog);
		// The error dialog keeps the helper's close button and adds Continue.
		desc.SetTemplateName(UITemplate.SmallDialog, WindowDesc.WindowOrientation.Both);
		desc.SetContentFromPrefabPath(UIContent.ErrorDialog, WindowDesc.WindowOrientation.Both);

		actionDesc = new ActionDesc();
		actionDesc.Name = UIActions.Continue;
		actionDesc.TemplateName = UITemplate.GreenButton;
		actionDesc.Sound = "UI_Generic";
		desc.AddAction(actionDesc);
		CasualUIManager.Instance.AddDescriptor(desc);

		// Update window
		desc = CreateDialogDescriptor(UIDescriptor.UpdateDialog);
		// The close button is disabled, so Update is the only action this dialog defines.
		desc.EnableCloseButton = false;
		desc.SetTemplateName(UITemplate.SmallDialog, WindowDesc.WindowOrientation.Both);
		desc.SetContentFromPrefabPath(UIContent.UpdateDialog, WindowDesc.WindowOrientation.Both);

		actionDesc = new ActionDesc();
		actionDesc.Name = UIActions.Update;
		actionDesc.TemplateName = UITemplate.GreenButton;
		actionDesc.Sound = "UI_Generic";
		desc.AddAction(actionDesc);
		CasualUIManager.Instance.AddDescriptor(desc);
		
		// Lose window        
		desc = CreateDialogDescriptor(UIDescriptor.LoseDialog);        
		// The lose dialog offers TryAgain on a green button.
		desc.SetContentFromPrefabPath(UIContent.LoseDialog, WindowDesc.WindowOrientation.Both);
		desc.SetTemplateName(UITemplate.HighscoreDialog, WindowDesc.WindowOrientation.Both);

		actionDesc = new ActionDesc();
		actionDesc.Name = UIActions.TryAgain;
		actionDesc.TemplateName = UITemplate.GreenButton;
		actionDesc.Sound = "UI_Generic";
		desc.AddAction(actionDesc);

		CasualUIManager.Instance.AddDescriptor(desc);

		// Win window
		desc = CreateDialogDescriptor(UIDescriptor.WinDialog);
		// Two buttons: Share on a blue template, then Next on a green one.
		desc.SetContentFromPrefabPath(UIContent.WinDialog, WindowDesc.WindowOrientation.Both);
		desc.SetTemplateName(UITemplate.HighscoreDialog, WindowDesc.WindowOrientation.Both);

		actionDesc = new ActionDesc();
		actionDesc.Name = UIActions.FacebookShare;
		actionDesc.TemplateName = UITemplate.BlueButton;
		actionDesc.Sound = "UI_Generic";
		desc.AddAction(actionDesc);

		actionDesc = new ActionDesc();
		actionDesc.Name = UIActions.Next;
		actionDesc.TemplateName = UITemplate.GreenButton;
		actionDesc.Sound = "UI_Generic";
		desc.AddAction(actionDesc);

		CasualUIManager.Instance.AddDescriptor(desc);

		// Settings window
		desc = CreateDialogDescriptor(UIDescriptor.SettingsDialog);
		// Four buttons in total. MusicToggle, SoundToggle and FacebookConnect share the
		// IconButtonBlue template; CloseApp uses CloseAppButton.
		desc.SetContentFromPrefabPath(UIContent.SettingsDialog, WindowDesc.WindowOrientation.Both);
		desc.SetTemplateName(UITemplate.SmallDialog, WindowDesc.WindowOrientation.Both);

		actionDesc = new ActionDesc();
		// Text is set to an empty string explicitly here and in the close app dialog; other
		// actions leave Text at its default.
		actionDesc.Text = string.Empty;
		actionDesc.Name = UIActions.MusicToggle;
		actionDesc.TemplateName = UITemplate.IconButtonBlue;
		actionDesc.Sound = "UI_Generic";
		desc.AddAction(actionDesc);

		actionDesc = new ActionDesc();
		actionDesc.Text = string.Empty;
		actionDesc.Name = UIActions.SoundToggle;
		actionDesc.TemplateName = UITemplate.IconButtonBlue;
		actionDesc.Sound = "UI_Generic";
		desc.AddAction(actionDesc);

		actionDesc = new ActionDesc();
		actionDesc.Text = string.Empty;
		actionDesc.Name = UIActions.FacebookConnect;
		actionDesc.TemplateName = UITemplate.IconButtonBlue;
		actionDesc.Sound = "UI_Generic";
		desc.AddAction(actionDesc);

		actionDesc = new ActionDesc();
		actionDesc.Text = string.Empty;
		actionDesc.Name = UIActions.CloseApp;
		actionDesc.TemplateName = UITemplate.CloseAppButton;
		actionDesc.Sound = "UI_Generic";
		desc.AddAction(actionDesc);

		CasualUIManager.Instance.AddDescriptor(desc);

		// Close App window
		desc = CreateDialogDescriptor(UIDescriptor.CloseAppDialog);
		// Confirmation with CloseApp on blue and Back on green, both with empty text.
		desc.SetContentFromPrefabPath(UIContent.CloseAppDialog, WindowDesc.WindowOrientation.Both);
		desc.SetTemplateName(UITemplate.SmallDialog, WindowDesc.WindowOrientation.Both);

		actionDesc = new ActionDesc();
		actionDesc.Text = string.Empty;
		actionDesc.Name = UIActions.CloseApp;
		actionDesc.TemplateName = UITemplate.BlueButton;
		actionDesc.Sound = "UI_Generic";
		desc.AddAction(actionDesc);

		actionDesc = new ActionDesc();
		actionDesc.Text = string.Empty;
		actionDesc.Name = UIActions.Back;
		actionDesc.TemplateName = UITemplate.GreenButton;
		actionDesc.Sound = "UI_Generic";
		desc.AddAction(actionDesc);

		CasualUIManager.Instance.AddDescriptor(desc);

		// Facebook friends window
		desc = CreateDialogDescriptor(UIDescriptor.FacebookFriends);
		desc.SetContentFromPrefabPath(UIContent.FacebookFriends, WindowDesc.WindowOrientation.Both);
		// FriendSelectorDialog frame. Send is a green button and SelectAll uses the
		// ActionShareToggle template; neither has a sound.
		desc.SetTemplateName(UITemplate.FriendSelectorDialog, WindowDesc.WindowOrientation.Both);

		actionDesc = new ActionDesc();
		actionDesc.Name = UIActions.Send;
		actionDesc.TemplateName = UITemplate.GreenButton;
		desc.AddAction(actionDesc);

		actionDesc = new ActionDesc();
		actionDesc.Name = UIActions.SelectAll;
		actionDesc.TemplateName = UITemplate.ActionShareToggle;
		desc.AddAction(actionDesc);

		CasualUIManager.Instance.AddDescriptor(desc);

		// No FB Connection window
		desc = CreateDialogDescriptor(UIDescriptor.NO_FACEBOOK_CONNECTION);
		// Three buttons: Connect on BlueConnectButton, then Continue and TryAgain, which both use
		// GreenButton.
		desc.SetContentFromPrefabPath(UIContent.FacebookConnectionDialog, WindowDesc.WindowOrientation.Both);
		desc.SetTemplateName(UITemplate.SmallDialog, WindowDesc.WindowOrientation.Both);

		actionDesc = new ActionDesc();
		actionDesc.Name = UIActions.Connect;
		actionDesc.TemplateName = UITemplate.BlueConnectButton;
		desc.AddAction(actionDesc);

		actionDesc = new ActionDesc();
		actionDesc.Name = UIActions.Continue;
		actionDesc.TemplateName = UITemplate.GreenButton;
		desc.AddAction(actionDesc);

		actionDesc = new ActionDesc();
		actionDesc.Name = UIActions.TryAgain;
		actionDesc.TemplateName = UITemplate.GreenButton;
		desc.AddAction(actionDesc);

		CasualUIManager.Instance.AddDescriptor(desc);

		// No Server Connection window
		desc = CreateDialogDescriptor(UIDescriptor.NO_SERVER_CONNECTION);
		// The button name is "Reconnect", the value of UIActions.ReconnectButtonId.
		desc.SetContentFromPrefabPath(UIContent.ConnectionLostDialog, WindowDesc.WindowOrientation.Both);
		desc.SetTemplateName(UITemplate.SmallDialog, WindowDesc.WindowOrientation.Both);

		actionDesc = new ActionDesc();
		actionDesc.Name = UIActions.ReconnectButtonId;
		actionDesc.TemplateName = UITemplate.GreenButton;
		desc.AddAction(actionDesc);

		CasualUIManager.Instance.AddDescriptor(desc);
		
		// Get lives window
		desc = CreateDialogDescriptor(UIDescriptor.GET_LIVES);
		desc.SetContentFromPrefabPath(UIContent.GetLivesDialog, WindowDesc.WindowOrientation.Both);
		desc.SetTemplateName(UITemplate.SmallDialog, WindowDesc.WindowOrientation.Both);
		
		// Only this descriptor sets ContentAndActionsSpacing; every other one keeps the WindowDesc
		// default.
		desc.ContentAndActionsSpacing = 0.035f;

		actionDesc = new ActionDesc();
		actionDesc.Name = UIActions.Ask;
		actionDesc.TemplateName = UITemplate.BlueButton;
		desc.AddAction(actionDesc);

		actionDesc = new ActionDesc();
		actionDesc.Name = UIActions.Buy;
		// Buy is the only action using the ActionBuyButton template; Ask beside it uses
		// BlueButton.
		actionDesc.TemplateName = UITemplate.ActionBuyButton;
		desc.AddAction(actionDesc);

		CasualUIManager.Instance.AddDescriptor(desc);

		// Cross promotion
		desc = CreateDialogDescriptor(UIDescriptor.CROSS_PROMOTION);
		// Cross promotion offers a single Play button with the generic sound.
		desc.SetContentFromPrefabPath(UIContent.CrossPromotionDialog, WindowDesc.WindowOrientation.Both);
		desc.SetTemplateName(UITemplate.SmallDialog, WindowDesc.WindowOrientation.Both);

		actionDesc = new ActionDesc();
		actionDesc.Name = UIActions.Play;
		actionDesc.TemplateName = UITemplate.GreenButton;
		actionDesc.Sound = "UI_Generic";
		desc.AddAction(actionDesc);

		CasualUIManager.Instance.AddDescriptor(desc);
		
		// RewardDialog
		desc = CreateDialogDescriptor(UIDescriptor.RewardDialog);
		// The reward dialog confirms with Continue on a green button.
		desc.SetContentFromPrefabPath(UIContent.RewardDialog, WindowDesc.WindowOrientation.Both);
		desc.SetTemplateName(UITemplate.SmallDialog, WindowDesc.WindowOrientation.Both);

		actionDesc = new ActionDesc();
		actionDesc.Name = UIActions.Continue;
		actionDesc.TemplateName = UITemplate.GreenButton;
		actionDesc.Sound = "UI_Generic";
		desc.AddAction(actionDesc);

		CasualUIManager.Instance.AddDescriptor(desc);

		// Suggest app rating dialog
		desc = CreateDialogDescriptor(UIDescriptor.SUGGEST_APP_RATING);
		desc.SetContentFromPrefabPath(UIContent.SuggestAppRatingDialog, WindowDesc.WindowOrientation.Both);
		// GenericDialog is already the helper's default template. This dialog therefore keeps the
		// generic frame, while most other dialogs switch to SmallDialog.
		desc.SetTemplateName(UITemplate.GenericDialog, WindowDesc.WindowOrientation.Both);

		actionDesc = new ActionDesc();
		actionDesc.Name = UIActions.Send;
		actionDesc.TemplateName = UITemplate.GreenButton;
		desc.AddAction(actionDesc);

		CasualUIManager.Instance.AddDescriptor(desc);

		// Thanks for voting dialog
		desc = CreateDialogDescriptor(UIDescriptor.THANKS_FOR_VOTING);
		// The thanks dialog has one green Confirm button without a sound.
		desc.SetContentFromPrefabPath(UIContent.ThanksForVotingDialog, WindowDesc.WindowOrientation.Both);
		desc.SetTemplateName(UITemplate.SmallDialog, WindowDesc.WindowOrientation.Both);

		actionDesc = new ActionDesc();
		actionDesc.Name = UIActions.Confirm;
		actionDesc.TemplateName = UITemplate.GreenButton;
		desc.AddAction(actionDesc);
		
		CasualUIManager.Instance.AddDescriptor(desc);

		// Booster Purchase Multipack window
		desc = CreateDialogDescriptor(UIDescriptor.BOOSTER_PURCHASE_MULTIPACKAGE);
		// No buttons are added, so the window has only the helper's defaults plus its content.
		desc.SetContentFromPrefabPath(UIContent.BoosterPurchaseMultipackageDialog, WindowDesc.WindowOrientation.Both);
		desc.SetTemplateName(UITemplate.SmallDialog, WindowDesc.WindowOrientation.Both);
		
		CasualUIManager.Instance.AddDescriptor(desc);

        // Starter package window
		desc = CreateDialogDescriptor(UIDescriptor.OFFERS_STARTER_PACKAGE);
		desc.SetContentFromPrefabPath(UIContent.StarterPackageDialog, WindowDesc.WindowOrientation.Both);
		// SmallDialogStarterPackage is used by this dialog alone.
		desc.SetTemplateName(UITemplate.SmallDialogStarterPackage, WindowDesc.WindowOrientation.Both);

        CasualUIManager.Instance.AddDescriptor(desc);
	}

	/// <summary>
	/// Shared defaults for every dialog: Dialogs layer, close button on, GenericDialog frame,
	/// AppearPop trigger and blocker on. Callers change template, close button or actions after it
	/// returns, and the caller still has to call AddDescriptor.
	/// </summary>
	private WindowDesc CreateDialogDescriptor(string name)
	{
		var dialogDesc = new WindowDesc(name, false);
		dialogDesc.LayerName = UILayers.Dialogs;
		dialogDesc.EnableCloseButton = true;
		dialogDesc.SetTemplateName(UITemplate.GenericDialog, WindowDesc.WindowOrientation.Both);
		dialogDesc.AddAnimationTriggerName(UIAnimations.AppearPop, WindowDesc.WindowOrientation.Both);
		dialogDesc.ShowBlocker = true;

		// Size is one value for both orientations, while the aspect ratio is set separately: 0.65
		// for portrait and 1.7 for landscape.
		dialogDesc.SetSize(1, WindowDesc.WindowOrientation.Both);
		dialogDesc.SetAspectRatio(0.65f, WindowDesc.WindowOrientation.Portrait);
		dialogDesc.SetAspectRatio(1.7f, WindowDesc.WindowOrientation.Landscape);
		return dialogDesc;
	}

	/// <summary>
	/// Shared defaults for the floaters: Floaters layer, no close button, the caller's template for
	/// both orientations and the AppearTopAuto trigger. Unlike dialogs, no size or aspect ratio is
	/// set. Both callers pass showBlocker true.
	/// </summary>
	private WindowDesc CreateFloaterDescriptor(string name, string template, bool showBlocker)
	{
		var floaterDesc = new WindowDesc(name, false);
		floaterDesc.LayerName = UILayers.Floaters;
		floaterDesc.EnableCloseButton = false;
		floaterDesc.SetTemplateName(template, WindowDesc.WindowOrientation.Both);
		floaterDesc.AddAnimationTriggerName(UIAnimations.AppearTopAuto, WindowDesc.WindowOrientation.Both);
		floaterDesc.ShowBlocker = showBlocker;
		
		return floaterDesc;
	}
}
