/*
 * Builds the extra caption-and-text-box rows that the user can append to the add panel (panel1)
 * and the update panel (panel3), and turns filled-in fields into lists of caption/value strings
 * for saving. getTextBox picks the next numbered lblField/txtBox slot from a per-side counter.
 * createLabel then createTxtBox place that row 32 pixels below the previous one, append it to the
 * side's parallel label and box ArrayLists, and move the add-more button beneath it. The add and
 * update click handlers check the category and application name, pass each non-empty field through
 * en.encryptA as a caption then value pair, hand the results to px, and call clearNewFields and
 * Utils.disposeControls to reset the layout. The position, count and field-number counters are
 * form fields shared by all these methods, and createControlsUpdate fills the same numbered slots
 * from database values.
 */
#region Using directives

using Microsoft.WindowsCE.Forms;
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using System.Data.Common;


#endregion

namespace BRITEVIA
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        #region Private methods relating to txt fields

        /// <summary>
        /// Adds the next extra row to panelName, or warns and hides the add-more button once that
        /// side's quota is used up.
        /// </summary>
        private void getTextBox(ref Panel panelName, ref Button buttonNames, ref VScrollBar scrollBar, string buttonPushed)
        {
            // addnupd is the 1-based number of the next extra row on the chosen side. Only the
            // exact string "UPDATE" selects the update counter, and any other value uses the add
            // counter.
            int addnupd;
            if (buttonPushed.Equals("UPDATE"))
                addnupd = updatetxtboxcount;
            else
                addnupd = addtxtboxcount;

            
            // Cases 1 to 17 fill the slot that matches the count on either side. Example: after
            // clearNewFields the add count is 1, so the first press fills lblField1 and txtBox1,
            // and createTxtBox raises the count to 2 for the next press. A count outside 1 to 19
            // matches no case and nothing happens.
            switch (addnupd)
            {
                case 1:
                    // The label is created first. The save handlers read the label and box lists
                    // at the same index, so both controls of a row must always be added together
                    // to keep those lists aligned.
                    createLabel(ref lblField1, ref panelName, ref buttonNames, ref scrollBar, buttonPushed);
                    createTxtBox(ref txtBox1, ref panelName, ref buttonNames, ref scrollBar, buttonPushed);                    
                    break;

                case 2:
                    createLabel(ref lblField2, ref panelName, ref buttonNames, ref scrollBar, buttonPushed);
                    createTxtBox(ref txtBox2, ref panelName, ref buttonNames, ref scrollBar, buttonPushed);  
                    break;
                case 3:
                    createLabel(ref lblField3, ref panelName, ref buttonNames, ref scrollBar, buttonPushed);
                    createTxtBox(ref txtBox3, ref panelName, ref buttonNames, ref scrollBar, buttonPushed);  
                    break;
                case 4:
                    createLabel(ref lblField4, ref panelName, ref buttonNames, ref scrollBar, buttonPushed);
                    createTxtBox(ref txtBox4, ref panelName, ref buttonNames, ref scrollBar, buttonPushed);  
                    break;
                case 5:
                    createLabel(ref lblField5, ref panelName, ref buttonNames, ref scrollBar, buttonPushed);
                    createTxtBox(ref txtBox5, ref panelName, ref buttonNames, ref scrollBar, buttonPushed);  
                    break;
                case 6:
                    createLabel(ref lblField6, ref panelName, ref buttonNames, ref scrollBar, buttonPushed);
                    createTxtBox(ref txtBox6, ref panelName, ref buttonNames, ref scrollBar, buttonPushed);  
                    break;
                case 7:
                    createLabel(ref lblField7, ref panelName, ref buttonNames, ref scrollBar, buttonPushed);
                    createTxtBox(ref txtBox7, ref panelName, ref buttonNames, ref scrollBar, buttonPushed);  
                    break;
                case 8:
                    createLabel(ref lblField8, ref panelName, ref buttonNames, ref scrollBar, buttonPushed);
                    createTxtBox(ref txtBox8, ref panelName, ref buttonNames, ref scrollBar, buttonPushed);  
                    break;
                case 9:
                    createLabel(ref lblField9, ref panelName, ref buttonNames, ref scrollBar, buttonPushed);
                    createTxtBox(ref txtBox9, ref panelName, ref buttonNames, ref scrollBar, buttonPushed);  
                    break;
                case 10:
                    createLabel(ref lblField10, ref panelName, ref buttonNames, ref scrollBar, buttonPushed);
                    createTxtBox(ref txtBox10, ref panelName, ref buttonNames, ref scrollBar, buttonPushed);  
                    break;
                case 11:
                    createLabel(ref lblField11, ref panelName, ref buttonNames, ref scrollBar, buttonPushed);
                    createTxtBox(ref txtBox11, ref panelName, ref buttonNames, ref scrollBar, buttonPushed);  
                    break;
                case 12:
                    createLabel(ref lblField12, ref panelName, ref buttonNames, ref scrollBar, buttonPushed);
                    createTxtBox(ref txtBox12, ref panelName, ref buttonNames, ref scrollBar, buttonPushed);  
                    break;
                case 13:
                    createLabel(ref lblField13, ref panelName, ref buttonNames, ref scrollBar, buttonPushed);
                    createTxtBox(ref txtBox13, ref panelName, ref buttonNames, ref scrollBar, buttonPushed);  
                    break;
                case 14:
                    createLabel(ref lblField14, ref panelName, ref buttonNames, ref scrollBar, buttonPushed);
                    createTxtBox(ref txtBox14, ref panelName, ref buttonNames, ref scrollBar, buttonPushed);  
                    break;
                case 15:
                    createLabel(ref lblField15, ref panelName, ref buttonNames, ref scrollBar, buttonPushed);
                    createTxtBox(ref txtBox15, ref panelName, ref buttonNames, ref scrollBar, buttonPushed);  
                    break;
                case 16:
                    createLabel(ref lblField16, ref panelName, ref buttonNames, ref scrollBar, buttonPushed);
                    createTxtBox(ref txtBox16, ref panelName, ref buttonNames, ref scrollBar, buttonPushed);  
                    break;
                case 17:
                    createLabel(ref lblField17, ref panelName, ref buttonNames, ref scrollBar, buttonPushed);
                    createTxtBox(ref txtBox17, ref panelName, ref buttonNames, ref scrollBar, buttonPushed);  
                    break;
                case 18:
                    // Slot 18 exists only on the update side. On the add side a count of 18 ends
                    // adding instead, so the add side gets 17 extra rows and the update side 18.
                    if (buttonPushed.Equals("UPDATE"))
                    {
                        createLabel(ref lblField18, ref panelName, ref buttonNames, ref scrollBar, buttonPushed);
                        createTxtBox(ref txtBox18, ref panelName, ref buttonNames, ref scrollBar, buttonPushed);
                    }
                    else
                    {
                        MessageBox.Show("Sorry no more fields can be added.", "Add Fields Quota", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        // Hiding the button blocks further presses. clearNewFields moves this
                        // button back to its start position but does not change its Visible
                        // property.
                        buttonNames.Visible = false;
                    }
                    break;
                // The add count cannot pass 18, because case 18 never calls createTxtBox for the
                // add side. So this case is reached after the update side has filled slot 18 and
                // its counter has moved on to 19.
                case 19:
                        MessageBox.Show("Sorry no more fields can be added.", "Add Fields Quota", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        buttonNames.Visible = false;
                    break; 
            }
        }

        /// <summary>
        /// Creates one extra-field text box below the last one in the add or update panel and moves
        /// the "add more" button under it. buttonName "ADD" selects the add-side position, counter
        /// and list; any other value uses the update side. dynamicTextCount is shared by both
        /// sides, so it picks the GotFocus handler by creation order, not by panel.
        /// </summary>
        private void createTxtBox(ref TextBox txtBoxName, ref Panel panelName, ref Button buttonNames, ref VScrollBar scrollBar, string buttonName)
        {
            // The new box is written back through ref into the numbered form field that getTextBox
            // passed in. That field then refers to the newest box for its slot.
            txtBoxName = new TextBox();
            
            // Box y positions start at 240 after clearNewFields and grow by 32 for each box,
            // giving 240, 272, 304 and so on.
            if(buttonName.Equals("ADD"))
                txtBoxName.Location = new Point(0, lastPosTxtBox);
            else
                txtBoxName.Location = new Point(0, updateLastPosTxtBox);            

            txtBoxName.Width = 188;
            txtBoxName.Height = 18;
            // Every dynamic box shares the same contextMenu1 instance.
            txtBoxName.ContextMenu = contextMenu1;

            // The box lands at the same list index as the label that createLabel just appended,
            // and the save loops depend on that pairing.
            if (buttonName.Equals("ADD"))
                tbox_al_add.Add(txtBoxName);
            else
                tbox_al_update.Add(txtBoxName);

            panelName.Controls.Add(txtBoxName);

            // The button moves 20 pixels below the new box's top. Example: the first add box at
            // y=240 moves the button to 260. The next row's label then goes to 258 and its box to
            // 272, which moves the button to 292.
            if(buttonName.Equals("ADD"))
                buttonNames.Location = new Point(0, lastPosTxtBox + 20);
            else
                buttonNames.Location = new Point(0, updateLastPosTxtBox + 20);

            // dynamicTextCount only gets a handler for values 1 to 18. Any other value leaves the
            // new box without a GotFocus handler, yet dynamicTextCount is still incremented below.
            switch (dynamicTextCount)
            {
                case 1:
                    txtBoxName.GotFocus += new System.EventHandler(this.dynamictext_gotFocus1);
                    break;
                case 2:
                    txtBoxName.GotFocus += new System.EventHandler(this.dynamictext_gotFocus2);
                    break;
                case 3:
                    txtBoxName.GotFocus += new System.EventHandler(this.dynamictext_gotFocus3);
                    break;                
                case 4:
                    txtBoxName.GotFocus += new System.EventHandler(this.dynamictext_gotFocus4);
                    break;
                case 5:
                    txtBoxName.GotFocus += new System.EventHandler(this.dynamictext_gotFocus5);
                    break;
                case 6:
                    txtBoxName.GotFocus += new System.EventHandler(this.dynamictext_gotFocus6);
                    break;
                case 7:
                    txtBoxName.GotFocus += new System.EventHandler(this.dynamictext_gotFocus7);
                    break;
                case 8:
                    txtBoxName.GotFocus += new System.EventHandler(this.dynamictext_gotFocus8);
                    break;
                case 9:
                    txtBoxName.GotFocus += new System.EventHandler(this.dynamictext_gotFocus9);
                    break;
                case 10:
                    txtBoxName.GotFocus += new System.EventHandler(this.dynamictext_gotFocus10);
                    break;
                case 11:
                    txtBoxName.GotFocus += new System.EventHandler(this.dynamictext_gotFocus11);
                    break;
                case 12:
                    txtBoxName.GotFocus += new System.EventHandler(this.dynamictext_gotFocus12);
                    break;
                case 13:
                    txtBoxName.GotFocus += new System.EventHandler(this.dynamictext_gotFocus13);
                    break;
                case 14:
                    txtBoxName.GotFocus += new System.EventHandler(this.dynamictext_gotFocus14);
                    break;
                case 15:
                    txtBoxName.GotFocus += new System.EventHandler(this.dynamictext_gotFocus15);
                    break;
                case 16:
                    txtBoxName.GotFocus += new System.EventHandler(this.dynamictext_gotFocus16);
                    break;
                case 17:
                    txtBoxName.GotFocus += new System.EventHandler(this.dynamictext_gotFocus17);
                    break;
                case 18:
                    txtBoxName.GotFocus += new System.EventHandler(this.dynamictext_gotFocus18);
                    break;                                
            }

            // Only the side that was used advances. Because createLabel also steps by 32, each
            // label and its box stay 14 pixels apart (226/240, 258/272).
            if (buttonName.Equals("ADD"))
            {
                lastPosTxtBox = lastPosTxtBox + 32;
                addtxtboxcount++;
            }
            else
            {
                updateLastPosTxtBox = updateLastPosTxtBox + 32;
                updatetxtboxcount++;
            }
            // dynamicTextCount is never reset in clearNewFields, so it keeps counting across add
            // and update sessions.
            dynamicTextCount++;            
        }

        /// <summary>
        /// Creates the bold white caption label and a small icon for one extra row, stores the
        /// label in that side's list and the icon in al_note_pictures, and widens the scroll range.
        /// An exact "ADD" selects the add side and anything else selects the update side. This must
        /// run before createTxtBox so the label and box lists share indexes.
        /// </summary>
        private void createLabel(ref Label lblFieldName, ref Panel panelName, ref Button buttonNames, ref VScrollBar scrollBar, string buttonName)
        {
            PictureBox lblpic = new PictureBox();
            lblFieldName = new Label();

            if(buttonName.Equals("ADD"))
                lblFieldName.Location = new Point(12, lastPosLbl);
            else
                lblFieldName.Location = new Point(12, updateLastPosLbl);

            lblFieldName.Width = 192;
            lblFieldName.Height = 14;

            // Field numbers restart at 4 in clearNewFields, so the first extra row is captioned
            // "Field 4" and the next "Field 5". The save handlers pass this caption through
            // en.encryptA as the field's name.
            if (buttonName.Equals("ADD"))
                lblFieldName.Text = "Field " + Fieldcount;
            else
                lblFieldName.Text = "Field " + updateFieldcount;

            lblFieldName.Font = new Font("Tahoma", 9, FontStyle.Bold);
            lblFieldName.ForeColor = Color.White;
            lblFieldName.MouseDown += new MouseEventHandler(this.lbl_MouseDown);

            if (buttonName.Equals("ADD"))
                lbs_al_add.Add(lblFieldName);
            else
                lbs_al_update.Add(lblFieldName);
            
            // Icons from both sides go into the single al_note_pictures list. clearNewFields
            // disposes only labels and boxes, not these icons.
            al_note_pictures.Add(lblpic);
            panelName.Controls.Add(lblFieldName);
            panelName.Controls.Add(lblpic);

            // Each row adds 32 to the scroll range, matching the 32-pixel row step, so the panel
            // can scroll far enough to reveal the new row. clearNewFields sets the range back to
            // 91.
            scrollBar.Maximum = scrollBar.Maximum + 32;

            lblpic.Image = (Image)(resources.GetObject("pictureBox14.Image"));

            // The icon sits at x 0, two pixels below the label's top, to the left of the label,
            // which starts at x 12.
            if(buttonName.Equals("ADD"))
                lblpic.Location = new System.Drawing.Point(0, lastPosLbl + 2);
            else
                lblpic.Location = new System.Drawing.Point(0, updateLastPosLbl + 2);

            lblpic.Size = new System.Drawing.Size(10, 11);

            if (buttonName.Equals("ADD"))
            {
                lastPosLbl = lastPosLbl + 32;
                Fieldcount++;
            }
            else
            {
                updateLastPosLbl = updateLastPosLbl + 32;
                updateFieldcount++;
            }
        }
        #endregion

        #region Add/Update Methods        
        /// <summary>
        /// Saves a new entry from the add panel. It collects every non-empty fixed and extra field
        /// into addedValues, passes the lists to px, and then resets the panel. Index 0 of
        /// cboBoxCat1 is refused as a category, and so is an empty application name.
        /// </summary>
        private void buttAddNew_Click(object sender, EventArgs e)
        {
            if (cboBoxCat1.SelectedIndex != 0)
            {
                if (!txboxAppName.Text.Equals(""))
                {
                    // The button is disabled and relabelled while saving. It is restored only by
                    // the last two lines of this branch.
                    buttAddNew.Enabled = false;
                    buttAddNew.Text = "Adding...";

                    addedValues.Clear();

                    // Category, name and notes each go through en.encryptA before reaching px.
                    // Notes come from txtboxNotes, the same box that the update handler reads.
                    string cat_name = en.encryptA(cboBoxCat1.Text.Trim());
                    string appname = en.encryptA(txboxAppName.Text.Trim());
                    string notes = en.encryptA(txtboxNotes.Text.Trim());

                    // Each non-empty field adds two entries, caption first and then value, so
                    // captions sit at even indexes and values at odd ones. Example: user ID "bob",
                    // empty password and Field 1 "x" gives [label1, "bob", label3, "x"], each
                    // passed through en.encryptA. The empty check uses the untrimmed text, so a
                    // box holding only spaces still adds an entry whose value is the trimmed empty
                    // string.
                    if (!txtUserIdAdd.Text.Equals(""))
                    {
                        addedValues.Add(en.encryptA(label1.Text.Trim()));
                        addedValues.Add(en.encryptA(txtUserIdAdd.Text.Trim()));
                    }
                    if (!txtPassAdd.Text.Equals(""))
                    {
                        addedValues.Add(en.encryptA(label2.Text.Trim()));
                        addedValues.Add(en.encryptA(txtPassAdd.Text.Trim()));
                    }
                    if (!txtField1Add.Text.Equals(""))
                    {
                        addedValues.Add(en.encryptA(label3.Text.Trim()));
                        addedValues.Add(en.encryptA(txtField1Add.Text.Trim()));
                    }
                    if (!txtField2Add.Text.Equals(""))
                    {
                        addedValues.Add(en.encryptA(label4.Text.Trim()));
                        addedValues.Add(en.encryptA(txtField2Add.Text.Trim()));
                    }
                    if (!txtField3Add.Text.Equals(""))
                    {
                        addedValues.Add(en.encryptA(label5.Text.Trim()));
                        addedValues.Add(en.encryptA(txtField3Add.Text.Trim()));
                    }
                    ip.Enabled = false;
                    // Extra rows are walked by the box list, and the label is read at the same
                    // index, so lbs_al_add needs at least as many entries as tbox_al_add. An empty
                    // box is skipped together with its caption.
                    for (int x = 0; x < tbox_al_add.Count; x++)
                    {
                        Label addedlabels = ((Label)(lbs_al_add[x]));
                        TextBox addedtextfield = ((TextBox)(tbox_al_add[x]));

                        if (!(addedtextfield.Text.Equals("")))
                        {
                            addedValues.Add(en.encryptA(addedlabels.Text.Trim()));
                            addedValues.Add(en.encryptA(addedtextfield.Text.Trim()));
                        }
                    }

                    // AddNewApp runs before AddNewPwd, and both receive the same transformed
                    // category and name.
                    px.AddNewApp(appname, cat_name);
                    px.AddNewPwd(addedValues, cat_name, notes, appname);
                    // Nothing here catches exceptions, so the reset steps below run only when both
                    // px calls return normally.
                    this.clearNewFields(ref lbs_al_add, ref tbox_al_add, ref vScrollBar1, ref butAddMore, ref panel1);
                    Utils.disposeControls(ref al_std_txt_elms, ref al_std_scroll_elms, ref al_label, ref al_texbox, ref al_texbox_u, ref al_label_u, ref buttonNames, ref tbox_al_add, ref tbox_al_update, ref lbs_al_add, ref lbs_al_update, ref al_note_pictures);
                    this.clearLabelFields();
                    // Index 0 is the placeholder that the check at the top refuses. A second press
                    // without choosing a category is therefore rejected.
                    cboBoxCat1.SelectedIndex = 0;
                    buttAddNew.Enabled = true;
                    buttAddNew.Text = "Add";
                }
                else
                    MessageBox.Show("You need to at least have an Application Name to add something.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
            else
                MessageBox.Show("You can not us this as a category please select another.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1); 

        }     
        
        /// <summary>
        /// Scrolling by v moves panel3 up by v and makes it v taller, so its bottom edge stays at
        /// y=176. Example: a value of 64 gives Top -64 and Height 240, and the bottom edge is still
        /// at 176.
        /// </summary>
        private void vScrollBar3_ValueChanged(object sender, EventArgs e)
        {
            this.panel3.Height = 176 + this.vScrollBar3.Value;
            panel3.Top = -this.vScrollBar3.Value;
        }

        /// <summary>
        /// Passing "UPDATE" selects the update counter in getTextBox. Because the string is not
        /// "ADD", createLabel and createTxtBox also use the update positions and lists.
        /// </summary>
        private void buttAddUpdate_Click(object sender, EventArgs e)
        {
            if (!demo.isTheDemo())
                getTextBox(ref panel3, ref buttAddUpdate, ref vScrollBar3, "UPDATE");
            else
                MessageBox.Show("Full version only.", "Demo", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1); 
        }

        /// <summary>
        /// Saves the edited entry from the update panel. The original names from txtOrgAppName and
        /// txtOrgCatName are sent alongside the new ones from txtNewAppName and cboUpdateCat. When
        /// demo.isTheDemo() returns true, only a message is shown.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            // reset timer on timer just in case button was pressed :-)
            Utils.resetTimer(ref FrmPref.systemTimer);

            if (!demo.isTheDemo())
            {
                if (cboUpdateCat.SelectedIndex != 0)
                {
                    if (!txtNewAppName.Text.Equals(""))
                    {

                        butUpdate.Enabled = false;
                        butUpdate.Text = "Updating...";

                        // The original names go through the same en.encryptA as the new names, so
                        // px receives the old and new values in the same form.
                        string origAppName = en.encryptA(txtOrgAppName.Text.Trim());
                        string origCatName = en.encryptA(txtOrgCatName.Text.Trim());
                        addedValues_update.Clear();
                        

                        string cat_name = en.encryptA(cboUpdateCat.Text.Trim());
                        string appname = en.encryptA(txtNewAppName.Text.Trim());
                        string notes = en.encryptA(txtboxNotes.Text.Trim());

                        // This uses the same caption-then-value pairing as the add handler, but
                        // with four fixed fields here instead of five.
                        if (!txtboxUserId.Text.Equals(""))
                        {
                            addedValues_update.Add(en.encryptA(lblUpdateID.Text.Trim()));
                            addedValues_update.Add(en.encryptA(txtboxUserId.Text.Trim()));
                        }
                        if (!txtboxUpdatePass.Text.Equals(""))
                        {
                            addedValues_update.Add(en.encryptA(lblUpdatePass.Text.Trim()));
                            addedValues_update.Add(en.encryptA(txtboxUpdatePass.Text.Trim()));
                        }
                        if (!txtboxF1Update.Text.Equals(""))
                        {
                            addedValues_update.Add(en.encryptA(lblUpdateF1.Text.Trim()));
                            addedValues_update.Add(en.encryptA(txtboxF1Update.Text.Trim()));
                        }
                        if (!txtboxUpdateF2.Text.Equals(""))
                        {
                            addedValues_update.Add(en.encryptA(lbUpdateF2.Text.Trim()));
                            addedValues_update.Add(en.encryptA(txtboxUpdateF2.Text.Trim()));
                        }
                        ip.Enabled = false;

                        // User-added update rows follow the fixed fields, and the
                        // al_texbox_u/al_label_u pairs come after them. Each loop reads the label
                        // at the same index as its box, so each label list must be at least as
                        // long as its box list.
                        for (int x = 0; x < tbox_al_update.Count; x++)
                        {
                            Label addedlabels = ((Label)(lbs_al_update[x]));
                            TextBox addedtextfield = ((TextBox)(tbox_al_update[x]));

                            if (!(addedtextfield.Text.Equals("")))
                            {
                                addedValues_update.Add(en.encryptA(addedlabels.Text.Trim()));
                                addedValues_update.Add(en.encryptA(addedtextfield.Text.Trim()));
                            }
                        }

                        // for other fields
                        for (int x = 0; x < al_texbox_u.Count; x++)
                        {
                            Label addedlabels = ((Label)(al_label_u[x]));
                            TextBox addedtextfield = ((TextBox)(al_texbox_u[x]));

                            if (!(addedtextfield.Text.Equals("")))
                            {
                                addedValues_update.Add(en.encryptA(addedlabels.Text.Trim()));
                                addedValues_update.Add(en.encryptA(addedtextfield.Text.Trim()));
                            }
                        }

                        // updateApps runs before updatePwd. addedValues_update is passed by ref
                        // along with both the old and new names.
                        px.updateApps(origAppName, appname, cat_name, origCatName);
                        px.updatePwd(ref addedValues_update, cat_name, notes, origAppName, appname, origCatName);
                        this.clearNewFields(ref lbs_al_update, ref tbox_al_update, ref vScrollBar3, ref buttAddUpdate, ref panel3);
                        Utils.disposeControls(ref al_std_txt_elms, ref al_std_scroll_elms, ref al_label, ref al_texbox, ref al_texbox_u, ref al_label_u, ref buttonNames, ref tbox_al_add, ref tbox_al_update, ref lbs_al_add, ref lbs_al_update, ref al_note_pictures);
                        this.clearLabelFields();
                        // This rebuilds cboUpdateApps with only its placeholder, so index 0 exists
                        // when it is selected two lines below.
                        this.setUpAppCombobox(ref cboUpdateApps);
                        cboUpdateCat.SelectedIndex = 0;
                        cboUpdateApps.SelectedIndex = 0;

                        butUpdate.Enabled = true;
                        butUpdate.Text = "Update";
                    }
                    else
                        MessageBox.Show("You need to at least have an Application Name to add something.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
                else
                    MessageBox.Show("You can not use this as a category. Please select another.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1); 
            }
            else
                MessageBox.Show("Full version only.", "Demo", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Restarts the timer and shows panelNotes at (13, 8), and sets butNotes' caption to
        /// "Update Notes".
        /// </summary>
        private void button11_Click(object sender, EventArgs e)
        {
            // reset timer on timer
            Utils.resetTimer(ref FrmPref.systemTimer);
            ip.Enabled = false;
            this.panelNotes.Top = 8;
            this.panelNotes.Left = 13;
            this.panelNotes.Visible = true;
            this.butNotes.Text = "Update Notes";
        }
        #endregion        

        #region-- Add | Fields

        /// <summary>
        /// Copies the chosen combo entry into txtBoxLableUpdate so it can be edited. Index 0 is
        /// skipped so that the placeholder entry is never copied.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // reset timer on timer
            Utils.resetTimer(ref FrmPref.systemTimer);

            // update the text box with text from combo box so user can edit it
            if (comboBox1.SelectedIndex != 0)
            {
                this.txtBoxLableUpdate.Text = this.comboBox1.SelectedItem.ToString();
            }
        }

        #endregion

        #region-- Update | Pass 

        /// <summary>
        /// Each selection change in cboDelete restarts FrmPref.systemTimer, then hands both
        /// cboDelete and comboBox6 to callApps.
        /// </summary>
        private void cboDelete_SelectedIndexChanged(object sender, EventArgs e)
        {
            // reset timer on timer
            Utils.resetTimer(ref FrmPref.systemTimer);
            this.callApps(ref cboDelete, ref comboBox6);
        }
        #endregion        
        #region - Private methods
        /// <summary>
        /// This private method will setup the Select Application combo box
        /// to the deafult that is Select Application...
        /// 
        /// Point of access: Private...
        /// 
        /// </summary>
        /// <param name="boxname"> Combobox to setup it will just clear the whole box</param>
        private void setUpAppCombobox(ref ComboBox boxname)
        {
            // After clearing, the placeholder is the only item, so selecting index 0 always
            // succeeds. Any earlier list of applications is discarded.
            boxname.Items.Clear();
            boxname.Items.Add("Select Application...");
            boxname.SelectedIndex = 0;            
        }

        /// <summary>
        /// This method sets up the add and update panel adding field
        /// And it will dispose of all the controls used to create new controls.
        /// The controls are labels and textboxes...
        /// 
        /// Point of access: Private...
        /// 
        /// </summary>
        /// <param name="thelabel"> the arraylist of all controls</param>
        /// <param name="thebox"> The arraylist of all controls</param>
        /// <param name="thescrollbar"> The scroll bar so we can set its max to default</param>
        /// <param name="thebutton">The button to set it back to default position</param>
        /// <param name="thepanel">The panel to again set its height back to default and postion</param>
        private void clearNewFields(ref ArrayList thelabel, ref ArrayList thebox, ref VScrollBar thescrollbar, ref Button thebutton,ref Panel thepanel)
        {
            // The loop is bounded by the box list and reads labels at the same index. The
            // ArrayLists themselves are not emptied here.
            for (int x = 0; x < thebox.Count; x++)
            {
                Label addedlabels = ((Label)(thelabel[x]));
                TextBox addedtextfield = ((TextBox)(thebox[x]));

                addedtextfield.Dispose();
                addedlabels.Dispose();
            }
            
            // Setting Value to 0 raises ValueChanged if the value was not already 0. For
            // vScrollBar3, the handler above then also sets Top 0 and Height 176, which matches
            // the next two lines.
            thescrollbar.Maximum = 91;
            thescrollbar.Value = 0;
            thepanel.Top = 0;
            thepanel.Height = 176;
            // The add-more button returns to its starting y of 230, and the first new row will
            // push it down to 260.
            thebutton.Location = new Point(0, 230);

            // Both sides' counters reset whichever panel was passed, so finishing an add also
            // restarts numbering on the update side. Count 1, field number 4, label y 226 and box
            // y 240 are the values that getTextBox and createLabel expect for the first extra row.
            addtxtboxcount = 1;
            lastPosTxtBox = 240;
            lastPosLbl = 226;
            Fieldcount = 4;

            updatetxtboxcount = 1;
            updateLastPosLbl = 226;
            updateLastPosTxtBox = 240;
            updateFieldcount = 4;
        }

        /// <summary>
        /// This method creates the update controls for a value
        /// retrieved from the database.
        /// 
        /// Point of access: Private...
        /// 
        /// An odd matchCount creates the text box selected by dynamicTextCount,
        /// an even matchCount creates the label selected by dynamicLabelCount.
        /// 
        /// </summary>
        /// <param name="dbstrings"> Values from a single item in database</param>
        /// <param name="matchCount">The ref used to detrmine if it was a label or a text box</param>        
        private void createControlsUpdate(string dbstrings, ref int matchCount)
        {
            // The else-if test always holds when it is reached, so each call creates at most one
            // control. A negative odd matchCount gives a remainder of -1, which is non-zero and
            // also takes the text box branch.
            if (matchCount % 2 != 0)
            {
                // These are the same txtBoxN fields that getTextBox fills, so this replaces any
                // box reference stored in that slot. A dynamicTextCount outside 1 to 18 creates
                // nothing, and this method does not change the counter.
                switch (dynamicTextCount)
                {
                    case 1:
                        txtBox1 = new TextBox();
                        createtextbox(ref txtBox1, dbstrings);
                        break;
                    case 2:
                        txtBox2 = new TextBox();
                        createtextbox(ref txtBox2, dbstrings);
                        break;
                    case 3:
                        txtBox3 = new TextBox();
                        createtextbox(ref txtBox3, dbstrings);
                        break;
                    case 4:
                        txtBox4 = new TextBox();
                        createtextbox(ref txtBox4, dbstrings);
                        break;
                    case 5:
                        txtBox5 = new TextBox();
                        createtextbox(ref txtBox5, dbstrings);
                        break;
                    case 6:
                        txtBox6 = new TextBox();
                        createtextbox(ref txtBox6, dbstrings);
                        break;
                    case 7:
                        txtBox7 = new TextBox();
                        createtextbox(ref txtBox7, dbstrings);
                        break;
                    case 8:
                        txtBox8 = new TextBox();
                        createtextbox(ref txtBox8, dbstrings);
                        break;
                    case 9:
                        txtBox9 = new TextBox();
                        createtextbox(ref txtBox9, dbstrings);
                        break;
                    case 10:
                        txtBox10 = new TextBox();
                        createtextbox(ref txtBox10, dbstrings);
                        break;
                    case 11:
                        txtBox11 = new TextBox();
                        createtextbox(ref txtBox11, dbstrings);
                        break;
                    case 12:
                        txtBox12 = new TextBox();
                        createtextbox(ref txtBox12, dbstrings);
                        break;
                    case 13:
                        txtBox13 = new TextBox();
                        createtextbox(ref txtBox13, dbstrings);
                        break;
                    case 14:
                        txtBox14 = new TextBox();
                        createtextbox(ref txtBox14, dbstrings);
                        break;
                    case 15:
                        txtBox15 = new TextBox();
                        createtextbox(ref txtBox15, dbstrings);
                        break;
                    case 16:
                        txtBox16 = new TextBox();
                        createtextbox(ref txtBox16, dbstrings);
                        break;
                    case 17:
                        txtBox17 = new TextBox();
                        createtextbox(ref txtBox17, dbstrings);
                        break;
                    case 18:
                        txtBox18 = new TextBox();
                        createtextbox(ref txtBox18, dbstrings);
                        break;
                }
            }
            else if (matchCount % 2 == 0)
            {
                // Labels use their own counter, dynamicLabelCount, which is separate from the text
                // box counter. A value outside 1 to 18 creates nothing, and this method does not
                // advance it.
                switch (dynamicLabelCount)
                {
                    case 1:
                        lblField1 = new Label();
                        createlabels(ref lblField1, dbstrings);
                        break;
                    case 2:
                        lblField2 = new Label();
                        createlabels(ref lblField2, dbstrings);
                        break;
                    case 3:
                        lblField3 = new Label();
                        createlabels(ref lblField3, dbstrings);
                        break;
                    case 4:
                        lblField4 = new Label();
                        createlabels(ref lblField4, dbstrings);
                        break;
                    case 5:
                        lblField5 = new Label();
                        createlabels(ref lblField5, dbstrings);
                        break;
                    case 6:
                        lblField6 = new Label();
                        createlabels(ref lblField6, dbstrings);
                        break;
                    case 7:
                        lblField7 = new Label();
                        createlabels(ref lblField7, dbstrings);
                        break;
                    case 8:
                        lblField8 = new Label();
                        createlabels(ref lblField8, dbstrings);
                        break;
                    case 9:
                        lblField9 = new Label();
                        createlabels(ref lblField9, dbstrings);
                        break;
                    case 10:
                        lblField10 = new Label();
                        createlabels(ref lblField10, dbstrings);
                        break;
                    case 11:
                        lblField11 = new Label();
                        createlabels(ref lblField11, dbstrings);
                        break;
                    case 12:
                        lblField12 = new Label();
                        createlabels(ref lblField12, dbstrings);
                        break;
                    case 13:
                        lblField13 = new Label();
                        createlabels(ref lblField13, dbstrings);
                        break;
                    case 14:
                        lblField14 = new Label();
                        createlabels(ref lblField14, dbstrings);
                        break;
                    case 15:
                        lblField15 = new Label();
                        createlabels(ref lblField15, dbstrings);
                        break;
                    case 16:
                        lblField16 = new Label();
                        createlabels(ref lblField16, dbstrings);
                        break;
                    case 17:
                        lblField17 = new Label();
                        createlabels(ref lblField17, dbstrings);
                        break;
                    case 18:
                        lblField18 = new Label();
                        createlabels(ref lblField18, dbstrings);
                        break;
                }
            }
        }

        #endregion
    }
}	
