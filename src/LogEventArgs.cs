/*
 * Event data that carries one text message for handlers to read.
 */
using System;

namespace CydeTia
{
	public class LogEventArgs : EventArgs
	{
		public string Message
		{
			get;
			set;
		}
	}
}
