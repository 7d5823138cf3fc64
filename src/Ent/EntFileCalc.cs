/*
 * Reads a file byte by byte into one EntCalc, which is built with false and gets each byte through
 * AddSample with false, and returns what EndCalculation gives once the stream is used up.
 */
using System.IO;

namespace Ent
{
	public class EntFileCalc
	{
		public static EntCalc.EntCalcResult CalculateFile (ref FileStream inStream)
		{
			EntCalc entCalc = new EntCalc (false);
			// Reads from the stream's current position to its end, so the caller sets where
			// reading starts.
			while (inStream.Position<inStream.Length) {
				entCalc.AddSample ((byte)inStream.ReadByte (), false);
			}
			return entCalc.EndCalculation ();
		}
		
		public static EntCalc.EntCalcResult CalculateFile (string inFileName)
		{
			// FileShare.None makes any other attempt to open the file fail while this stream is
			// open.
			FileStream fs = new FileStream (inFileName, FileMode.Open, FileAccess.Read, FileShare.None);
			fs.Position=0;
			EntCalc.EntCalcResult r = CalculateFile (ref fs);
			fs.Close ();
			return r;
		}

		
	}
}
