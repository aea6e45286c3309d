/*
 * One share request: Open Graph object, story kind, extra parameters and an explicit-sharing flag.
 */
using System.Collections.Generic;

public class FBShareStoryRequestVO
{
	public OpenGraphObjectVO OpenGraphObjectVo { get; set; }
	public OpenGraphFacebookStoryEnum OpenGraphStory { get; set; }
	public Dictionary<string,object> Params { get; set; }
	public bool ExplicitSharing { get; set; }
}
