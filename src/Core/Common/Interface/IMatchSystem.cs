/*
 * Processes matches, optionally within one board area, and returns an int.
 */
namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IMatchSystem
	{
		int ProcessMatches(BoardAreaVO area = null);
	}
}
