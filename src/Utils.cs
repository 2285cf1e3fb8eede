using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace BRITEVIA
{
	/// <summary>
	/// Shared helpers of the forms: the idle timer's settings, the About text, and putting the
	/// pages and the category boxes back to their start.
	/// </summary>
	public class Utils
	{
		private static bool isTimingOut = false;
		/// <summary>
		/// In milliseconds. Until a setting is loaded it is the Preferences default, 5 minutes; a
		/// Timer refuses 0.
		/// </summary>
		private static int timeoutTime = 5 * 60000;

		public static void setIsTimingOut(bool timingOut)
		{
			isTimingOut = timingOut;
		}

		public static bool getIsTimingOut()
		{
			return isTimingOut;
		}

		public static void setTimeoutTime(int minutes)
		{
			timeoutTime = minutes * 60000;
		}

		public static int getTimeoutTime()
		{
			return timeoutTime;
		}

		/// <summary>
		/// Starts the idle count again, so the program ends only after the set time without any
		/// action.
		/// </summary>
		public static void resetTimer(ref Timer timer)
		{
			if (isTimingOut)
			{
				timer.Enabled = false;
				timer.Enabled = true;
			}
		}

		public static string getProduct()
		{
			return "Password Juggler NX";
		}

		public static string getCompanyInfo()
		{
			return "BRITEVIA";
		}

		public static string getVersion()
		{
			return "2.22";
		}

		public static string getEmail()
		{
			return "support@britevia.example";
		}

		/// <summary>
		/// Puts the pages back to their start: the standard boxes are emptied, the scroll bars and
		/// the "Add New Field" buttons go back to their designed place, and every dynamic label,
		/// text box and picture is disposed and its list emptied.
		/// </summary>
		public static void disposeControls(ref ArrayList al_std_txt_elms,
			ref ArrayList al_std_scroll_elms,
			ref ArrayList al_label,
			ref ArrayList al_texbox,
			ref ArrayList al_texbox_u,
			ref ArrayList al_label_u,
			ref Button[] buttonNames,
			ref ArrayList tbox_al_add,
			ref ArrayList tbox_al_update,
			ref ArrayList lbs_al_add,
			ref ArrayList lbs_al_update,
			ref ArrayList al_note_pictures)
		{
			foreach (TextBox tb in al_std_txt_elms)
				tb.Text = "";
			foreach (VScrollBar sb in al_std_scroll_elms)
			{
				sb.Maximum = 91;
				sb.Value = 0;
			}
			foreach (Button bt in buttonNames)
			{
				bt.Location = new Point(0, 230);
				bt.Visible = true;
			}
			ArrayList[] dynamicLists = { al_label, al_texbox, al_texbox_u, al_label_u, tbox_al_add, tbox_al_update, lbs_al_add, lbs_al_update, al_note_pictures };
			foreach (ArrayList al in dynamicLists)
			{
				foreach (Control ctl in al)
					ctl.Dispose();
				al.Clear();
			}
		}

		public void sortMe(ref ArrayList al)
		{
			al.Sort();
		}

		public static void clearCatBox(ref ComboBox[] cboboxes)
		{
			foreach (ComboBox cb in cboboxes)
				cb.Items.Clear();
		}

		/// <summary>
		/// Puts the placeholder back at the top of each category box and selects it.
		/// </summary>
		public static void setUpCatBoxs(ref ComboBox[] cboboxes)
		{
			foreach (ComboBox cb in cboboxes)
			{
				cb.Items.Insert(0, "Select Category...");
				cb.SelectedIndex = 0;
			}
		}
	}
}
