/*
 * Turns each spawnerConfig entry into a SpawnerProvider registered under its name in the board's
 * PieceProviders, so a layout element with that name places a spawner. The provider holds the
 * known pieces from the list, a direction vector and a fallback provider named by defaultElement.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using System.Collections.Generic;

public class LevelSpawnerConfigParser : JsonLevelParser
{
	public class LevelSpawnerConfig
	{
		public string direction;
		public string[] elements;
		public string name;
		public string defaultElement;
	}

    [Inject]
    public BoardDataModel BoardDataModel { get; set; }

    private BoardVO board { get { return BoardDataModel.BoardVo; } }

    private Dictionary<string, Point> GetSpawnerDirectionDictionary()
    {
        Dictionary<string, Point> dict = new Dictionary<string, Point>();
        dict ["right"] = Point.Right;
        // These words map to the same vectors the layout uses for its SPAWNER_* elements: "up" to
        // Point.Bottom and "down" to Point.Top, while "null" gives Point.Zero.
        dict ["up"] = Point.Bottom;
        dict ["left"] = Point.Left;
        dict ["down"] = Point.Top;
        dict ["null"] = Point.Zero;
        return dict;
    }
    
    public override void Parse(JToken token)
    {
        LevelSpawnerConfig config = token.ToObject<LevelSpawnerConfig>();

        SpawnerProvider <BalancingPieceVO> provider = new SpawnerProvider<BalancingPieceVO> ();
        
        Dictionary <string, BalancingPieceVO> piecesJsonDictionary = BoardDataModel.BoardBalancingModel.GetBalancingPieceJsonDictionary ();
        Dictionary <string, Point> directionDictionary = GetSpawnerDirectionDictionary ();
        
        foreach (string elementName in config.elements)
        {
            BalancingPieceVO vo = null;
            piecesJsonDictionary.TryGetValue (elementName, out vo);
            // Unknown element names are skipped without error.
            if (vo != null)
            {
                provider.Add (vo);
            }
        }
        // The direction word must be one of the five keys, because the Dictionary indexer throws
        // on a missing key. defaultElement is looked up among providers already registered, which
        // the random configs supply because they are parsed first.
        provider.Direction = directionDictionary[config.direction];
        provider.Provider = board.PieceProviders[config.defaultElement];
        board.PieceProviders[config.name] = provider;
    }
}
