/// <summary>
/// Split-run groups; control is 0, and A through D take 1 to 4.
/// </summary>
public enum SplitrunGroup
{
    control,
    A,
    B,
    C,
    D
}
