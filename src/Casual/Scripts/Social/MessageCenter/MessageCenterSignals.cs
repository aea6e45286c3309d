using System.Collections.Generic;
using Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter;
using strange.extensions.signal.impl;

// the message center's list changed
public class MessagesModelUpdatedSignal : Signal { }

// the player accepts every message / has seen every message
public class AcceptAllMessagesSignal : Signal { }
public class ReadAllMessagesSignal : Signal { }

// tells the game server which messages the player accepted
public class AcceptPlatformMessageRequestSignal : Signal<List<PuzzlerMessageIdentifier>> { }
