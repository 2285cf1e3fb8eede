/*
 * Drives the main window through whole user tasks and checks both what it shows and what ends up
 * in the data file. Each test runs inside Run, opens a window, acts through named controls and
 * handlers, and then reads the stored values back as plain text with Stored, using paths from the
 * root as clsParseXML does. Actions for the full version are first checked for the trial's refusal
 * and then repeated after FullVersion(true). Expected value lists alternate label and value
 * because addPwd appends one PASSWORD child per item, in the order given.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static BRITEVIA.Tests.Ui;

namespace BRITEVIA.Tests
{
	public class MainWindowTests
	{
		/// <summary>
		/// Every label and value of every entry sits here as its own element, so an XPath on this
		/// path yields the whole data in stored order.
		/// </summary>
		const string Pwds = "PASSWORDS/PASSWORD";

		static List<string> Said(Action action, params string[] buttons)
		{
			// Fails unless Answer returns exactly as many texts as buttons were given, so an extra
			// or missing dialog fails the test; callers read the first text with [0].
			List<string> said = Answer(action, buttons);
			Assert.Equal(buttons.Length, said.Count);
			return said;
		}

		static void SaysFullVersionOnly(frmMain main, string handler)
		{
			Assert.Equal("Demo: Full version only.", Said(() => Click(main, handler), "OK")[0]);
		}

		/// <summary>
		/// Shows the stored entry on Search / Basic.
		/// </summary>
		static void LookUp(frmMain main, string category, string app)
		{
			Pick(main, "cboSearchCat", category);
			Pick(main, "cboboxSearchApps", app);
		}

		[Fact]
		public void AddStoresTheEntryWithItsNotes()
		{
			Run(() =>
			{
				frmMain main = Start();
				Pick(main, "cboBoxCat1", "Undefined");
				Type(main, "txboxAppName", "Bank");
				Type(main, "txtUserIdAdd", "joe");
				Type(main, "txtPassAdd", "pw1");
				Type(main, "txtField1Add", "f1");
				Type(main, "txtField2Add", "f2");
				Type(main, "txtField3Add", "f3");
				Click(main, "buttonNotes_Click_1");
				Raise(main, "txtboxNotes", "OnGotFocus");
				Assert.True(Get<Panel>(main, "panelNotes").Visible);
				Type(main, "txtboxNotes", "my note");
				Click(main, "butNotes_Click");
				Click(main, "buttAddNew_Click");

				// Attributes are stored encrypted, and encryptA gives the same output for the same
				// input, so the filter can match by encrypting "Undefined" here.
				Assert.Equal(new[] { "Bank" }, Stored("APPLICATIONS/APPLICATION[@category='" + En.encryptA("Undefined") + "']"));
				// The entry is stored as five label/value pairs in order: the three standard pairs
				// and then the three extra fields.
				Assert.Equal(new[] { "User Id", "joe", "Password", "pw1", "Field 1", "f1", "Field 2", "f2", "Field 3", "f3" }, Stored(Pwds));
				Assert.All(Stored(Pwds + "/@notes"), note => Assert.Equal("my note", note));
				Assert.Equal("", Text(main, "txboxAppName"));
				// Index 0 is the "Select Category..." placeholder that setUpCatBoxs reinserts, so
				// the next add with no category chosen is refused.
				Assert.Equal(0, Get<ComboBox>(main, "cboBoxCat1").SelectedIndex);

				Type(main, "txboxAppName", "Mail");
				// The category box is back on its placeholder, so this second add is refused even
				// though a name is typed.
				Assert.Contains("You can not us this as a category", Said(() => Click(main, "buttAddNew_Click"), "OK")[0]);
				Pick(main, "cboBoxCat1", "Undefined");
				Type(main, "txboxAppName", "");
				Assert.Contains("You need to at least have an Application Name", Said(() => Click(main, "buttAddNew_Click"), "OK")[0]);
				// Neither refused add wrote anything, so only Bank remains.
				Assert.Single(Stored("APPLICATIONS/APPLICATION"));
			});
		}

		[Fact]
		public void AddNewFieldIsFullVersionOnlyAndStoresTheExtraValue()
		{
			Run(() =>
			{
				frmMain main = Start();
				Get<TabControl>(main, "tabControl1").SelectedIndex = 1;
				SaysFullVersionOnly(main, "butAddMore_Click_1");
				// The refused click created no dynamic text box.
				Assert.Null(Get<TextBox>(main, "txtBox1"));

				FullVersion(true);
				Click(main, "butAddMore_Click_1");
				Assert.Equal("Field 4", Get<Label>(main, "lblField1").Text);
				// The first extra field is expected at 240, with the button pushed to 260 below
				// it.
				Assert.Equal(240, Get<TextBox>(main, "txtBox1").Top);
				Assert.Equal(260, Get<Button>(main, "butAddMore").Top);
				Get<TextBox>(main, "txtBox1").Text = "extra";
				// Together with the click above, this makes 17 extra fields, numbered Field 4 to
				// Field 20, after which the next click is refused and the button hides.
				for (int field = 2; field <= 17; field++)
					Click(main, "butAddMore_Click_1");
				Assert.Equal("Field 20", Get<Label>(main, "lblField17").Text);
				Assert.Contains("Sorry no more fields can be added.", Said(() => Click(main, "butAddMore_Click_1"), "OK")[0]);
				Assert.False(Get<Button>(main, "butAddMore").Visible);

				AddEntry(main, "Undefined", "Bank", "joe", "", "");
				// Only non-empty values are expected to be stored, so the empty password leaves no
				// Password pair, while the extra field keeps its label and value.
				Assert.Equal(new[] { "User Id", "joe", "Field 4", "extra" }, Stored(Pwds));
				// Dispose takes a control out of its parent, and disposeControls puts the Add New
				// Field button back to visible, which both checks expect after the add.
				Assert.Null(Get<TextBox>(main, "txtBox1").Parent);
				Assert.True(Get<Button>(main, "butAddMore").Visible);
			});
		}

		[Fact]
		public void TappedLabelsAreRenamedAndStoredUnderTheNewName()
		{
			Run(() =>
			{
				frmMain main = Start();
				Raise(main, "label1", "OnMouseDown", Tap(4));
				Assert.True(Get<Panel>(main, "panelLabel").Visible);
				Assert.Equal("User Id", Text(main, "txtBoxLableUpdate"));
				Type(main, "txtBoxLableUpdate", "Login");
				Click(main, "butUseName_Click");
				Assert.False(Get<Panel>(main, "panelLabel").Visible);

				Raise(main, "label2", "OnMouseDown", Tap(4));
				Type(main, "txtBoxLableUpdate", "PIN");
				SaysFullVersionOnly(main, "butAddField_Click");
				FullVersion(true);
				Click(main, "butAddField_Click");
				// The new label name is kept in FIELDS and is expected to show up both in the main
				// window's list and in the Preferences window's list.
				Assert.Equal(new[] { "PIN" }, Stored("FIELDS/FIELD"));
				Assert.Contains("PIN", Items(main, "comboBox1"));
				Assert.Contains("PIN", Items(Get<FrmPref>(main, "fp"), "cboFieldsManage"));

				Raise(main, "label3", "OnMouseDown", Tap(4));
				Pick(main, "comboBox1", "PIN");
				Assert.Equal("PIN", Text(main, "txtBoxLableUpdate"));
				Click(main, "butUseName_Click");

				Type(main, "txtField1Add", "1234");
				AddEntry(main, "Undefined", "Bank", "joe", "pw", "");
				// The label name chosen for the password row and for Field 1 is stored in place of
				// the default name, so PIN occurs twice.
				Assert.Equal(new[] { "Login", "joe", "PIN", "pw", "PIN", "1234" }, Stored(Pwds));

				Pick(main, "cboUpdateCat", "Undefined");
				Pick(main, "cboUpdateApps", "Bank");
				Raise(main, "lblUpdateID", "OnMouseDown", Tap(4));
				Assert.Equal("Login", Text(main, "txtBoxLableUpdate"));
				Type(main, "txtBoxLableUpdate", "Name");
				Click(main, "butUseName_Click");
				Click(main, "button10_Click");
				// Only the first label changes; updatePwd deletes the entry's old values and
				// writes the new set.
				Assert.Equal(new[] { "Name", "joe", "PIN", "pw", "PIN", "1234" }, Stored(Pwds));

				Click(main, "buttAddUpdate_Click");
				Raise(main, "lblField1", "OnMouseDown", Tap(4));
				Assert.Equal(Text(main, "lblField1"), Text(main, "txtBoxLableUpdate"));
			});
		}

		[Fact]
		public void GeneratedPasswordsAreHalfTheChosenLength()
		{
			Run(() =>
			{
				frmMain main = Start();
				Click(main, "button3_Click");
				Get<NumericUpDown>(main, "numericUpDown1").Value = 20;
				Click(main, "butGenerate_Click");
				string password = Text(main, "txtGenPwd");
				Assert.Equal(10, password.Length);
				// crypto maps code % 94 onto '!' plus 0 to 93, which is the range '!' to '~'; for
				// example, code 32 gives 33 + 32 = 65, 'A'.
				Assert.All(password.ToCharArray(), c => Assert.InRange(c, '!', '~'));
			});
		}

		[Fact]
		public void BasicSearchShowsTheEntry()
		{
			Run(() =>
			{
				frmMain main = Start();
				FullVersion(true);
				Click(main, "butAddMore_Click_1");
				Get<TextBox>(main, "txtBox1").Text = "extra";
				Type(main, "txtField3Add", "f3");
				AddEntry(main, "Undefined", "Bank", "joe", "pw1", "my note");
				// The name holds characters that have meaning in XML and XPath, and the round trip
				// still works because the name is stored as Base64, which contains no quote or
				// angle bracket that could break the XPath literals built in clsParseXML.
				AddEntry(main, "Undefined", "Mail & <Ü's \"box\">", "ann", "pw2", "");

				Pick(main, "cboSearchCat", "Undefined");
				// The placeholder comes first, and the applications follow in the order they were
				// stored.
				Assert.Equal(new[] { "Select Application...", "Bank", "Mail & <Ü's \"box\">" }, Items(main, "cboboxSearchApps"));
				Pick(main, "cboboxSearchApps", "Bank");
				Assert.Equal("User Id", Get<Label>(main, "lblSearchUser").Text);
				Assert.Equal("joe", Text(main, "txtboxSearchUI"));
				Assert.Equal("pw1", Text(main, "txtboxSearchPass"));
				Assert.Equal("Field 3", Get<Label>(main, "lblSearchFld1").Text);
				Assert.Equal("f3", Text(main, "txtboxSearchF1"));
				Assert.Equal("Field 4", Get<Label>(main, "lblSearchFld2").Text);
				Assert.Equal("extra", Text(main, "txtboxSearchF2"));
				Assert.Equal("my note", Text(main, "txtNotes"));

				Pick(main, "cboboxSearchApps", "Mail & <Ü's \"box\">");
				Assert.Equal("ann", Text(main, "txtboxSearchUI"));
				// Values that Mail never had show empty, so nothing from the Bank entry carries
				// over.
				Assert.Equal("", Text(main, "txtboxSearchF1"));
				Assert.Equal("", Text(main, "txtNotes"));
			});
		}

		[Fact]
		public void AdvancedSearchListsMatchesAndShowsThePickedOne()
		{
			Run(() =>
			{
				frmMain main = Start();
				AddEntry(main, "Undefined", "Bank", "joe", "pw1", "");
				AddEntry(main, "Undefined", "Mail", "ann", "pw2", "");
				// An empty search box is refused before any search is run.
				Assert.Contains("something to search on", Said(() => Click(main, "butAdvSearch_Click"), "OK")[0]);

				Type(main, "txtBoxAdvSearch", "an");
				Click(main, "butAdvSearch_Click");
				// searchApps looks only at application names: "an" is in "Bank" but not in "Mail",
				// and the user id "ann" is not searched.
				Assert.Equal(new[] { "Bank | Undefined" }, Items(main, "listAdvanSearch"));
				Pick(main, "listAdvanSearch", "Bank | Undefined");
				Assert.Equal(0, Get<TabControl>(main, "tabControl2").SelectedIndex);
				Assert.Equal("Bank", Text(main, "cboboxSearchApps"));
				Assert.Equal("joe", Text(main, "txtboxSearchUI"));
			});
		}

		[Fact]
		public void UpdateIsFullVersionOnlyAndStoresTheChangedEntry()
		{
			Run(() =>
			{
				NewDataFolder();
				// Names passed to clsParseXML must already be encrypted, and the category is
				// written to the file before the window opens, so it loads with the rest.
				new clsParseXML().AddNewCat(En.encryptA("Work"));
				frmMain main = Open();
				Type(main, "txtField1Add", "f1");
				Type(main, "txtField2Add", "f2");
				Type(main, "txtField3Add", "f3");
				AddEntry(main, "Undefined", "Bank", "joe", "pw1", "old note");
				AddEntry(main, "Undefined", "Mail", "ann", "pw2", "");
				Pick(main, "cboUpdateCat", "Undefined");
				Pick(main, "cboUpdateApps", "Bank");
				Assert.Equal("joe", Text(main, "txtboxUserId"));
				Assert.Equal("Bank", Text(main, "txtNewAppName"));
				Assert.Equal("old note", Text(main, "txtboxNotes"));
				SaysFullVersionOnly(main, "button10_Click");
				SaysFullVersionOnly(main, "buttAddUpdate_Click");

				FullVersion(true);
				Type(main, "txtboxUserId", "jane");
				Type(main, "txtNewAppName", "Bank2");
				Click(main, "button11_Click");
				Type(main, "txtboxNotes", "new note");
				Click(main, "butNotes_Click");
				Click(main, "buttAddUpdate_Click");
				Get<TextBox>(main, "txtBox2").Text = "added";
				Pick(main, "cboUpdateCat", "Work");
				Click(main, "button10_Click");

				Assert.Equal(new[] { "Bank2" }, Stored("APPLICATIONS/APPLICATION[@category='" + En.encryptA("Work") + "']"));
				// The new extra field is expected to follow the existing Field 2 pair and to come
				// before Field 3 in the stored order.
				Assert.Equal(new[] { "User Id", "jane", "Password", "pw1", "Field 1", "f1", "Field 2", "f2", "Field 4", "added", "Field 3", "f3" },
					Stored(Pwds + "[@application='" + En.encryptA("Bank2") + "' and @category='" + En.encryptA("Work") + "']"));
				Assert.Equal("new note", Stored(Pwds + "[@application='" + En.encryptA("Bank2") + "']/@notes")[0]);
				// The entry stored under the old name is gone, and the Mail entry stays unchanged.
				Assert.Empty(Stored(Pwds + "[@application='" + En.encryptA("Bank") + "']"));
				Assert.Equal(new[] { "User Id", "ann", "Password", "pw2" }, Stored(Pwds + "[@application='" + En.encryptA("Mail") + "']"));
			});
		}

		[Fact]
		public void DeleteRemovesTheChosenApplicationAndItsValues()
		{
			Run(() =>
			{
				frmMain main = Start();
				AddEntry(main, "Undefined", "Bank", "joe", "pw1", "");
				AddEntry(main, "Undefined", "Mail", "ann", "pw2", "");
				Pick(main, "cboDelete", "Undefined");
				// With only a category chosen, the delete is refused and nothing is stored or
				// removed.
				Assert.Contains("You can not delete the selected application", Said(() => Click(main, "button6_Click"), "OK")[0]);

				Pick(main, "comboBox6", "Bank");
				Assert.Equal("Delete Results: Items deleted", Said(() => Click(main, "button6_Click"), "OK")[0]);
				Assert.Equal(new[] { "Mail" }, Stored("APPLICATIONS/APPLICATION"));
				Assert.Equal(new[] { "User Id", "ann", "Password", "pw2" }, Stored(Pwds));
			});
		}

		[Fact]
		public void CategoriesAreAddedRenamedAndDeleted()
		{
			Run(() =>
			{
				frmMain main = Start();
				Click(main, "butAddCat_Click");
				Type(main, "txtCatChange", "Work");
				Click(main, "butChangeCat_Click");
				foreach (string list in new[] { "cboDelete", "cboUpdateCat", "cboBoxCat1", "cboSearchCat" })
					Assert.Equal(new[] { "Select Category...", "Undefined", "Work" }, Items(main, list));
				Assert.Equal(new[] { "Undefined", "Work" }, Items(main, "listCats"));
				AddEntry(main, "Work", "Bank", "joe", "pw1", "");

				Assert.Contains("Please select something to delete", Said(() => Click(main, "butDeleteCat_Click"), "OK")[0]);
				Pick(main, "listCats", "Work");
				SaysFullVersionOnly(main, "butUpdateCat_Click");
				FullVersion(true);
				Get<ListBox>(main, "listCats").SelectedIndex = -1;
				Assert.Contains("Choose a category to update", Said(() => Click(main, "butUpdateCat_Click"), "OK")[0]);
				Pick(main, "listCats", "Work");
				Click(main, "butUpdateCat_Click");
				Assert.Equal("Work", Text(main, "txtCatChange"));
				Type(main, "txtCatChange", "Job");
				Click(main, "butChangeCat_Click");
				Assert.Equal(new[] { "Undefined", "Job" }, Items(main, "listCats"));
				Assert.Equal(new[] { "Select Category...", "Undefined", "Job" }, Items(main, "cboSearchCat"));
				// moveCat retags the entry's four values (two label/value pairs) with the new
				// category name.
				Assert.Equal(4, Stored(Pwds + "[@category='" + En.encryptA("Job") + "']").Count);

				Pick(main, "listCats", "Undefined");
				Assert.Contains("You can not update this category", Said(() => Click(main, "butUpdateCat_Click"), "OK")[0]);
				Assert.Contains("You can not delete this Category", Said(() => Click(main, "butDeleteCat_Click"), "OK")[0]);
				Assert.Contains("You can not delete this Category", Said(() => Click(main, "menuItem12_Click"), "OK")[0]);

				Pick(main, "listCats", "Job");
				Assert.Equal("Delete: Category Removed", Said(() => Click(main, "butDeleteCat_Click"), "OK")[0]);
				Assert.Equal(new[] { "Undefined" }, Items(main, "listCats"));
				LookUp(main, "Undefined", "Bank");
				// removeCat moves the deleted category's entries to "Undefined", so the entry is
				// still found there.
				Assert.Equal("joe", Text(main, "txtboxSearchUI"));

				Click(main, "butAddCat_Click");
				Type(main, "txtCatChange", "Play");
				Click(main, "butChangeCat_Click");
				Pick(main, "listCats", "Play");
				Said(() => Click(main, "menuItem12_Click"), "OK");
				Assert.Equal(new[] { "Undefined" }, Stored("CATEGORIES/CATEGORY"));
			});
		}

		[Fact]
		public void ImportJoinsAnotherDataFile()
		{
			Run(() =>
			{
				NewDataFolder();
				clsParseXML other = new clsParseXML();
				other.AddNewCat(En.encryptA("Imported"));
				other.AddNewApp(En.encryptA("Shop"), En.encryptA("Imported"));
				other.AddNewPwd(new System.Collections.ArrayList { En.encryptA("User Id"), En.encryptA("max") }, En.encryptA("Imported"), En.encryptA(""), En.encryptA("Shop"));
				string export = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
				// This is the path dataFile builds, so the copy holds everything the helper calls
				// above wrote.
				File.Copy(new FileOpen().readFile() + clsParseXML.m_strFileName, export);

				frmMain main = Start();
				AddEntry(main, "Undefined", "Bank", "joe", "pw1", "");
				SaysFullVersionOnly(main, "menuItem12_Click_1");
				FullVersion(true);
				Get<OpenFileDialog>(main, "openFileDialog1").FileName = export;
				// The same import is run twice, answered Open and then Cancel; the loop pumps
				// messages until panel6 hides or 10 seconds pass, so each round finishes before
				// the next one and before the asserts.
				foreach (string button in new[] { "Open", "Cancel" })
				{
					Said(() => Click(main, "menuItem12_Click_1"), button);
					DateTime until = DateTime.Now.AddSeconds(10);
					while (Get<Panel>(main, "panel6").Visible && DateTime.Now < until)
						Application.DoEvents();
				}

				// The imported "Undefined" matches the existing one because both encrypt to the
				// same text, so importXmldata adds only "Imported".
				Assert.Equal(new[] { "Undefined", "Imported" }, Items(main, "listCats"));
				Assert.Equal(new[] { "Bank", "Shop" }, Stored("APPLICATIONS/APPLICATION"));
				LookUp(main, "Imported", "Shop");
				Assert.Equal("max", Text(main, "txtboxSearchUI"));
				LookUp(main, "Undefined", "Bank");
				Assert.Equal("joe", Text(main, "txtboxSearchUI"));
			});
		}

		[Fact]
		public void ClipboardActsOnTheLastFocusedField()
		{
			Run(() =>
			{
				frmMain main = Start();
				TextBox userId = Get<TextBox>(main, "txtUserIdAdd");
				userId.Text = "hello world";
				Raise(main, "txtUserIdAdd", "OnGotFocus");
				userId.Select(6, 5);
				Click(main, "mnuMainCopy_Click");
				Assert.Equal("world", Clipboard.GetText());
				userId.Select(0, 6);
				Click(main, "mnuMainCut_Click");
				Assert.Equal("world", userId.Text);
				Assert.Equal("hello ", Clipboard.GetText());

				Raise(main, "txtPassAdd", "OnGotFocus");
				Type(main, "txtPassAdd", "x");
				Click(main, "mnuMainPaste_Click");
				Assert.Equal("hello x", Text(main, "txtPassAdd"));
				Click(main, "mnuPaste_Click");
				Assert.Equal("hello hello x", Text(main, "txtPassAdd"));
				Click(main, "menuItem6_Click");
				// The expected texts show the paste going in front of the existing "x"; menuItem6
				// then selects the whole text.
				Assert.Equal("hello hello x", Get<TextBox>(main, "txtPassAdd").SelectedText);
			});
		}

		[Fact]
		public void AboutNamesProductCompanyTrialAndVersion()
		{
			Run(() =>
			{
				frmMain main = Start();
				// The text is made of getProduct, getCompanyInfo, Demo.ISDEMO followed by
				// getVersion, and getEmail.
				Assert.Equal("About: Password Juggler NX\nBRITEVIA\nTrial Version 2.22\n\nEmail:\nsupport@britevia.example",
					Said(() => Click(main, "menuItem5_Click"), "OK")[0]);
			});
		}

		[Fact]
		public void ExitAndClosingTheWindowEndTheProgram()
		{
			Run(() =>
			{
				frmMain main = Start();
				// The click is queued with BeginInvoke so that it runs while the window's message
				// loop is pumping, and RunsToEnd must see the program end within 3000 ms.
				main.BeginInvoke((Action)(() => Click(main, "menuItem3_Click")));
				Assert.True(RunsToEnd(main, 3000));
			});
			Run(() =>
			{
				frmMain main = Start();
				main.BeginInvoke((Action)(() => main.Close()));
				Assert.True(RunsToEnd(main, 3000));
			});
		}

		[Fact]
		public void TheIdleTimerEndsTheProgramAndEachActionRestartsIt()
		{
			Run(() =>
			{
				frmMain main = Start();
				Assert.True(FrmPref.systemTimer.Enabled);
				// These are the defaults that getConnected writes on first use: the timer on, with
				// 5 minutes.
				Assert.Equal(5 * 60000, FrmPref.systemTimer.Interval);
				FrmPref.systemTimer.Interval = 600;
				Timer user = new Timer();
				user.Interval = 200;
				int actions = 0;
				// Ten actions 200 ms apart each restart the 600 ms idle timer through resetTimer,
				// so the program lives at least 2000 ms and ends about 600 ms after the last
				// action.
				user.Tick += delegate { if (++actions == 10) user.Stop(); Click(main, "tabControl2_SelectedIndexChanged"); };
				user.Start();
				DateTime started = DateTime.Now;
				Assert.True(RunsToEnd(main, 6000));
				Assert.Equal(10, actions);
				Assert.True(DateTime.Now - started >= TimeSpan.FromMilliseconds(2000));
			});
			Run(() =>
			{
				NewDataFolder();
				// The empty minutes argument leaves the stored minutes unchanged, because
				// updateSettings skips empty values.
				new clsParseXML().updatePref(En.encryptA("FALSE"), "");
				frmMain main = Open();
				Assert.False(FrmPref.systemTimer.Enabled);
				// With the timer off, the program is still running after one second.
				Assert.False(RunsToEnd(main, 1000));
			});
		}
	}
}
