using System.IO;
using Elroria.Tracking.Game;
using Thrift.Protocol;
using Xunit;

public class ThriftTests
{
	[Fact]
	public void BoardStartEventRoundTrips()
	{
		var evt = new EventBoardStateStart
		{
			PlayerId = 42, InstanceId = 1, NetworkId = 1, GameId = 28, ZoneId = 1,
			Attempt_id = "attempt-1", Timestamp = 1700000000, Game_level = 12,
			Board_id = 3, Board_version = -1, Game_level_seed = 987654321
		};
		var stream = new MemoryStream();
		evt.Write(new TBinaryProtocol(stream));

		stream.Position = 0;
		var copy = new EventBoardStateStart();
		copy.Read(new TBinaryProtocol(stream));

		Assert.Equal(evt.ToString(), copy.ToString());
		Assert.Equal(120, copy.EventId);
		Assert.Equal(-1, copy.Board_version);
		Assert.False(copy.__isset.user_external_id);
	}

	[Fact]
	public void MissingRequiredFieldFailsOnRead()
	{
		var stream = new MemoryStream();
		var prot = new TBinaryProtocol(stream);
		prot.WriteStructBegin(new TStruct("EventBoardStateStart"));
		prot.WriteFieldBegin(new TField { Name = "eventId", Type = TType.I32, ID = 1 });
		prot.WriteI32(120);
		prot.WriteFieldEnd();
		prot.WriteFieldStop();
		prot.WriteStructEnd();

		stream.Position = 0;
		Assert.Throws<TProtocolException>(() => new EventBoardStateStart().Read(new TBinaryProtocol(stream)));
	}
}
