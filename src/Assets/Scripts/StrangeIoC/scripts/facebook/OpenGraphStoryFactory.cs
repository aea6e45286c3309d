/*
 * Builds a share request for each story kind. Object-based stories look up an Open Graph object in
 * the injected model by name and number: a creature name with its level, or "Episode" or "Level"
 * with an ordinal. Friend stories carry a parameter dictionary instead. In debug builds the
 * FacebookId of the looked-up object is overwritten with a fixed id. Because the model returns its
 * own instance, that change stays in the model.
 */
using System.Collections.Generic;
using UnityEngine;

public class OpenGraphStoryFactory : IOpenGraphStoryFactory
{
	[Inject]
	public IOpenGraphObjectModel OpenGraphObjectModel { get; set; }

	public FBShareStoryRequestVO CreateUnlockCreatureStory ( string creatureName )
	{
		FBShareStoryRequestVO vo = new FBShareStoryRequestVO();
		// Unlock stories always use number 1 among the creature's objects.
		vo.OpenGraphObjectVo = OpenGraphObjectModel.GetGraphObject(creatureName, 1);
		vo.OpenGraphStory = OpenGraphFacebookStoryEnum.UNLOCK_CREATURE;
		vo.ExplicitSharing = true;
		
		if (Debug.isDebugBuild)
		{
			vo.OpenGraphObjectVo.FacebookId = "180497242294159";
		}

		return vo;

	}

	public FBShareStoryRequestVO CreateEvolveCreatureStory ( string creatureName, int level )
	{
		FBShareStoryRequestVO vo = new FBShareStoryRequestVO();
		vo.OpenGraphObjectVo = OpenGraphObjectModel.GetGraphObject(creatureName, level);
		vo.OpenGraphStory = OpenGraphFacebookStoryEnum.EVOLVE_CREATURE;
		vo.ExplicitSharing = true;

		if (Debug.isDebugBuild)
		{
			vo.OpenGraphObjectVo.FacebookId = "175890392763914";
		}

		return vo;
	}
	public FBShareStoryRequestVO CreateEpisodeStartEpisodeStory(int episode)
	{
		// This is the only object-based builder that leaves ExplicitSharing at its default, false.
		FBShareStoryRequestVO vo = new FBShareStoryRequestVO();
		vo.OpenGraphObjectVo = OpenGraphObjectModel.GetGraphObject("Episode", episode);
		vo.OpenGraphStory = OpenGraphFacebookStoryEnum.START_EPISODE;
		
		if (Debug.isDebugBuild)
		{
			vo.OpenGraphObjectVo.FacebookId = "1506345746331915";
		}
		
		return vo;
	}
	
	public FBShareStoryRequestVO CreateEpisodeFinishEpisodeStory(int episode)
	{
		FBShareStoryRequestVO vo = new FBShareStoryRequestVO();
		vo.OpenGraphObjectVo = OpenGraphObjectModel.GetGraphObject("Episode", episode);
		vo.OpenGraphStory = OpenGraphFacebookStoryEnum.COMPLETE_EPISODE;
		vo.ExplicitSharing = true;
		
		if (Debug.isDebugBuild)
		{
			vo.OpenGraphObjectVo.FacebookId = "1506345746331915";
		}
		
		return vo;
	}
	public FBShareStoryRequestVO CreateBeatAFriendStory(string friendFacebookId, int levelOrdinal)
	{
		FBShareStoryRequestVO vo = new FBShareStoryRequestVO();
		vo.OpenGraphStory = OpenGraphFacebookStoryEnum.BEAT_A_FRIEND;
		
		Dictionary<string, object> storyParams = new Dictionary<string, object>();
		storyParams["profile"] = friendFacebookId;
		storyParams["level_number"] = levelOrdinal.ToString();
		
		vo.Params = storyParams;
		vo.ExplicitSharing = true;
		
		return vo;
	}

	public FBShareStoryRequestVO CreatePassAFriendStory(string friendFacebookId, int levelOrdinal)
	{
		FBShareStoryRequestVO vo = new FBShareStoryRequestVO();
		vo.OpenGraphStory = OpenGraphFacebookStoryEnum.PASS_A_FRIEND;
		
		Dictionary<string, object> storyParams = new Dictionary<string, object>();
		// The score is one above the ordinal: levelOrdinal 4 gives score "5" and level_number "4".
		storyParams["score"] = (levelOrdinal + 1).ToString();
		storyParams["profile"] = friendFacebookId;
		storyParams["level_number"] = levelOrdinal.ToString();
		
		// The nested map links the friend's id to the ordinal as an int, not a string as in the
		// values above. It is added to storyParams by reference, so the "game" entry written
		// afterwards still appears there.
		Dictionary<string, object> passedFriends = new Dictionary<string, object>();
		passedFriends[friendFacebookId] = levelOrdinal;
		storyParams["passed_friends"] = passedFriends;
		passedFriends["game"] = string.Empty;
		
		vo.Params = storyParams;
		vo.ExplicitSharing = true;
		
		return vo;
	}

	public FBShareStoryRequestVO CreateCompleteLevelStory(int levelOrdinal, int score)
	{
		FBShareStoryRequestVO vo = new FBShareStoryRequestVO();
		vo.OpenGraphObjectVo = OpenGraphObjectModel.GetGraphObject("Level", levelOrdinal);
		vo.OpenGraphStory = OpenGraphFacebookStoryEnum.COMPLETE_LEVEL;
		vo.ExplicitSharing = true;
		Dictionary<string,object> storyParams = new Dictionary<string, object>();
		// The score is stored as a boxed int, not turned into a string as in the friend stories.
		storyParams["score_level"] = score;
		vo.Params = storyParams;
		return vo;
	}
}
