/*
 * Byte-backed flag set for choosing friend lists; MyStream and InviteableStream are aliases equal
 * to All (1) and Invitables (4), so All|Ingame is 3.
 */
using System;

namespace Com.Cytavik.Puzzler.Runtime
{
	[Flags]
	public enum FriendCollectionType : byte
	{
		None = 0,
		All = 1,
		Ingame = 2,
		Invitables = 4,
		MyStream = All,
		InviteableStream = Invitables
	}
}
