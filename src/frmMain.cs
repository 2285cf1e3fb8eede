// ********************************************************************
// Project:	  EasyPass 2.22
// File Name:  frmMain.cs
// Description: Manages the user interface for the Easy Pass 2.22
//				application.  Functions include adding, searching,
//				updating and deleting passwords.
//

using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using System.IO;


namespace BRITEVIA
{
	/// <summary>
	/// Manages the user interface for the Easy Pass 2.22 application.
	/// Functions include adding, searching, updating and deleting passwords.
	/// </summary>
	public partial class frmMain : System.Windows.Forms.Form
	{
		#region User Interface Form variables and ArrayLists for UI elems 
		#region Private Form Variables
		/// <summary>
		/// The add-tab row positions start here. The label position is 14 less than the text box
		/// position (226 against 240). addtxtboxcount starts at 1 rather than 0.
		/// </summary>
		private int addtxtboxcount      = 1;
		private int lastPosTxtBox       = 240;
		private int lastPosLbl          = 226;
		
		/// <summary>
		/// Fieldcount starts at 4, but updateFieldcount further down starts at 3, so the two counts
		/// begin one apart and are not kept equal.
		/// </summary>
		private int Fieldcount          = 4;
		/// <summary>
		/// searchPosLbl and searchPosTxtBox start at the same label and text box positions (226 and
		/// 240) as lastPosLbl and lastPosTxtBox, keeping the same 14 pixel offset.
		/// </summary>
		private int searchPosLbl        = 226;
		private int searchPosTxtBox     = 240;
		/// <summary>
		/// The search rows' horizontal offsets start at 0, while their vertical positions above
		/// start at 226 and 240.
		/// </summary>
		private int searchLeftTxtBox    = 0;
		private int searchLeftLbl       = 0;

		/// <summary>
		/// These start from the same 226 and 240 positions as searchPosLbl and searchPosTxtBox
		/// above, so both sets of rows begin at the same height.
		/// </summary>
		private int loadedPosLbl        = 226;
		private int loadedPosTxtBox     = 240;
		/// <summary>
		/// The loaded rows keep their own horizontal offsets, also starting at 0, separate from the
		/// search offsets, so moving one set of rows leaves the other set's values untouched.
		/// </summary>
		private int loadedLeftTxtBox    = 0;
		private int loadedLeftLbl       = 0;

		/// <summary>
		/// Both counters start at 1 rather than 0, the same starting value as addtxtboxcount and
		/// updatetxtboxcount.
		/// </summary>
		private int dynamicTextCount    = 1;
		private int dynamicLabelCount   = 1;

		/// <summary>
		/// The update layout has its own counter and positions, starting from the same 226 and 240
		/// as the add layout. Because they are separate fields, advancing one set leaves the other
		/// unchanged.
		/// </summary>
		private int updatetxtboxcount	= 1;
		private int updateLastPosLbl	= 226;
		private int updateLastPosTxtBox	= 240;
		private int updateFieldcount	= 3;		
		
		/// <summary>
		/// The constructor creates en, demo and px first and fp after the timeout settings are
		/// applied. All four exist before InitializeComponent runs.
		/// </summary>
		FrmPref fp;
		Encrypt en;
		private InputPanel ip;	
	
		private clsParseXML px;
		private ActiveElm ae;
		private Demo demo;
	
		/// <summary>
		/// These lists are created at declaration, so they already exist when the constructor body
		/// and InitializeComponent run.
		/// </summary>
		ArrayList al_std_txt_elms	= new ArrayList();
		ArrayList al_std_scroll_elms= new ArrayList();

		private ComboBox[] cboboxcats;
		private ComboBox[] cboboxfields;

		private Button[] buttonNames;
		private TextBox txtBox1;
		private TextBox txtBox2;
		private TextBox txtBox3;
		private TextBox txtBox4;
		private TextBox txtBox5;
		private TextBox txtBox6;
		private TextBox txtBox7;
		private TextBox txtBox8;
		private TextBox txtBox9;
		private TextBox txtBox10;
		private TextBox txtBox11;
		private TextBox txtBox12;
		private TextBox txtBox13;
		private TextBox txtBox14;
		private TextBox txtBox15;
		private TextBox txtBox16;
		private TextBox txtBox17;
		private TextBox txtBox18;
		private Label lblField1;
		private Label lblField2;
		private Label lblField3;
		private Label lblField4;
		private Label lblField5;
		private Label lblField6;
		private Label lblField7;
		private Label lblField8;
		private Label lblField9;
		private Label lblField10;
		private Label lblField11;
		private Label lblField12;
		private Label lblField13;
		private Label lblField14;
		private Label lblField15;
		private Label lblField16;
		private Label lblField17;
		private Label lblField18;
		
		/// <summary>
		/// Like the lists above, these are created at declaration. The add and update sides each
		/// keep separate text box and label lists, so filling one side does not touch the other.
		/// </summary>
		ArrayList tbox_al_add		= new ArrayList();
		ArrayList tbox_al_update	= new ArrayList();
		ArrayList lbs_al_add		= new ArrayList();
		ArrayList lbs_al_update		= new ArrayList();
		
		ArrayList al_texbox_u		= new ArrayList();
		ArrayList al_label_u		= new ArrayList();
		ArrayList al_texbox 		= new ArrayList();
		ArrayList al_fields			= new ArrayList();
		ArrayList al_label			= new ArrayList();
		ArrayList addedValues		= new ArrayList();
		ArrayList addedValues_update= new ArrayList();
		ArrayList al_note_pictures	= new ArrayList();

		/// <summary>
		/// These controls stay null until InitializeComponent runs as the last step of the
		/// constructor, so no statement earlier in the constructor can use them.
		/// </summary>
		private System.Windows.Forms.ComboBox cboUpdateCat;
		private System.Windows.Forms.ComboBox comboBox6;
		private System.Windows.Forms.ComboBox cboBoxCat1;
		private System.Windows.Forms.ComboBox cboUpdateApps;
		public System.Windows.Forms.ComboBox comboBox1;
		public System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.TabPage tabPage5;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panelLabel;
		private System.Windows.Forms.Button buttonNotes;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button butAddMore;
		private System.Windows.Forms.Button button6;
		private System.Windows.Forms.Button buttAddNew;
		private System.Windows.Forms.Button button11;
		private System.Windows.Forms.Button buttAddUpdate;
		private System.Windows.Forms.Button butUpdate;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBox4;
		private System.Windows.Forms.PictureBox pictureBox5;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.PictureBox pictureBox6;
		private System.Windows.Forms.PictureBox pictureBox7;
		private System.Windows.Forms.PictureBox pictureBox8;
		private System.Windows.Forms.VScrollBar vScrollBar3;
		private System.Windows.Forms.VScrollBar vScrollBar2;
		private System.Windows.Forms.VScrollBar vScrollBar1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label6;
		public  System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.TextBox txtUserIdAdd;
		private System.Windows.Forms.TextBox txtField1Add;
		private System.Windows.Forms.TextBox txtField2Add;
		private System.Windows.Forms.TextBox txtPassAdd;
		private System.Windows.Forms.TextBox txtField3Add;
		private System.Windows.Forms.TextBox txtBoxLableUpdate;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.Button butUseName;
		private System.Windows.Forms.ComboBox cboDelete;
		private System.Windows.Forms.ListBox listCats;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.TabControl tabControl2;
		private System.Windows.Forms.TabPage tabPage6;
		private System.Windows.Forms.TabPage tabPage7;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.ComboBox cboboxSearchApps;
		private System.Windows.Forms.ComboBox cboSearchCat;
		private System.Windows.Forms.TabPage tabPage8;
		private System.Windows.Forms.TextBox txtNotes;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.ListBox listAdvanSearch;
		private System.Windows.Forms.TextBox txtBoxAdvSearch;
		private System.Windows.Forms.Button butAdvSearch;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.TextBox txboxAppName;
		private System.Windows.Forms.Label label22;
		public System.Windows.Forms.Label lblSearchUser;
		private System.Windows.Forms.Label lblSearchFld2;
		private System.Windows.Forms.Label lblSearchFld1;
		private System.Windows.Forms.Label lblSearchPass;
		private System.Windows.Forms.Label lblSearchFld3;
		private System.Windows.Forms.TextBox txtboxSearchF1;
		private System.Windows.Forms.TextBox txtboxSearchUI;
		private System.Windows.Forms.TextBox txtboxSearchPass;
		private System.Windows.Forms.TextBox txtboxSearchF2;
		private System.Windows.Forms.TextBox txtboxSearchF3;
		private System.Windows.Forms.TextBox txtboxUpdateF2;
		private System.Windows.Forms.TextBox txtboxUserId;
		private System.Windows.Forms.TextBox txtboxUpdatePass;
		private System.Windows.Forms.TextBox txtboxF1Update;
		private System.Windows.Forms.TextBox txtNewAppName;
		private System.Windows.Forms.Label lbUpdateF2;
		private System.Windows.Forms.Label lblUpdateF1;
		private System.Windows.Forms.Label lblUpdatePass;
		public  System.Windows.Forms.Label lblUpdateID;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Panel panelNotes;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Button butNotes;
		private System.Windows.Forms.TextBox txtboxNotes;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.PictureBox pictureBox9;
		private System.Windows.Forms.PictureBox pictureBox10;
		private System.Windows.Forms.PictureBox pictureBox11;
		private System.Windows.Forms.PictureBox pictureBox12;
		private System.Windows.Forms.PictureBox pictureBox13;
		private System.Windows.Forms.PictureBox pictureBox14;
		private System.Windows.Forms.PictureBox pictureBox15;
		private System.Windows.Forms.PictureBox pictureBox16;
		private System.Windows.Forms.PictureBox pictureBox17;
		private System.Windows.Forms.Button butAddField;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.Button butDeleteCat;
		private System.Windows.Forms.Button butUpdateCat;
		private System.Windows.Forms.Button butAddCat;
		private System.Windows.Forms.TextBox txtCatChange;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Panel panelCatChange;
		private System.Windows.Forms.Button butChangeCat;
		private System.Windows.Forms.TextBox txtOrgAppName;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.Button butCancelCatName;
		private System.Windows.Forms.Button butGenPwd;
		private System.Windows.Forms.Panel panelGenPwd;
		private System.Windows.Forms.Button butCancelPwdGen;
		private System.Windows.Forms.TextBox txtGenPwd;
		private System.Windows.Forms.NumericUpDown numericUpDown1;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.Button butGenerate;
		private System.Windows.Forms.MenuItem mnuPaste;
		private System.Windows.Forms.MenuItem menuItem11;
		private System.Windows.Forms.MenuItem mnuMainCut;
		private System.Windows.Forms.MenuItem mnuMainCopy;
		private System.Windows.Forms.MenuItem mnuMainPaste;
		private System.Windows.Forms.ContextMenu contextMenu2;
		private System.Windows.Forms.MenuItem mnuDeleteField;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem12;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		public  System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Timer importtimer;
		private System.Windows.Forms.TextBox txtOrgCatName;
		private System.Windows.Forms.TextBox txtwhichone;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.Label editedLabel;
 
		#endregion

		#endregion

		/// <summary>
		/// fileName starts as an empty string rather than null, so reading its Length or comparing
		/// it works before any name is stored.
		/// </summary>
		private string fileName = "";

		//resource manager for images used by the form
		private System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmMain));

		/// <summary>
		/// frmMain constructor.  It creates the helper objects, checks the demo state and loads the timeout settings.
		/// Calls InitializeComponent to build the user interface.  
		/// </summary>
		public frmMain()
		{
			// The helpers are created first because the demo check below goes through demo and the
			// timer settings are read through px.
			en = new Encrypt();
			demo = new Demo();
			px = new clsParseXML();

			// The demo check runs before the timeout settings are loaded and before
			// InitializeComponent. isDemoOver is therefore called while every designer control on
			// the form is still null.
			if(demo.isTheDemo())
			{
				isDemoOver();
			}
			
			//get the timer toggle from the system settings
			string lbsettimer  = px.LoadSysTimerToggle();

			//start the timer
			Utils.setIsTimingOut(bool.Parse(lbsettimer));

			// lbsettimer is parsed twice, once for setIsTimingOut and once here, and both parses
			// give the same result. bool.Parse accepts only "True" or "False" in any letter case
			// and ignores surrounding white space. Any other text throws FormatException and null
			// throws ArgumentNullException, and either exception ends the constructor before the
			// form is built.
			if(bool.Parse(lbsettimer))
			{
				// The timeout value is read and applied only when the toggle is on. When it is
				// off, setTimeoutTime is not called here at all.
				// Convert.ToInt16 limits the saved timeout to -32768 through 32767. A larger
				// number throws OverflowException, and non-numeric text throws FormatException.
				// For example, "300" gives 300, but "40000" throws.
				Utils.setTimeoutTime(System.Convert.ToInt16(px.LoadSysTimer()));
			}
			
			// User Preferences Object
			fp = new FrmPref();

			// InitializeComponent is called last, so the window is built only after the demo check
			// and the timeout settings have succeeded. An exception earlier in the constructor
			// means no form object is ever returned to Main.
			InitializeComponent();
		}

		/// <summary>
		/// Dispose only forwards to Form.Dispose, which releases the form's window together with
		/// the controls it contains.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		static void Main() 
		{
			// Application.Run shows the form and processes its messages until the form closes. The
			// whole constructor, including the demo check and the settings parsing, finishes
			// before the window appears. If the constructor throws, Main exits without starting
			// the message loop.
			Application.Run(new frmMain());
		}
	}//end frmMain class
}//end BRITEVIA namespace
