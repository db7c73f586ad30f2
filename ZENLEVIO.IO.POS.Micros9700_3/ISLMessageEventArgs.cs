using System;

namespace ZENLEVIO.IO.POS.Micros9700_3
{
	/// <summary>
	/// only real reason for this class is to put a very visible and sane version of
	/// type into the message arg
	/// </summary>
	public sealed class ISLMessageEventArgs : EventArgs
	{
		private ISLMessageEventType _eventType;
		private ISLMessage _message;

		public ISLMessageEventType EventType
		{
			get{return _eventType;}
			set{_eventType=value;}
		}

		// will only be valid if eventtype is newmessage
		public ISLMessage Message
		{
			get{return _message;}
			set{_message=value;}
		}

		public ISLMessageEventArgs()
		{
			// used in xmlserialize, obv not for real
		}

		public ISLMessageEventArgs(ISLMessageEventType type)
			:this(type,null)
		{
		}

		/// <summary>
		/// Message is meaningful only for NewMessage events; the one-argument constructor leaves it
		/// null.
		/// </summary>
		public ISLMessageEventArgs(ISLMessageEventType type,ISLMessage message)
		{
			_eventType = type;
			_message = message;
		}
	}
}
