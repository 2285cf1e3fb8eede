using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace BRITEVIA
{
	/// <summary>
	/// The data store: one XML file, FileOpen.readFile() + m_strFileName. Names and values arrive
	/// encrypted and are kept as they come; what goes back to the forms' lists is decrypted.
	/// Every call reads the file afresh and every change saves it at once, so the main window and
	/// the Preferences window, each with its own clsParseXML, work on the same data.
	/// </summary>
	public class clsParseXML
	{
		public static string m_strFileName = "BRITEVIA.dat";

		private Encrypt en = new Encrypt();

		private string dataFile()
		{
			return new FileOpen().readFile() + m_strFileName;
		}

		/// <summary>
		/// Loads the data file. The first use writes it: the "Undefined" category, the timer on
		/// at 5 minutes (the Preferences defaults), the trial's start (today) and the system
		/// password off.
		/// </summary>
		public XmlDocument getConnected()
		{
			XmlDocument doc = new XmlDocument();
			string path = dataFile();
			if (File.Exists(path))
			{
				doc.Load(path);
				return doc;
			}
			doc.AppendChild(doc.CreateElement(FieldNms.ROOT));
			foreach (string name in new string[] { FieldNms.CATEGORIES, FieldNms.APPLICATIONS, FieldNms.FIELDS, FieldNms.PASSWORDS, FieldNms.SETTINGS })
				doc.DocumentElement.AppendChild(doc.CreateElement(name));
			add(doc, FieldNms.CATEGORIES, FieldNms.CATEGORY, en.encryptA("Undefined"));
			XmlElement settings = doc.DocumentElement[FieldNms.SETTINGS];
			settings.SetAttribute("timer", en.encryptA("TRUE"));
			settings.SetAttribute("minutes", en.encryptA("5"));
			settings.SetAttribute("trial", en.encryptA(DateTime.Today.ToString("yyyy-MM-dd")));
			settings.SetAttribute("syspwd", en.encryptA("FALSE"));
			settings.SetAttribute("password", "");
			doc.Save(path);
			return doc;
		}

		#region Loading into the forms
		public void LoadCats(ref ListBox listbox, ref ComboBox[] cboboxes)
		{
			XmlNode[] cats = select(getConnected(), "CATEGORIES/CATEGORY");
			foreach (XmlNode cat in cats)
				listbox.Items.Add(en.decryptA(cat.InnerText));
			fill(cboboxes, cats);
		}

		public void LoadFields(ref ComboBox[] cboboxes)
		{
			fill(cboboxes, select(getConnected(), "FIELDS/FIELD"));
		}

		public void LoadApps(ref ComboBox[] cboboxes, string cat)
		{
			fill(cboboxes, select(getConnected(), "APPLICATIONS/APPLICATION[@category='" + cat + "']"));
		}

		/// <summary>
		/// Lists "app | category" for each application whose name contains the text.
		/// </summary>
		public void searchApps(ref ListBox listbox, string text)
		{
			foreach (XmlNode app in select(getConnected(), "APPLICATIONS/APPLICATION"))
			{
				string appName = en.decryptA(app.InnerText);
				if (appName.IndexOf(text) >= 0)
					listbox.Items.Add(appName + " | " + en.decryptA(app.Attributes["category"].Value));
			}
		}

		public string LoadSysTimerToggle()
		{
			return setting("timer");
		}

		public string LoadSysTimer()
		{
			return setting("minutes");
		}

		public string LoadSysDemo()
		{
			return setting("trial");
		}
		#endregion

		#region Changes
		public void AddNewCat(string cat)
		{
			XmlDocument doc = getConnected();
			add(doc, FieldNms.CATEGORIES, FieldNms.CATEGORY, cat);
			doc.Save(dataFile());
		}

		/// <summary>
		/// Renames the category; its applications and entries follow the new name.
		/// </summary>
		public void updateCat(string oldCat, string newCat)
		{
			XmlDocument doc = getConnected();
			foreach (XmlNode cat in select(doc, "CATEGORIES/CATEGORY[.='" + oldCat + "']"))
				cat.InnerText = newCat;
			moveCat(doc, oldCat, newCat);
			doc.Save(dataFile());
		}

		/// <summary>
		/// Removes the category; its applications and entries move to "Undefined", the category
		/// that can never go.
		/// </summary>
		public void removeCat(string cat)
		{
			XmlDocument doc = remove(getConnected(), "CATEGORIES/CATEGORY[.='" + cat + "']");
			moveCat(doc, cat, en.encryptA("Undefined"));
			doc.Save(dataFile());
		}

		public void AddNewApp(string app, string cat)
		{
			XmlDocument doc = getConnected();
			add(doc, FieldNms.APPLICATIONS, FieldNms.APPLICATION, app).SetAttribute("category", cat);
			doc.Save(dataFile());
		}

		public void AddNewPwd(ArrayList values, string cat, string notes, string app)
		{
			XmlDocument doc = getConnected();
			addPwd(doc, values, cat, notes, app);
			doc.Save(dataFile());
		}

		public void updateApps(string origApp, string app, string cat, string origCat)
		{
			XmlDocument doc = getConnected();
			foreach (XmlElement found in select(doc, "APPLICATIONS/APPLICATION[@category='" + origCat + "' and .='" + origApp + "']"))
			{
				found.InnerText = app;
				found.SetAttribute("category", cat);
			}
			doc.Save(dataFile());
		}

		/// <summary>
		/// Replaces the entry's values with the given ones, under its new name and category.
		/// </summary>
		public void updatePwd(ref ArrayList values, string cat, string notes, string origApp, string app, string origCat)
		{
			XmlDocument doc = remove(getConnected(), pwdPath(origCat, origApp));
			addPwd(doc, values, cat, notes, app);
			doc.Save(dataFile());
		}

		public void removePassword(string cat, string app)
		{
			remove(getConnected(), pwdPath(cat, app)).Save(dataFile());
		}

		public void removeApp(string cat, string app)
		{
			remove(getConnected(), "APPLICATIONS/APPLICATION[@category='" + cat + "' and .='" + app + "']").Save(dataFile());
		}

		public void AddNewField(string field)
		{
			XmlDocument doc = getConnected();
			add(doc, FieldNms.FIELDS, FieldNms.FIELD, field);
			doc.Save(dataFile());
		}

		public void removeField(string field)
		{
			remove(getConnected(), "FIELDS/FIELD[.='" + field + "']").Save(dataFile());
		}

		/// <summary>
		/// Stores the timer's on/off and minutes; an empty argument leaves that value as it is.
		/// </summary>
		public void updatePref(string onOff, string minutes)
		{
			updateSettings("timer", onOff, "minutes", minutes);
		}

		/// <summary>
		/// Stores the system password's on/off and the password; an empty argument leaves that
		/// value as it is.
		/// </summary>
		public void updateSysPwd(string onOff, string password)
		{
			updateSettings("syspwd", onOff, "password", password);
		}

		/// <summary>
		/// Joins the categories, applications and entries of a file in the data file's own format
		/// to the data; a category that is already there is not added twice.
		/// </summary>
		public void importXmldata(string path)
		{
			XmlDocument doc = getConnected();
			XmlDocument import = new XmlDocument();
			import.Load(path);
			foreach (XmlNode cat in select(import, "CATEGORIES/CATEGORY"))
			{
				if (select(doc, "CATEGORIES/CATEGORY[.='" + cat.InnerText + "']").Length == 0)
					doc.DocumentElement[FieldNms.CATEGORIES].AppendChild(doc.ImportNode(cat, true));
			}
			foreach (XmlNode item in select(import, "APPLICATIONS/APPLICATION | PASSWORDS/PASSWORD"))
				doc.DocumentElement[item.ParentNode.Name].AppendChild(doc.ImportNode(item, true));
			doc.Save(dataFile());
		}
		#endregion

		#region Private helpers
		/// <summary>
		/// The nodes under the root that the path finds, read out whole so they can be changed
		/// while the loop goes on.
		/// </summary>
		private XmlNode[] select(XmlDocument doc, string path)
		{
			XmlNodeList found = doc.DocumentElement.SelectNodes(path);
			XmlNode[] nodes = new XmlNode[found.Count];
			for (int i = 0; i < nodes.Length; i++)
				nodes[i] = found[i];
			return nodes;
		}

		private void fill(ComboBox[] cboboxes, XmlNode[] names)
		{
			foreach (XmlNode node in names)
			{
				foreach (ComboBox cb in cboboxes)
					cb.Items.Add(en.decryptA(node.InnerText));
			}
		}

		private XmlElement add(XmlDocument doc, string list, string name, string text)
		{
			XmlElement item = doc.CreateElement(name);
			item.InnerText = text;
			doc.DocumentElement[list].AppendChild(item);
			return item;
		}

		private XmlDocument remove(XmlDocument doc, string path)
		{
			foreach (XmlNode node in select(doc, path))
				node.ParentNode.RemoveChild(node);
			return doc;
		}

		private string pwdPath(string cat, string app)
		{
			return "PASSWORDS/PASSWORD[@category='" + cat + "' and @application='" + app + "']";
		}

		/// <summary>
		/// One child under PASSWORDS for each label or value, with the attributes category,
		/// application and notes in that order, as fillFieldsXml reads them.
		/// </summary>
		private void addPwd(XmlDocument doc, ArrayList values, string cat, string notes, string app)
		{
			foreach (string value in values)
			{
				XmlElement pwd = add(doc, FieldNms.PASSWORDS, FieldNms.PASSWORD, value);
				pwd.SetAttribute("category", cat);
				pwd.SetAttribute("application", app);
				pwd.SetAttribute("notes", notes);
			}
		}

		/// <summary>
		/// Moves the applications and entries of one category to another.
		/// </summary>
		private void moveCat(XmlDocument doc, string oldCat, string newCat)
		{
			foreach (XmlElement item in select(doc, "*/*[@category='" + oldCat + "']"))
				item.SetAttribute("category", newCat);
		}

		private string setting(string name)
		{
			return en.decryptA(getConnected().DocumentElement[FieldNms.SETTINGS].GetAttribute(name));
		}

		private void updateSettings(string onOffName, string onOff, string valueName, string value)
		{
			XmlDocument doc = getConnected();
			XmlElement settings = doc.DocumentElement[FieldNms.SETTINGS];
			if (!onOff.Equals(""))
				settings.SetAttribute(onOffName, onOff);
			if (!value.Equals(""))
				settings.SetAttribute(valueName, value);
			doc.Save(dataFile());
		}
		#endregion
	}
}
