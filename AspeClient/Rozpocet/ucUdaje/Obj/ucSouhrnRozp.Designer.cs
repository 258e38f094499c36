namespace AspeClient.Rozpocet.ucUdaje.Obj
{
    partial class ucSouhrnRozp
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucSouhrnRozp));
            this.sR_Control1 = new AspeClient.modulAspe.UzitecneTridy.KVSR.SR_Control();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // sR_Control1
            // 
            resources.ApplyResources(this.sR_Control1, "sR_Control1");
            this.sR_Control1.Name = "sR_Control1";
            this.sR_Control1.PouzivatPrava = false;
            this.helpProvider.SetShowHelp(this.sR_Control1, ((bool)(resources.GetObject("sR_Control1.ShowHelp"))));
            this.sR_Control1.TypEditaceVzorce = AspeClient.modulAspe.UzitecneTridy.KVSR.TypEdituVzorce.RozpocetObjekt;
            this.sR_Control1.TypKVneboSR = AspeClient.modulAspe.UzitecneTridy.KVSR.TypKVneboSR.SR;
            // 
            // ucSouhrnRozp
            // 
            this.Controls.Add(this.sR_Control1);
            this.Name = "ucSouhrnRozp";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public modulAspe.UzitecneTridy.KVSR.SR_Control sR_Control1;
    }

}
