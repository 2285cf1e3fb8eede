using System;

namespace BRITEVIA
{
	/// <summary>
	/// The trial edition's check. This build is the trial edition: isTheDemo is true, and the trial
	/// runs 30 days from the first start, whose date clsParseXML keeps.
	/// </summary>
	public class Demo
	{
		/// <summary>
		/// The marker that the About boxes print in front of the version.
		/// </summary>
		public const string ISDEMO = "Trial Version ";

		private const int TRIALDAYS = 30;
		private static bool theDemo = true;

		public bool isTheDemo()
		{
			return theDemo;
		}

		/// <summary>
		/// The days of the trial left after the given start date; below 0 once the 30 days are over.
		/// </summary>
		public int compareDates(DateTime start)
		{
			return TRIALDAYS - (DateTime.Today - start.Date).Days;
		}
	}
}
