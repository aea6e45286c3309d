using System.Collections.Generic;
using Com.Elroria.Echaplatformserver.Protobuf.Common;
using Com.Elroria.Echaplatformserver.Protobuf.Offlinebatch;
using SilentOrbit.ProtocolBuffers;
using Xunit;

public class ProtobufTests
{
	[Fact]
	public void OfflineBatchRequestRoundTrips()
	{
		var request = new OfflineBatchRequest
		{
			OfflineCommands = new List<OfflineCommand>
			{
				new OfflineCommand { Request = new byte[] { 1, 2, 3 }, CommandId = 7 },
				new OfflineCommand { Request = new byte[300], CommandId = 1000 }
			},
			TimeOffsetMinutes = -120,
			ClientEnvironment = ClientEnvironment.ANDROID,
			DeviceId = "device-\u00e9",
			SessionId = "session",
			Lives = 5,
			SecondsUntilFriendgateUnlock = 3600
		};

		var copy = new OfflineBatchRequest();
		copy.ToObject(request.ToBytes());

		Assert.Equal(2, copy.OfflineCommands.Count);
		Assert.Equal(new byte[] { 1, 2, 3 }, copy.OfflineCommands[0].Request);
		Assert.Equal(7, copy.OfflineCommands[0].CommandId);
		Assert.Equal(300, copy.OfflineCommands[1].Request.Length);
		Assert.Equal(1000, copy.OfflineCommands[1].CommandId);
		Assert.Equal(-120, copy.TimeOffsetMinutes);
		Assert.Equal(ClientEnvironment.ANDROID, copy.ClientEnvironment);
		Assert.Equal("device-\u00e9", copy.DeviceId);
		Assert.Equal("session", copy.SessionId);
		Assert.Equal(5, copy.Lives);
		Assert.Equal(3600, copy.SecondsUntilFriendgateUnlock);
	}

	[Fact]
	public void MissingRequiredFieldFailsOnSerialize()
	{
		var request = new OfflineBatchRequest { SessionId = "session" };

		var e = Assert.Throws<ProtocolBufferException>(() => request.ToBytes());
		Assert.Contains("DeviceId", e.Message);
	}
}
