/*
 * Requests a profile texture by Facebook id or by name; the callback receives a string together
 * with the Texture2D.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IFacebookImageService
	{
		void RequestProfileImageForId(string facebookId, UnityAction<string, Texture2D> callback);

		void RequestProfileImageForName(string name, UnityAction<string, Texture2D> callback);
	}
}
