/*
 * Checks each frame for Escape, which Unity also reports for the Android back button, and opens
 * the close-app dialog window.
 */
using UnityEngine;
using Com.ElroRia.CasualUI;

public class ButtonInputSystem : IUpdatable
{

	public void Initialize()
	{
	}

	public void Destroy()
	{
	}

	public bool Disabled { get; set; }

	public void Update(float deltaTime)
	{
		if (Input.GetKeyDown(KeyCode.Escape)){
			CasualUIManager.Instance.CreateWindowFromDescriptor("CloseAppDialog", true);
		}
	}
}
