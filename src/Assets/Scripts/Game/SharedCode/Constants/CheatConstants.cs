/// <summary>
/// Global flags that switch debug behaviour; every flag starts false except AlwaysShowTutorials,
/// which starts true.
/// </summary>
public static class CheatConstants
{
	public static bool IllegalMovementsEnabled = false;
	public static bool FreeBoosters = false;
	public static bool DestroyPieceOnTap = false;
	public static bool DisableGoodMoveFloater = false;
	public static bool DisableMapAvatarBinding = false;
	public static bool AlwaysShowTutorials = true;
}
