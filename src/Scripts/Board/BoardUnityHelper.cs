/*
 * Exposes an Inspector-assigned EntityContainer Transform for other code to read.
 */
using UnityEngine;

public class BoardUnityHelper : MonoBehaviour {	
	public Transform EntityContainer;
}
