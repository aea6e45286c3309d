using System;
using System.IO;
using Core;
using strange.extensions.context.impl;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[Collection("Contexts")]
public class StartTests
{
	[Fact]
	public void RootSceneStartsTheRootContextAndItsStartupSequence()
	{
		PlayerLoop.Reset();
		Context.firstContext = null;
		// A fresh app: the singletons of an app started by an earlier test go with its objects.
		foreach (Type type in new[] { typeof(PuzzlerRootContext), typeof(PuzzlerRootContextView), typeof(GameStatesManager) })
			type.GetField("_instance", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
		TextWriter console = Console.Error;
		var log = new StringWriter();
		Console.SetError(log);
		try
		{
			Scenes.Register();
			SceneManager.LoadSceneAsync("Root");
			Program.Run(0.5f);
		}
		finally
		{
			Console.SetError(console);
		}

		Assert.Same(PuzzlerRootContext.Instance, Context.firstContext);
		Assert.Contains("Startup command: ConnectToServerCommand", log.ToString());
		Assert.True(Modularity.Initialized);
		Assert.Equal(Com.Cytavik.Puzzler.Runtime.GameStates.Root, GameStatesManager.GetInstance().currentState);
	}
}
