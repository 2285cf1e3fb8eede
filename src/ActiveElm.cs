/*
 * Tracks one TextBox plus two stored strings (a selection and a clipboard copy), and pastes text
 * from the device clipboard at that TextBox's caret.
 */
using System;
using System.Windows.Forms;

namespace BRITEVIA
{
    public class ActiveElm
    {
        /// <summary>
        /// Stays null until setActive is called; paste then fails and shows the error box.
        /// </summary>
        private TextBox tb;
        private String clipboardtext = "";
        private String selected = "";

        public ActiveElm()
        {
           
        }

        public TextBox getActive()
        {
            return tb;
        }

        public void setActive(TextBox tb)
        {
            this.tb = tb;
        }

        public void setSelectedText(string selected)
        {
            this.selected = selected;
        }

        public String getSelectedText()
        {
            return selected;
        }

        public void paste()
        {
            try
            {
                TextBox active = getActive();
                String text = active.Text;

                int i = active.SelectionStart;
                // Inserts at the caret without replacing any selection, e.g. "abc", caret 1,
                // clipboard "X" gives "aXbc"; reads the system clipboard, not clipboardtext.
                String pasted = text.Insert(i, OpenNETCF.WinAPI.Core.GetClipboardText());
                active.Text = pasted;
            }
            catch
            {
                // Shown for any exception in the paste steps.
                MessageBox.Show("Sorry you can not paste here.", "Clipboard Error", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
        }

        public String getClipboard()
        {
            return clipboardtext;
        }

        public void setClipboard(String clipboardtext)
        {
            this.clipboardtext = clipboardtext;
        }




    }
}
