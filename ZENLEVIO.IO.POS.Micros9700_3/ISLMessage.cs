using System.Text.RegularExpressions;
using System.Text;
using System;

namespace ZENLEVIO.IO.POS.Micros9700_3
{
	public class ISLMessage
	{
		#region constants
		public static readonly ISLMessage IncompleteMessage = new ISLMessage();
		private static readonly int Timeout15Min = (int)TimeSpan.FromMinutes(15).TotalMilliseconds;
		private static readonly int Timeout5Sec = (int)TimeSpan.FromSeconds(5).TotalMilliseconds;

		private const char SOH = (char)0x01; // start - dec 1
		private const char STX = (char)0x02; // start transmit - dec 2
		private const char ETX = (char)0x03; // end transmit - dec 3
		private const char EOT = (char)0x04; // end of packet - dec 4

		private const char FS = (char)0x1c; // separator for variable data fields - dec 28

		private const int TerminalNumberShortLength = 2;
		private const int TerminalNumberLongLength = 9;
		private const int M3700_InterfaceNameLength = 16;
		private const int M9700_InterfaceNameLength = 15;

		private const string HexMap = "0123456789abcdef";
		private const string HexMap2 = "0123456789ABCDEF";

		private static readonly Regex CaPmsRegex = new Regex(@"^\d\d[R ]\w\w_REQ$");

		#endregion

		#region vars

		private ISLStream _sourceStream;
		private bool _isSanitized;
		private ISLMessage _sanitized;

		#endregion

		#region props

		public ISLStream SourceStream
		{
			get{return _sourceStream;}
			set{_sourceStream = value;}
		}

		/// <summary>
		/// set by the origination code to indicate that this instance
		/// contains sensitive info (in the appdata) that needs to be 
		/// removed before it is logged or sent back out to the requesting device.
		/// </summary>
		public ISLMessage SanitizedVersion
		{
			get{return _sanitized;}
			set{_sanitized = value;}
		}

		/// <summary>
		/// set to true (by the overriden Packet method in most cases) to
		/// mark this message as sanitised - ie removed of sensitive info - that it can
		/// be sent out over the requesting interface
		/// </summary>
		public bool IsSanitized
		{
			get{return _isSanitized;}
			set{_isSanitized = value;}
		}

		protected string _id;
		public string Id
		{
			get
			{
				if(_id==null) _id = BuildId();
				return _id;
			}
		}

	    public ISLMessageFormat Format
		{
			get{return format;}
		}

		protected int _terminalNumber;

		/// <summary>
		/// true if message has been read off the stream in its entirety
		/// </summary>
		protected bool _complete;
		public bool Complete
		{
			get{return _complete;}
		}

		private byte _appSeqNumber;
		private bool _retransmitFlag;

		private string _interfaceName;

		#endregion

		#region protected methods

		protected string BuildId()
		{
			return String.Format("{0}:{1}",_terminalNumber,_interfaceName);
		}

		protected void AddHeader(StringBuilder sb)
		{
			sb.Append(_terminalNumber.ToString().PadLeft(_terminalNumberLength,_terminalNumberPadChar));
			string ifName = _interfaceName.Trim();
			int ifLength;
			if(format==ISLMessageFormat.Micros9700)
			{
				sb.Append((this.RetransmitFlag ? 'R' : ' '));
				ifLength = M9700_InterfaceNameLength;
			}
			else
			{
				ifLength = M3700_InterfaceNameLength;
			}
			if(ifName.Length>ifLength) ifName = ifName.Substring(0,ifLength);
			else if(ifName.Length<ifLength) ifName = ifName.PadRight(ifLength,' ');
			sb.Append(ifName);
		}

		protected string BuildHeader()
		{
			StringBuilder sb = new StringBuilder();
			AddHeader(sb);
			return sb.ToString();
		}
		#endregion

		#region public props

		public int POSUWSNumber
		{
			get{return _terminalNumber;}
			set
			{
				if(_terminalNumber==value) return;
				_terminalNumber = value;
				_id = null;
			}
		}

		public byte AppSeqNumber
		{
			get{return _appSeqNumber;}
			set{_appSeqNumber=value;}
		}

		public bool RetransmitFlag
		{
			get{return _retransmitFlag;}
			set{_retransmitFlag=value;}
		}

		public string InterfaceName
		{
			get{return _interfaceName;}
			set
			{
				if(_interfaceName==value) return;
				_interfaceName=value;
				_id = null;
			}
		}

		private StringBuilder _head = new StringBuilder();
		private StringBuilder _texthead = new StringBuilder();
		private StringBuilder _text = new StringBuilder();
		public string[] ApplicationData
		{
			get{return _applicationData;}
			set{_applicationData=value;}
		}

		private string[] _applicationData;
		public string TextHead
		{
			get{return _texthead.ToString();}
			set{_texthead = new StringBuilder(value);}
		}
		#endregion

		protected char _terminalNumberPadChar = '0';
		protected ISLMessageFormat format = ISLMessageFormat.Micros9700;
		protected int _terminalNumberLength = TerminalNumberShortLength;

		// used internally to construct a received message from a stream of bytes
		internal ISLMessage( string head , string data , string appData,int crc, int calculatedCrc )
		{
			_head = new StringBuilder(head);
			_texthead = new StringBuilder(data);
			_text = new StringBuilder(appData);

			if(calculatedCrc!=crc)
			{
			    Console.WriteLine("WARNING: packet CRC ({0:X4}) does not match computed CRC ({1:X4})",crc,calculatedCrc);
			}

			if(data.Length==0)
			{
				// once ack'ed after a->b->ab, ambx 9700 terminals dont send anything in text area?
				format = ISLMessageFormat.Micros9700;
			}
			else if(CaPmsRegex.IsMatch(data))
			{
				format = ISLMessageFormat.CAPMS;
				// make it look like an authentic 9700 message
				_text.Insert(0,FS);
				_text.Insert(0,data);
				_texthead.Length = 0;
				data = "";
				appData = _text.ToString();
			}
			else
			{
				format = ISLMessageFormat.Micros3700;
			}
			if(head.Length==18)
			{
				_terminalNumberLength = TerminalNumberShortLength;
			}
			else if(head.Length==25)
			{
				_terminalNumberLength = TerminalNumberLongLength;
			}
			else
			{
				throw new ApplicationException(string.Format("Header is invalid length {0}",head.Length));
			}

			_terminalNumberPadChar = head[0];

			_terminalNumber = Convert.ToInt32(head.Substring(0,_terminalNumberLength));
			// a 9700 header carries the retransmit flag before the interface name, as AddHeader writes it
			_interfaceName = head.Substring(_terminalNumberLength + (format==ISLMessageFormat.Micros9700 ? 1 : 0)).Trim();
		    
			// text can be 0 length for messages which have nothing to send
			if(_text.Length>2) // at least 2 chars for appseqno
			{
				try
				{
					_appSeqNumber = Byte.Parse(appData.Substring(0,2));
					_retransmitFlag = appData[2]=='R';
					_applicationData = appData.Substring(3).Split(FS);
					for(int i=0;i<_applicationData.Length;i++) _applicationData[i] = _applicationData[i].Trim();
				}
				catch
				{
                    _appSeqNumber = 0;
					_retransmitFlag = false;
					_applicationData = new string[] {"Error decoding"};
				}
			}
			else
			{
				_appSeqNumber = 0;
				_retransmitFlag = TextHead.Length>2 && TextHead[2]=='R';
				_applicationData = new string[0];
			}
		    
			// if we got to the end of the stream, this must be the case
			_complete = true;
		}

		private void crc(byte[] pkt)
		{
			ushort crc = 0;
			bool inside = false;
			int pos = 0;
			while(pos<pkt.Length-5)
			{
				if(!inside)
				{
					if(pkt[pos]==SOH) inside=true;
				}
				else
				{
					crc += pkt[pos];
					if(pkt[pos]==ETX) 
					{
						pos++;
						break;
					}
				}
				pos++;
			}
			pkt[pos++]=(byte)HexMap2[(crc>>12)&0xf];
			pkt[pos++]=(byte)HexMap2[(crc>>8)&0xf];
			pkt[pos++]=(byte)HexMap2[(crc>>4)&0xf];
			pkt[pos]=(byte)HexMap2[crc&0xf];
		}

		protected ISLMessage()
		{
			// Used internally by this lib as an invalid message marker - do not do this normally!
			_complete = false;
		}

		public virtual ISLMessage CreateReply( bool createSanitized )
		{
			return new ISLMessage{
				_terminalNumberPadChar = _terminalNumberPadChar,
				_terminalNumberLength = _terminalNumberLength,
				format = format,
				AppSeqNumber = AppSeqNumber,
				InterfaceName = InterfaceName,
				POSUWSNumber = POSUWSNumber,
				RetransmitFlag = RetransmitFlag,
				SourceStream = SourceStream,
				IsSanitized = createSanitized
			};
		}

		public byte[] Packet()
		{
			StringBuilder packet = new StringBuilder();
			packet.Append(SOH);

			//
			// build header
			//
			AddHeader(packet);
			//
			// /build header
			// 

			packet.Append(STX);

			//
			// build text head stuff
			//
			if(TextHead.Length>0)
			{
				// heads end up being blank on normal messages
				packet.Append(TextHead);
			}
			//
			// /build text head stuff
			//

			//
			// build app data
			// 
			// recent versions of 3C don't send the FS appDelim off a CAPMS interface any more
			//
			if(format==ISLMessageFormat.CAPMS || format==ISLMessageFormat.Micros9700 || ( _applicationData != null && _applicationData.Length > 0 ) )
			{
				if(format!=ISLMessageFormat.CAPMS) packet.Append(FS);
				packet.Append(_appSeqNumber.ToString("00"));
				if(RetransmitFlag) packet.Append('R');
				else packet.Append(' ');

				if( _applicationData != null )
				{
					for(int i=0;i<_applicationData.Length;i++)
					{
						packet.Append(_applicationData[i]);
						packet.Append(FS);
					}
				}
			}
			//
			// /build app data
			// 

			packet.Append(ETX);

			packet.Append("\0\0\0\0");	// crc placeholder

			packet.Append(EOT);

			byte[] outbuff = Encoding.ASCII.GetBytes(packet.ToString());
			crc(outbuff);

			return outbuff;
		}

		public override string ToString()
		{
			if(IsSanitized) return ISLStream.StringPacket(this);
			else if(SanitizedVersion!=null) return ISLStream.StringPacket(this.SanitizedVersion);
			else return "Unsanitized_Packet_Redacted";
				
		}
	}
}
