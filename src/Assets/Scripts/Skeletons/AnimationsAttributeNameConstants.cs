/// <summary>
/// Holds the node and attribute names read from animation and skeleton data, such as the pieces,
/// skeletons and animations nodes and each animation's group, colour, skin, loop and state
/// attributes, all as compile-time string constants.
/// </summary>
public class AnimationsAttributeNameConstants
{
	public const string Name = "name";
	public const string EventNode = "event";
	public const string AnimationsNode = "animations";
	public const string PiecesNode = "pieces";
	public const string SkeletonsNode = "skeletons";
    public const string SkeletonNode = "skeleton";
    public const string PoolSize = "poolSize";
    public const string RootNode = "root";

    //Animation - Attributes
    public const string AttrGroup = "group";
    public const string AttrColor = "color";
    public const string AttrSkeletonData = "skeletonData";
    public const string AttrAnimation = "animation";
    public const string AttrSkin = "skin";
    public const string AttrLoop = "loop";
    public const string AttrState = "state";
}
