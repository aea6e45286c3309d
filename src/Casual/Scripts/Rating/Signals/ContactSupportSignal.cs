using strange.extensions.signal.impl;

/// <summary>
/// The player asked to contact the support (thanks-for-voting dialog).
/// </summary>
public class ContactSupportSignal : Signal
{
}
