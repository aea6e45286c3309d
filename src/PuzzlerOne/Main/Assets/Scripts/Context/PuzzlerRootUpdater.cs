using UnityEngine;

// Runs the app-wide systems that are not MonoBehaviours once a frame.
public class PuzzlerRootUpdater : MonoBehaviour
{
	[Inject]
	public INetworkHandler NetworkHandler { get; set; }

	[Inject]
	public SoundEntitySystem SoundEntitySystem { get; set; }

	[Inject]
	public ButtonInputSystem ButtonInputSystem { get; set; }

	[Inject]
	public LivesManager LivesManager { get; set; }

	private void Update()
	{
		NetworkHandler.Update();
		SoundEntitySystem.Update(Time.deltaTime);
		ButtonInputSystem.Update(Time.deltaTime);
		LivesManager.Update();
	}
}
