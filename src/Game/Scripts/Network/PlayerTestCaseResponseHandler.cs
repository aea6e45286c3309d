/*
 * Stores which split-run test group the player belongs to. On OK, the scenario name must be one
 * that SplitRunGroupNameHelper recognises. The JSON test case info is then parsed for its group,
 * and the name and group are passed to SetPlayerTestCase. Unknown names, errors and other statuses
 * store nothing, and the handler always returns null.
 */
using Com.Elroria.Echaplatformserver.Protobuf.Common;
using Newtonsoft.Json;
using System;

using Pz.Protobuf.Raw.Client.Puzzlercore.Splitrun;
using Pz.Protobuf.Raw.Client.Puzzlercore.Splitrun.Playertestcaseinfo;

internal class PlayerTestCaseResponseHandler : NetworkMessageHandler<PlayerTestCaseInfoResponse>
{
    public PlayerTestCaseResponseHandler(INetworkHandler networkHandler, int id, byte[] payload) : base(networkHandler, id, payload)
    {
    }

    public override NetworkAttachable ProcessMessage()
    {
        switch (MessageObject.Header.Status)
        {
            case ResponseHeader.GeneralStatus.OK:
                string splitRunGroup = MessageObject.TestScenarioName;
                
                // The name is checked before parsing so that an unknown scenario name never
                // reaches GetEnum.
                if (SplitRunGroupNameHelper.Contains(splitRunGroup))
                {
                    // Json.NET fills the group field from the JSON property of that name. A
                    // missing property leaves group null.
                    SplitRunInfo parsedInfo = JsonConvert.DeserializeObject<SplitRunInfo>(MessageObject.TestCaseInfoJson);
                      
                    NetworkHandler.SetPlayerTestCase(SplitRunGroupNameHelper.GetEnum(splitRunGroup), parsedInfo.group);
                    Log("PlayerTestCase Status OK: '" + MessageObject.TestScenarioName +"' '" + parsedInfo.group + "'");
                }
                else
                {
                    LogWarning("PlayerTestCase - not expected test case name!");
                }
                break;

            case ResponseHeader.GeneralStatus.GENERAL_ERROR:
                LogError("PlayerTestCase - GENERAL_ERROR: " + MessageObject.customError + " : " + MessageObject.TestScenarioName);
                break;

            case ResponseHeader.GeneralStatus.CUSTOM_ERROR:
                LogError("PlayerTestCase - CUSTOM_ERROR: " + MessageObject.customError + " : " + MessageObject.TestScenarioName);
                break;
        }
        return null;
    }

    /// <summary>
    /// Describes the shape of the test case JSON. Only group is read, and Json.NET ignores any
    /// other properties by default.
    /// </summary>
    public struct SplitRunInfo
    {
        public string group;
    }
}
