/// <summary>
/// Instances of this interface should construct and return <see cref="FBShareStoryRequestVO"/>.
/// </summary>
public interface IOpenGraphStoryFactory
{
	/// <summary>
	/// Constructors FB Open Graph Custom Story object for when a player gains a new creature.
	/// </summary>
	FBShareStoryRequestVO CreateUnlockCreatureStory(string creatureName);

	/// <summary>
	/// Constructors FB Open Graph Custom Story object for when a player's creature evolves.
	/// </summary>
	FBShareStoryRequestVO CreateEvolveCreatureStory(string creatureName, int level);
	
	/// <summary>
	/// Constructors FB Open Graph Custom Story object for when a player starts an episode.
	/// </summary>
	FBShareStoryRequestVO CreateEpisodeStartEpisodeStory(int episode);

	/// <summary>
	/// Constructors FB Open Graph Custom Story object for when a player completes an episode.
	/// </summary>
	FBShareStoryRequestVO CreateEpisodeFinishEpisodeStory(int episode);


	/// <summary>
	/// Constructs an Open Graph story naming a friend by Facebook id, tied to a level ordinal.
	/// </summary>
	FBShareStoryRequestVO CreateBeatAFriendStory(string friendFacebookId, int levelOrdinal);
	/// <summary>
	/// Same arguments as CreateBeatAFriendStory: the friend's Facebook id and the level ordinal.
	/// </summary>
	FBShareStoryRequestVO CreatePassAFriendStory(string friendFacebookId, int levelOrdinal);



	/// <summary>
	/// Constructs an Open Graph story for a completed level, carrying the level ordinal and score.
	/// </summary>
	FBShareStoryRequestVO CreateCompleteLevelStory(int levelOrdinal, int score);

}
