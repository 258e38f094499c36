using System;
using System.Windows.Forms;
using AspeClient.Tools;

namespace AspeClient.modulAspe
{
    public partial class frmKaratCisOt : AspeBaseForm
    {
        public frmKaratCisOt()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //

            InitializeComponent();
        }

        /// <summary>
        /// Both buttons share this handler; their DialogResult (OK or Cancel) is what the caller
        /// reads after Close.
        /// </summary>
        void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
