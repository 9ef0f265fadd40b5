using System;
using System.IO;

namespace IxviMex
{
	/// <summary>The system's memory figures the status bar shows, read from the system (/proc/meminfo).</summary>
	public partial class VxScanStatusBar
	{
		/// <summary>The share of physical memory in use, in percent (0 when the system does not say).</summary>
		private static double sysPhysicalMemoryLoad()
		{
			double lTotal = MemInfoKb("MemTotal:");
			return lTotal > 0 ? 100.0 * (lTotal - MemInfoKb("MemAvailable:")) / lTotal : 0.0;
		}

		/// <summary>The physical memory the system has, in gigabytes ("N% of T Gb").</summary>
		private static double sysAvailPhysicalMemory()
		{
			return MemInfoKb("MemTotal:") / (1024.0 * 1024.0);
		}

		private static double MemInfoKb(string ppKey)
		{
			try
			{
				foreach (string lLine in File.ReadAllLines("/proc/meminfo"))
				{
					if (lLine.StartsWith(ppKey))
						return double.Parse(lLine.Substring(ppKey.Length).Trim().Split(' ')[0]);
				}
			}
			catch (IOException)
			{
			}
			catch (UnauthorizedAccessException)
			{
			}
			return 0.0;
		}
	}
}
