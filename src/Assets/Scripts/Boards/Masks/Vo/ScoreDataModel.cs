using System.Collections.Generic;
using com.elroria.cyleNor;
using UnityEngine;

/// <summary>
/// A data model which allows to set and request score data types.
/// </summary>
public class ScoreDataModel
{
    /// <summary>
    /// The available score types
    /// </summary>
    public enum ScoreType
    {
        Piece,
        Lock,
        Blocker,
        Coloredblocker,
        Movableblocker,
        CollectObjective,
        ConnectObjective,
        Water,
        SmashObjective,
        SwirlObjective,
        SwirlObjectiveSpawner,
        Transformation
    }

    /// <summary>
    /// The possible factor types
    /// </summary>
    public enum FactorType
    {
        SimpleMatchFactor,
        BlockMatchFactor,
        LineMatchFactor,
        BombMatchFactor,
        ColorBombMatchFactor,
        ColoringPieceMatchFactor,
        PowerPieceFactor,
        AnimalFactor
    }

    /// <summary>
    /// A dictionary containing a score type as key and score as value.
    /// </summary>
    private Dictionary<ScoreType, int> _scoreTypeCollection;

    /// <summary>
    /// A dictionary containing a factor type as key and a factor as score.
    /// </summary>
    private Dictionary<FactorType, int> _factorTypeCollection;

    /// <summary>
    /// A list containing cascading factors.
    /// </summary>
    private int[] _cascadeFactor;

    /// <summary>
    /// Sets the score model data
    /// </summary>
    /// <param name="scoreTypeCollection">A dictionary containing a score type as key and score as value.</param>
    /// <param name="factorTypeCollection">A dictionary containing a factor type as key and a factor as score.</param>
    /// <param name="cascadeFactor">A list containing cascading factors.</param>
    public void SetData (Dictionary<ScoreType, int> scoreTypeCollection, Dictionary<FactorType, int> factorTypeCollection, int[] cascadeFactor)
    {
        // Stores the references as given, so later changes to the caller's collections show
        // through. Null is allowed and makes the getters fall back.
        _scoreTypeCollection = scoreTypeCollection;
        _factorTypeCollection = factorTypeCollection;
        _cascadeFactor = cascadeFactor;
    }

    /// <summary>
    /// Gets a score from a score type.
    /// </summary>
    /// <param name="scoreType">The score type.</param>
    public int GetScore(ScoreType scoreType)
    {
        // Missing data or a missing key returns 0 with a warning, so an unconfigured type adds no
        // score.
        if (_scoreTypeCollection != null && _scoreTypeCollection.ContainsKey(scoreType))
        {
            return _scoreTypeCollection[scoreType];
        }

        CyleNor.LogWarning("Unknown ScoreType: " + scoreType, LogMessageType.BOARD);
        return 0;
    }

    /// <summary>
    /// Gets a factor from a factor type.
    /// </summary>
    /// <param name="factorType">The factor type.</param>
    public int GetFactor(FactorType factorType)
    {
        // A missing factor returns 1 rather than 0, which leaves a product unchanged.
        if (_factorTypeCollection != null && _factorTypeCollection.ContainsKey(factorType))
        {
            return _factorTypeCollection[factorType];
        }

        CyleNor.LogWarning("Unknown FactorType: " + factorType, LogMessageType.BOARD);
        return 1;
    }

    /// <summary>
    /// Gets a cascading factor.
    /// </summary>
    /// <param name="cascade">The number of cascades.</param>
    public int GetCascadingFactor(int cascade)
    {
        // With no cascade data, 1 is returned with a warning.
        if (_cascadeFactor == null || _cascadeFactor.Length == 0)
        {
            CyleNor.LogWarning("No CascadingFactor data stored", LogMessageType.BOARD);
            return 1;
        }

        // Cascade is 1-based, so cascade 1 reads index 0. Values below 1 use the first entry and
        // values past the end use the last. With {1, 2, 4}: cascade 0 gives 1, cascade 2 gives 2,
        // cascade 5 gives 4.
        return cascade > _cascadeFactor.Length ? _cascadeFactor[_cascadeFactor.Length - 1] : _cascadeFactor[Mathf.Clamp(cascade, 1, _cascadeFactor.Length) - 1];
    }
}
