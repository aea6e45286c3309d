/// <summary>
/// Text ids named by constant.
/// </summary>
public static class LocalizationLines
{
    public static class MultiFriendSelector
    {
        public static class AskForLife
        {
            public const string DESC = "multiFriendSelector_askForLife_desc";
        }
    }
}
