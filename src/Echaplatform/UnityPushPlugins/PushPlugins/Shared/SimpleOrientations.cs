/// <summary>
/// Global orientation enum: Landscape is 1 and Portrait 2, unlike the CasualUI enum.
/// </summary>
public enum SimpleOrientationEnum
{
    Unknown = 0,
    Landscape,
    Portrait
}
