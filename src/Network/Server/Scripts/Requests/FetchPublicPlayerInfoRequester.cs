/*
 * Requests public profile data for a list of friend ids, which must arrive in the package under
 * IngameFriendIds; a missing key throws ArgumentException before anything is sent. The ids are
 * sent as Facebook user ids, with a header whose callback id comes from the handler's counter.
 */
using System;
using System.Collections.Generic;
using Pz.Protobuf.Raw.Client.Puzzlercore.Friends.Fetchpublicplayerinfo;
using Com.Elroria.Echaplatformserver.Protobuf.Common;
using com.elroria.ggLog;

public class FetchPublicPlayerInfoRequester : INetworkRequester
{
    private FetchPublicPlayerInfoRequest _request;

    public void Request(INetworkHandler handler, NetworkAttachable package)
    {

        if (!package.ContainsKey(NetworkAttachments.IngameFriendIds))
        {
            throw new ArgumentException("No IngameFriendIds in the package");
        }

        List<string> ids = package.TryGet<List<string>>(NetworkAttachments.IngameFriendIds);

        _request = new FetchPublicPlayerInfoRequest
        {
            Header = handler.CreateRequestHeader(),
            Platform = ExternalPlatform.FACEBOOK,
            PlatformUserIds = ids
        };

        handler.SendMessage(Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands.CoreCommands.FETCH_PUBLIC_PLAYER_INFO, _request);

    }
}
