namespace AspeClient.modulVyrobniPlan.Controlling
{
    partial class ucStromNC
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStromNC));
            this.tvStromNC = new System.Windows.Forms.TreeView();
            this.ilIkony = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // tvStromNC
            // 
            this.tvStromNC.CheckBoxes = true;
            resources.ApplyResources(this.tvStromNC, "tvStromNC");
            this.tvStromNC.ImageList = this.ilIkony;
            this.tvStromNC.Name = "tvStromNC";
            this.tvStromNC.ShowPlusMinus = false;
            this.tvStromNC.ShowRootLines = false;
            this.tvStromNC.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvStromNC_BeforeCheck);
            this.tvStromNC.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvStromNC_BeforeCollapse);
            // 
            // ilIkony
            // 
            this.ilIkony.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.ilIkony, "ilIkony");
            this.ilIkony.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ucStromNC
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tvStromNC);
            this.Name = "ucStromNC";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Collections.ArrayList alKody;
        private System.Windows.Forms.TreeView tvStromNC;
        private System.Windows.Forms.ImageList ilIkony;







    }
}
