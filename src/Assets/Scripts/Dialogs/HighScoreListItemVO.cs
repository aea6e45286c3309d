/*
 * Mutable data for one highscore row. The highscores mediator fills it in, and the row renderer
 * reads it and sets isSent.
 */
using UnityEngine;

public class HighScoreListItemVO
{
    public string Name;
    public string FirstName;
    public int Score;

    public Texture2D Image;

    public string FacebookUserId;

    public uint Rank;

    public bool IsOwnPlayer;

    public bool IsInvitablePlayer;

    public bool isSent;

    public int SendLifeEligibleSeconds;
    public bool IsInSendLifeCooldown;
}
