/// <summary>
/// Resources paths for saga map prefabs, avatars and the balancing XML, plus an avatar offset of
/// 40. EpisodePrefabPath ends with a trailing space.
/// </summary>
public class SagaMapConstants
{
    public const string EpisodeHolderPrefabPath = "SagaMap/EpisodesHolder";
    public const string EpisodePrefabPath = "SagaMap/Episodes/Chapter ";
    public const string LevelNodePrefabPath = "SagaMap/LevelNode";
    public const string LevelMapBalancingPath = "Levels/levelMapBalancing";
    public const string ProfilePhotoPath = "ProfilePhoto.png";
    public const string AvatarPlayer = "SagaMap/AvatarPlayer";
    public const string AvatarFriend = "SagaMap/AvatarFriend";
    public const int AvatarOffset = 40;

}
