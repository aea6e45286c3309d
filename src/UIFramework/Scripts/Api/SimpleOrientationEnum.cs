namespace Com.ElroRia.CasualUI
{
    /// <summary>
    /// Screen orientations known to the UI framework
    /// </summary>
    public enum SimpleOrientationEnum
    {
        Portrait = 0,
        Landscape = 1
    }
}
