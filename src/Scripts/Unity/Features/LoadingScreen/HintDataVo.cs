/// <summary>
/// One loading hint: text id, image path, percentage frequency and level limit.
/// </summary>
public class HintDataVo
{
	public string textId;

	public string spritePath;

	public int frequency;

	public int level;
}
