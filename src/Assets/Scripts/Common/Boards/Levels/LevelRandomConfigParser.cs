/*
 * Builds weighted random piece providers from randomConfig entries and, once all are read,
 * resolves their element names. Parse stores each name/weight list under the config name in the
 * board's PieceProviders, and "ElementNames.RANDOM" also becomes the default provider. OnComplete
 * then rewrites each stored string as a piece or another provider and gathers the referenced
 * pieces' colors into the board's color provider.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;

using System.Collections.Generic;

public class LevelRandomConfigParser : JsonLevelParser
{
    [Inject]
    public BoardDataModel BoardDataModel { get; set; }
    
    private BoardVO Board { get { return BoardDataModel.BoardVo; } }
    private Dictionary <string, BalancingPieceVO> _pieceDictionary;
    private RandomArray <PieceColorEnum> _randomColor; 
    
    public override void Parse(JToken token)
    {
        // Each element is a two-item array of element name and integer weight. The name stays a
        // string until OnComplete resolves it.
        string name = token["name"].ToString();
        JToken elements = token["elements"];
        NestedProbabilisticArray<BalancingPieceVO> probabilities = new NestedProbabilisticArray<BalancingPieceVO>();
        
        int count = elements.Count();
        for (int i = 0; i < count; i++)
        {
            JToken p = elements[i];
            probabilities.Add(p[0].ToString(), p[1].Value<int>());
        }

        Board.PieceProviders[name] = probabilities;
        
        if (name == "ElementNames.RANDOM")
        {
            Board.DefaultPieceProvider = probabilities;
        }
    }
    
    /// <summary>
    /// A name matching a registered provider resolves to that provider, nesting one random choice
    /// inside another. Otherwise it resolves to the piece balancing entry, or to null for an
    /// unknown name, and that piece's color is added once unless it is None.
    /// </summary>
    private object GetElement (string key)
    {
        IValueProvider <BalancingPieceVO> provider;
        Board.PieceProviders.TryGetValue (key, out provider);
        
        if (provider == null)
        {
            BalancingPieceVO pieceVo;

            _pieceDictionary.TryGetValue(key, out pieceVo);
            
            if (pieceVo != null && pieceVo.Color != PieceColorEnum.None &&
                !_randomColor.Values.Contains(pieceVo.Color))
            {
                _randomColor.Add(pieceVo.Color);
            }
            return pieceVo;
        }
        
        return provider;
    }
    
    public override void OnComplete()
    {
        _pieceDictionary = BoardDataModel.BoardBalancingModel.GetBalancingPieceJsonDictionary();
        
        _randomColor = new RandomArray<PieceColorEnum>();

        foreach (var pieceProvider in Board.PieceProviders.Values)
        {
            NestedProbabilisticArray<BalancingPieceVO> innerProvider = pieceProvider as NestedProbabilisticArray<BalancingPieceVO>;
            if (innerProvider != null)
            {
                foreach (var provider in innerProvider.Pairs)
                {
                    provider.Value = GetElement(provider.Value as string);
                }
            }
        }
        
        // This runs even when no randomConfig entry exists, leaving an empty color array on the
        // board.
        Board.ColorProvider = _randomColor;
    }
}
