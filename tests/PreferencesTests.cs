/*
 * Exercises the preferences form through the main window. Each test runs on the shared UI thread
 * through Run, opens frmMain over a fresh data folder and reaches the FrmPref instance held in its
 * fp field. It then calls handlers by name while Answer replies to the message boxes they raise.
 * Results are checked in the form's controls, in the decrypted settings of the data file and in
 * the location that FileOpen reads back. The demo stays on unless a test calls FullVersion(true),
 * and Run turns the full version off again afterwards.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static BRITEVIA.Tests.Ui;

namespace BRITEVIA.Tests
{
	public class PreferencesTests
	{
		/// <summary>
		/// Runs the action while Answer presses the given button on each dialog it shows, fails the
		/// test unless exactly one dialog appeared, and returns that dialog's "caption: text".
		/// </summary>
		static string Said(Action action, string button = "OK")
		{
			var said = Answer(action, button);
			Assert.Single(said);
			return said[0];
		}

		[Fact]
		public void DatabaseManagerShowsAndSetsTheDataLocation()
		{
			Run(() =>
			{
				string folder = NewDataFolder();
				frmMain main = Open();
				FrmPref fp = Get<FrmPref>(main, "fp");
				Click(main, "menuItem7_Click");
				Assert.True(fp.Visible && fp.paneldbmgt.Visible);
				Assert.Equal(folder + "BRITEVIA.dat", fp.txtdbloc.Text);
				// Answering the file dialog with Cancel must leave the shown location as it was.
				Said(() => Click(fp, "button1_Click"), "Cancel");
				Assert.Equal(folder + "BRITEVIA.dat", fp.txtdbloc.Text);

				// A second folder holding a copy of the data file, so that moving the location has
				// data to load.
				string other = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
				Directory.CreateDirectory(other);
				File.Copy(folder + "BRITEVIA.dat", other + "BRITEVIA.dat");
				// Presetting the dialog's FileName makes the Open answer pick this copy.
				Get<OpenFileDialog>(fp, "openFileDialog1").FileName = other + "BRITEVIA.dat";
				Said(() => Click(fp, "button1_Click"), "Open");
				Assert.Equal(other + "BRITEVIA.dat", fp.txtdbloc.Text);
				// In the demo, Set Location only reports that it is a full-version feature, and
				// the stored location still names the first folder.
				Assert.Equal("Demo: Full version only.", Said(() => Click(fp, "butDBLoc_Click")));
				Assert.Equal(folder, new FileOpen().readFile());

				// With the full version on, Set Location stores the chosen file's folder, with its
				// trailing separator, as the new location.
				FullVersion(true);
				Assert.Equal("Database Location: Your data location is now in " + other + ".", Said(() => Click(fp, "butDBLoc_Click")));
				Assert.Equal(other, new FileOpen().readFile());
				// A category added after the move must land in the copy, so a new window lists it
				// while the first folder's file stays without it.
				new clsParseXML().AddNewCat(En.encryptA("Elsewhere"));
				Assert.Contains("Elsewhere", Items(Open(), "listCats"));
				Assert.DoesNotContain(En.encryptA("Elsewhere"), File.ReadAllText(folder + "BRITEVIA.dat"));

				// Setting a bare folder moves the location back, and readFile then returns that
				// folder.
				fp.txtdbloc.Text = folder;
				Said(() => Click(fp, "butDBLoc_Click"));
				Assert.Equal(folder, new FileOpen().readFile());
			});
		}

		[Fact]
		public void FieldManagementDeletesTheStoredFieldAndBothLists()
		{
			Run(() =>
			{
				NewDataFolder();
				// Two stored fields, so that deleting one leaves a non-empty list to compare.
				new clsParseXML().AddNewField(En.encryptA("PIN"));
				new clsParseXML().AddNewField(En.encryptA("Email"));
				frmMain main = Open();
				FrmPref fp = Get<FrmPref>(main, "fp");
				Click(main, "menuItem9_Click");
				Assert.True(fp.Visible && fp.panelFieldManage.Visible);
				// Before any field is picked, Delete is refused.
				Assert.Equal("Error: You can not delete this field.", Said(() => Click(fp, "button2_Click")));

				Pick(fp, "cboFieldsManage", "PIN");
				Assert.Equal("Delete: Field deleted.", Said(() => Click(fp, "button2_Click")));
				// Deletion must show in three places, each list keeping its "Select One..." head:
				// the FIELDS/FIELD nodes of the data file, this form's combo box and the main
				// window's comboBox1.
				Assert.Equal(new[] { "Email" }, Stored("FIELDS/FIELD"));
				Assert.Equal(new[] { "Select One...", "Email" }, Items(fp, "cboFieldsManage"));
				Assert.Equal(new[] { "Select One...", "Email" }, Items(main, "comboBox1"));
			});
		}

		[Fact]
		public void SystemSettingsAreStoredAndLoadedAtTheNextStart()
		{
			Run(() =>
			{
				// Start gives a fresh data folder, whose defaults include syspwd FALSE and a
				// five-minute timer.
				frmMain main = Start();
				FrmPref fp = Get<FrmPref>(main, "fp");
				Click(main, "menuItem10_Click");
				Assert.True(fp.Visible && fp.panelPwdMgt.Visible);

				Said(() => Click(fp, "butEnSysPwd_Click"));
				Assert.Equal("TRUE", En.decryptA(Setting("syspwd")));
				// Disabling asks for confirmation, and answering No keeps the stored flag TRUE.
				Assert.Contains("Are you sure", Said(() => Click(fp, "butDisSysPwd_Click"), "No"));
				Assert.Equal("TRUE", En.decryptA(Setting("syspwd")));
				Said(() => Click(fp, "butDisSysPwd_Click"), "Yes");
				Assert.Equal("FALSE", En.decryptA(Setting("syspwd")));

				// Updating the password stores it encrypted, clears the entry box and leaves the
				// syspwd flag off.
				Type(fp, "txtNewSystemPwd", "secret");
				Assert.Equal("Password Update: Your password has been updated.", Said(() => Click(fp, "butSysUpdate_Click")));
				Assert.Equal(En.encryptA("secret"), Setting("password"));
				Assert.Equal("", Text(fp, "txtNewSystemPwd"));
				Assert.Equal("FALSE", En.decryptA(Setting("syspwd")));

				// The minutes become a timer interval in milliseconds, so 7 minutes gives 7 ×
				// 60000 = 420000. A new window keeps the static systemTimer enabled at that
				// interval.
				Assert.Equal(5, Get<NumericUpDown>(fp, "numericUpDown1").Value);
				Get<NumericUpDown>(fp, "numericUpDown1").Value = 7;
				Assert.Equal("Timer: Your new system time is 7 minutes.", Said(() => Click(fp, "button5_Click")));
				Assert.Equal(7 * 60000, FrmPref.systemTimer.Interval);
				Open();
				Assert.True(FrmPref.systemTimer.Enabled);
				Assert.Equal(7 * 60000, FrmPref.systemTimer.Interval);

				// Clicking checkBox1 stores timer FALSE but keeps minutes at 7. With the timer
				// off, switching tabs in the main window leaves systemTimer stopped, and clicking
				// again restarts it.
				Raise(fp, "checkBox1", "OnClick");
				Assert.Equal("FALSE", En.decryptA(Setting("timer")));
				Assert.Equal("7", En.decryptA(Setting("minutes")));
				Click(main, "tabControl2_SelectedIndexChanged");
				Assert.False(FrmPref.systemTimer.Enabled);
				Raise(fp, "checkBox1", "OnClick");
				Assert.True(FrmPref.systemTimer.Enabled);
				// A third click turns the timer off again, and that choice survives a restart: the
				// next window neither runs the timer nor ticks the box.
				Raise(fp, "checkBox1", "OnClick");
				frmMain next = Open();
				Assert.False(FrmPref.systemTimer.Enabled);
				Click(next, "menuItem10_Click");
				Assert.False(Get<CheckBox>(Get<FrmPref>(next, "fp"), "checkBox1").Checked);
			});
		}

		[Fact]
		public void PreferencesMenusEditAndCloseButtonsWork()
		{
			Run(() =>
			{
				frmMain main = Start();
				FrmPref fp = Get<FrmPref>(main, "fp");
				Click(main, "menuItem7_Click");
				Assert.Contains("Trial Version 2.22", Said(() => Click(fp, "menuItem5_Click")));

				// Focusing a text box makes it the target of the Edit menu. Select(1, 4) on
				// "/data/BRITEVIA.dat" marks "data", which Copy puts on the clipboard.
				Raise(fp, "txtdbloc", "OnGotFocus");
				fp.txtdbloc.Text = "/data/BRITEVIA.dat";
				fp.txtdbloc.Select(1, 4);
				Click(fp, "mnuMainCopy_Click");
				Assert.Equal("data", Clipboard.GetText());
				Raise(fp, "txtNewSystemPwd", "OnGotFocus");
				Type(fp, "txtNewSystemPwd", "my");
				// Pasting at index 2 of "my" gives "mydata". Cutting the first two characters then
				// leaves "data" and puts "my" on the clipboard.
				Get<TextBox>(fp, "txtNewSystemPwd").Select(2, 0);
				Click(fp, "mnuMainPaste_Click");
				Assert.Equal("mydata", Text(fp, "txtNewSystemPwd"));
				Get<TextBox>(fp, "txtNewSystemPwd").Select(0, 2);
				Click(fp, "mnuMainCut_Click");
				Assert.Equal("data", Text(fp, "txtNewSystemPwd"));
				Assert.Equal("my", Clipboard.GetText());

				// The form's own menu switches panels, and choosing database management hides the
				// password panel.
				Click(fp, "menuItem12_Click");
				Assert.True(fp.panelFieldManage.Visible);
				Click(fp, "menuItem13_Click");
				Assert.True(fp.panelPwdMgt.Visible);
				Click(fp, "menuItem7_Click");
				Assert.True(fp.paneldbmgt.Visible && !fp.panelPwdMgt.Visible);

				// Changing tabs in the preferences form hides it.
				fp.tabControl1.SelectedIndex = 1;
				Assert.False(fp.Visible);
				// Each main-menu item opens the form, and the cancel button paired with it hides
				// the form again.
				foreach (string[] open in new[] { new[] { "menuItem7_Click", "button3_Click" }, new[] { "menuItem9_Click", "butFieldCancel_Click" }, new[] { "menuItem10_Click", "butCancelPwd_Click" } })
				{
					Click(main, open[0]);
					Assert.True(fp.Visible);
					Click(fp, open[1]);
					Assert.False(fp.Visible);
				}

				Click(main, "menuItem7_Click");
				// Posting menuItem3 to the message queue lets it run inside RunsToEnd, where the
				// program must end on its own within three seconds.
				fp.BeginInvoke((Action)(() => Click(fp, "menuItem3_Click")));
				Assert.True(RunsToEnd(main, 3000));
			});
		}
	}
}
