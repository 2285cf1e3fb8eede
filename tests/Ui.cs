using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Timer = System.Windows.Forms.Timer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BRITEVIA.Tests
{
	/// <summary>
	/// Drives the program as its user would: each test runs on a UI thread of its own over a data
	/// folder of its own, calls the forms' own handlers, and answers the dialogs they show.
	/// </summary>
	static class Ui
	{
		const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
		public static readonly Encrypt En = new Encrypt();

		static readonly List<Timer> timers = new List<Timer>();
		static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

		/// <summary>
		/// One UI thread serves every test, as the program's own thread does: Mono posts the quit
		/// message of Application.Exit to the thread that first opened the display.
		/// </summary>
		static Ui()
		{
			Thread ui = new Thread(() =>
			{
				foreach (Action body in work.GetConsumingEnumerable())
					body();
			});
			ui.IsBackground = true;
			ui.SetApartmentState(ApartmentState.STA);
			ui.Start();
		}

		/// <summary>
		/// Runs the body on the UI thread; afterwards the trial edition is back on, every form is
		/// gone and no message of the body's is left waiting.
		/// </summary>
		public static void Run(Action body)
		{
			Exception failure = null;
			ManualResetEvent done = new ManualResetEvent(false);
			work.Add(() =>
			{
				try { body(); }
				catch (Exception e) { failure = e; }
				finally
				{
					FullVersion(false);
					foreach (Timer timer in timers)
						timer.Enabled = false;
					foreach (Form form in new ArrayList(Application.OpenForms))
						form.Hide();
					done.Set();
				}
			});
			done.WaitOne();
			if (failure != null)
				ExceptionDispatchInfo.Capture(failure).Throw();
		}

		/// <summary>
		/// A new, empty data folder, stored as the data location the way Set Location stores it.
		/// </summary>
		public static string NewDataFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
			Directory.CreateDirectory(folder);
			new FileOpen().writeFile(En.encryptA(folder));
			return folder;
		}

		/// <summary>
		/// Starts the program as Main does, over the data folder that is set, and shows the window,
		/// which runs its Load.
		/// </summary>
		public static frmMain Open()
		{
			frmMain main = new frmMain();
			timers.Add(FrmPref.systemTimer);
			main.Show();
			return main;
		}

		public static frmMain Start()
		{
			NewDataFolder();
			return Open();
		}

		/// <summary>
		/// The switch that only a test turns: the full version's paths.
		/// </summary>
		public static void FullVersion(bool full)
		{
			typeof(Demo).GetField("theDemo", Any).SetValue(null, !full);
		}

		public static T Get<T>(object form, string field)
		{
			return (T)form.GetType().GetField(field, Any).GetValue(form);
		}

		public static void Set(object form, string field, object value)
		{
			form.GetType().GetField(field, Any).SetValue(form, value);
		}

		public static string Text(object form, string field)
		{
			return Get<Control>(form, field).Text;
		}

		public static void Type(object form, string field, string text)
		{
			Get<Control>(form, field).Text = text;
		}

		/// <summary>
		/// Picks the item with that text in a combo box or list box of the form.
		/// </summary>
		public static void Pick(object form, string field, string item)
		{
			ListControl list = Get<ListControl>(form, field);
			list.SelectedIndex = list is ComboBox ? ((ComboBox)list).Items.IndexOf(item) : ((ListBox)list).Items.IndexOf(item);
		}

		public static List<string> Items(object form, string field)
		{
			List<string> items = new List<string>();
			ListControl list = Get<ListControl>(form, field);
			foreach (object item in list is ComboBox ? (IList)((ComboBox)list).Items : ((ListBox)list).Items)
				items.Add(item.ToString());
			return items;
		}

		/// <summary>
		/// Calls one of the form's handlers as its control would.
		/// </summary>
		public static void Click(object form, string handler, EventArgs e = null)
		{
			form.GetType().GetMethod(handler, Any).Invoke(form, new object[] { null, e ?? EventArgs.Empty });
		}

		/// <summary>
		/// A tap at height y in a control, as its MouseDown hands it on.
		/// </summary>
		public static MouseEventArgs Tap(int y)
		{
			return new MouseEventArgs(MouseButtons.Left, 1, 20, y, 0);
		}

		/// <summary>
		/// Raises one of the control's events as the user's action does: "OnGotFocus", "OnClick",
		/// "OnMouseDown" with a Tap.
		/// </summary>
		public static void Raise(object form, string field, string onEvent, EventArgs e = null)
		{
			typeof(Control).GetMethod(onEvent, Any).Invoke(Get<Control>(form, field), new object[] { e ?? EventArgs.Empty });
		}

		/// <summary>
		/// Does the action; each dialog that it shows is answered with the next of the buttons
		/// (one past them is closed), and what each said comes back as "caption: text".
		/// </summary>
		public static List<string> Answer(Action action, params string[] buttons)
		{
			List<string> said = new List<string>();
			Timer watch = new Timer();
			watch.Interval = 50;
			watch.Tick += delegate
			{
				foreach (Form dialog in Application.OpenForms)
				{
					if (!dialog.Modal || !dialog.Visible)
						continue;
					FieldInfo message = dialog.GetType().GetField("msgbox_text", Any);
					said.Add(dialog.Text + ": " + (message == null ? "" : message.GetValue(dialog)));
					if (said.Count > buttons.Length)
						dialog.Close();
					else
						foreach (Control ctl in dialog.Controls)
							if (ctl is Button && ctl.Text == buttons[said.Count - 1])
								((Button)ctl).PerformClick();
					break;
				}
			};
			watch.Start();
			try { action(); }
			finally { watch.Dispose(); }
			return said;
		}

		/// <summary>
		/// Runs the window's message loop as Main does; true when the program ended by itself
		/// within the time, false when the loop had to be stopped.
		/// </summary>
		public static bool RunsToEnd(Form form, int milliseconds)
		{
			bool stopped = false;
			Timer limit = new Timer();
			limit.Interval = milliseconds;
			limit.Tick += delegate { stopped = true; limit.Stop(); Application.ExitThread(); };
			limit.Start();
			Application.Run(form);
			limit.Dispose();
			return !stopped;
		}

		/// <summary>
		/// The data file as the program last saved it.
		/// </summary>
		public static XmlDocument Data()
		{
			return new clsParseXML().getConnected();
		}

		/// <summary>
		/// The decrypted texts that the path finds in the data file.
		/// </summary>
		public static List<string> Stored(string path)
		{
			List<string> texts = new List<string>();
			foreach (XmlNode node in Data().DocumentElement.SelectNodes(path))
				texts.Add(En.decryptA(node.Value ?? node.InnerText));
			return texts;
		}

		public static string Setting(string name)
		{
			return Data().DocumentElement[FieldNms.SETTINGS].GetAttribute(name);
		}

		/// <summary>
		/// Adds an entry through the Add tab: category, application, user id, password and notes.
		/// </summary>
		public static void AddEntry(frmMain main, string category, string app, string userId, string password, string notes)
		{
			Pick(main, "cboBoxCat1", category);
			Type(main, "txboxAppName", app);
			Type(main, "txtUserIdAdd", userId);
			Type(main, "txtPassAdd", password);
			Type(main, "txtboxNotes", notes);
			Click(main, "buttAddNew_Click");
		}
	}
}
