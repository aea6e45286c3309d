/// <summary>
/// Two orientations: Horizontal is implicitly 0 and Vertical is 1.
/// </summary>
public enum OrientationEnum
{
    Horizontal,
    Vertical
}
