/*
 * Extension methods on PieceColorEnum that give each of the six piece colors a fill color, a
 * darker outline color and a skin name. Channels are written as 0–255 values divided by 255f,
 * which is the 0–1 range UnityEngine.Color expects, and the three-argument constructor leaves
 * alpha at 1. Any other enum value falls back to a white fill, a separate default outline and the
 * violet skin.
 */
using UnityEngine;
internal static class PieceColorMethods
{
    /// <summary>
    /// The same strings as BoardConstants.ColorSkins.
    /// </summary>
    const string Red = "red";
    const string Blue = "blue";
    const string Green = "green";
    const string Yellow = "yellow";
    const string Orange = "orange";
    const string Violet = "violet";

    public static Color GetUnityColor(this PieceColorEnum pieceColorEnum)
    {
        switch (pieceColorEnum)
        {
            case PieceColorEnum.Red:
                // For example, 240 / 255f ≈ 0.941 and 65 / 255f ≈ 0.255 for red's channels.
                return new Color(240 / 255f, 65 / 255f, 65 / 255f);
            case PieceColorEnum.Blue:
                return new Color(0 / 255f, 228 / 255f, 255 / 255f);
            case PieceColorEnum.Green:
                return new Color(0 / 255f, 255 / 255f, 7 / 255f);
            case PieceColorEnum.Yellow:
                return new Color(255 / 255f, 252 / 255f, 0 / 255f);
            case PieceColorEnum.Orange:
                return new Color(255 / 255f, 120 / 255f, 0 / 255f);
            case PieceColorEnum.Violet:
                return new Color(246 / 255f, 0 / 255f, 255 / 255f);
            default:
                return new Color(255 / 255f, 255 / 255f, 255 / 255f);
        }
    }

    public static Color GetUnityOutlineColor(this PieceColorEnum pieceColorEnum)
    {
        switch (pieceColorEnum)
        {
            case PieceColorEnum.Red:
                return new Color(116 / 255f, 1 / 255f, 1 / 255f);
            case PieceColorEnum.Blue:
                return new Color(0 / 255f, 52 / 255f, 118 / 255f);
            case PieceColorEnum.Green:
                return new Color(2 / 255f, 62 / 255f, 0 / 255f);
            case PieceColorEnum.Yellow:
                return new Color(105 / 255f, 61 / 255f, 0 / 255f);
            case PieceColorEnum.Orange:
                return new Color(116 / 255f, 48 / 255f, 0 / 255f);
            case PieceColorEnum.Violet:
                return new Color(88 / 255f, 0 / 255f, 117 / 255f);
            default:
                return new Color(94 / 255f, 55 / 255f, 113 / 255f);
        }
    }

    public static string GetColorSkin(this PieceColorEnum pieceColorEnum)
    {
        switch (pieceColorEnum)
        {
            case PieceColorEnum.Red:
                return Red;
            case PieceColorEnum.Blue:
                return Blue;
            case PieceColorEnum.Green:
                return Green;
            case PieceColorEnum.Yellow:
                return Yellow;
            case PieceColorEnum.Orange:
                return Orange;
            case PieceColorEnum.Violet:
                return Violet;
            default:
                // Unknown values share Violet's skin, so the skin string alone cannot tell them
                // apart from Violet.
                return Violet;
        }
    }
}
