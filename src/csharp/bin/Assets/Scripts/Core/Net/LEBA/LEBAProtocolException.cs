/*
 * Exception for received bytes that break the LEBA frame format, with a default message.
 */
using System;

namespace Core.Net
{
	public class LEBAProtocolException : Exception
	{
		private const string INVALID_MESSAGE = "Invalid Message: not following LEBA Protocol requirements";
		public LEBAProtocolException(string message = INVALID_MESSAGE) : base(message)
		{
		}
	}
}
