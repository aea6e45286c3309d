/*
 * Holds the player's friend list and derives views from it: send-life cooldown checks, per-level
 * high scores and friends filtered by level data. Assigning Friends, or losing the SocialManager
 * connection, dispatches FriendsModelUpdatedSignal. On disconnect the lists are reset to empty
 * first, so listeners see no friends.
 */
using System.Collections.Generic;
using System.Linq;
using Facebook.Unity;
using Pz.Protobuf.Raw.Client.Puzzlercore.Friends.Fetchpublicplayerinfo;

public class FriendsModel : IFriendsModel
{
	[Inject]
	public FriendsModelUpdatedSignal FriendsModelUpdatedSignal { get; set; }

	[Inject]
	public SocialManager SocialManager { get; set; }

	private List<PublicPlayerInfo> _friends;
	private List<HighScoreListItemVO> _highScores;
	private Dictionary<int, List<UserInfoFacebookDataVO>> _friendsAtLevel;

	/// <summary>
	/// Runs after injection, when SocialManager is available to subscribe to.
	/// </summary>
	[PostConstruct]
	public void Init()
	{
		SocialManager.Disconnected += Disconnected;
	}

	private void Disconnected()
	{
		Reset();
		FriendsModelUpdatedSignal.Dispatch();
	}

	public List<PublicPlayerInfo> Friends
	{
		get
		{
			if (_friends == null)
			{
				_friends = new List<PublicPlayerInfo>();
			}

			return _friends;
		}
		set
		{
			_friends = value;
			FriendsModelUpdatedSignal.Dispatch();
		}
	}

	/// <summary>
	/// Only the first friend with a matching platform id decides the result; an unknown id returns
	/// false.
	/// </summary>
	public bool IsInSendLivesCooldown(string platformId)
	{
		foreach (PublicPlayerInfo friendGiftOption in Friends)
		{
			if (friendGiftOption.Credentials.PlatformUserId == platformId)
			{
				if (friendGiftOption.SendLifeEligibleSeconds > 0)
				{
					return true;
				}
				break;
			}
		}

		return false;
	}

	/// <summary>
	/// Reads _friends directly, so a null list gives an empty result; only Facebook friends get a
	/// FacebookUserId.
	/// </summary>
	public List<HighScoreListItemVO> HighScoreByLevelId(int levelOrdinal)
	{
		_highScores = new List<HighScoreListItemVO>();
		if (_friends != null)
		{
			for (int i = 0; i < _friends.Count; i++)
			{
				for (int j = 0; j < _friends[i].LevelData.Count; j++)
				{
					if (_friends[i].LevelData[j].Ordinal == levelOrdinal)
					{
						HighScoreListItemVO highScoreListItem = new HighScoreListItemVO();
						highScoreListItem.Score = (int)_friends[i].LevelData[j].Score;

						if (_friends[i].Credentials.Platform == Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatform.FACEBOOK)
						{
							highScoreListItem.FacebookUserId = _friends[i].Credentials.PlatformUserId;
						}
						_highScores.Add(highScoreListItem);
					}
				}
			}
		}

		// An ascending sort followed by Reverse puts the highest score first, so scores 10, 30, 20
		// become 30, 20, 10.
		_highScores.Sort(delegate(HighScoreListItemVO p1, HighScoreListItemVO p2)
		{
			return p1.Score.CompareTo(p2.Score);
		});
		_highScores.Reverse();
		return _highScores;
	}

	public List<PublicPlayerInfo> GetFriendsAtLevelId(int levelOrdinal)
	{
		if (_friends == null || _friends.Count == 0)
		{
			return new List<PublicPlayerInfo>();
		}
		// Keeps friends whose number of LevelData entries equals levelOrdinal.
		return _friends.Where(friend => friend.LevelData.Count == levelOrdinal).ToList();
	}

	/// <summary>
	/// Leaves the lists empty rather than null and dispatches no signal itself.
	/// </summary>
	public void Reset()
	{
		_friends = new List<PublicPlayerInfo>();
		_highScores = new List<HighScoreListItemVO>();
		_friendsAtLevel = new Dictionary<int, List<UserInfoFacebookDataVO>>();
	}
}
