/*
 * View that holds the map's scroll content RectTransform and re-raises each scroll change as an
 * event carrying only the X delta.
 */
using System;
using strange.extensions.mediation.impl;
using UnityEngine;

public class MapView : View
{

	[SerializeField]
	public RectTransform Content;

	public event Action<float> OnUpdateMapPosition = delegate { };

    public void CreateEpisodeHolder(int amount)
    {
            
    }

    public void DispatchOnUpdateMapPosition(Vector2 delta)
	{
		OnUpdateMapPosition(delta.x);
	}
}
