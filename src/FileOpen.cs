using System.IO;

namespace BRITEVIA
{
	/// <summary>
	/// Keeps the folder of the data file in a small file beside the program, encrypted as
	/// butDBLoc_Click hands it on.
	/// </summary>
	public class FileOpen
	{
		private static string programFolder = Path.GetDirectoryName(typeof(FileOpen).Assembly.Location) + Path.DirectorySeparatorChar;
		private static string locationFile = Path.Combine(programFolder, "BRITEVIA.loc");

		/// <summary>
		/// The data file's folder, ending in a separator; the program's own folder until one is
		/// stored.
		/// </summary>
		public string readFile()
		{
			if (!File.Exists(locationFile))
				return programFolder;
			return new Encrypt().decryptA(File.ReadAllText(locationFile));
		}

		public void writeFile(string folder)
		{
			File.WriteAllText(locationFile, folder);
		}
	}
}
