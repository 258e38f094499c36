/*
 * Combines an AldemexTextBox with a lookup button. Pressing Enter in the inner text box calls
 * RaisniLeave on it. A click on the button raises OnThreeDotButtonClick, or only moves focus to
 * the button when there is no subscriber.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;

namespace QuareNia.SdileneCtrls.TextBoxs
{
    public partial class LookTextBox : UserControl
    {

        
        public LookTextBox()
        {
            InitializeComponent();
            this.likeTextBox.txtBox.KeyDown += new KeyEventHandler(txtBox_KeyDown);
            
        }

        void txtBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.likeTextBox.RaisniLeave();
            }
        }

        public void Zaokrouhli(int zaokrouhlit)
        {
        }
        #region ==Události==
           public delegate void ThreeDotButtonClick(object sender);
           public event ThreeDotButtonClick OnThreeDotButtonClick;

           public void buttonVyber_Click(object sender, EventArgs e)
           {
               if (this.OnThreeDotButtonClick != null)
                   this.OnThreeDotButtonClick(sender);
               else
                   this.buttonVyber.Focus();
           }
        #endregion

    }
}
