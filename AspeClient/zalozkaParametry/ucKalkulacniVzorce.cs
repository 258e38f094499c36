/*
 * Hosts a supplier tree control and forwards the report-parameter calls to it. At runtime MyInit
 * creates the tree for the given element and docks it to fill panel1. DejParametry and PovolTisk
 * just return what the tree reports, so the tree decides both the parameter table and whether
 * printing is allowed.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeServer.Interface;

namespace AspeClient.zalozkaParametry
{
    /// <summary>
    /// Summary description for ucKalkulacniVzorce.
    /// </summary>
    public class ucKalkulacniVzorce : System.Windows.Forms.UserControl, IParametrySestavy
    {
        
        private System.ComponentModel.Container components;
        private Panel panel1;
        private Label cisloSestavy;
        private obecne.ucObecnyStromDodavatelu strom;
        private IPrvek prvek;
        public string TextChyby
        {
            // Returns a fixed resource key, independent of the tree's state.
            get { return "strMusiBytVybranDodavatel"; }
        }

        public ucKalkulacniVzorce(IPrvek prvek)
        {
            InitializeComponent();
            // The tree is created only outside the designer; inside the designer strom stays null.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                MyInit(prvek);
            }
        }

        public IPrvek VratPrvek
        {
            get { return this.prvek; }
        }

        public Control GetOptionalTab()
        {
            return null;
        }

        private void MyInit(IPrvek prvek)
        {
            this.strom = new obecne.ucObecnyStromDodavatelu(prvek);
            Control c = strom;
            // Clears panel1 so the tree becomes its only child.
            panel1.Controls.Clear();
            if (c != null)
            {
                panel1.Controls.Add(c);
                c.Location = new Point(0, 0);
                // Fill docking makes the tree follow panel1's size, which overrides the location
                // set just above.
                c.Dock = DockStyle.Fill;
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucKalkulacniVzorce));
            this.panel1 = new System.Windows.Forms.Panel();
            this.cisloSestavy = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // cisloSestavy
            // 
            resources.ApplyResources(this.cisloSestavy, "cisloSestavy");
            this.cisloSestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cisloSestavy.Name = "cisloSestavy";
            // 
            // ucKalkulacniVzorce
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cisloSestavy);
            this.Controls.Add(this.panel1);
            this.Name = "ucKalkulacniVzorce";
            this.ResumeLayout(false);

        }
        #endregion

        #region IParametrySestavy Members

        public DataTable DejParametry()
        {
            // Delegates entirely to the tree, so MyInit must have run first to set strom.
            return strom.DejParametry();
        }

        public bool PovolTisk()
        {
            // Whether printing may go ahead is decided by the tree, not by this control.
            return strom.PovolTisk();
        }

        #endregion
    }
}
