/*
 * Each byte passes through AddSample, which updates the counters of every statistic at once.
 * EndCalculation turns those counters into the results and does not clear them. In binary mode a
 * byte counts as eight bits, most significant first, over two bins; otherwise it counts as one
 * value over 256 bins.
 */
using System;

namespace Ent
{
	/// <summary>
	/// The byte statistics of the ent method: entropy, chi-square, mean, Monte Carlo pi and serial
	/// correlation of the samples added.
	/// </summary>
	public class EntCalc
	{
		const int MonteN = 6;
		/// <summary>
		/// Six bytes make one Monte Carlo point, three for x and three for y; this is the circle's
		/// radius squared, (256^3 - 1)^2.
		/// </summary>
		static readonly double InCircle = Math.Pow(Math.Pow(256, MonteN / 2) - 1, 2);

		readonly bool binary;
		readonly long[] counts;
		long total;
		readonly byte[] monte = new byte[MonteN];
		long monteCount, inMonte;
		double sccFirst, sccLast, scct1, scct2, scct3;

		public EntCalc(bool binary)
		{
			this.binary = binary;
			counts = new long[binary ? 2 : 256];
		}

		public void AddSample(byte value, bool foldCase)
		{
			// Folding adds 32 to A through Z only, so 'A' (65) counts as 'a' (97).
			if (foldCase && value >= 'A' && value <= 'Z')
				value = (byte)(value + 32);
			monte[total % MonteN] = value;
			if (total % MonteN == MonteN - 1) {
				double x = 0, y = 0;
				for (int i = 0; i < MonteN / 2; i++) {
					x = x * 256 + monte[i];
					y = y * 256 + monte[i + MonteN / 2];
				}
				monteCount++;
				if (x * x + y * y <= InCircle)
					inMonte++;
			}
			for (int bit = binary ? 7 : 0; bit >= 0; bit--) {
				int sample = binary ? (value >> bit) & 1 : value;
				// The very first sample is kept so that, at the end, it can be paired with the
				// last one to close the serial-correlation ring.
				if (total == 0 && bit == (binary ? 7 : 0))
					sccFirst = sample;
				else
					scct1 += sccLast * sample;
				scct2 += sample;
				scct3 += (double)sample * sample;
				sccLast = sample;
				counts[sample]++;
			}
			total++;
		}

		public EntCalcResult EndCalculation()
		{
			double n = 0, sum = 0, entropy = 0, chiSquare = 0;
			foreach (long c in counts)
				n += c;
			double expected = n / counts.Length;
			for (int i = 0; i < counts.Length; i++) {
				double p = counts[i] / n;
				if (p > 0)
					entropy -= p * Math.Log(p, 2);
				chiSquare += (counts[i] - expected) * (counts[i] - expected) / expected;
				sum += (double)i * counts[i];
			}
			// Adding last times first makes the products wrap around. SerialCorrelation is -100000
			// when all samples are equal and the denominator is zero.
			double t1 = scct1 + sccLast * sccFirst, t2 = scct2 * scct2;
			double scc = n * scct3 - t2;
			return new EntCalcResult {
				Entropy = entropy,
				ChiSquare = chiSquare,
				Mean = sum / n,
				MonteCarloPiCalc = monteCount == 0 ? 0 : 4.0 * inMonte / monteCount,
				SerialCorrelation = scc == 0 ? -100000 : (n * t1 - t2) / scc
			};
		}

		public class EntCalcResult
		{
			public double Entropy;
			public double ChiSquare;
			public double Mean;
			public double MonteCarloPiCalc;
			public double SerialCorrelation;
		}
	}
}
