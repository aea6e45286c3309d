/*
 * Pairs a Facebook app request id with a list of Facebook user ids, both set in the constructor.
 */
using System.Collections.Generic;

public class FBAppRequestResultVO
{
    public List<string> FacebookUserIds;
    public string RequestId;

    public FBAppRequestResultVO(string requestId, List<string> facebookUserIds)
    {
        RequestId = requestId;
        FacebookUserIds = facebookUserIds;
    }
}
