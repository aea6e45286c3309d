/// <summary>
/// Callback signature taking a Spine SkeletonRenderer and returning nothing.
/// </summary>
public delegate void UpdateBonesDelegate(SkeletonRenderer skeletonRenderer);
