/*
 * Runs a preferences window whose one tab holds a picture panel and three settings panels: system
 * password, data file location and field deletion. Each Preferences menu item shows the form and
 * brings one panel to the front. Each Close button hides the form rather than closing it, because
 * closing it exits the application. Values pass through encryptA and are written through helper
 * objects that Load creates, so every handler assumes Load has run. A static timer, re-created
 * whenever the form is built, exits the application when it ticks, and several handlers reset it
 * first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace BRITEVIA
{
    public class FrmPref : System.Windows.Forms.Form
    {
        #region VARIABLES
        //variables
        private Demo demo=null;
        /// <summary>
        /// Soft keyboard panel: the text boxes enable it on focus, and the Close, Update and Set
        /// Location handlers disable it again.
        /// </summary>
        private Microsoft.WindowsCE.Forms.InputPanel ip;
        private clsParseXML px;
        private Encrypt en;
        private FileOpen fo;
        /// <summary>
        /// Records which text box last had focus, so the Edit menu's cut, copy and paste act on
        /// that box.
        /// </summary>
        private ActiveElm ae;

        public MainMenu mainMenu1;
        private MenuItem menuItem1;
        private MenuItem menuItem5;
        private MenuItem menuItem4;
        private MenuItem menuItem3;
        private MenuItem menuItem2;
        public MenuItem menuItem7;
        public MenuItem menuItem8;
        private OpenFileDialog openFileDialog1;
        private MenuItem menuItem11;
        private MenuItem menuItem12;
        private MenuItem menuItem13;
        private ContextMenu contextMenu2;
        private MenuItem menuItem14;
        private MenuItem menuItem15;
        private MenuItem mnuMainCut;
        private MenuItem mnuMainCopy;
        private MenuItem mnuMainPaste;
        public TabControl tabControl1;
        private TabPage tabPage1;
        public Panel panelPwdMgt;
        private Button button5;
        private TextBox txtNewSystemPwd;
        private Button butCancelPwd;
        private Button butSysUpdate;
        private Label label15;
        private Button butDisSysPwd;
        private Button butEnSysPwd;
        private PictureBox pictureBox2;
        public Panel paneldbmgt;
        public TextBox txtdbloc;
        private Button button3;
        private Button button1;
        private Label label1;
        private Button butDBLoc;
        public Panel panelFieldManage;
        private Button butFieldCancel;
        private Button button2;
        public ComboBox cboFieldsManage;
        private Label label16;
        private Panel panel1;
        private PictureBox pictureBox1;
        /// <summary>
        /// Public and static, so other code reaches this same timer; InitializeComponent replaces
        /// it with a new Timer each time a form is constructed.
        /// </summary>
        public static Timer systemTimer;
        private NumericUpDown numericUpDown1;
        private Label label2;
        private CheckBox checkBox1;
        private Label label3;
        private TabPage tabPage2;
        #endregion
        #region MAIN
        public FrmPref()
        {
            // InitializeComponent must run first: it creates the static timer with a 60000 ms
            // default, which the two stored settings below then overwrite.
            InitializeComponent();
            systemTimer.Enabled = Utils.getIsTimingOut();
            systemTimer.Interval = Utils.getTimeoutTime();
        }
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmPref));
            this.mainMenu1 = new MainMenu();
            this.menuItem1 = new MenuItem();
            this.menuItem5 = new MenuItem();
            this.menuItem4 = new MenuItem();
            this.menuItem3 = new MenuItem();
            this.menuItem2 = new MenuItem();
            this.menuItem7 = new MenuItem();
            this.menuItem11 = new MenuItem();
            this.menuItem12 = new MenuItem();
            this.menuItem13 = new MenuItem();
            this.menuItem15 = new MenuItem();
            this.mnuMainCut = new MenuItem();
            this.mnuMainCopy = new MenuItem();
            this.mnuMainPaste = new MenuItem();
            this.menuItem8 = new MenuItem();
            this.openFileDialog1 = new OpenFileDialog();
            this.contextMenu2 = new ContextMenu();
            this.menuItem14 = new MenuItem();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.panelPwdMgt = new Panel();
            this.label3 = new Label();
            this.checkBox1 = new CheckBox();
            this.label2 = new Label();
            this.numericUpDown1 = new NumericUpDown();
            this.button5 = new Button();
            this.txtNewSystemPwd = new TextBox();
            this.butCancelPwd = new Button();
            this.butSysUpdate = new Button();
            this.label15 = new Label();
            this.butDisSysPwd = new Button();
            this.butEnSysPwd = new Button();
            this.pictureBox2 = new PictureBox();
            this.paneldbmgt = new Panel();
            this.txtdbloc = new TextBox();
            this.button3 = new Button();
            this.button1 = new Button();
            this.label1 = new Label();
            this.butDBLoc = new Button();
            this.panelFieldManage = new Panel();
            this.butFieldCancel = new Button();
            this.button2 = new Button();
            this.cboFieldsManage = new ComboBox();
            this.label16 = new Label();
            this.panel1 = new Panel();
            this.pictureBox1 = new PictureBox();
            this.tabPage2 = new TabPage();
            systemTimer = new Timer();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.menuItem2);
            this.mainMenu1.MenuItems.Add(this.menuItem15);
            // 
            // menuItem1
            // 
            this.menuItem1.MenuItems.Add(this.menuItem5);
            this.menuItem1.MenuItems.Add(this.menuItem4);
            this.menuItem1.MenuItems.Add(this.menuItem3);
            this.menuItem1.Text = "File";
            // 
            // menuItem5
            // 
            this.menuItem5.Text = "About";
            this.menuItem5.Click += new EventHandler(this.menuItem5_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Text = "-";
            // 
            // menuItem3
            // 
            this.menuItem3.Text = "Exit";
            this.menuItem3.Click += new EventHandler(this.menuItem3_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.MenuItems.Add(this.menuItem7);
            this.menuItem2.MenuItems.Add(this.menuItem11);
            this.menuItem2.Text = "Preferences";
            // 
            // menuItem7
            // 
            this.menuItem7.Text = "Database Manager";
            this.menuItem7.Click += new EventHandler(this.menuItem7_Click);
            // 
            // menuItem11
            // 
            this.menuItem11.MenuItems.Add(this.menuItem12);
            this.menuItem11.MenuItems.Add(this.menuItem13);
            this.menuItem11.Text = "Application Preferences";
            // 
            // menuItem12
            // 
            this.menuItem12.Text = "Field Management";
            this.menuItem12.Click += new EventHandler(this.menuItem12_Click);
            // 
            // menuItem13
            // 
            this.menuItem13.Text = "System Settings";
            this.menuItem13.Click += new EventHandler(this.menuItem13_Click);
            // 
            // menuItem15
            // 
            this.menuItem15.MenuItems.Add(this.mnuMainCut);
            this.menuItem15.MenuItems.Add(this.mnuMainCopy);
            this.menuItem15.MenuItems.Add(this.mnuMainPaste);
            this.menuItem15.Text = "Edit";
            // 
            // mnuMainCut
            // 
            this.mnuMainCut.Text = "Cut";
            this.mnuMainCut.Click += new EventHandler(this.mnuMainCut_Click);
            // 
            // mnuMainCopy
            // 
            this.mnuMainCopy.Text = "Copy";
            this.mnuMainCopy.Click += new EventHandler(this.mnuMainCopy_Click);
            // 
            // mnuMainPaste
            // 
            this.mnuMainPaste.Text = "Paste";
            this.mnuMainPaste.Click += new EventHandler(this.mnuMainPaste_Click);
            // 
            // menuItem8
            // 
            this.menuItem8.Text = "";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "BRITEVIA.cdb";
            this.openFileDialog1.Filter = "Data File (*.cdb)|*.cdb";
            // 
            // contextMenu2
            // 
            this.contextMenu2.MenuItems.Add(this.menuItem14);
            // 
            // menuItem14
            // 
            this.menuItem14.Text = "Paste";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(738, 270);
            this.tabControl1.SelectedIndexChanged += new EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.panelPwdMgt);
            this.tabPage1.Controls.Add(this.paneldbmgt);
            this.tabPage1.Controls.Add(this.panelFieldManage);
            this.tabPage1.Controls.Add(this.panel1);
            this.tabPage1.Location = new System.Drawing.Point(4, 4);
            this.tabPage1.Size = new System.Drawing.Size(730, 244);
            this.tabPage1.Text = "Preferences";
            // 
            // panelPwdMgt
            // 
            this.panelPwdMgt.BackColor = System.Drawing.Color.FromArgb(35, 37, 120);
            this.panelPwdMgt.Controls.Add(this.label3);
            this.panelPwdMgt.Controls.Add(this.checkBox1);
            this.panelPwdMgt.Controls.Add(this.label2);
            this.panelPwdMgt.Controls.Add(this.numericUpDown1);
            this.panelPwdMgt.Controls.Add(this.button5);
            this.panelPwdMgt.Controls.Add(this.txtNewSystemPwd);
            this.panelPwdMgt.Controls.Add(this.butCancelPwd);
            this.panelPwdMgt.Controls.Add(this.butSysUpdate);
            this.panelPwdMgt.Controls.Add(this.label15);
            this.panelPwdMgt.Controls.Add(this.butDisSysPwd);
            this.panelPwdMgt.Controls.Add(this.butEnSysPwd);
            this.panelPwdMgt.Controls.Add(this.pictureBox2);
            this.panelPwdMgt.Size = new System.Drawing.Size(272, 246);
            this.panelPwdMgt.Visible = false;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(42, 132);
            this.label3.Size = new System.Drawing.Size(144, 16);
            this.label3.Text = "System Timer on/off";
            // 
            // checkBox1
            // 
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = CheckState.Checked;
            this.checkBox1.Location = new System.Drawing.Point(24, 130);
            this.checkBox1.Size = new System.Drawing.Size(14, 20);
            this.checkBox1.Text = "checkBox1";
            this.checkBox1.CheckStateChanged += new EventHandler(this.checkBox1_CheckStateChanged);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(24, 176);
            this.label2.Size = new System.Drawing.Size(192, 16);
            this.label2.Text = "Sets the system time out in minutes.";
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Location = new System.Drawing.Point(24, 152);
            this.numericUpDown1.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.numericUpDown1.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown1.Size = new System.Drawing.Size(40, 20);
            this.numericUpDown1.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // button5
            // 
            this.button5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.button5.Location = new System.Drawing.Point(72, 152);
            this.button5.Size = new System.Drawing.Size(144, 18);
            this.button5.Text = "Set Timer";
            this.button5.Click += new EventHandler(this.button5_Click);
            // 
            // txtNewSystemPwd
            // 
            this.txtNewSystemPwd.Location = new System.Drawing.Point(24, 80);
            this.txtNewSystemPwd.Size = new System.Drawing.Size(192, 22);
            this.txtNewSystemPwd.Text = "";
            this.txtNewSystemPwd.GotFocus += new EventHandler(this.txtNewSystemPwd_GotFocus);
            // 
            // butCancelPwd
            // 
            this.butCancelPwd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.butCancelPwd.Location = new System.Drawing.Point(24, 104);
            this.butCancelPwd.Size = new System.Drawing.Size(72, 16);
            this.butCancelPwd.Text = "Close";
            this.butCancelPwd.Click += new EventHandler(this.butCancelPwd_Click);
            // 
            // butSysUpdate
            // 
            this.butSysUpdate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.butSysUpdate.Location = new System.Drawing.Point(120, 104);
            this.butSysUpdate.Size = new System.Drawing.Size(96, 16);
            this.butSysUpdate.Text = "Update";
            this.butSysUpdate.Click += new EventHandler(this.butSysUpdate_Click);
            // 
            // label15
            // 
            this.label15.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label15.ForeColor = System.Drawing.Color.White;
            this.label15.Location = new System.Drawing.Point(24, 64);
            this.label15.Size = new System.Drawing.Size(176, 20);
            this.label15.Text = "New System Password";
            // 
            // butDisSysPwd
            // 
            this.butDisSysPwd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.butDisSysPwd.Location = new System.Drawing.Point(24, 16);
            this.butDisSysPwd.Size = new System.Drawing.Size(192, 16);
            this.butDisSysPwd.Text = "Disable System Password";
            this.butDisSysPwd.Click += new EventHandler(this.butDisSysPwd_Click);
            // 
            // butEnSysPwd
            // 
            this.butEnSysPwd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.butEnSysPwd.Location = new System.Drawing.Point(24, 36);
            this.butEnSysPwd.Size = new System.Drawing.Size(192, 16);
            this.butEnSysPwd.Text = "Enable System Password";
            this.butEnSysPwd.Click += new EventHandler(this.butEnSysPwd_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = (System.Drawing.Image)resources.GetObject("pictureBox2.Image");
            this.pictureBox2.Size = new System.Drawing.Size(248, 280);
            // 
            // paneldbmgt
            // 
            this.paneldbmgt.BackColor = System.Drawing.Color.FromArgb(35, 37, 120);
            this.paneldbmgt.Controls.Add(this.txtdbloc);
            this.paneldbmgt.Controls.Add(this.button3);
            this.paneldbmgt.Controls.Add(this.button1);
            this.paneldbmgt.Controls.Add(this.label1);
            this.paneldbmgt.Controls.Add(this.butDBLoc);
            this.paneldbmgt.Location = new System.Drawing.Point(520, 0);
            this.paneldbmgt.Size = new System.Drawing.Size(216, 187);
            // 
            // txtdbloc
            // 
            this.txtdbloc.Location = new System.Drawing.Point(8, 32);
            this.txtdbloc.Size = new System.Drawing.Size(176, 22);
            this.txtdbloc.Text = "";
            this.txtdbloc.GotFocus += new EventHandler(this.txtdbloc_GotFocus);
            // 
            // button3
            // 
            this.button3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.button3.Location = new System.Drawing.Point(8, 52);
            this.button3.Size = new System.Drawing.Size(72, 16);
            this.button3.Text = "Close";
            this.button3.Click += new EventHandler(this.button3_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(188, 32);
            this.button1.Size = new System.Drawing.Size(18, 18);
            this.button1.Text = ">";
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(8, 16);
            this.label1.Size = new System.Drawing.Size(184, 20);
            this.label1.Text = "Database Locaton";
            // 
            // butDBLoc
            // 
            this.butDBLoc.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.butDBLoc.Location = new System.Drawing.Point(88, 52);
            this.butDBLoc.Size = new System.Drawing.Size(96, 16);
            this.butDBLoc.Text = "Set Location";
            this.butDBLoc.Click += new EventHandler(this.butDBLoc_Click);
            // 
            // panelFieldManage
            // 
            this.panelFieldManage.BackColor = System.Drawing.Color.FromArgb(35, 37, 120);
            this.panelFieldManage.Controls.Add(this.butFieldCancel);
            this.panelFieldManage.Controls.Add(this.button2);
            this.panelFieldManage.Controls.Add(this.cboFieldsManage);
            this.panelFieldManage.Controls.Add(this.label16);
            this.panelFieldManage.Location = new System.Drawing.Point(296, -1);
            this.panelFieldManage.Size = new System.Drawing.Size(216, 187);
            // 
            // butFieldCancel
            // 
            this.butFieldCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.butFieldCancel.Location = new System.Drawing.Point(8, 56);
            this.butFieldCancel.Size = new System.Drawing.Size(80, 16);
            this.butFieldCancel.Text = "Close";
            this.butFieldCancel.Click += new EventHandler(this.butFieldCancel_Click);
            // 
            // button2
            // 
            this.button2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.button2.Location = new System.Drawing.Point(112, 56);
            this.button2.Size = new System.Drawing.Size(96, 16);
            this.button2.Text = "Delete";
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // cboFieldsManage
            // 
            this.cboFieldsManage.Items.Add("Select One...");
            this.cboFieldsManage.Location = new System.Drawing.Point(8, 32);
            this.cboFieldsManage.Size = new System.Drawing.Size(200, 22);
            // 
            // label16
            // 
            this.label16.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label16.ForeColor = System.Drawing.Color.White;
            this.label16.Location = new System.Drawing.Point(8, 16);
            this.label16.Size = new System.Drawing.Size(184, 20);
            this.label16.Text = "Field to Delete";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(35, 37, 120);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Size = new System.Drawing.Size(280, 246);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = (System.Drawing.Image)resources.GetObject("pictureBox1.Image");
            this.pictureBox1.Size = new System.Drawing.Size(264, 296);
            // 
            // tabPage2
            // 
            this.tabPage2.Location = new System.Drawing.Point(4, 4);
            this.tabPage2.Size = new System.Drawing.Size(730, 244);
            this.tabPage2.Text = "< Back to Main";
            // 
            // systemTimer
            // 
            systemTimer.Interval = 60000;
            systemTimer.Tick += new EventHandler(this.systemTimer_Tick);
            // 
            // FrmPref
            // 
            this.ClientSize = new System.Drawing.Size(738, 401);
            this.ControlBox = false;
            this.Controls.Add(this.tabControl1);
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Text = "Password Juggler NX";
            this.Load += new EventHandler(this.FrmPref_Load);
            this.Closed += new EventHandler(this.FrmPref_Closed);
        }
        #endregion

        #region MINE: update password events

        /**
         * Disable password
         */
        private void butDisSysPwd_Click(object sender, EventArgs e)
        {
            ip.Enabled = false;//close keypad
            // Button2 makes No the default answer, so only an explicit Yes writes the change.
            DialogResult dialogResult = MessageBox.Show("Are you sure you want to diable your system password?", "Comfirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

		    switch (dialogResult) 
            {
		        case DialogResult.Yes:
                    // The on/off flag goes encrypted in the first argument and the password
                    // argument stays empty; the Enable and Update handlers use the same
                    // two-argument call.
                    px.updateSysPwd(en.encryptA("FALSE"), "");  
                    break;
		        case DialogResult.No: break;
            }
        }

        /**
         * Cancel password update
         **/
        private void butCancelPwd_Click(object sender, EventArgs e)
        {
            // The form is hidden rather than closed, because its Closed handler ends the
            // application.
            Utils.resetTimer(ref systemTimer);
            this.panelPwdMgt.Visible = false;
            ip.Enabled = false;
            panelPwdMgt.Visible = false;
            this.Hide();
        }
    
        /**
         * Enable password.
         **/
        private void butEnSysPwd_Click(object sender, EventArgs e)
        {
            px.updateSysPwd(en.encryptA("TRUE"), "");
            MessageBox.Show("Sytstem password is now enabled", "System Password", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        }

        /**
         * Show Password Management
         **/
        private void menuItem13_Click(object sender, EventArgs e)
        {
            this.Show();
            panelPwdMgt.Visible = true;
            panelPwdMgt.Top = 0;
            panelPwdMgt.Left = 0;
            panelPwdMgt.BringToFront();
        }

        /**
         * Clicked Delete
         **/
        private void button2_Click(object sender, EventArgs e)
        {
            Utils.resetTimer(ref systemTimer);
            // Index 0 is the "Select One..." placeholder added in InitializeComponent, so it is
            // refused.
            if (cboFieldsManage.SelectedIndex != 0)
            {
                //Clean up xml
                string strDeleteText = cboFieldsManage.Text;
                // The XML helper receives the encrypted form of the field name, not the plain
                // text.
                px.removeField(en.encryptA(strDeleteText));

                //Remove it from list
                cboFieldsManage.Items.RemoveAt(cboFieldsManage.SelectedIndex);
                ((frmMain)Owner).comboBox1.Items.Remove(strDeleteText);
                // The name was read before RemoveAt changed the selection; removing it from the
                // owner's comboBox1 requires Owner to be a frmMain, and the selection then returns
                // to the placeholder.
                cboFieldsManage.SelectedIndex = 0;
                MessageBox.Show("Field deleted.", "Delete", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            else
            {
                MessageBox.Show("You can not delete this field.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /**
         * Cancel removing field
         **/
        private void butFieldCancel_Click(object sender, EventArgs e)
        {
            Utils.resetTimer(ref systemTimer);
            panelFieldManage.Visible = false;
            this.Hide();
        }

        /**
         * Loads inital values in the display.
         */
        private void loadBasics()
        {
            txtNewSystemPwd.Height = 18;
            // Selecting index 0 relies on the placeholder being the combo's first item.
            cboFieldsManage.SelectedIndex = 0;
            txtdbloc.Height = 18;
            menuItem7.Enabled = true;
            menuItem8.Enabled = true;
        }
        #endregion

        private void FrmPref_Load(object sender, EventArgs e)
        {
            // Runs before the helpers below exist, which works because it touches only controls.
            loadBasics();

            //necessary object loads
            ip = new InputPanel();
            en = new Encrypt();   
            px = new clsParseXML();
            ae = new ActiveElm();
            fo = new FileOpen();
            demo = new Demo();
            // The stored timeout is in milliseconds, so 300000 divided by 60000 shows 5 minutes.
            numericUpDown1.Text=Convert.ToString(Utils.getTimeoutTime()/60000);
            txtdbloc.Text=fo.readFile() + clsParseXML.m_strFileName;
            // Must follow the creation of px and en: changing Checked from the designer's true to
            // false raises CheckStateChanged, which writes the preference through them.
            checkBox1.Checked = Utils.getIsTimingOut();
        }

        private void menuItem3_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void menuItem12_Click(object sender, EventArgs e)
        {
            this.Show();
            // The field panel goes to 13,8, the same spot the database panel uses, while the
            // password panel goes to 0,0.
            panelFieldManage.Top = 8;
            panelFieldManage.Left = 13;
            panelFieldManage.Visible = true;
            panelFieldManage.BringToFront();
        }

        /**
         * Cancel removing field
         **/
        private void butFieldCancel_Click_1(object sender, EventArgs e)
        {
            this.Hide();
        }

        /**
         * Cancel password update
         **/
        private void butCancelPwd_Click_1(object sender, EventArgs e)
        {
            this.Hide();
        }

        /**
         * Close the database view
         **/
        private void button3_Click(object sender, EventArgs e)
        {
            Utils.resetTimer(ref systemTimer);
            paneldbmgt.Visible = false;
            ip.Enabled = false;
            this.Hide();
        }

        /**
         * Choose DB file from new location
         **/
        private void button1_Click(object sender, EventArgs e)
        {
            // Replaces the designer's *.cdb filter, and the change stays for every later opening
            // of this dialog.
            openFileDialog1.Filter = "Database File (*.dat)|*.dat";
            DialogResult result = openFileDialog1.ShowDialog();
            // A cancelled dialog gives an empty name rather than the dialog's default file name.
            string strFileName = result == DialogResult.OK ? openFileDialog1.FileName : "";

            // Any path shorter than 10 characters, including the empty one of a cancelled
            // dialog, leaves the box unchanged.
            if (strFileName.Length >= 10)
            {
                txtdbloc.Text = strFileName;
            }
        }
        
        private void butDBLoc_Click(object sender, EventArgs e)
        {
            Utils.resetTimer(ref systemTimer);
            ip.Enabled = false;
            // Only the full version writes the new location; the demo just reports that it can't.
            if (!demo.isTheDemo())
            {
                //reset file location: the folder up to its last separator
                int intLength = txtdbloc.Text.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1;
                // For "\Storage\Data\x.dat" the last separator is at index 13, so the first 14
                // characters "\Storage\Data\" are kept; text with no separator gives -1 + 1 = 0
                // and an empty folder.
                string strNewDir = txtdbloc.Text.Substring(0, intLength);

                //write to file
                fo.writeFile(en.encryptA(strNewDir));
                // Only the folder is saved; Load later shows readFile's result followed by
                // clsParseXML.m_strFileName.
                MessageBox.Show("Your data location is now in " + strNewDir + ".", "Database Location", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            else
            {
                MessageBox.Show("Full version only.", "Demo", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /**
         * Opens Databse Management
         **/
        private void menuItem7_Click(object sender, EventArgs e)
        {
            this.Show();
            paneldbmgt.Visible = true;
            paneldbmgt.Top = 8;
            paneldbmgt.Left = 13;
            paneldbmgt.BringToFront();
            // Hides the password panel, which menuItem13 leaves visible; the field panel is only
            // covered by BringToFront.
            panelPwdMgt.Visible = false;
        }

        private void txtNewSystemPwd_GotFocus(object sender, EventArgs e)
        {
            ip.Enabled = true;
            // Records this box as the target of the Edit menu commands.
            ae.setActive(this.txtNewSystemPwd);
        }

        private void txtdbloc_GotFocus(object sender, EventArgs e)
        {
            ip.Enabled = true;
            ae.setActive(this.txtdbloc);
        }

        private void mnuCopy_Click(object sender, EventArgs e)
        {
            // Copies the whole text of the active box, whereas mnuMainCopy copies only the
            // selection.
            ae.setClipboard(ae.getActive().Text);
        }

        private void mnuPaste_Click(object sender, EventArgs e)
        {
            ae.paste();
        }

        private void mnuCut_Click(object sender, EventArgs e)
        {
            TextBox activeElement = ae.getActive();
            ae.setClipboard(activeElement.Text);
            // Unlike mnuMainCut, this clears the whole box after copying all of it.
            activeElement.Text = "";
        }

        private void mnuMainCut_Click(object sender, EventArgs e)
        {
            TextBox activeElement = ae.getActive();
            OpenNETCF.WinAPI.Core.SetClipboardText(activeElement.SelectedText);
            // Removes just the selected span; with nothing selected the length is 0 and the text
            // is unchanged.
            activeElement.Text = activeElement.Text.Remove(activeElement.SelectionStart, activeElement.SelectionLength);
        }

        private void mnuMainCopy_Click(object sender, EventArgs e)
        {
            // Any exception from getting the active box or setting the clipboard lands in the
            // catch and shows a message instead.
            try
            {
                TextBox activeElement = ae.getActive();
                // An empty selection copies nothing, so the clipboard keeps its earlier contents.
                if (!activeElement.SelectedText.Equals(""))
                {
                    OpenNETCF.WinAPI.Core.SetClipboardText(activeElement.SelectedText);
                }
            }
            catch
            {
                MessageBox.Show("Sorry you can not copy this.", "Clipboard Error",MessageBoxButtons.OK,MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
            }
        }

        private void mnuMainPaste_Click(object sender, EventArgs e)
        {
            ae.paste();
        }

        private void butSysUpdate_Click(object sender, EventArgs e)
        {
            butSysUpdate.Text = "Updating...";
            // Only the password argument is filled here; the encrypted text is trimmed before it
            // is passed, and the box is cleared afterwards.
            px.updateSysPwd("", en.encryptA(this.txtNewSystemPwd.Text).Trim());
            txtNewSystemPwd.Text = "";
            MessageBox.Show("Your password has been updated.", "Password Update", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            ip.Enabled = false;
            butSysUpdate.Text = "Update";
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            Utils.resetTimer(ref systemTimer);
            // Index 1 is the "< Back to Main" page, so choosing it hides this form.
            if (tabControl1.SelectedIndex == 1)
                this.Hide();
        }

        private void menuItem5_Click(object sender, EventArgs e)
        {
            // Demo.ISDEMO is joined directly in front of the version, with no line break between
            // them.
            MessageBox.Show(Utils.getProduct() + "\n"
                + Utils.getCompanyInfo() + "\n"
                + Demo.ISDEMO
                + Utils.getVersion() + "\n\n"
                + "Email:\n"
                + Utils.getEmail(), "About", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }

        private void systemTimer_Tick(object sender, EventArgs e)
        {
            // Reached only when a full interval passes without a resetTimer call, so idle time
            // ends the whole application.
            Application.Exit();
        }
        #region ADDED VISUALS

        private void button5_Click(object sender, EventArgs e)
        {
            button5.Text = "Setting...";
            // The flag argument is left empty and only the encrypted minutes are sent.
            px.updatePref("", en.encryptA(numericUpDown1.Text));
            // Minutes become milliseconds: 5 gives 300000, and the 1 to 20 range keeps the result
            // at most 1200000.
            systemTimer.Interval = Convert.ToInt16(numericUpDown1.Text) * 60000;
            MessageBox.Show("Your new system time is " + numericUpDown1.Text + " minutes.", "Timer", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            button5.Text = "Set Timer";
        }

        #endregion

        private void txtNewSystemPwd_GotFocus_1(object sender, EventArgs e)
        {
            ip.Enabled = true;
        }

        private void txtdbloc_GotFocus_1(object sender, EventArgs e)
        {
            ip.Enabled = true;
        }

        private void checkBox1_CheckStateChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked)
            {
                // Both arguments are written here: the encrypted flag and the current minutes.
                px.updatePref(en.encryptA("TRUE"), en.encryptA(numericUpDown1.Text));
            }
            else
                px.updatePref( en.encryptA("FALSE"), en.encryptA(numericUpDown1.Text));
            // The idle timer follows the box at once; resetTimer restarts it only while timing
            // out is on.
            Utils.setIsTimingOut(checkBox1.Checked);
            systemTimer.Enabled = checkBox1.Checked;
        }

        private void FrmPref_Closed(object sender, EventArgs e)
        {
            // Closing this window ends the application, which is why the Close buttons only hide
            // it.
            Application.Exit();
        }
        #endregion
    }
}
