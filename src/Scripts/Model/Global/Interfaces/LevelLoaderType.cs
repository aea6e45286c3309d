/// <summary>
/// Sources that level data can be loaded from: Json, Random or Clipboard.
/// </summary>
public enum LevelLoaderType
{
    Json,
    Random,
    Clipboard
}
