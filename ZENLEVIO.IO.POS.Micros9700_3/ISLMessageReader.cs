using System;
using System.IO;
using System.Text;

namespace ZENLEVIO.IO.POS.Micros9700_3
{
	/// <summary>
	/// Incremental frame decoder: bytes may arrive across many reads, and each completed frame,
	/// ACK, NAK or stream close is raised as an event.
	/// </summary>
	public sealed class ISLMessageReader
	{
		#region constants

		private const char SOH = (char)0x01; // start - dec 1
		private const char STX = (char)0x02; // start transmit - dec 2
		private const char ETX = (char)0x03; // end transmit - dec 3
		private const char EOT = (char)0x04; // end of packet - dec 4

		private const char FS = (char)0x1c; // separator for variable data fields - dec 28

		private const char ACK = (char)0x06; // ACK char
		private const char NAK = (char)0x15; // NAK char

		private const string HexMapLower = "0123456789abcdef";
		private const string HexMapUpper = "0123456789ABCDEF";

		#endregion

		#region states and vars
		public enum ISLReadState
		{
			start=0,
			id,
			fixedata,
			vardata,
			check1,
			check2,
			check3,
			check4,
			waiteof
		}

		ISLReadState state = ISLReadState.start; 
		StringBuilder _id = new StringBuilder(25);
		StringBuilder _data = new StringBuilder(); 
		StringBuilder _appdata = new StringBuilder();
		ushort _crcValue = 0;
		ushort _csum = 0;

		#endregion

		#region Events

		public event ISLMessageEventHandler EventReceived;
		
		public bool IsMidMessage
		{
			get{return state!=ISLReadState.start;}
		}

		#endregion

		#region protected methods

		private void RaiseEventType(ISLMessageEventType t)
		{
			OnEventReceived(this, new ISLMessageEventArgs(t));
		}

		private void RaiseNewMessage(ISLMessage m)
		{
			OnEventReceived(this, new ISLMessageEventArgs(ISLMessageEventType.NewMessage,m));
		}

		/// <summary>
		/// Default EventReceived method.  Checks if EventReceived event has been assigned to another method.
		/// </summary>
		/// <param name="sender">Source of the event.</param>
		/// <param name="e">An EventArgs  that contains event data.</param>
		private void OnEventReceived(object sender, ISLMessageEventArgs e) 
		{
			ISLMessageEventHandler handler = EventReceived;

			if (handler != null)
			{
				handler(sender, e);  // Raise event and notify subscribers.
			}
		}
		#endregion

		#region util methods

		// call this to complete an async read from stream and pump the bytes read
		public void PumpEndRead(Stream s,IAsyncResult iar,byte[] buffer, int offset)
		{
			int len = s.EndRead(iar);
			PumpData(buffer,offset,len);
		}

		public void PumpData(byte[] buffer, int offset, int length)
		{
			// A zero-length read means the stream ended; the current read state is kept.
			if (length==0) 
			{
				// fire off the stream closed event
				OnEventReceived(this, new ISLMessageEventArgs(ISLMessageEventType.StreamClosed));
				return;
			}
			
			int c = offset;
			// Each byte becomes one char, so only single-byte text decodes as sent.
			while(length-->0) 
				Pump((char)buffer[c++]);
		}

		// read-only access to state
		public ISLReadState ReadState
		{
			get{return state;}
		}

		// pumps a character into the magic decoder
		private void Pump(char c)
		{
			// SOH restarts framing from any state and discards any partial frame.
			if(c==SOH)
			{
				state = ISLReadState.id;
				_id.Length = 0;
				_data.Length = 0;
				_appdata.Length = 0;
				_csum = 0;
				_crcValue = 0;
				return;
			}

			// we need to look at the start of the sop to determine ack/nak
			switch(state)
			{
				case ISLReadState.start:
					// Outside a frame only ACK and NAK are reported; other bytes are dropped.
					if(c==ACK) RaiseEventType( ISLMessageEventType.ACK );
					else if(c==NAK) RaiseEventType( ISLMessageEventType.NAK );
					return;

				case ISLReadState.id:
					// The checksum covers every byte after SOH up to and including ETX, wrapping
					// at 65536.
					_csum += c;
					if(c==STX)
					{
						state=ISLReadState.fixedata;
					}
					else
					{
						_id.Append(c);
					}
					return;

				case ISLReadState.fixedata:
					_csum += c;
					if(c==FS)
					{
						state=ISLReadState.vardata;
					}
					else if(c==ETX) 
					{
						state=ISLReadState.check1;
					}
					else
					{
						_data.Append(c);
					}
					return;

				case ISLReadState.vardata:
					_csum += c;
					if(c==ETX) 
					{
						state=ISLReadState.check1;
					}
					else
					{
						_appdata.Append(c);
					}
					return;

				case ISLReadState.check1:	// just ignore messages with nothing in them
					if(c==EOT)
					{
						// A frame with id "0" and no data is dropped when EOT follows ETX
						// directly.
						if(_id.ToString().Trim()=="0" && 
							_data.Length==0 && 
							_appdata.Length==0)
						{
							Console.WriteLine("Ignoring spurious empty message");
							state=ISLReadState.start;
							return;
						}
					}
					// OR with 0x20 lowercases 'A' to 'F', so the four check digits are
					// case-insensitive hex; "1A2F" gives 0x1A2F.
					c = (char)(c|0x20);
					_crcValue = (ushort)HexMapLower.IndexOf(c);
					state=ISLReadState.check2;
					return;

				case ISLReadState.check2:
					c = (char)(c|0x20);
					_crcValue = (ushort)((_crcValue<<4) | HexMapLower.IndexOf(c));
					state=ISLReadState.check3;
					return;

				case ISLReadState.check3:
					c = (char)(c|0x20);
					_crcValue = (ushort)((_crcValue<<4) | HexMapLower.IndexOf(c));
					state=ISLReadState.check4;
					return;

				case ISLReadState.check4:
					c = (char)(c|0x20);
					_crcValue = (ushort)((_crcValue<<4) | HexMapLower.IndexOf(c));
					state=ISLReadState.waiteof;
					return;

				case ISLReadState.waiteof:
					break;

				default:
					return;
			}

			// end us out
			if(c==EOT)
			{
				state=ISLReadState.start;
				ISLMessage m = new ISLMessage(_id.ToString(),_data.ToString(),_appdata.ToString(),_crcValue,_csum);
				RaiseNewMessage(m);
			}
		}
		#endregion
	}
}
