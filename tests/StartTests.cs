/*
 * Checks what starting frmMain does with the data folder. The first start creates the data file
 * with default settings and an Undefined category, and later starts load what was added. Without a
 * stored location file, the data file is created beside the program's assembly. StartedDaysAgo
 * backdates the stored trial date so that the constructor's expiry check can be tried at 31 and at
 * 30 days.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using static BRITEVIA.Tests.Ui;

namespace BRITEVIA.Tests
{
	public class StartTests
	{
		/// <summary>
		/// Every main-window list that shows categories, each of which must carry the same entries.
		/// </summary>
		static readonly string[] CategoryLists = { "listCats", "cboDelete", "cboUpdateCat", "cboBoxCat1", "cboSearchCat" };

		[Fact]
		public void FirstStartCreatesTheDataFileAndLaterStartsLoadIt()
		{
			Run(() =>
			{
				string folder = NewDataFolder();
				frmMain main = Open();
				Assert.True(File.Exists(folder + clsParseXML.m_strFileName));
				foreach (string list in CategoryLists)
					Assert.Contains("Undefined", Items(main, list));
				// The trial start is stored encrypted as today's date.
				Assert.Equal(DateTime.Today, Convert.ToDateTime(En.decryptA(Setting("trial"))));
				Assert.Equal("TRUE", En.decryptA(Setting("timer")));
				Assert.Equal("5", En.decryptA(Setting("minutes")));
				Assert.Equal("FALSE", En.decryptA(Setting("syspwd")));

				new clsParseXML().AddNewCat(En.encryptA("Work"));
				new clsParseXML().AddNewField(En.encryptA("PIN"));
				frmMain again = Open();
				foreach (string list in CategoryLists)
					Assert.Equal(new[] { "Undefined", "Work" }, Items(again, list).FindAll(item => !item.StartsWith("Select")));
				Assert.Contains("PIN", Items(again, "comboBox1"));
				Assert.Contains("PIN", Items(Get<FrmPref>(again, "fp"), "cboFieldsManage"));
			});
		}

		[Fact]
		public void WithoutAStoredLocationTheDataFileLiesBesideTheProgram()
		{
			Run(() =>
			{
				string programFolder = Path.GetDirectoryName(typeof(frmMain).Assembly.Location);
				NewDataFolder();
				// Deleting BRITEVIA.loc removes the stored location, so the data file must appear
				// in the program's folder.
				File.Delete(Path.Combine(programFolder, "BRITEVIA.loc"));
				File.Delete(Path.Combine(programFolder, clsParseXML.m_strFileName));
				Open();
				Assert.True(File.Exists(Path.Combine(programFolder, clsParseXML.m_strFileName)));
			});
		}

		static void StartedDaysAgo(int days)
		{
			NewDataFolder();
			XmlDocument doc = Data();
			// Backdates the encrypted trial attribute and saves the file where readFile points,
			// before any window is built.
			doc.DocumentElement[FieldNms.SETTINGS].SetAttribute("trial", En.encryptA(DateTime.Today.AddDays(-days).ToString("yyyy-MM-dd")));
			doc.Save(new FileOpen().readFile() + clsParseXML.m_strFileName);
		}

		[Fact]
		public void AnExpiredTrialEndsTheProgramWithoutItsWindow()
		{
			Run(() =>
			{
				// After 31 days the constructor shows one expiry message and the message loop ends
				// by itself. At 30 days no dialog appears, the loop stops only at the time limit,
				// and the categories are loaded.
				StartedDaysAgo(31);
				frmMain main = null;
				List<string> said = Answer(() => main = new frmMain(), "OK");
				Assert.Single(said);
				Assert.Contains("your demo has expired", said[0]);
				Assert.True(RunsToEnd(main, 2000));
			});
			Run(() =>
			{
				StartedDaysAgo(30);
				frmMain main = null;
				Assert.Empty(Answer(() => main = new frmMain()));
				Assert.False(RunsToEnd(main, 1000));
				Assert.Contains("Undefined", Items(main, "listCats"));
			});
		}
	}
}
