/*
 * Builds, fills and tears down the search and update pages of frmMain from an XML store whose
 * entries are compared in their en.encryptA form and shown after en.decryptA. A page refresh runs
 * in a fixed order: Utils.disposeControls empties the twelve control lists, clearLabelFields puts
 * the y cursors back at 226 for labels and 240 for boxes, and fillFieldsXml or fillFieldsXmlUpdate
 * walks the entries. The fill methods set the fixed controls first and then add rows through
 * createControls or createControlsUpdate. Focus handlers share one pattern: they pass
 * FrmPref.systemTimer to Utils.resetTimer, set ip.Enabled and hand a box to ae.setActive. Other
 * handlers cover category and application choice, search, deletion, new field names and the notes
 * and password panels.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace BRITEVIA
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Places a dynamic update text box at the current loadedPosTxtBox position and wires its
		/// focus handler by the running counter dynamicTextCount. Only counters 1 to 18 get a
		/// handler; a box created past 18 gets none and never activates the input panel.
		/// </summary>
		private void createtextbox(ref TextBox tb, string dbstrings){
			// Row position comes from loadedLeftTxtBox and loadedPosTxtBox before they advance at
			// the end, so the whole method works on one row. After clearLabelFields the first box
			// sits at y 240.
			tb.Location = new Point(loadedLeftTxtBox, loadedPosTxtBox);
			tb.Text = dbstrings;
			tb.Width = 188;
			tb.Height = 18;
			al_texbox_u.Add(tb);
			// The scroll range grows by 32, the same step as the rows, so each added box adds one
			// row of scroll travel.
			vScrollBar3.Maximum = vScrollBar3.Maximum + 32;
			panel3.Controls.Add(tb);
            // The button sits 20 below this box's top, just under its 18-pixel height. For the
            // first box at 240 it lands at 260, and each later box moves it down another 32.
            buttAddUpdate.Location = new Point(0, loadedPosTxtBox + 20);
			tb.ContextMenu = contextMenu1;
			// Each handler passes its own fixed field, txtBox1 to txtBox18, to ae.setActive rather
			// than the sender. So the box passed in for counter n has to be the field txtBoxn for
			// its focus to reach ae.
			switch(dynamicTextCount)
			{
				case 1:
					tb.GotFocus += new System.EventHandler(dynamictext_gotFocus1);
					break;
				case 2:
					tb.GotFocus += new System.EventHandler(dynamictext_gotFocus2);
					break;
				case 3:
					tb.GotFocus += new System.EventHandler(dynamictext_gotFocus3);
					break;
				case 4:
					tb.GotFocus += new System.EventHandler(dynamictext_gotFocus4);
					break;
				case 5:
					tb.GotFocus += new System.EventHandler(dynamictext_gotFocus5);
					break;
				case 6:
					tb.GotFocus += new System.EventHandler(dynamictext_gotFocus6);
					break;
				case 7:
					tb.GotFocus += new System.EventHandler(dynamictext_gotFocus7);
					break;
				case 8:
					tb.GotFocus += new System.EventHandler(dynamictext_gotFocus8);
					break;
				case 9:
					tb.GotFocus += new System.EventHandler(dynamictext_gotFocus9);
					break;
				case 10:
					tb.GotFocus += new System.EventHandler(dynamictext_gotFocus10);
					break;
				case 11:
					tb.GotFocus += new System.EventHandler(dynamictext_gotFocus11);
					break;
				case 12:
					tb.GotFocus += new System.EventHandler(dynamictext_gotFocus12);
					break;
				case 13:
					tb.GotFocus += new System.EventHandler(dynamictext_gotFocus13);
					break;
				case 14:
					tb.GotFocus += new System.EventHandler(dynamictext_gotFocus14);
					break;
				case 15:
					tb.GotFocus += new System.EventHandler(dynamictext_gotFocus15);
					break;
				case 16:
					tb.GotFocus += new System.EventHandler(dynamictext_gotFocus16);
					break;
				case 17:
					tb.GotFocus += new System.EventHandler(dynamictext_gotFocus17);
					break;
				case 18:
					tb.GotFocus += new System.EventHandler(dynamictext_gotFocus18);
					break;
			}
				
			// Advancing loadedPosTxtBox, the stored last position and dynamicTextCount together keeps
			// the next box, its handler and the button in step.
			loadedPosTxtBox += 32;
			updateLastPosTxtBox = loadedPosTxtBox;
			dynamicTextCount += 1;
		}
		/// <summary>
		/// Builds one label in the update column plus a small picture at x 0 beside it, and records
		/// both in lists that Utils.disposeControls empties on the next refresh. The label starts
		/// at y 226 and is 14 high, so it ends at 240, exactly where the matching box begins. Both
		/// columns step by 32, so that fit holds for every row.
		/// </summary>
		private void createlabels(ref System.Windows.Forms.Label lbs, string dbstrings){
			System.Windows.Forms.PictureBox pb = new PictureBox();
			lbs.Location = new System.Drawing.Point(loadedLeftLbl + 12, loadedPosLbl);
			lbs.Font = new System.Drawing.Font("Tahoma", 9, System.Drawing.FontStyle.Bold);
			lbs.ForeColor = System.Drawing.Color.White;
            // The picture reuses the pictureBox14 image from the form's resources, sized 10 by 11
            // and set 2 below the label's top.
            pb.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox14.Image")));
            pb.Size = new Size(10, 11);
			pb.Location = new Point(0, loadedPosLbl+2);
			lbs.Text = dbstrings;
			lbs.Width = 192;
			lbs.Height = 14;
			al_note_pictures.Add(pb);
			al_label_u.Add(lbs);
			panel3.Controls.Add(lbs);
			panel3.Controls.Add(pb);
			loadedPosLbl += 32;
			updateLastPosLbl = loadedPosLbl;
			dynamicLabelCount += 1;
			// Besides the label cursor, this also bumps updateFieldcount and updatetxtboxcount,
			// which clearLabelFields resets to 3 and 1.
			updateFieldcount ++;
			updatetxtboxcount ++;
		}		
		/// <summary>
		/// Values arrive in label, value order: an even matchCount makes a label and an odd
		/// matchCount a read-only text box, each column with its own y cursor. Example: matchCount
		/// = 2 gives a label at searchPosLbl = 226, then matchCount = 3 gives a box at
		/// searchPosTxtBox = 240.
		/// </summary>
		private void createControls(string dbstrings, ref int matchCount){
				if(matchCount % 2 == 0)
				{
					// A label only advances searchPosLbl. Only the box branch grows vScrollBar2,
					// so each label and value pair adds 32 to the scroll range once.
					Label lbs = new System.Windows.Forms.Label();
					lbs.Location = new System.Drawing.Point(searchLeftLbl, searchPosLbl);
					lbs.Font = new System.Drawing.Font("Tahoma", 9, System.Drawing.FontStyle.Bold);
					lbs.ForeColor = System.Drawing.Color.White;

					lbs.Text = dbstrings;
					lbs.Width = 188;
					lbs.Height = 14;
					al_label.Add(lbs);
					panel2.Controls.Add(lbs);
					searchPosLbl += 32;
				}
				else
				{
					TextBox tb = new System.Windows.Forms.TextBox();
					tb.Location = new Point(searchLeftTxtBox, searchPosTxtBox);
					tb.Text = dbstrings;
					// Search results are read-only, unlike the boxes createtextbox adds to the
					// update page.
					tb.ReadOnly = true;
					tb.Width = 188;
					tb.Height = 18;
					al_texbox.Add(tb);
					vScrollBar2.Maximum = vScrollBar2.Maximum + 32;
					panel2.Controls.Add(tb);
					searchPosTxtBox += 32;
				}
		}
		/// <summary>
		/// Restores the starting state every builder relies on: y cursors back to 226 for labels
		/// and 240 for boxes, x cursors to 0, counters to their first values, default captions on
		/// the add, search and update pages, and empty notes. It has to run after
		/// Utils.disposeControls and before a fill method, or new rows would be placed below the
		/// old cursor positions.
		/// </summary>
		private void clearLabelFields(){
			addtxtboxcount = 1;
			lastPosTxtBox = 240;
			lastPosLbl = 226;
			Fieldcount = 4;
			searchPosLbl = 226;
			searchPosTxtBox = 240;
			searchLeftTxtBox = 0;
			searchLeftLbl = 0;
			loadedPosLbl = 226;
			loadedPosTxtBox = 240;
			loadedLeftTxtBox = 0;
			loadedLeftLbl =0;
			dynamicTextCount = 1;
			dynamicLabelCount = 1;
			updatetxtboxcount = 1;
			updateLastPosLbl = 226;
			updateLastPosTxtBox = 240;
			updateFieldcount = 3;

			label5.Text = "Field 3";
			label4.Text = "Field 2";
			label3.Text = "Field 1";
			label2.Text = "Password";
			label1.Text = "User Id";
			lblSearchUser.Text = "User Id";
			lblSearchFld2.Text = "Field 2";
			lblSearchFld1.Text = "Field 1";
			lblSearchPass.Text = "Password";
			lblSearchFld3.Text = "Field 3";
			lbUpdateF2.Text = "Field 2";
			lblUpdateF1.Text = "Field 1";
			lblUpdatePass.Text = "Password";
			lblUpdateID.Text = "User Id";
			txtboxNotes.Text = "";
			txtNotes.Text = "";
		}
        
		/// <summary>
		/// Leaving a tab drops every dynamic control and resets the pages. callApps ignores index
		/// 0, so putting the category boxes back at 0 loads no applications.
		/// </summary>
		private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            Utils.resetTimer(ref FrmPref.systemTimer);
            ip.Enabled = false;
			Utils.disposeControls(ref al_std_txt_elms, 
				ref al_std_scroll_elms, 
				ref al_label, 
				ref al_texbox,
				ref al_texbox_u,
				ref al_label_u,
				ref buttonNames,
				ref tbox_al_add,
				ref tbox_al_update,
				ref lbs_al_add,
				ref lbs_al_update,
				ref al_note_pictures
				);

			panelLabel.Visible = false;
			panelNotes.Visible = false;
			panelCatChange.Visible = false;
			setUpAppCombobox(ref cboboxSearchApps);
			setUpAppCombobox(ref cboUpdateApps);
			clearLabelFields();
			cboSearchCat.SelectedIndex = 0;
			cboBoxCat1.SelectedIndex = 0;
			cboSearchCat.SelectedIndex = 0;
			cboUpdateCat.SelectedIndex = 0;
		}

		/// <summary>
		/// Every focus handler below follows the same steps: FrmPref.systemTimer goes to
		/// Utils.resetTimer, ip is enabled and the named box is passed to ae.setActive.
		/// </summary>
		private void txtboxAppName_gotFocus(object sender, System.EventArgs e)
		{
			Utils.resetTimer(ref FrmPref.systemTimer);
			ae.setActive(txboxAppName);
			ip.Enabled = true;
		}

		private void txtUserIdAdd_gotFocus(object sender, System.EventArgs e)
		{
			Utils.resetTimer(ref FrmPref.systemTimer);
			ae.setActive(txtUserIdAdd);
			ip.Enabled = true;
		}

		private void txtPassAdd_gotFocus(object sender, System.EventArgs e)
		{
			Utils.resetTimer(ref FrmPref.systemTimer);
			ip.Enabled = true;
			ae.setActive(txtPassAdd);
		}

		private void txtField1Add_gotFocus(object sender, System.EventArgs e)
		{
			Utils.resetTimer(ref FrmPref.systemTimer);
			ip.Enabled = true;
			ae.setActive(txtField1Add);
		}

		private void txtField2Add_gotFocus(object sender, System.EventArgs e)
		{
			Utils.resetTimer(ref FrmPref.systemTimer);
			ip.Enabled = true;
			ae.setActive(txtField2Add);
		}

		private void txtField3Add_gotFocus(object sender, System.EventArgs e)
		{
			Utils.resetTimer(ref FrmPref.systemTimer);
			ip.Enabled = true;
			ae.setActive(txtField3Add);
		}

		private void txtBoxLabelUpdate_gotFocus(object sender, System.EventArgs e)
		{
			Utils.resetTimer(ref FrmPref.systemTimer);
			ip.Enabled = true;
			ae.setActive(txtBoxLableUpdate);
		}

		private void txtNewAppName_gotFocus(object sender, System.EventArgs e)
		{
			Utils.resetTimer(ref FrmPref.systemTimer);
			ip.Enabled = true;
			ae.setActive(txtNewAppName);
		}

		private void txtboxUserId_gotFocus(object sender, System.EventArgs e)
		{
			Utils.resetTimer(ref FrmPref.systemTimer);
			ip.Enabled = true;
			ae.setActive(txtboxUserId);
		}

		private void txtboxUpdatePass_gotFocus(object sender, System.EventArgs e)
		{
			Utils.resetTimer(ref FrmPref.systemTimer);
			ip.Enabled = true;
			ae.setActive(txtboxUpdatePass);
		}

		private void txtboxF1Update_gotFocus(object sender, System.EventArgs e)
		{
			Utils.resetTimer(ref FrmPref.systemTimer);
			ip.Enabled = true;
			ae.setActive(txtboxF1Update);
		}

		private void txtboxUpdateF2_gotFocus(object sender, System.EventArgs e)
		{
			Utils.resetTimer(ref FrmPref.systemTimer);
			ip.Enabled = true;
			ae.setActive(txtboxUpdateF2);
		}
		#region __Dynamic_focus_code____________________________________________
		/// <summary>
		/// Handlers 1 to 18 are attached only by createtextbox, one for each dynamicTextCount
		/// value.
		/// </summary>
		private void dynamictext_gotFocus1(object sender, System.EventArgs e)
		{
			Utils.resetTimer(ref FrmPref.systemTimer);
			ip.Enabled = true;
			ae.setActive(txtBox1);
		}
		private void dynamictext_gotFocus2(object sender, System.EventArgs e)
		{
			Utils.resetTimer(ref FrmPref.systemTimer);
			ip.Enabled = true;
			ae.setActive(txtBox2);
		}
		private void dynamictext_gotFocus3(object sender, System.EventArgs e)
		{
			Utils.resetTimer(ref FrmPref.systemTimer);
			ip.Enabled = true;
			ae.setActive(txtBox3);
		}
		private void dynamictext_gotFocus4(object sender, System.EventArgs e)
		{
			Utils.resetTimer(ref FrmPref.systemTimer);
			ip.Enabled = true;
			ae.setActive(txtBox4);
		}
		private void dynamictext_gotFocus5(object sender, System.EventArgs e)
		{
			Utils.resetTimer(ref FrmPref.systemTimer);
			ip.Enabled = true;
			ae.setActive(txtBox5);
		}
		private void dynamictext_gotFocus6(object sender, System.EventArgs e)
		{
			Utils.resetTimer(ref FrmPref.systemTimer);
			ip.Enabled = true;
			ae.setActive(txtBox6);
		}
		private void dynamictext_gotFocus7(object sender, System.EventArgs e)
		{
			Utils.resetTimer(ref FrmPref.systemTimer);
			ip.Enabled = true;
			ae.setActive(txtBox7);
		}
		private void dynamictext_gotFocus8(object sender, System.EventArgs e)
		{
			Utils.resetTimer(ref FrmPref.systemTimer);
			ip.Enabled = true;
			ae.setActive(txtBox8);
		}
		private void dynamictext_gotFocus9(object sender, System.EventArgs e)
		{
			Utils.resetTimer(ref FrmPref.systemTimer);
			ip.Enabled = true;
			ae.setActive(txtBox9);
		}
		private void dynamictext_gotFocus10(object sender, System.EventArgs e)
		{
			Utils.resetTimer(ref FrmPref.systemTimer);
			ip.Enabled = true;
			ae.setActive(txtBox10);
		}
		private void dynamictext_gotFocus11(object sender, System.EventArgs e)
		{
			Utils.resetTimer(ref FrmPref.systemTimer);
			ip.Enabled = true;
			ae.setActive(txtBox11);
		}
		private void dynamictext_gotFocus12(object sender, System.EventArgs e)
		{
			Utils.resetTimer(ref FrmPref.systemTimer);
			ip.Enabled = true;
			ae.setActive(txtBox12);
		}
		private void dynamictext_gotFocus13(object sender, System.EventArgs e)
		{
			Utils.resetTimer(ref FrmPref.systemTimer);
			ip.Enabled = true;
			ae.setActive(txtBox13);
		}
		private void dynamictext_gotFocus14(object sender, System.EventArgs e)
		{
			Utils.resetTimer(ref FrmPref.systemTimer);
			ip.Enabled = true;
			ae.setActive(txtBox14);
		}
		private void dynamictext_gotFocus15(object sender, System.EventArgs e)
		{
			Utils.resetTimer(ref FrmPref.systemTimer);
			ip.Enabled = true;
			ae.setActive(txtBox15);
		}
		private void dynamictext_gotFocus16(object sender, System.EventArgs e)
		{
			Utils.resetTimer(ref FrmPref.systemTimer);
			ip.Enabled = true;
			ae.setActive(txtBox16);
		}
		private void dynamictext_gotFocus17(object sender, System.EventArgs e)
		{
			Utils.resetTimer(ref FrmPref.systemTimer);
			ip.Enabled = true;
			ae.setActive(txtBox17);
		}
		private void dynamictext_gotFocus18(object sender, System.EventArgs e)
		{
			Utils.resetTimer(ref FrmPref.systemTimer);
			ip.Enabled = true;
			ae.setActive(txtBox18);
		}
		#endregion

		/// <summary>
		/// Index 0 of the category box is a placeholder, so only a real category reloads apps. The
		/// apps box is first reset by setUpAppCombobox. Then px.LoadApps gets it wrapped in a
		/// one-element array, with the category in its en.encryptA form, the same form the fill
		/// methods compare against the XML.
		/// </summary>
		private void callApps(ref ComboBox catsbox,ref ComboBox appsbox){
			if(catsbox.SelectedIndex!=0)
			{
				setUpAppCombobox(ref appsbox);
				string catname = en.encryptA(catsbox.Text);
				ComboBox[] cboboxes={appsbox};
				px.LoadApps(ref cboboxes,catname);
			}
		}

		private void cboSearchCat_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Utils.resetTimer(ref FrmPref.systemTimer);
			callApps(ref cboSearchCat,ref cboboxSearchApps);
		}

		/// <summary>
		/// The notes panel opens at 13, 8 with ip disabled, so the notes box enables ip again only
		/// when it takes focus.
		/// </summary>
		private void buttonNotes_Click_1(object sender, System.EventArgs e)
		{
			Utils.resetTimer(ref FrmPref.systemTimer);
			ip.Enabled = false;
            panelNotes.Top = 8;
            panelNotes.Left = 13;
			panelNotes.Visible = true;
			butNotes.Text = "Add Notes";
		}

		/// <summary>
		/// The password panel is brought to the front so it covers whatever page is showing.
		/// </summary>
		private void button3_Click(object sender, System.EventArgs e)
		{
			ip.Enabled = false;
			panelGenPwd.Visible = true;
            panelGenPwd.Top = 8;
            panelGenPwd.Left = 13;
			panelGenPwd.BringToFront();
		}

		/// <summary>
		/// The edited name is applied through setEditedLabelText, and comboBox1 goes back to its
		/// placeholder for the next edit.
		/// </summary>
		private void butUseName_Click(object sender, System.EventArgs e)
		{
			ip.Enabled = false;
			setEditedLabelText(txtBoxLableUpdate.Text);
			panelLabel.Visible = false;
			comboBox1.SelectedIndex = 0;
		}

		private void txtBoxAdvSearch_gotFocus(object sender, System.EventArgs e)
		{
			ip.Enabled = true;
			ae.setActive(txtBoxAdvSearch);
		}

		private void butAdvSearch_Click(object sender, System.EventArgs e)
		{
			Utils.resetTimer(ref FrmPref.systemTimer);
			// An empty search string only shows an error. Otherwise the result list is cleared
			// first, so px.searchApps adds to an empty list.
			if (!txtBoxAdvSearch.Text.Equals(""))
			{
				ip.Enabled = false;
				listAdvanSearch.Items.Clear();
				px.searchApps(ref listAdvanSearch,txtBoxAdvSearch.Text);
			}
			else
			{
				MessageBox.Show("You will need to give me something to search on.","Error",MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
			}
		}

		private void cboboxSearchApps_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Utils.resetTimer(ref FrmPref.systemTimer);
			// Placeholder index 0 does nothing. A real choice rebuilds the search page from
			// scratch, using the application text and the current category text.
			if(cboboxSearchApps.SelectedIndex!=0)
			{
				Utils.disposeControls(ref al_std_txt_elms, 
					ref al_std_scroll_elms, 
					ref al_label, 
					ref al_texbox, 
					ref al_texbox_u, 
					ref al_label_u,
					ref buttonNames,
					ref tbox_al_add,
					ref tbox_al_update,
					ref lbs_al_add,
					ref lbs_al_update,
					ref al_note_pictures
					);
					clearLabelFields();
					fillFieldsXml(cboboxSearchApps.Text, cboSearchCat.Text);
			}
		}

		public void fillFieldsXml(string appName, string catName)
		{
			try
			{
				// The loop reads every child of the first PASSWORDS element in document order.
				// Inner text is a label or a value; attributes 0, 1 and 2 hold category,
				// application and notes. A child counts only when both names equal the en.encryptA
				// forms of appName and catName. Matches have to come as label, value, label, value
				// for the fixed controls to pair up. Any exception while reading is caught and its
				// message shown.
				XmlDocument doc = px.getConnected();
				XmlNodeList passwordsNodes = doc.GetElementsByTagName(FieldNms.PASSWORDS);

				// matchCount starts at 2 so that, when slot reaches 11, the eleventh match gets an
				// even number and becomes a label. From then on the matches alternate between label
				// and box.
				int matchCount= 2;
				int slot = 1;
				appName = en.encryptA(appName);
				catName = en.encryptA(catName);
				for(int x = 0; x < passwordsNodes[0].ChildNodes.Count; x++)
				{
					string strLabelOrValue   = passwordsNodes[0].ChildNodes[x].InnerText;
					string catNameXml = passwordsNodes[0].ChildNodes[x].Attributes[0].InnerText;
					string appNameXml = passwordsNodes[0].ChildNodes[x].Attributes[1].InnerText;
					string strNotes	= passwordsNodes[0].ChildNodes[x].Attributes[2].InnerText;

					if(appNameXml.Equals(appName) && catNameXml.Equals(catName))
					{
						// Example: the first match fills lblSearchUser, the second txtboxSearchUI,
						// and so on until the tenth fills txtboxSearchF3.
						switch(slot)
						{
							case 1:
								lblSearchUser.Text = en.decryptA(strLabelOrValue);
								slot++;
								break;
							case 2:
								txtboxSearchUI.Text = en.decryptA(strLabelOrValue);
								slot++;
								break;
							case 3:
								lblSearchPass.Text = en.decryptA(strLabelOrValue);
								slot++;
								break;
							case 4:
								txtboxSearchPass.Text = en.decryptA(strLabelOrValue);
								slot++;
								break;
							case 5:
								lblSearchFld1.Text = en.decryptA(strLabelOrValue);
								slot++;
								break;
							case 6:
								txtboxSearchF1.Text = en.decryptA(strLabelOrValue);
								slot++;
								break;
							case 7:
								lblSearchFld2.Text = en.decryptA(strLabelOrValue);
								slot++;
								break;
							case 8:
								txtboxSearchF2.Text = en.decryptA(strLabelOrValue);
								slot++;
								break;
							case 9:
								lblSearchFld3.Text = en.decryptA(strLabelOrValue);
								slot++;
								break;
							case 10:
								txtboxSearchF3.Text= en.decryptA(strLabelOrValue);
								slot++;
								break;
							// slot stays at 11, so every later match goes through createControls.
							case 11:
								createControls(en.decryptA(strLabelOrValue), ref matchCount);
								break;
						}
						// Notes are checked on every match, so the last match with non-empty notes
						// decides what txtNotes shows.
						if(!strNotes.Equals(""))
							txtNotes.Text = en.decryptA(strNotes);
						// matchCount also counts up during the fixed cases, which keeps its parity
						// tied to the position of the match.
						matchCount++;
					}
				}//XML loop
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}			
		}

		private void butNotes_Click(object sender, System.EventArgs e)
		{
			// This only hides the panel and keeps the text in txtboxNotes, while button4 also
			// clears it.
			panelNotes.Visible = false;
		}

		private void txtboxNotes_gotFocus(object sender, System.EventArgs e)
		{
			ip.Enabled = true;
			ae.setActive(txtboxNotes);
			Utils.resetTimer(ref FrmPref.systemTimer);
		}

		private void button4_Click(object sender, System.EventArgs e)
		{
			panelNotes.Visible = false;
			txtboxNotes.Text = "";
		}

		private void listAdvanSearch_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Entries read as application, then '|', then category; 'Mail | Work' splits into
			// appname 'Mail' and catname 'Work' after trimming. The search combo is rebuilt with
			// its placeholder and just this application, so index 1 can be selected before the
			// first page of tabControl2 is shown.
			if (!(listAdvanSearch.Text.Equals("")))
			{
				string[] appdata = listAdvanSearch.Text.Split('|');
				string appname = appdata[0].Trim();
				string catname = appdata[1].Trim();
				cboboxSearchApps.Items.Clear();
				cboboxSearchApps.Items.Add("Select Application...");
				cboboxSearchApps.Items.Add(appname);
				cboboxSearchApps.SelectedIndex = 1;
				tabControl2.SelectedIndex = 0;
				// The change of cboboxSearchApps may have filled the page already.
				Utils.disposeControls(ref al_std_txt_elms, ref al_std_scroll_elms, ref al_label, ref al_texbox, ref al_texbox_u, ref al_label_u, ref buttonNames, ref tbox_al_add, ref tbox_al_update, ref lbs_al_add, ref lbs_al_update, ref al_note_pictures);
				clearLabelFields();
				// This fill gets the category from the list entry, not cboSearchCat.Text, so it is
				// the one that matches the chosen entry.
				fillFieldsXml(appname,catname);
			}
		}

		private void cboUpdateCat_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			callApps(ref cboUpdateCat,ref cboUpdateApps);
		}

		private void button6_Click(object sender, System.EventArgs e)
		{
			Utils.resetTimer(ref FrmPref.systemTimer);
			// Index 0 is refused. Otherwise the button stays disabled while px.removePassword and
			// then px.removeApp run on the en.encryptA forms of the names. After that the delete
			// combo is rebuilt and the category box returns to its placeholder.
			if(comboBox6.SelectedIndex != 0)
			{
				button6.Enabled = false;
				button6.Text = "Deleting...";

				string appName = en.encryptA(comboBox6.Text);
				string catName = en.encryptA(cboDelete.Text);

				px.removePassword(catName,appName);
				px.removeApp(catName,appName);
				setUpAppCombobox(ref comboBox6);
				cboDelete.SelectedIndex = 0;
				button6.Enabled = true;
				button6.Text = "Delete";
				MessageBox.Show("Items deleted","Delete Results",MessageBoxButtons.OK,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1);
			}
			else
				MessageBox.Show("You can not delete the selected application. Please select another.","Error",MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
		}

		private void butAddField_Click(object sender, System.EventArgs e)
		{
			Utils.resetTimer(ref FrmPref.systemTimer);
			// Demo builds only get a message. Otherwise the name is stored through px.AddNewField
			// and both field combos are rebuilt. Each item except placeholder 0 is read into
			// al_fields by selecting it in turn, then passed to Utils.sortMe, written back into
			// both combos, and the placeholder is reinserted at 0. Example: 'Select One...',
			// 'Email', 'Bank' plus a new 'Card' collects Email, Bank, Card before sortMe.
			if (!demo.isTheDemo())
			{
				string newName = txtBoxLableUpdate.Text;
				px.AddNewField(en.encryptA(newName));
				comboBox1.Items.Add(newName);
				fp.cboFieldsManage.Items.Add(newName);
				for(int i=0; i < comboBox1.Items.Count; i++)
				{
					if(i!=0)
					{
						comboBox1.SelectedIndex = i;
						al_fields.Add(comboBox1.Text);
					}
				}
				new Utils().sortMe(ref al_fields);

				comboBox1.Items.Clear();
				fp.cboFieldsManage.Items.Clear();

				for(int i = 0; i < al_fields.Count; i++)
				{
					comboBox1.Items.Add(al_fields[i]);
					fp.cboFieldsManage.Items.Add(al_fields[i]);
				}
				comboBox1.Items.Insert(0,"Select One...");
				fp.cboFieldsManage.Items.Insert(0,"Select One...");
				comboBox1.SelectedIndex = 0;
				fp.cboFieldsManage.SelectedIndex = 0;
				// al_fields is emptied so the next added field starts collecting from nothing.
				al_fields.Clear();		

				ip.Enabled = false;
				setEditedLabelText(txtBoxLableUpdate.Text);
				panelLabel.Visible = false;
			}
			else
			{
				MessageBox.Show("Full version only.","Demo",MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
			}
		}

		private void isDemoOver()
		{
			// Convert.ToDateTime is not wrapped in a catch here, so a string it cannot parse
			// throws out of this method.
			string ds = px.LoadSysDemo();
			int result = demo.compareDates(Convert.ToDateTime(ds));

			// A negative result from demo.compareDates shows the message and then ends the
			// application.
			if(result < 0)
			{
				MessageBox.Show("Sorry but your demo has expired. Thank you for try Password Juggler.","Demo",MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
				Application.Exit();
			}
		}

		private void cboUpdateApps_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(cboUpdateApps.SelectedIndex!=0)
			{
				Utils.disposeControls(ref al_std_txt_elms, 
					ref al_std_scroll_elms, 
					ref al_label, 
					ref al_texbox, 
					ref al_texbox_u, 
					ref al_label_u,
					ref buttonNames,
					ref tbox_al_add,
					ref tbox_al_update,
					ref lbs_al_add,
					ref lbs_al_update,
					ref al_note_pictures
					);
					clearLabelFields();
					string appName = cboUpdateApps.Text;
					string catName = cboUpdateCat.Text;
					// The chosen names are kept in plain form before the fill, which overwrites
					// txtNewAppName on every match.
					txtOrgAppName.Text = appName;
					txtOrgCatName.Text = catName;
					fillFieldsXmlUpdate(appName, catName);
			}
		}

		/// <summary>
		/// This is the update page version of fillFieldsXml. It fills eight fixed slots, and from
		/// the ninth match on it builds dynamic update controls. matchCount starts at 2, so the
		/// ninth match gets an even number.
		/// </summary>
		public void fillFieldsXmlUpdate(string appName, string catName)
		{
			try
			{
				XmlDocument doc = px.getConnected();
				XmlNodeList passwordsNodes = doc.GetElementsByTagName(FieldNms.PASSWORDS);
				// The matching rules, attribute layout and catch behaviour are the same as in
				// fillFieldsXml.
				int matchCount= 2;
				int slot = 1;
				appName = en.encryptA(appName);
				catName = en.encryptA(catName);
				for(int x = 0; x < passwordsNodes[0].ChildNodes.Count; x++)
				{
					string strLabelOrValue   = passwordsNodes[0].ChildNodes[x].InnerText;
					string catNameXml = passwordsNodes[0].ChildNodes[x].Attributes[0].InnerText;
					string appNameXml = passwordsNodes[0].ChildNodes[x].Attributes[1].InnerText;
					string strNotes = passwordsNodes[0].ChildNodes[x].Attributes[2].InnerText;
					if(appNameXml.Equals(appName) && catNameXml.Equals(catName))
					{
						switch(slot)
						{
							case 1:
								lblUpdateID.Text = en.decryptA(strLabelOrValue);
								slot++;
								break;
							case 2:
								txtboxUserId.Text = en.decryptA(strLabelOrValue);
								slot++;
								break;
							case 3:
								lblUpdatePass.Text = en.decryptA(strLabelOrValue);
								slot++;
								break;
							case 4:
								txtboxUpdatePass.Text = en.decryptA(strLabelOrValue);
								slot++;
								break;
							case 5:
								lblUpdateF1.Text = en.decryptA(strLabelOrValue);
								slot++;
								break;
							case 6:
								txtboxF1Update.Text = en.decryptA(strLabelOrValue);
								slot++;
								break;
							case 7:
								lbUpdateF2.Text = en.decryptA(strLabelOrValue);
								slot++;
								break;
							case 8:
								txtboxUpdateF2.Text = en.decryptA(strLabelOrValue);
								slot++;
								break;
							case 9:
								createControlsUpdate(en.decryptA(strLabelOrValue),ref matchCount);
								break;
						}
						// Every match with notes overwrites txtboxNotes, and every match writes
						// its decrypted application name into txtNewAppName, so the last match
						// wins.
						if(strNotes!="")
							txtboxNotes.Text = en.decryptA(strNotes);
						if(appNameXml!="")
							txtNewAppName.Text = en.decryptA(appNameXml);
						matchCount++;
					}
				}//XML loop
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void menuItem9_Click(object sender, System.EventArgs e)
		{
			// fp is shown first, then its field-management panel is placed at 13, 8, raised above
			// its siblings and shown on the first tab.
			fp.Show();
            fp.panelFieldManage.Top = 8;
            fp.panelFieldManage.Left = 13;
            fp.panelFieldManage.BringToFront();
			fp.tabControl1.SelectedIndex = 0;
			fp.panelFieldManage.Visible = true;
		}

	}
}
