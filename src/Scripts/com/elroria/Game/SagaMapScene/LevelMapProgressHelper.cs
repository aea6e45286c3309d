/*
 * Tracks progress flags for the map after a level is played. Setting UnlockNext or GotStars to
 * true marks Status as NEW, and Clear resets both flags and Status to NONE.
 */
using UnityEngine;

public class LevelMapProgressHelper
{
    public enum ProgressStatus
    {
        NONE,
        NEW,
        ACTIVE
    }

    private bool _unlockNext;
    private bool _gotStars;

    public int LastPlayedLevel;
    public ProgressStatus Status;

    public bool UnlockNext
    {
        get { return _unlockNext; }
        set
        {
            //Should not unlock new level if the max level has been played
            if (value && LastPlayedLevel >= BuildConstants.MaxLevel)
                return;

            // A true value is ignored when LastPlayedLevel is at or above BuildConstants.MaxLevel,
            // so the previous flag stays. A false value is always stored.
            _unlockNext = value;
            if (value)
                Status = ProgressStatus.NEW;
        }
    }

    public bool GotStars
    {
        get { return _gotStars; }
        set
        {
            _gotStars = value;
            if (value)
                Status = ProgressStatus.NEW;
        }
    }

    public void Clear()
    {
        UnlockNext = false;
        GotStars = false;
        // Status is reset here, after the setters, because false flags leave Status unchanged.
        // LastPlayedLevel is kept.
        Status = ProgressStatus.NONE;
    }
}
