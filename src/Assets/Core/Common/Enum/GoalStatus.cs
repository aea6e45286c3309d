/*
 * Byte flags where Fullfilled (3) contains the InProgress bit (1), so a bit test for InProgress
 * also matches Fullfilled; Failed is 0, the value with no bits set.
 */
using System;

namespace Com.Cytavik.Puzzler.Runtime
{
	[Flags]
	public enum GoalStatus : byte
	{
		Failed = 0,
		InProgress = 1,
		Fullfilled = 3
	}
}
