// Stand-in for Microsoft.WindowsCE.Forms.InputPanel, the handheld's on-screen keyboard: a device
// that a desktop does not have. It only keeps the Enabled state that the forms set.
namespace Microsoft.WindowsCE.Forms
{
	public class InputPanel
	{
		private bool enabled;

		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; }
		}
	}
}
