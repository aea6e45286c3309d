using System;
using System.Linq;
using Core.Net;
using Xunit;

public class NetworkFramingTests
{
	readonly LEBAProtocol _protocol = new LEBAProtocol(new BinarySocket());

	StateObject Received(byte[] bytes)
	{
		var state = new StateObject(ConnectionSettings.DefaultBufferSize);
		bytes.CopyTo(state.Buffer, 0);
		state.TotalBytesCount = bytes.Length;
		return state;
	}

	[Fact]
	public void SeveralFramesInOneReadAreEachQueued()
	{
		byte[] two = _protocol.Serialize(new BinaryServerCommand(3, new byte[] { 1, 2 }))
			.Concat(_protocol.Serialize(new BinaryServerCommand(104, new byte[] { 9 }))).ToArray();

		_protocol.ProcessRawData(Received(two));

		BinaryServerCommand first = _protocol.GetNextQueuedMessage();
		BinaryServerCommand second = _protocol.GetNextQueuedMessage();
		Assert.Equal(3, first.CommandID);
		Assert.Equal(new byte[] { 1, 2 }, first.Payload);
		Assert.Equal(104, second.CommandID);
		Assert.Equal(new byte[] { 9 }, second.Payload);
		Assert.Null(_protocol.GetNextQueuedMessage());
	}

	[Fact]
	public void FrameSplitOverReadsIsQueuedOnceComplete()
	{
		byte[] frame = _protocol.Serialize(new BinaryServerCommand(5, new byte[] { 7, 8, 9, 10 }));
		StateObject state = Received(frame.Take(6).ToArray());

		_protocol.ProcessRawData(state);
		Assert.Null(_protocol.GetNextQueuedMessage());
		Assert.Equal(6, state.Offset);

		Array.Copy(frame, 6, state.Buffer, state.Offset, frame.Length - 6);
		state.TotalBytesCount = frame.Length;
		_protocol.ProcessRawData(state);

		BinaryServerCommand cmd = _protocol.GetNextQueuedMessage();
		Assert.Equal(5, cmd.CommandID);
		Assert.Equal(new byte[] { 7, 8, 9, 10 }, cmd.Payload);
	}

	[Fact]
	public void LengthUnderFourIsNotLeba()
	{
		Assert.Throws<LEBAProtocolException>(() => _protocol.ProcessRawData(Received(new byte[] { 0, 0, 0, 2, 0, 0, 0, 1 })));
	}
}
