using System.Runtime.InteropServices;

namespace BRITEVIA
{
	/// <summary>
    /// Summary description for dllImport.
	/// </summary>
    public class dllImport
	{
        /// <summary>
        /// Resolved from coredll, the Windows CE system library, so this import only loads on that
        /// platform.
        /// </summary>
        [DllImport("coredll")]
        public static extern bool ReleaseCapture();
	}
}
