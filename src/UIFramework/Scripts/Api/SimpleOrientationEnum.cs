namespace Com.ElroRia.CasualUI
{
    /// <summary>
    /// Screen orientations known to the UI framework
    /// </summary>
    public enum SimpleOrientationEnum
    {
        /// <summary>
        /// NONE is -1 and Portrait is 0, so default(SimpleOrientationEnum) is Portrait, not NONE.
        /// </summary>
        NONE = -1,
        Portrait = 0,
        Landscape = 1
    }
}
