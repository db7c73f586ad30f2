/*
 * Converts a 16-character RFID string from either of two POS formats into a 16-character lowercase
 * hex id: a 4-hex-digit prefix picked from a shared table, followed by a 12-hex-digit body. The
 * Aloha path builds the body from decimal groups, while the Positouch path verifies a byte
 * checksum with DecodeByte before copying its hex tail.
 */
using System;
using System.Linq;
using System.Text;

namespace ZENLEVIO.IO.POS.Micros9700_3 {
     public class RfidDecoder
    {
        private const string HexMapLower = "0123456789abcdef";
        private static readonly string[] RfidPrefixTable = { "6005", "e005", "e007", "e012", "ffff" };
        
         public static string DecodeAlohaRfid( string s) { 
		    if (s == null)
		        return null;
		
		    s = s.Trim();
		    if (s.Length != 16)
		        return null;
		
		    StringBuilder buf = new StringBuilder(16);
		    // The first character picks the prefix; only the digits 0 to 4 index the table, and
		    // anything else returns null.
		    int ic = s[0] - '0';
		    if (ic < 0 || ic >= RfidPrefixTable.Length)
		        return null;
		
		    buf.Append(RfidPrefixTable[ic]);
		    for (int i = 0; i < 3; i++) {
		        // Each 5-digit decimal group becomes a zero-padded 4-hex-digit group, for example
		        // 00255 becomes 00ff.
		        int val = int.Parse(s.Substring(1 + 5 * i, 5));
		        buf.Append(val.ToString("x4"));
		    }
		
		    return buf.ToString();
		}
		
		 private static byte DecodeByte(String s, int offset) {
		    if (offset + 1 >= s.Length)
		        throw new IndexOutOfRangeException();
		
		    // Setting bit 32 lowercases ASCII letters, so A to F match the lowercase map.
		    char c1 = (char) (s[offset] | 32);
		    char c2 = (char) (s[offset + 1] | 32);
		    int n1 = HexMapLower.IndexOf(c1);
		    int n2 = HexMapLower.IndexOf(c2);
		
		    return (byte) ((n1 << 4) | n2);
		}
		
		 public static string DecodePositouchRfid(string s) {
		    if (s == null)
		        return null;
		
		    s = s.Trim();
		    if (s.Length != 16)
		        return null;
		
		    StringBuilder buf = new StringBuilder(16);
		    int ic = s[1] - '0';
		    if (ic < 0 || ic >= RfidPrefixTable.Length)
		        return null;
		
		    string prefix = RfidPrefixTable[ic];
		    buf.Append(prefix);
		    // The prefix bytes and the six bytes at positions 4 to 15 are summed modulo 256, and
		    // the total must equal the byte at positions 2 and 3.
		    byte acc = (byte)(DecodeByte(prefix, 0) + DecodeByte(prefix, 2));
		    for (int i = 4; i < 16; i += 2) {
		        acc += DecodeByte(s, i);
		    }
		
		    if (acc != DecodeByte(s, 2))
		        return null;
		
		    buf.Append(s.Substring(4));
		    return buf.ToString();
		}
    }
}
