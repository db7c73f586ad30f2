using System;
using System.Text;

namespace ZENLEVIO.IO.POS.Micros9700_3
{
	/// <summary>
	/// Masks card data in CA-PMS messages before they are logged.
	/// </summary>
	public static class CAPMSUtil
	{
		public const char MaskChar = '*';

		/// <summary>
		/// Every digit of the card number but the last four is masked.
		/// </summary>
		public static string SanitizeCardNumber(string cardNumber)
		{
			return SanitizeCardNumber(cardNumber, MaskChar);
		}

		public static string SanitizeCardNumber(string cardNumber, char mask)
		{
			if (String.IsNullOrEmpty(cardNumber))
				return cardNumber;
			return Mask(cardNumber, 0, cardNumber.Length, mask);
		}

		/// <summary>
		/// Track 2 (";PAN=YYMM...?"): the card number keeps its last four digits; every digit
		/// after the separator (expiry and discretionary data) is masked.
		/// </summary>
		public static string SanitizeTrackData(string track)
		{
			if (String.IsNullOrEmpty(track))
				return track;
			int sep = track.IndexOf('=');
			if (sep < 0)
				return Mask(track, 0, track.Length, MaskChar);
			string pan = Mask(track, 0, sep, MaskChar);
			return pan + Mask(track, sep, track.Length, MaskChar, 0);
		}

		// Masks the digits in text[start, end) but the last 'keep' of them.
		static string Mask(string text, int start, int end, char mask, int keep = 4)
		{
			int digits = 0;
			for (int i = start; i < end; i++)
				if (Char.IsDigit(text[i]))
					digits++;
			StringBuilder sb = new StringBuilder(end - start);
			for (int i = start; i < end; i++)
			{
				char c = text[i];
				if (Char.IsDigit(c) && digits-- > keep)
					c = mask;
				sb.Append(c);
			}
			return sb.ToString();
		}
	}
}
