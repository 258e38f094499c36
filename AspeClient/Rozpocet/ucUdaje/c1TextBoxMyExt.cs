using System;
using System.Windows.Forms;
using C1.Win.C1Input;
using AspeClient.SdileneCtrls.C1Ex;
using System.ComponentModel;

namespace AspeClient.Rozpocet.ucUdaje
{
    public class c1TextBoxMyExt : C1ExTextBox
    {
        //Required designer variable.
        private System.ComponentModel.Container components = null;


        // kvůli současnému nedokonalému zapracování TextChanged i v události ValueChanged
        // což vede k dvojímu provedení stejné akce vyvolané v html editoru  a to někdy vede
        // k fatal error aplikace
        private bool _je_zmenen = false;
        
        public bool JeZmenen
        {
            get { return _je_zmenen; }
            set { _je_zmenen = value; }
        }

        public c1TextBoxMyExt()
        {
            // This call is required by the Windows.Forms Designer.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                InitializeComponent();

                ValueChanged += new EventHandler(c1TextBoxMyExt_ValueChanged);
                this.Enter += new System.EventHandler(this.c1TextBoxMyExt_Enter);
                    
            }
        }

        private void c1TextBoxMyExt_Enter(object sender, EventArgs e)
        {
            // Each time the field is entered the flag is cleared, so JeZmenen reports changes made
            // since the last entry only.
            _je_zmenen = false;
        }

        private object Val;
        private object odlVal;
        private int count = 0;
        private void c1TextBoxMyExt_ValueChanged(object sender, EventArgs e)
        {
            // Only the very first ValueChanged in the control's lifetime is taken as the load
            // value and stored as the baseline; count is never reset, so later loads count as
            // changes.
            if (count < 1)
            {
                Val = odlVal = this.Value;
                count++;
                _je_zmenen = false;
                return;
            }
            Val = this.Value;
            if (Val != odlVal)
            {
                odlVal = Val;
                _je_zmenen = true;
            }
        }

        public c1TextBoxMyExt(bool jeZmenen)
        {
            // This starting value holds only until the first Enter or the first ValueChanged
            // clears it.
            _je_zmenen = jeZmenen;

            // This call is required by the Windows.Forms Designer.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                InitializeComponent();

                ValueChanged += new EventHandler(c1TextBoxMyExt_ValueChanged);
                this.Enter += new System.EventHandler(this.c1TextBoxMyExt_Enter);
              
            }
           
        }

        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Base handling is skipped here, so the GotFocus event is not raised from this override.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
        }

        protected override void OnLostFocus(EventArgs e)
        {
        }

        #region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
        }
		#endregion
    }

}
