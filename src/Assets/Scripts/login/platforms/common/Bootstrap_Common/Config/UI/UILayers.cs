using UnityEngine;
using System;

/// <summary>
/// Layer names for windows. InitCasualUICommand adds only Floaters and Dialogs. The Score and Bank
/// values differ from their field names.
/// </summary>
public class UILayers {
    /// <summary>
    /// Layer for Score Window
    /// </summary>
    public const String Score = "ScoreFloaters";
    /// <summary>
    /// Layer for floater window
    /// </summary>
    public const String Floaters = "Floaters";
    /// <summary>
    /// Layer for tutorial window
    /// </summary>
    public const String Tutorial = "Tutorial";
    /// <summary>
    /// Layer for dialog window
    /// </summary>
    public const String Dialogs = "Dialogs";
    /// <summary>
    /// Layer for notification window
    /// </summary>
    public const String Notifications = "Notifications";
	/// <summary>
	/// Layer for bank floaters
	/// </summary>
	public const String Bank = "BankFloaters";

	/// <summary>
	/// Layer for the loading animation and black background
	/// </summary>
	public const String Loading = "Loading";
}
