/*
 * Computes mean, extremes, RMS and standard deviation over a block of 1024 16-bit samples; each
 * method reads indexes 0 to 1023, so the array needs at least that many.
 */
using System;

namespace TORRALIN
{
	/// <summary>
	/// Summary description for CDataAnalysis.
	/// </summary>
	class CDataAnalysis
	{
		
		public UInt16 avg(UInt16[] t)
		{
			UInt32 sum = 0;
			for (int i = 0; i < 1024; i++)
			{
				sum += t[i];
			}
			// Shifting right by 10 divides by 1024 and truncates: a sum of 1535 gives 1.
			return (UInt16)(sum >> 10);
		}

		public UInt16 max(UInt16[] t)
		{
			UInt16 max = 0;
			for (int i = 0; i < 1024; i++)
			{
				if (max < t[i])
				{
					max = t[i];
				}
			}
			return max;
		}

		public UInt16 min(UInt16[] t)
		{
			UInt16 min = UInt16.MaxValue;
			for (int i = 0; i < 1024; i++)
			{
				if (min > t[i])
				{
					min = t[i];
				}
			}
			return min;
		}


		public double rms(UInt16[] t)
		{
			UInt32 temp;
			UInt64 sum = 0;
			for (int i = 0; i < 1024; i++)
			{
				temp = t[i];
				sum += temp * temp;
			}
			// The mean of squares is truncated to an integer before the square root.
			return Math.Sqrt(sum >> 10);
      
		}

		public double std(UInt16[] t)
		{
			UInt16 avg = this.avg(t);
			UInt16 temp;
			UInt64 sum = 0;
			for (int i = 0; i < 1024; i++)
			{
				temp = (UInt16)Math.Abs((t[i] - avg));
				// temp*temp is computed in 64 bits, so every difference up to 65535 gives the
				// right square.
				sum += (UInt64)temp * temp;
			}
			return Math.Sqrt(sum/(double)1024);
		}		
	}
}
