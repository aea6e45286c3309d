/*
 * Four string constants for UI attachments, each equal to its field name.
 */
using System;

public class UIAttachments
{
    public const String HCPanel = "HCPanel";
    public const String Background = "Background";
    public const String Character = "Character";
    public const String StarsBar = "StarsBar";
}
