/*
 * Reversible per-character shift used for the install date in the registry. EC adds an offset
 * chosen by each character's position and DC subtracts the same offset, so DC(EC(s)) gives back s
 * for strings of up to ten characters; char arithmetic is unchecked, so a wrap past 0xFFFF also
 * reverses. Only positions 0 to 9 have a case, and characters at index 10 or later match none and
 * are dropped. Null input returns null, and empty input returns empty.
 */
namespace SSMSFather
{
	internal static class EncDec
	{
		/// <summary>
		/// Example: a character with code 100 at index 0 becomes code 49, because 51 is subtracted;
		/// an eleven-character input returns ten characters.
		/// </summary>
		public static string DC(string szIn)
		{
			if(szIn == null) return null;
			string szOut="";
			int aa=0;
			char derp;
			char derp2;
			foreach (char c in szIn)
			{
				derp = c;
				derp2 = ' ';
				// The post-increment gives the first character case 0.
				switch (aa++)
				{
					case 0:
						derp2 = (char)(derp-51);
						szOut+=derp2.ToString();
						break;
					case 1:
						derp2 = (char)(derp-54);
						szOut+=derp2.ToString();
						break;
					case 2:
						derp2 = (char)(derp-55);
						szOut+=derp2.ToString();
						break;
					case 3:
						derp2 = (char)(derp-55);
						szOut+=derp2.ToString();
						break;
					case 4:
						derp2 = (char)(derp-49);
						szOut+=derp2.ToString();
						break;
					case 5:
						derp2 = (char)(derp-57);
						szOut+=derp2.ToString();
						break;
					case 6:
						derp2 = (char)(derp-51);
						szOut+=derp2.ToString();
						break;
					case 7:
						derp2 = (char)(derp-48);
						szOut+=derp2.ToString();
						break;
					case 8:
						derp2 = (char)(derp-48);
						szOut+=derp2.ToString();
						break;
					case 9:
						derp2 = (char)(derp-55);
						szOut+=derp2.ToString();
						break;
				}
			}
			return szOut;
		}


		/// <summary>
		/// A date written by DoExpiry in d/M/yyyy form has at most ten characters (dd/MM/yyyy), so
		/// all of them fall within the ten cases and are kept.
		/// </summary>
		public static string EC(string szIn)
		{
			if(szIn == null) return null;
			int aa=0;
			string szOut="";
			char derp,derp2;
			foreach (char c in szIn)
			{
				derp = c;
				derp2 = ' ';
				// The offsets at each position mirror those in DC; changing one side without the
				// other stops stored dates from decoding.
				switch (aa++)
				{
					case 0:
						derp2 = (char)(derp+51);
						szOut+=derp2.ToString();
						break;
					case 1:
						derp2 = (char)(derp+54);
						szOut+=derp2.ToString();
						break;
					case 2:
						derp2 = (char)(derp+55);
						szOut+=derp2.ToString();
						break;
					case 3:
						derp2 = (char)(derp+55);
						szOut+=derp2.ToString();
						break;
					case 4:
						derp2 = (char)(derp+49);
						szOut+=derp2.ToString();
						break;
					case 5:
						derp2 = (char)(derp+57);
						szOut+=derp2.ToString();
						break;
					case 6:
						derp2 = (char)(derp+51);
						szOut+=derp2.ToString();
						break;
					case 7:
						derp2 = (char)(derp+48);
						szOut+=derp2.ToString();
						break;
					case 8:
						derp2 = (char)(derp+48);
						szOut+=derp2.ToString();
						break;
					case 9:
						derp2 = (char)(derp+55);
						szOut+=derp2.ToString();
						break;
				}
			}
			return szOut;
		}

	}
}
