/*
 * Drives the main form's label handling and start-up setup. On load, the form groups the category
 * and field combo boxes into arrays, sets defaults in loadFormData, fills those arrays through px,
 * and routes label taps in panel1 and panel3 to label_Click or update_label_Click. Those handlers
 * map the tap's Y position to a label in fixed 32-pixel rows. They copy that label's text into
 * txtBoxLableUpdate, show panelLabel, and store the label in editedLabel so setEditedLabelText can
 * later write new text back to it. The vertical scroll bars resize and shift panel1 and panel2 so
 * their content can be scrolled.
 */
using System;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace BRITEVIA
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Ends the application when this menu item is chosen.
		/// </summary>
		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			Application.Exit();
		}
		// This method is a substitude of the constructor because it is called after all the 
		//  combo containers, labels and text boxes have been initialized.
		void loadFormData()
		{
			// SelectedIndex = 0 throws ArgumentOutOfRangeException on a combo box with no items.
			// These run before px.LoadCats and px.LoadFields in frmMain_Load, so each listed box
			// must already hold at least one item at this point.
			comboBox1.SelectedIndex = 0; // Set these comboboxes to their first item.
			cboSearchCat.SelectedIndex = 0;
			cboboxSearchApps.SelectedIndex = 0;
			cboUpdateApps.SelectedIndex = 0;
			cboUpdateCat.SelectedIndex = 0;
			cboBoxCat1.SelectedIndex = 0;
			cboDelete.SelectedIndex = 0;
			comboBox6.SelectedIndex = 0;
			// These text boxes all get a fixed height of 18 pixels. txtBoxLableUpdate,
			// txtCatChange and txtGenPwd are sized here but are not added to al_std_txt_elms
			// below.
			txtField1Add.Height = 18;
			txtField2Add.Height = 18;
			txtField3Add.Height = 18;
			txtPassAdd.Height = 18;
			txtUserIdAdd.Height = 18;
			txtBoxLableUpdate.Height = 18;
			txtboxSearchF1.Height = 18;
			txtboxSearchF2.Height = 18;
			txtboxSearchF3.Height = 18;
			txtboxSearchPass.Height = 18;
			txtboxSearchUI.Height = 18;
			txtboxUpdateF2.Height = 18;
			txtboxF1Update.Height = 18;
			txtNewAppName.Height = 18;
			txtboxUpdatePass.Height = 18;
			txtboxUserId.Height = 18;
			txtboxUpdatePass.Height = 18;
			txtBoxAdvSearch.Height = 18;
			txboxAppName.Height = 18;
			txtCatChange.Height = 18;
			txtGenPwd.Height = 18;
			// Add appends to the list, so each call to loadFormData adds these entries again
			// rather than replacing them.
			al_std_txt_elms.Add(txtField1Add);
			al_std_txt_elms.Add(txtField2Add);
			al_std_txt_elms.Add(txtField3Add);
			al_std_txt_elms.Add(txtPassAdd);
			al_std_txt_elms.Add(txtUserIdAdd);
			al_std_txt_elms.Add(txtboxSearchF1);
			al_std_txt_elms.Add(txtboxSearchF2);
			al_std_txt_elms.Add(txtboxSearchF3);
			al_std_txt_elms.Add(txtboxSearchPass);
			al_std_txt_elms.Add(txtboxSearchUI);
			al_std_txt_elms.Add(txtboxUpdateF2);
			al_std_txt_elms.Add(txtboxF1Update);
			al_std_txt_elms.Add(txtNewAppName);
			al_std_txt_elms.Add(txtboxUpdatePass);
			al_std_txt_elms.Add(txtboxUserId);
			al_std_txt_elms.Add(txtboxUpdatePass);
			al_std_txt_elms.Add(txtBoxAdvSearch);

			al_std_txt_elms.Add(txboxAppName);
			// The three vertical scroll bars are gathered into al_std_scroll_elms alongside the
			// text box list.
			al_std_scroll_elms.Add(vScrollBar1);
			al_std_scroll_elms.Add(vScrollBar2);
			al_std_scroll_elms.Add(vScrollBar3);

		}
		/// <summary>
		/// Order matters here: the combo box arrays must be built before they are passed to
		/// px.LoadCats and px.LoadFields. The default selections from loadFormData are applied
		/// before those loads run.
		/// </summary>
		private void frmMain_Load(object sender, System.EventArgs e)
		{
			ip = new InputPanel();
			ae = new ActiveElm();
			// cboboxcats and cboboxfields are the arrays handed by ref to px below. Changing which
			// boxes they contain changes which boxes px receives.
			this.cboboxcats = new ComboBox[] { cboDelete, cboUpdateCat, cboBoxCat1, cboSearchCat };
			this.cboboxfields = new ComboBox[] { comboBox1, fp.cboFieldsManage };
			fp.Owner = this;
			this.buttonNames = new Button[] { butAddMore, buttAddUpdate };
			// Only Labels that are direct children of panel1 or panel3 at load time get the
			// MouseDown hook. Labels nested deeper, or added to the panels later, are not wired by
			// this loop.
			foreach (Panel panel in new Panel[] { panel1, panel3 })
				foreach (Control ctl in panel.Controls)
					if (ctl is Label)
						ctl.MouseDown += new MouseEventHandler(this.lbl_MouseDown);
			loadFormData();
			px.LoadCats(ref this.listCats,ref this.cboboxcats);
			px.LoadFields(ref this.cboboxfields);
			// The edit menu items and menuItem7, menuItem8 and menuItem12 are switched on once
			// loading has finished.
			menuItem7.Enabled=true;
			menuItem8.Enabled=true;
			menuItem12.Enabled=true;
			mnuMainCopy.Enabled=true;
			mnuMainCut.Enabled=true;
			mnuMainPaste.Enabled=true;
		}

		private void menuItem5_Click(object sender, System.EventArgs e)
		{
			// The About text joins the product, company, demo marker, version and email strings
			// from Utils and Demo, separated by newlines.
			MessageBox.Show(Utils.getProduct() + "\n" +Utils.getCompanyInfo() + "\n" +Demo.ISDEMO+Utils.getVersion() +   "\n\nEmail:\n" + Utils.getEmail(), "About", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
		}

		/// <summary>
		/// Only the reference is stored, so later writes through editedLabel change the same Label
		/// shown on the form.
		/// </summary>
		private void setEditedLabel(ref Label lbls)
		{
			this.editedLabel = lbls;
		}
		/// <summary>
		/// Assigns the given text to the remembered label and returns it. setEditedLabel must have
		/// run first, or this.editedLabel is unset.
		/// </summary>
		private string setEditedLabelText(string lbltxt)
		{
			return this.editedLabel.Text = lbltxt;
		}
		// Selects the label under the tapped position on the update form and shows
		//  its text for editing.
		private void update_label_Click(object sender, MouseEventArgs e)
		{
			// Each tap first calls Utils.resetTimer on FrmPref.systemTimer. The Y value then picks
			// a row, using open 16-pixel bands spaced 32 pixels apart; for example, Y = 100
			// satisfies 96 < Y < 112 and selects lblUpdateID. A Y on a band edge or in a gap, such
			// as 96, 112 or 120, matches no branch, and nothing else happens.
			Utils.resetTimer(ref FrmPref.systemTimer);
			/* Update form */
			if (e.Y < 112 && e.Y > 96)
			{
				this.txtBoxLableUpdate.Text = this.lblUpdateID.Text;
				this.panelLabel.Visible = true;
				this.panelLabel.Top = 8;
				this.panelLabel.Left = 13;
				// Storing the label last means that a later setEditedLabelText call writes to the
				// row that was just shown.
				this.setEditedLabel(ref this.lblUpdateID);
			} // 2
			else if (e.Y < 144 && e.Y > 128)
			{
				this.txtBoxLableUpdate.Text = this.lblUpdatePass.Text;
				this.panelLabel.Visible = true;
				this.panelLabel.Top = 8;
				this.panelLabel.Left = 13;
				this.setEditedLabel(ref this.lblUpdatePass);
			} // 3
			else if (e.Y < 176 && e.Y > 160)
			{
				this.txtBoxLableUpdate.Text = this.lblUpdateF1.Text;
				this.panelLabel.Visible = true;
				this.panelLabel.Top = 8;
				this.panelLabel.Left = 13;
				this.setEditedLabel(ref this.lblUpdateF1);
			} // 4
			else if (e.Y < 208 && e.Y > 192)
			{
				this.txtBoxLableUpdate.Text = this.lbUpdateF2.Text;
				this.panelLabel.Visible = true;
				this.panelLabel.Top = 8;
				this.panelLabel.Left = 13;
				this.setEditedLabel(ref this.lbUpdateF2);
			} // 5
			else if ((e.Y < 240 && e.Y > 224) && (this.lblField1 != null))
			{
				// The lblField rows are tested for null because those labels may not exist. If the
				// label for a band is null, the tap falls through every other branch and nothing
				// is shown.
				this.txtBoxLableUpdate.Text = this.lblField1.Text;
				this.panelLabel.Visible = true;
				this.panelLabel.Top = 8;
				this.panelLabel.Left = 13;
				this.setEditedLabel(ref this.lblField1);
			} // 6
			else if (e.Y < 272 && e.Y > 256 && this.lblField2 != null)
			{
				this.txtBoxLableUpdate.Text = this.lblField2.Text;
				this.panelLabel.Visible = true;
				this.panelLabel.Top = 8;
				this.panelLabel.Left = 13;
				this.setEditedLabel(ref this.lblField2);
			} // 7
			else if (e.Y < 304 && e.Y > 288 && this.lblField3 != null)
			{
				this.txtBoxLableUpdate.Text = this.lblField3.Text;
				this.panelLabel.Visible = true;
				this.panelLabel.Top = 8;
				this.panelLabel.Left = 13;
				this.setEditedLabel(ref this.lblField3);
			} // 8
			else if (e.Y < 336 && e.Y > 320 && this.lblField4 != null)
			{
				this.txtBoxLableUpdate.Text = this.lblField4.Text;
				this.panelLabel.Visible = true;
				this.panelLabel.Top = 8;
				this.panelLabel.Left = 13;
				this.setEditedLabel(ref this.lblField4);
			} // 9
			else if (e.Y < 368 && e.Y > 352 && this.lblField5 != null)
			{
				this.txtBoxLableUpdate.Text = this.lblField5.Text;
				this.panelLabel.Visible = true;
				this.panelLabel.Top = 8;
				this.panelLabel.Left = 13;
				this.setEditedLabel(ref this.lblField5);
			} // 10
			else if (e.Y < 400 && e.Y > 384 && this.lblField6 != null)
			{
				this.txtBoxLableUpdate.Text = this.lblField6.Text;
				this.panelLabel.Visible = true;
				this.panelLabel.Top = 8;
				this.panelLabel.Left = 13;
				this.setEditedLabel(ref this.lblField6);
			} // 11
			else if (e.Y < 432 && e.Y > 416 && this.lblField7 != null)
			{
				this.txtBoxLableUpdate.Text = this.lblField7.Text;
				this.panelLabel.Visible = true;
				this.panelLabel.Top = 8;
				this.panelLabel.Left = 13;
				this.setEditedLabel(ref this.lblField7);
			} // 12
			else if (e.Y < 464 && e.Y > 448 && this.lblField8 != null)
			{
				this.txtBoxLableUpdate.Text = this.lblField8.Text;
				this.panelLabel.Visible = true;
				this.panelLabel.Top = 8;
				this.panelLabel.Left = 13;
				this.setEditedLabel(ref this.lblField8);
			} // 13
			else if (e.Y < 496 && e.Y > 480 && this.lblField9 != null)
			{
				this.txtBoxLableUpdate.Text = this.lblField9.Text;
				this.panelLabel.Visible = true;
				this.panelLabel.Top = 8;
				this.panelLabel.Left = 13;
				this.setEditedLabel(ref this.lblField9);
			} // 14
			else if (e.Y < 528 && e.Y > 512 && this.lblField10 != null)
			{
				this.txtBoxLableUpdate.Text = this.lblField10.Text;
				this.panelLabel.Visible = true;
				this.panelLabel.Top = 8;
				this.panelLabel.Left = 13;
				this.setEditedLabel(ref this.lblField10);
			}
			else if (e.Y < 560 && e.Y > 544 && this.lblField11 != null)
			{
				this.txtBoxLableUpdate.Text = this.lblField11.Text;
				this.panelLabel.Visible = true;
				this.panelLabel.Top = 8;
				this.panelLabel.Left = 13;
				this.setEditedLabel(ref this.lblField11);
			} // 16
			else if (e.Y < 592 && e.Y > 576 && this.lblField12 != null)
			{
				this.txtBoxLableUpdate.Text = this.lblField12.Text;
				this.panelLabel.Visible = true;
				this.panelLabel.Top = 8;
				this.panelLabel.Left = 13;
				this.setEditedLabel(ref this.lblField12);
			} // 17
			else if (e.Y < 624 && e.Y > 608 && this.lblField13 != null)
			{
				this.txtBoxLableUpdate.Text = this.lblField13.Text;
				this.panelLabel.Visible = true;
				this.panelLabel.Top = 8;
				this.panelLabel.Left = 13;
				this.setEditedLabel(ref this.lblField13);
			} // 18
			else if (e.Y < 656 && e.Y > 640 && this.lblField14 != null)
			{
				this.txtBoxLableUpdate.Text = this.lblField14.Text;
				this.panelLabel.Visible = true;
				this.panelLabel.Top = 8;
				this.panelLabel.Left = 13;
				this.setEditedLabel(ref this.lblField14);
			} // 19
			else if (e.Y < 688 && e.Y > 672 && this.lblField15 != null)
			{
				this.txtBoxLableUpdate.Text = this.lblField15.Text;
				this.panelLabel.Visible = true;
				this.panelLabel.Top = 8;
				this.panelLabel.Left = 13;
				this.setEditedLabel(ref this.lblField15);
			} // 20
			else if (e.Y < 720 && e.Y > 704 && this.lblField16 != null)
			{
				this.txtBoxLableUpdate.Text = this.lblField16.Text;
				this.panelLabel.Visible = true;
				this.panelLabel.Top = 8;
				this.panelLabel.Left = 13;
				this.setEditedLabel(ref this.lblField16);
			} // 21
			else if (e.Y < 752 && e.Y > 736 && this.lblField17 != null)
			{
				this.txtBoxLableUpdate.Text = this.lblField17.Text;
				this.panelLabel.Visible = true;
				this.panelLabel.Top = 8;
				this.panelLabel.Left = 13;
				this.setEditedLabel(ref this.lblField17);
			} // 22
			else if (e.Y < 788 && e.Y > 768 && this.lblField18 != null)
			{
				this.txtBoxLableUpdate.Text = this.lblField18.Text;
				this.panelLabel.Visible = true;
				this.panelLabel.Top = 8;
				this.panelLabel.Left = 13;
				this.setEditedLabel(ref this.lblField18);
			} // 23
		}
		// On the handheld a tap on a label goes through to the panel beneath; on the desktop
		//  the label takes it, so it is handed on to its panel's handler at the panel's point.
		private void lbl_MouseDown(object sender, MouseEventArgs e)
		{
			// The cast assumes the sender is a Label, which holds because frmMain_Load attaches
			// this handler only to Labels. Adding the label's Left and Top turns label-relative
			// coordinates into panel coordinates. For example, a tap at Y = 5 on a label whose Top
			// is 98 becomes Y = 103, which lands in the 96–112 band.
			Label lbls = (Label)sender;
			MouseEventArgs pe = new MouseEventArgs(e.Button, e.Clicks, lbls.Left + e.X, lbls.Top + e.Y, e.Delta);
			// Labels from panel1 go to label_Click. Any other parent, which in practice is panel3,
			// goes to update_label_Click with panel3 as the sender.
			if (lbls.Parent == this.panel1)
				this.label_Click(this.panel1, pe);
			else
				this.update_label_Click(this.panel3, pe);
		}
		// Wherever a label is clicked, this method is called.  It finds out 
		//  which label was clicked and displays its text in a panel
		//  at the top of the screen.
		private void label_Click(object sender, MouseEventArgs e)
		{
			Utils.resetTimer(ref FrmPref.systemTimer);
			// Bands start at 64–80 for label1 and continue every 32 pixels through label5. The
			// lblField rows begin at 224–240. For example, Y = 230 selects lblField1 when it is
			// not null.
			if (e.Y < 80 && e.Y > 64)
			{
				this.txtBoxLableUpdate.Text = this.label1.Text;
				this.panelLabel.Visible = true;
				this.panelLabel.Top = 8;
				this.panelLabel.Left = 13;
				this.setEditedLabel(ref this.label1);
			} // 1
			else if (e.Y < 112 && e.Y > 96)
			{
				this.txtBoxLableUpdate.Text = this.label2.Text;
				this.panelLabel.Visible = true;
				this.panelLabel.Top = 8;
				this.panelLabel.Left = 13;
				this.setEditedLabel(ref this.label2);
			} // 2
			else if (e.Y < 144 && e.Y > 128)
			{
				this.txtBoxLableUpdate.Text = this.label3.Text;
				this.panelLabel.Visible = true;
				this.panelLabel.Top = 8;
				this.panelLabel.Left = 13;
				this.setEditedLabel(ref this.label3);
			} // 3
			else if (e.Y < 176 && e.Y > 160)
			{
				this.txtBoxLableUpdate.Text = this.label4.Text;
				this.panelLabel.Visible = true;
				this.panelLabel.Top = 8;
				this.panelLabel.Left = 13;
				this.setEditedLabel(ref this.label4);
			} // 4
			else if (e.Y < 208 && e.Y > 192)
			{
				this.txtBoxLableUpdate.Text = this.label5.Text;
				this.panelLabel.Visible = true;
				this.panelLabel.Top = 8;
				this.panelLabel.Left = 13;
				this.setEditedLabel(ref this.label5);
			} // 5
			else if (e.Y < 240 && e.Y > 224 && this.lblField1 != null)
			{
				// The lblField rows use the same band positions as in update_label_Click, so both
				// handlers resolve a given Y to the same field label.
				this.txtBoxLableUpdate.Text = this.lblField1.Text;
				this.panelLabel.Visible = true;
				this.panelLabel.Top = 8;
				this.panelLabel.Left = 13;
				this.setEditedLabel(ref this.lblField1);
			} // 6
			else if (e.Y < 272 && e.Y > 256 && this.lblField2 != null)
			{
				this.txtBoxLableUpdate.Text = this.lblField2.Text;
				this.panelLabel.Visible = true;
				this.panelLabel.Top = 8;
				this.panelLabel.Left = 13;
				this.setEditedLabel(ref this.lblField2);
			} // 7
			else if (e.Y < 304 && e.Y > 288 && this.lblField3 != null)
			{
				this.txtBoxLableUpdate.Text = this.lblField3.Text;
				this.panelLabel.Visible = true;
				this.panelLabel.Top = 8;
				this.panelLabel.Left = 13;
				this.setEditedLabel(ref this.lblField3);
			} // 8
			else if (e.Y < 336 && e.Y > 320 && this.lblField4 != null)
			{
				this.txtBoxLableUpdate.Text = this.lblField4.Text;
				this.panelLabel.Visible = true;
				this.panelLabel.Top = 8;
				this.panelLabel.Left = 13;
				this.setEditedLabel(ref this.lblField4);
			} // 9
			else if (e.Y < 368 && e.Y > 352 && this.lblField5 != null)
			{
				this.txtBoxLableUpdate.Text = this.lblField5.Text;
				this.panelLabel.Visible = true;
				this.panelLabel.Top = 8;
				this.panelLabel.Left = 13;
				this.setEditedLabel(ref this.lblField5);
			} // 10
			else if (e.Y < 400 && e.Y > 384 && this.lblField6 != null)
			{
				this.txtBoxLableUpdate.Text = this.lblField6.Text;
				this.panelLabel.Visible = true;
				this.panelLabel.Top = 8;
				this.panelLabel.Left = 13;
				this.setEditedLabel(ref this.lblField6);
			} // 11
			else if (e.Y < 432 && e.Y > 416 && this.lblField7 != null)
			{
				this.txtBoxLableUpdate.Text = this.lblField7.Text;
				this.panelLabel.Visible = true;
				this.panelLabel.Top = 8;
				this.panelLabel.Left = 13;
				this.setEditedLabel(ref this.lblField7);
			} // 12
			else if (e.Y < 464 && e.Y > 448 && this.lblField8 != null)
			{
				this.txtBoxLableUpdate.Text = this.lblField8.Text;
				this.panelLabel.Visible = true;
				this.panelLabel.Top = 8;
				this.panelLabel.Left = 13;
				this.setEditedLabel(ref this.lblField8);
			} // 13
			else if (e.Y < 496 && e.Y > 480 && this.lblField9 != null)
			{
				this.txtBoxLableUpdate.Text = this.lblField9.Text;
				this.panelLabel.Visible = true;
				this.panelLabel.Top = 8;
				this.panelLabel.Left = 13;
				this.setEditedLabel(ref this.lblField9);
			} // 14
			else if (e.Y < 528 && e.Y > 512 && this.lblField10 != null)
			{
				this.txtBoxLableUpdate.Text = this.lblField10.Text;
				this.panelLabel.Visible = true;
				this.panelLabel.Top = 8;
				this.panelLabel.Left = 13;
				this.setEditedLabel(ref this.lblField10);
			}
			else if (e.Y < 560 && e.Y > 544 && this.lblField11 != null)
			{
				this.txtBoxLableUpdate.Text = this.lblField11.Text;
				this.panelLabel.Visible = true;
				this.panelLabel.Top = 8;
				this.panelLabel.Left = 13;
				this.setEditedLabel(ref this.lblField11);
			} // 16
			else if (e.Y < 592 && e.Y > 576 && this.lblField12 != null)
			{
				this.txtBoxLableUpdate.Text = this.lblField12.Text;
				this.panelLabel.Visible = true;
				this.panelLabel.Top = 8;
				this.panelLabel.Left = 13;
				this.setEditedLabel(ref this.lblField12);
			} // 17
			else if (e.Y < 624 && e.Y > 608 && this.lblField13 != null)
			{
				this.txtBoxLableUpdate.Text = this.lblField13.Text;
				this.panelLabel.Visible = true;
				this.panelLabel.Top = 8;
				this.panelLabel.Left = 13;
				this.setEditedLabel(ref this.lblField13);
			} // 18
			else if (e.Y < 656 && e.Y > 640 && this.lblField14 != null)
			{
				this.txtBoxLableUpdate.Text = this.lblField14.Text;
				this.panelLabel.Visible = true;
				this.panelLabel.Top = 8;
				this.panelLabel.Left = 13;
				this.setEditedLabel(ref this.lblField14);
			} // 19
			else if (e.Y < 688 && e.Y > 672 && this.lblField15 != null)
			{
				this.txtBoxLableUpdate.Text = this.lblField15.Text;
				this.panelLabel.Visible = true;
				this.panelLabel.Top = 8;
				this.panelLabel.Left = 13;
				this.setEditedLabel(ref this.lblField15);
			} // 20
			else if (e.Y < 720 && e.Y > 704 && this.lblField16 != null)
			{
				this.txtBoxLableUpdate.Text = this.lblField16.Text;
				this.panelLabel.Visible = true;
				this.panelLabel.Top = 8;
				this.panelLabel.Left = 13;
				this.setEditedLabel(ref this.lblField16);
			} // 21
			else if (e.Y < 752 && e.Y > 736 && this.lblField17 != null)
			{
				this.txtBoxLableUpdate.Text = this.lblField17.Text;
				this.panelLabel.Visible = true;
				this.panelLabel.Top = 8;
				this.panelLabel.Left = 13;
				this.setEditedLabel(ref this.lblField17);
			} // 22

		}

		/// <summary>
		/// Closes the rename panel. The remembered label stays in this.editedLabel until another
		/// label is tapped.
		/// </summary>
		private void button1_Click_1(object sender, System.EventArgs e)
		{
			// Hiding the panel does not clear txtBoxLableUpdate or editedLabel, so the next label
			// tap overwrites both.
			this.panelLabel.Visible = false;
		}

		/// <summary>
		/// The panel grows by the scroll value and moves up by the same amount, so its lower edge
		/// stays in place and 176 pixels remain in view. With a value of 40, Height is 216 and Top
		/// is -40.
		/// </summary>
		private void vScrollBar1_ValueChanged_1(object sender, System.EventArgs e)
		{
			this.panel1.Height = 176+this.vScrollBar1.Value;
			this.panel1.Top = -this.vScrollBar1.Value;
		}

		private void vScrollBar2_ValueChanged(object sender, System.EventArgs e)
		{
			// This works like vScrollBar1_ValueChanged_1 but applies to panel2: with a value of
			// 40, Height becomes 216 and Top becomes -40.
			this.panel2.Height = 176+this.vScrollBar2.Value;
			this.panel2.Top = -this.vScrollBar2.Value;
		}

		private void butAddMore_Click_1(object sender, System.EventArgs e)
		{
			// The timer reset happens before the demo check, so the call takes place whichever
			// branch runs.
			Utils.resetTimer(ref FrmPref.systemTimer);
			// In the demo build only the "Full version only." message appears and getTextBox is
			// not called. Otherwise getTextBox receives panel1, butAddMore and vScrollBar1 by ref,
			// together with the "ADD" string.
			if (!demo.isTheDemo())
				this.getTextBox(ref this.panel1, ref this.butAddMore, ref this.vScrollBar1, "ADD");
			else
				MessageBox.Show("Full version only.", "Demo", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
		}
	}
}
