namespace AspeClient.modulVyrobniPlan.Controlling
{
    partial class ucStromPKV
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public C1.Win.C1FlexGrid.C1FlexGrid fgStromPKV;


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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStromPKV));
            this.fgStromPKV = new C1.Win.C1FlexGrid.C1FlexGrid();
            ((System.ComponentModel.ISupportInitialize)(this.fgStromPKV)).BeginInit();
            this.SuspendLayout();
            // 
            // fgStromPKV
            // 
            this.fgStromPKV.AccessibleDescription = null;
            this.fgStromPKV.AccessibleName = null;
            this.fgStromPKV.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.fgStromPKV.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            resources.ApplyResources(this.fgStromPKV, "fgStromPKV");
            this.fgStromPKV.BackColor = System.Drawing.SystemColors.Window;
            this.fgStromPKV.BackgroundImage = null;
            this.fgStromPKV.Font = null;
            this.fgStromPKV.Name = "fgStromPKV";
            this.fgStromPKV.Rows.Count = 1;
            this.fgStromPKV.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.fgStromPKV.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("fgStromPKV.Styles"));
            this.fgStromPKV.Tree.Column = 1;
            this.fgStromPKV.BeforeRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.fgStromPKV_BeforeRowColChange);
            this.fgStromPKV.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.fgStromPKV_AfterRowColChange);
            // 
            // ucStromPKV
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.fgStromPKV);
            this.Font = null;
            this.Name = "ucStromPKV";
            ((System.ComponentModel.ISupportInitialize)(this.fgStromPKV)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
