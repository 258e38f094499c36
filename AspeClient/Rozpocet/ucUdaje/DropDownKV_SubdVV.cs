/*
 * Drop-down variant of DropDownKV_Subd that turns on the inherited m_Zobraz_VV flag once it is
 * created at runtime. The IDesignerHost lookup returns null outside the forms designer, so the
 * flag stays off while the form is open in the designer.
 */
using System.ComponentModel;
using System.Windows.Forms;
using AspeSdilene;

using C1.Win.C1Input;

namespace AspeClient.Rozpocet.ucUdaje
{
    public class DropDownKV_SubdVV : DropDownKV_Subd
    {
        private System.ComponentModel.IContainer components;

        #region Konstruktor a destruktor
        public DropDownKV_SubdVV()
        {
            InitializeComponent();

            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)  // neni DesignMode
            {
                this.m_Zobraz_VV = true;
            }
        }
        #endregion Konstruktor a destruktor

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vlastni design
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DropDownKV_SubdVV));
            this.SuspendLayout();
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "DropDownKV_SubdVV";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
