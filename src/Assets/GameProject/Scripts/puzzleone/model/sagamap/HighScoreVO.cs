/*
 * Holds one high score entry for a level ordinal: player, score and rank. IsMyScore treats a null
 * Player as the local player's own entry, so that entry must be built with null.
 */
using Pz.Protobuf.Raw.Client.Puzzlercore.Friends.Fetchpublicplayerinfo;

public class HighScoreVO
    {
        public HighScoreVO(int levelOrdinal, PublicPlayerInfo player, int score, int rank)
        {
            LevelOrdinal = levelOrdinal;
            Player = player;
            Score = score;
            Rank = rank;
        }

        public int LevelOrdinal { get; set; }
        public int Score { get; set; }
        public int Rank { get; set; }
        public PublicPlayerInfo Player { get; set; }

        public bool IsMyScore()
        {
            return (this.Player == null);
        }
    }
