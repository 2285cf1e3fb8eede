/*
 * Holds the main form's handlers for adding, renaming and deleting categories, cutting, copying,
 * pasting and selecting text, generating random passwords, exiting on a timer tick or on close,
 * and importing XML data. The add and update buttons write a mode word into txtwhichone, and
 * butChangeCat_Click reads it to choose between px.updateCat and px.AddNewCat. Category names go
 * through en.encryptA before they reach px. After every change, the list and combo box are cleared
 * and then refilled by px.LoadCats. The import menu stores fileName, and importtimer_Tick reads it
 * on a later tick.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography;
using Microsoft.VisualBasic;
using Microsoft.WindowsCE.Forms;
using OpenNETCF.WinAPI;
namespace BRITEVIA
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shows the name panel in "Add New" mode. butChangeCat_Click reads that mode back from
		/// txtwhichone.
		/// </summary>
		private void butAddCat_Click(object sender, System.EventArgs e)
		{
			Utils.resetTimer(ref FrmPref.systemTimer);
			panelCatChange.Top = 8;
			panelCatChange.Left = 13;
			panelCatChange.Visible = true;
			butChangeCat.Text = "Add New";
			txtwhichone.Text = "Add New";
		}

		private void butUpdateCat_Click(object sender, System.EventArgs e)
		{
			Utils.resetTimer(ref FrmPref.systemTimer);
			if (!demo.isTheDemo())
			{
				if (!listCats.Text.Equals(""))
				
				{
					// The "Undefined" category may not be renamed. deleteCategory applies the same
					// rule to deletion.
					if (!listCats.Text.Equals("Undefined"))
					{
						panelCatChange.Top = 8;
						panelCatChange.Left = 13;
						panelCatChange.Visible = true;
						butChangeCat.Text = "Update";
						txtwhichone.Text = "Update";
						// Seeds the edit box with the current name. butChangeCat_Click later uses
						// listCats.Text as the old name.
						txtCatChange.Text = listCats.Text;
					}
					else
					{
						MessageBox.Show("You can not update this category.","Error",MessageBoxButtons.OK,MessageBoxIcon.Stop,MessageBoxDefaultButton.Button1);
			
					}
				}
				else
				{
					MessageBox.Show("Choose a category to update","Error",MessageBoxButtons.OK,MessageBoxIcon.Stop,MessageBoxDefaultButton.Button1);
			
				}
				
			}
			else
			{
				MessageBox.Show("Full version only.", "Demo", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			
			}
			
		}

		private void butChangeCat_Click(object sender, System.EventArgs e)
		{
			// The "Updating..." caption is not restored in this method. butAddCat_Click and
			// butUpdateCat_Click set the caption again before the panel is shown.
			butChangeCat.Text = "Updating...";
			butChangeCat.Enabled = false;
			panelCatChange.Visible = false;
			ip.Enabled = false;
			string newCat = txtCatChange.Text;

			// Any text other than "Update" in txtwhichone is treated as an add.
			if (txtwhichone.Text.Equals("Update"))
				px.updateCat(en.encryptA(listCats.Text), en.encryptA(newCat));
			else
				px.AddNewCat(en.encryptA(newCat));

			// Both controls are emptied before px.LoadCats refills them, then Utils.setUpCatBoxs
			// runs on the combo box. deleteCategory and importtimer_Tick repeat this sequence.
			listCats.Items.Clear();
			Utils.clearCatBox(ref cboboxcats);
			px.LoadCats(ref listCats, ref cboboxcats);
			Utils.setUpCatBoxs(ref cboboxcats);
			panelCatChange.Visible = false;
			butChangeCat.Enabled = true;
		}

		/// <summary>
		/// Opens fp on its password-management panel and selects its first tab.
		/// </summary>
		private void menuItem10_Click(object sender, System.EventArgs e)
		{
			fp.Show();
			fp.panelPwdMgt.Top = 0;
			fp.panelPwdMgt.Left = 0;
			fp.panelPwdMgt.Visible = true;
			fp.panelPwdMgt.BringToFront();
			fp.tabControl1.SelectedIndex = 0;
		}

		private void butDeleteCat_Click(object sender, System.EventArgs e)
		{
	
			// An empty selection is rejected here. deleteCategory has no such check, so the other
			// delete command reaches it without one.
			if (!listCats.Text.Equals(""))
			{
				butDeleteCat.Enabled = false;
				butDeleteCat.Text = "Deleting...";
				Utils.resetTimer(ref FrmPref.systemTimer);
				deleteCategory();	
				butDeleteCat.Enabled = true;
				butDeleteCat.Text = "Delete";
			}
			else
			{
				MessageBox.Show("Please select something to delete.","Error",MessageBoxButtons.OK,MessageBoxIcon.Stop,MessageBoxDefaultButton.Button1);
			}
		}

		private void butCancelCatName_Click(object sender, System.EventArgs e)
		{
			panelCatChange.Visible = false;
			butUpdateCat.Enabled = true;
		}

		/// <summary>
		/// Opens fp on its database panel and selects its first tab.
		/// </summary>
		private void menuItem7_Click(object sender, System.EventArgs e)
		{
			fp.Show();
			fp.paneldbmgt.Visible = true;
			fp.paneldbmgt.Top = 8;
			fp.paneldbmgt.Left = 13;
			fp.paneldbmgt.BringToFront();
			fp.tabControl1.SelectedIndex = 0;
		}

		private void butCancelPwdGen_Click(object sender, System.EventArgs e)
		{
			Utils.resetTimer(ref FrmPref.systemTimer);
			panelGenPwd.Visible = false;
			ip.Enabled = false;
		}

		private void mnuPaste_Click(object sender, System.EventArgs e)
		{
			try
			{
				ae.paste();
			}
			catch
			{
				MessageBox.Show("You can not paste that.","Clipboard Error",MessageBoxButtons.OK,MessageBoxIcon.Stop,MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// Puts the selection on the clipboard, then removes the same range from Text. Any
		/// exception from these calls ends as a message box.
		/// </summary>
		private void mnuMainCut_Click(object sender, System.EventArgs e)
		{
			try
			{

				TextBox tb = ae.getActive();
				OpenNETCF.WinAPI.Core.SetClipboardText(tb.SelectedText);
				tb.Text = tb.Text.Remove(tb.SelectionStart, tb.SelectionLength);
			}
			catch
			{
				MessageBox.Show("You can not cut that.","Clipboard Error",MessageBoxButtons.OK,MessageBoxIcon.Stop,MessageBoxDefaultButton.Button1);
			}

		}

		private void mnuMainCopy_Click(object sender, System.EventArgs e)
		{
			try
			{
				TextBox tb = ae.getActive();
				OpenNETCF.WinAPI.Core.SetClipboardText(tb.SelectedText);
			}
			catch
			{
				MessageBox.Show("You can not copy that.","Clipboard Error",MessageBoxButtons.OK,MessageBoxIcon.Stop,MessageBoxDefaultButton.Button1);
			}


		}

		private void mnuMainPaste_Click(object sender, System.EventArgs e)
		{
			try
			{
				ae.paste();
			}
			catch
			{
				MessageBox.Show("You can not paste that.","Clipboard Error",MessageBoxButtons.OK,MessageBoxIcon.Stop,MessageBoxDefaultButton.Button1);
			}		
		}

		private void butGenerate_Click(object sender, System.EventArgs e)
		{
	
			Utils.resetTimer(ref FrmPref.systemTimer);
			// Password generator: each pass draws one random byte and feeds 32 plus that byte to
			// en.crypto, appending the result.
			RNGCryptoServiceProvider rand = new RNGCryptoServiceProvider();
			byte[] buf = new byte[1];
			string pwd = "";
			// Convert.ToInt16 throws on non-numeric text. The integer halving means a value of 9
			// gives 4 passes.
			int t = Convert.ToInt16(numericUpDown1.Text);
			for (int loop=0; loop<t/2;loop++)
			{
				do
				{
					rand.GetBytes(buf);
				} while (buf[0] >= 222);
				pwd += en.crypto(32 + buf[0]);
			}
			ip.Enabled = false;
			txtGenPwd.Text = pwd;
	
		}

		/// <summary>
		/// Passes this box to ae.setActive. The clipboard and select-all handlers here act on
		/// whatever ae.getActive returns.
		/// </summary>
		private void txtGenPwd_GotFocus(object sender, System.EventArgs e)
		{
			ae.setActive(txtGenPwd);
			ip.Enabled = true;
		}

		private void txtCatChange_GotFocus(object sender, System.EventArgs e)
		{
			ip.Enabled = true;
			ae.setActive(txtCatChange);
		}

		/// <summary>
		/// Removes the selected category unless it is "Undefined", then reloads both category
		/// controls.
		/// </summary>
		private void deleteCategory()
		{
			if (!listCats.Text.Equals("Undefined"))
			{	
				// The name is passed through en.encryptA, matching how add and update hand names
				// to px.
				px.removeCat(en.encryptA(listCats.Text));
				Utils.clearCatBox(ref cboboxcats);
				listCats.Items.Clear();
				px.LoadCats(ref listCats, ref cboboxcats);
				Utils.setUpCatBoxs(ref cboboxcats);
				MessageBox.Show("Category Removed", "Delete", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
			}
			else
			{
				MessageBox.Show("You can not delete this Category.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}

		}

		private void menuItem12_Click(object sender, System.EventArgs e)
		{
			deleteCategory();
		}

		/// <summary>
		/// Selects all text in the box returned by ae.getActive.
		/// </summary>
		private void menuItem6_Click(object sender, System.EventArgs e)
		{
			ae.getActive().SelectAll();
		}


		/// <summary>
		/// Any tick of this timer ends the application. Handlers in this form call Utils.resetTimer
		/// on FrmPref.systemTimer when the user acts.
		/// </summary>
		private void timerSystem_Tick(object sender, System.EventArgs e)
		{
	
				
			Application.Exit();
		}

		private void tabControl2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Utils.resetTimer(ref FrmPref.systemTimer);
		}

		private void comboBox6_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Utils.resetTimer(ref FrmPref.systemTimer);
		}

		private void frmMain_Closed(object sender, System.EventArgs e)
		{
			Application.Exit();
		}

		private void menuItem12_Click_1(object sender, System.EventArgs e)
		{
			if (!demo.isTheDemo())
			{
				panel6.Top = 8;
				panel6.Left = 13;
				panel6.Visible = true;
				// The notice is set on panel6 before the file dialog opens, so it is in place if
				// an import starts.
				label10.Text = "Importing Passwords.... \n\nThis could take a few minutes depending on the size of the import, please be patient. This may cause your PDA to not respond while the import is in process.\n\nNOTE: This is a one time import. Once you have imported it is not recommended that you do it again.";
				DialogResult result = openFileDialog1.ShowDialog(); 

				fileName = result == DialogResult.OK ? openFileDialog1.FileName : "";
			
				// fileName stays empty when the dialog is cancelled, so in that case the progress
				// panel is hidden again and nothing is imported.
				if (!fileName.Equals(""))
				{
					// The import is not run here. Enabling importtimer lets this handler return
					// first, and the import runs on a later tick.
					importtimer.Enabled = true;
				}
				else
				{
					panel6.Visible = false;
				}

			}
			else
			{
				MessageBox.Show("Full version only.", "Demo", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			
			}

		}

		private void importtimer_Tick(object sender, System.EventArgs e)
		{
			// Disabled before importing, so one menu command causes one import.
			importtimer.Enabled = false;
			px.importXmldata(fileName);
			// Reloads the category controls after import, then hides the progress panel.
			listCats.Items.Clear();
			Utils.clearCatBox(ref cboboxcats);
			px.LoadCats(ref listCats, ref cboboxcats);
			Utils.setUpCatBoxs(ref cboboxcats);
			panel6.Visible = false;
		}
	}
}
