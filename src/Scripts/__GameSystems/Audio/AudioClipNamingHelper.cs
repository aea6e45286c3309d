/*
 * Turns game event names, blocker types and match counts into the clip ids that the sound system
 * plays. Aliases live in a string-to-string table built for each instance by InitializeAliases. A
 * lookup returns the mapped id, or for a string missing from the table it logs a warning and
 * returns an empty string, which CreateSoundObject treats as no sound. The random-variant helpers
 * build ids from a fixed prefix and a random digit.
 */
using UnityEngine;
using System.Collections.Generic;
using com.elroria.cyleNor;


public class AudioClipNamingHelper
{
    /// <summary>
    /// Each instance builds its own table from the static builder when it is constructed.
    /// </summary>
    private Dictionary<string, string> _audioAliasDictionary = InitializeAliases();

    public AudioClipNamingHelper()
    {
    }

    public string GetAudioClipId(string s)
    {
        // The null test comes first because Dictionary.ContainsKey throws on a null key.
        if (s != null && _audioAliasDictionary.ContainsKey(s))
        {
            return _audioAliasDictionary[s];
        }
        // Unknown or null aliases log a warning and fall through to an empty id, while aliases
        // mapped to string.Empty return it without a warning.
        CyleNor.LogWarning("No sound found for: '" + s + "'", LogMessageType.AUDIO);
        return string.Empty;
    }

    public string GetAudioClipId(BlockerPieceTypeEnum e)
    {
        switch (e)
        {
            case BlockerPieceTypeEnum.Stacked_Blocker:
                return "GP_BlockerStackDestroy";
            case BlockerPieceTypeEnum.Coloured_Stacked_Blocker:
                return "GP_BlockerStackColourDestroy";
            case BlockerPieceTypeEnum.Replicating_Blocker:
                return "GP_BlockerReplicatorDestroy";
            case BlockerPieceTypeEnum.Movable_Blocker:
                return "GP_BlockerDynamicDestroy";
            default:
                // Any other blocker type gives null, which CreateSoundObject also skips without a
                // warning.
                return null;
        }
    }

    private static Dictionary<string, string> InitializeAliases()
    {
        var result = new Dictionary<string, string>();
        result[AudioAliasConstants.SHUFFLE] = "GP_Shuffle";
        result[AudioAliasConstants.EARNED_STAR] = "UI_Star";
        result[PowerPieceTypeEnum.Targeting.ToString()] = "GP_MatchCreateTarget";
        result[PowerPieceTypeEnum.HorizontalLine.ToString()] = "GP_MatchCreateLine";
        result[PowerPieceTypeEnum.VerticalLine.ToString()] = "GP_MatchCreateLine";
        result[PowerPieceTypeEnum.Bomb.ToString()] = "GP_MatchCreateBomb";
        result[PowerPieceTypeEnum.ColorRemoval.ToString()] = "GP_MatchCreateRemove";
        result[PowerPieceTypeEnum.ColorChange.ToString()] = "GP_MatchCreateChange";
        // Match keys are the prefix string with the count appended, and GetMatchAudioClipId
        // rebuilds them the same way to read them back.
        result[AudioAliasConstants.MATCH_PREFIX + 1] = "GP_Match_01";
        result[AudioAliasConstants.MATCH_PREFIX + 2] = "GP_Match_02";
        result[AudioAliasConstants.MATCH_PREFIX + 3] = "GP_Match_03";
        result[AudioAliasConstants.MATCH_PREFIX + 4] = "GP_Match_04";
        result[AudioAliasConstants.MATCH_PREFIX + 5] = "GP_Match_05";
        result[AudioAliasConstants.MATCH_PREFIX + 6] = "GP_Match_06";
        result[AudioAliasConstants.MATCH_PREFIX + 7] = "GP_Match_07";
        result[AudioAliasConstants.MATCH_PREFIX + 8] = "GP_Match_08";
        result[AudioAliasConstants.MATCH_PREFIX + 9] = "GP_Match_09";
        result[AudioAliasConstants.MATCH_PREFIX + 10] = "GP_Match_10";
        result[AudioAliasConstants.MATCH_PREFIX + 11] = "GP_Match_11";
        result[AudioAliasConstants.MATCH_PREFIX + 12] = "GP_Match_12";
        result[AudioAliasConstants.MATCH_PREFIX + 1] = "GP_Match_01";
        result[AudioAliasConstants.MATCH_PREFIX + 2] = "GP_Match_02";
        result[AudioAliasConstants.MATCH_PREFIX + 3] = "GP_Match_03";
        result[AudioAliasConstants.MATCH_PREFIX + 4] = "GP_Match_04";

        result[AudioAliasConstants.LOCKER_BLOCKER] = "GP_BlockerLockDestroy";
        result[AudioAliasConstants.TILE_LAYER] = "GP_BlockerJellyDestroy";
        result[AudioAliasConstants.REPLICATING_BLOCKER_REPLICATION] = "GP_BlockerReplicatorCreate";
        result[AudioAliasConstants.JAM] = "GP_GoalJam";
        result[AudioAliasConstants.GUIDE_TO_MOVE] = "GP_GoalGuideMove";
        result[AudioAliasConstants.GUIDE_TO_TUNNEL] = "GP_GoalGuideTunnel";
        result[AudioAliasConstants.GUIDE_TO_HOME] = "GP_GoalGuideCollect";
        result[AudioAliasConstants.BRING_TO_MOVE] = "GP_GoalBringMove";

        // Effect names are literal string keys, so callers must pass these exact spellings.
        result["removeColumnEffect"] = "GP_PieceLine";
        result["removeRowEffect"] = "GP_PieceLine";
        result["linePieceAndLinePieceComboEffect"] = "GP_ComboLineLine";
        result["bombEffect"] = "GP_PieceBomb";
        result["bombPieceAndBombPieceComboEffect"] = "GP_ComboBombBomb";
        result["targetingPieceEffect"] = "GP_PieceTargetFire";
        result["bombLineComboEffect"] = "GP_ComboLineBomb";
        // Empty ids mark effects that are known but play nothing, which keeps them off the
        // missing-sound warning path.
        result["mergePiecesEffect"] = string.Empty;
        result["moveCreatureEffect"] = string.Empty;
        result["collectPieceEffect"] = string.Empty;
        return result;
    }

    public string GetMatchAudioClipId(int matchNumber)
    {
        // Clamping keeps the key within the twelve registered entries: 15 becomes 12, and 0 or any
        // negative becomes 1, so the indexer below always finds its key.
        matchNumber = System.Math.Max(1, System.Math.Min(matchNumber, 12));
        var id = _audioAliasDictionary[AudioAliasConstants.MATCH_PREFIX + matchNumber];
        return id;
    }

    public List<string> GetPieceLandingAudioIdList()
    {
        // A new list is built on every call, so callers may change it freely.
        return new List<string>
        {
            "GP_Collide_01",
            "GP_Collide_02",
            "GP_Collide_03",
            "GP_Collide_04"
        };
    }

    public string GetRandomMovementDestroy()
    {
        // UnityEngine.Random.Range with int arguments excludes the upper bound, giving
        // "CR_MoveDestroy_01" through "CR_MoveDestroy_04".
        return "CR_MoveDestroy_0" + Random.Range(1, 5);
    }

    public string GetRandomFireworkSound()
    {
        // Range(1, 3) yields only 1 or 2, so the result is "UI_Firework_01" or "UI_Firework_02".
        return "UI_Firework_0" + Random.Range(1, 3);
    }
}
