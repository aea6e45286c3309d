/*
 * Mutable data for an Open Graph story event; the three constants supply StateId values, and unset
 * strings stay null.
 */
using UnityEngine;

public class TrackOpenGraphStoryVO
{
    public const int STORY_SEND_STATE_ID = 1;
    public const int REENGAGED_DATE_ID = 2;
    public const int NEW_REGISTRATION_STATE_ID = 3;

    public TrackOpenGraphStoryVO()
    {
    }

    public int StateId { get; set; }

    public string FacebookId { get; set; }

    public int GameLevel { get; set; }

    public string ActionName { get; set; }

    public string ObjectName { get; set; }
}
