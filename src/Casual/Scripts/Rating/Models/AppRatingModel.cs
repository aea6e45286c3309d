using com.elroria.puzzlerone.common.preferences;

/// <summary>
/// Whether the player should be asked to rate the app: until a rating has been given (kept in the preferences).
/// </summary>
public class AppRatingModel
{
	private const string AppRatedKey = "appRated";

	public bool ShouldRatingBeSuggested()
	{
		return !Preferences.HasKey(AppRatedKey);
	}

	public void SetRated(int stars)
	{
		Preferences.SetInt(AppRatedKey, stars);
		Preferences.Save();
	}
}
