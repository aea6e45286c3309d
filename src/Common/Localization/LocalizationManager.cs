/// <summary>
/// The language of the game's texts, for the code that reports it (bound as a singleton).
/// </summary>
public class LocalizationManager
{
    public string LanguageCode
    {
        get { return Localize.LanguageCode; }
    }
}
