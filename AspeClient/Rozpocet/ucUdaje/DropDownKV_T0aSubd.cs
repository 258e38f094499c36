/*
 * Drop-down variant of DropDownKV_T0 whose constructor picks the typ_vypoctu_0_a_subd display mode
 * before InitializeComponent runs. It then restyles the inherited treeView1 with black lines and
 * layout taken from resources.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AspeSdilene;

using C1.Win.C1Input;

namespace AspeClient.Rozpocet.ucUdaje
{
    public class DropDownKV_T0aSubd : DropDownKV_T0
    {
        private System.ComponentModel.IContainer components;

        public DropDownKV_T0aSubd()
        {
            this.ZpusobZobrazeni = StromZpusobZobrazeni.typ_vypoctu_0_a_subd;
            InitializeComponent();
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DropDownKV_T0aSubd));
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.LineColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.treeView1, "treeView1");
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "DropDownKV_T0aSubd";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
