/*
 * Sends one player-test-case info request per name of SplitrunTestScenarioNames, all under command
 * id 14. One shared header is created up front.
 */
using System.Linq;
using Pz.Protobuf.Raw.Client.Puzzlercore.Splitrun.Playertestcaseinfo;
using Pz.Protobuf.Raw.Client.Puzzlergame.Game.Splitrundata;
using com.elroria.ggLog;

class PlayerTestCaseRequester : INetworkRequester
{
	public PlayerTestCaseRequester()
	{
	}

	public void Request(INetworkHandler handler, NetworkAttachable package)
	{
	    PlayerTestCaseInfoRequest request = new PlayerTestCaseInfoRequest();
	    var testCases = ((SplitrunTestScenarioNames[])System.Enum.GetValues(typeof(SplitrunTestScenarioNames))).Cast<SplitrunTestScenarioNames>().Select<SplitrunTestScenarioNames, string>(v => v.ToString()).ToList();
		request.Header = handler.CreateRequestHeader();
		// Starting at 1 leaves out the first enum value, so for values A, B, C only B and C are
		// requested. The same request object is reused, with its scenario name overwritten on each
		// pass.
		for (int i = 1; i < testCases.Count; ++i)
		{
			GGLog.Log("Request PlayerTestCase: '" + testCases[i] + "'", LogMessageType.NETWORK);
			request.TestScenarioName = (testCases[i]);
			handler.SendMessage(14, request);
		}
    }
}
