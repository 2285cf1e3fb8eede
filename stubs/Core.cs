// Replacement for OpenNETCF.WinAPI.Core, the handheld's clipboard calls, which no registry serves.
// Both calls hand on to System.Windows.Forms.Clipboard.
using System.Windows.Forms;

namespace OpenNETCF.WinAPI
{
	public class Core
	{
		public static string GetClipboardText()
		{
			return Clipboard.GetText();
		}

		public static void SetClipboardText(string text)
		{
			Clipboard.SetText(text);
		}
	}
}
