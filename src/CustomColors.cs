/*
 * Keeps the program's colour palette in one place. Each shade is a private int constant in ARGB
 * form, and a public static Color field wraps it through Color.FromArgb when the class is first
 * used. Callers read only the Color fields, so a shade is changed by editing its constant. The
 * Color fields are not readonly, so an assignment to one of them is seen by every later reader.
 */
namespace BRITEVIA
{
    using Microsoft.Win32;
    using System.Windows.Forms;
    using System.Drawing;

	/// <summary>
	/// Summary description for CustomColors.
	/// </summary>
	public class CustomColors
	{
        /// <summary>
        /// The unchecked cast is needed because every value starts with an ff alpha byte, which
        /// puts it above int.MaxValue. For example, 0xfff5f5f5 becomes a negative int, and FromArgb
        /// reads it back as fully opaque.
        /// </summary>
        const int defaultSellColor = unchecked((int)0xfff5f5f5);
        const int colorSellSelect = unchecked((int)0xfff5f5f5);
        const int colorSellSelectText = unchecked((int)0xff626262);
        const int colorSellSelectForm = unchecked((int)0xff969696);
        const int colorTopMainBar = unchecked((int)0xffC0C0C0);
        const int colorBottomMainBar = unchecked((int)0xff747474);
        const int colorMainFormBckGnd = unchecked((int)0xffe5e5e5);
        const int colorTextBoxBox = unchecked((int)0xffffffff);
        const int Form_DefaultTextBox = unchecked((int)0xfff5f5f5);
        const int colorGridViewSelect = unchecked((int)0xff969696);
        const int page_number_color = unchecked((int)0xffFFFFFF);
        const int cboBoxCol = unchecked((int)0xffffffff);
        const int chartLines = unchecked((int)0xff626262);
        const int chartcrosshairs = unchecked((int)0xffFF0000);
        const int toppanecol = unchecked((int)0xffe5e5e5);
        const int ChartColor1 = unchecked((int)0xffc0c0c0);
        const int ChartColor2 = unchecked((int)0xffe53c4a);
        const int labelBgFocused = unchecked((int)0xffC0C0C0);
        const int labelFgFocused = unchecked((int)0xffFFFFFF);
        const int labelBgUnfocus = unchecked((int)0xffF0F0F0);
        const int labelFgUnfocus = unchecked((int)0xff747474);

        /// <summary>
        /// Constants feed fields one to one, even where the values match. gridSelectDef,
        /// gridSelectBOLD and FormTextBox all get 0xfff5f5f5 from three separate constants, so
        /// editing one constant recolours only its own field.
        /// </summary>
        public static Color buttLabelFocus = Color.FromArgb(labelBgFocused);
        public static Color buttLabelForcus = Color.FromArgb(labelFgFocused);

        public static Color buttLabelUnfocus = Color.FromArgb(labelBgUnfocus);
        public static Color buttLabelUnforcus = Color.FromArgb(labelFgUnfocus);
        public static Color colorChart1 = Color.FromArgb(ChartColor1);
        public static Color colorChart2 = Color.FromArgb(ChartColor2);
        public static Color colorTopPane = Color.FromArgb(toppanecol);
        public static Color chartCrosshairs = Color.FromArgb(chartcrosshairs);
        public static Color chartChart = Color.FromArgb(chartLines);
        public static Color cboBoxCol1 = Color.FromArgb(cboBoxCol);
        public static Color page_col = Color.FromArgb(page_number_color);
        public static Color FormTextBox = Color.FromArgb(Form_DefaultTextBox);
        public static Color gridSelectDef = Color.FromArgb(defaultSellColor);
        public static Color gridSelectBOLD = Color.FromArgb(colorSellSelect);
        public static Color gridSelectFORECOL = Color.FromArgb(colorSellSelectText);
        public static Color gridSelectFORECOL2 = Color.FromArgb(colorSellSelectForm);
        public static Color gridTopBarBody = Color.FromArgb(colorTopMainBar);
        public static Color gridBottomBarBody = Color.FromArgb(colorBottomMainBar);
        public static Color gridMainBackOnly = Color.FromArgb(colorMainFormBckGnd);
        public static Color gridTextBoxWhite = Color.FromArgb(colorTextBoxBox);
        public static Color gridSelectFocusDarkBlue = Color.FromArgb(colorGridViewSelect);
        
        /// <summary>
        /// These two are plain mutable statics rather than colours, so a change made at run time
        /// holds for every reader until the program ends.
        /// </summary>
        public static float iBorder = 1F;
        public static bool iCornerRadius = true;
	}
}
