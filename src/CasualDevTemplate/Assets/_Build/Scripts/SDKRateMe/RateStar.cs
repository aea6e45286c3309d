/*
 * Star toggle for a rating. A click turns on the stars below this star's index and turns off the
 * rest; for example, index 3 lights stars 0 to 2. _active makes OnStartClicked do nothing while
 * Activate is setting a toggle.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RateStar : MonoBehaviour
{
	[SerializeField]
	private int index = 0;

	[SerializeField]
	private List<RateStar> stars;

	private bool _active = true;
	
	public bool Activate
	{
		set
		{
			_active = false;
			gameObject.GetComponent<Toggle>().isOn = value;
			_active = true;
		}
	}

	public void OnStartClicked()
	{
		if (_active)
		{
			for (int i = 0; i < stars.Count; i++)
			{
				if (i < index)
				{
					stars[i].Activate = true;
				}
				else
				{
					stars[i].Activate = false;
				}
			}
		}
	}
}
