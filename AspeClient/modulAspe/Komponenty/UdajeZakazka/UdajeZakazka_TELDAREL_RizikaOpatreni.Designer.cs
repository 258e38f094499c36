using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.modulAspe.Komponenty.UdajeZakazka
{
    partial class UdajeZakazka_TELDAREL_RizikaOpatreni : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) 
				{
					components.Dispose();
				}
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UdajeZakazka_TELDAREL_RizikaOpatreni));
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.DDDPFinOp = new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander();
            this.DDDPMPVRiz = new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander();
            this.DDDPTechRizPoVys = new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander();
            this.DDDPFinRiz = new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander();
            this.DDDPTechOpPoPrip = new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander();
            this.DDDPTechOpPoVys = new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander();
            this.DDDPMPVOp = new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander();
            this.DDDPTechRizPoPrip = new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander();
            this.panelRizika = new System.Windows.Forms.Panel();
            this.labelRizika = new System.Windows.Forms.Label();
            this.panelOpatreni = new System.Windows.Forms.Panel();
            this.labelOpatreni = new System.Windows.Forms.Label();
            this.tableLayoutPanel.SuspendLayout();
            this.panelRizika.SuspendLayout();
            this.panelOpatreni.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.DDDPFinOp, 1, 6);
            this.tableLayoutPanel.Controls.Add(this.DDDPMPVRiz, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.DDDPTechRizPoVys, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.DDDPFinRiz, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.DDDPTechOpPoPrip, 1, 4);
            this.tableLayoutPanel.Controls.Add(this.DDDPTechOpPoVys, 1, 5);
            this.tableLayoutPanel.Controls.Add(this.DDDPMPVOp, 1, 7);
            this.tableLayoutPanel.Controls.Add(this.DDDPTechRizPoPrip, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.panelRizika, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.panelOpatreni, 0, 4);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.Click += new System.EventHandler(this.UdajeZakazka_TELDAREL_RizikaOpatreni_Click);
            // 
            // DDDPFinOp
            // 
            resources.ApplyResources(this.DDDPFinOp, "DDDPFinOp");
            this.DDDPFinOp.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("DDDPFinOp.ActionIcon")));
            this.DDDPFinOp.ExpandedHeight = 150;
            this.DDDPFinOp.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("DDDPFinOp.ExpandIcon")));
            this.DDDPFinOp.Name = "DDDPFinOp";
            this.DDDPFinOp.TextColor = System.Drawing.SystemColors.WindowText;
            this.DDDPFinOp.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.DDDPFinOp.TextChanged += new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander.OnTextChanged(this.DDDPFinOp_TextChanged);
            // 
            // DDDPMPVRiz
            // 
            resources.ApplyResources(this.DDDPMPVRiz, "DDDPMPVRiz");
            this.DDDPMPVRiz.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("DDDPMPVRiz.ActionIcon")));
            this.DDDPMPVRiz.ExpandedHeight = 150;
            this.DDDPMPVRiz.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("DDDPMPVRiz.ExpandIcon")));
            this.DDDPMPVRiz.Name = "DDDPMPVRiz";
            this.DDDPMPVRiz.TextColor = System.Drawing.SystemColors.WindowText;
            this.DDDPMPVRiz.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.DDDPMPVRiz.TextChanged += new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander.OnTextChanged(this.DDDPMPVRiz_TextChanged);
            // 
            // DDDPTechRizPoVys
            // 
            resources.ApplyResources(this.DDDPTechRizPoVys, "DDDPTechRizPoVys");
            this.DDDPTechRizPoVys.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("DDDPTechRizPoVys.ActionIcon")));
            this.DDDPTechRizPoVys.ExpandedHeight = 150;
            this.DDDPTechRizPoVys.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("DDDPTechRizPoVys.ExpandIcon")));
            this.DDDPTechRizPoVys.Name = "DDDPTechRizPoVys";
            this.DDDPTechRizPoVys.TextColor = System.Drawing.SystemColors.WindowText;
            this.DDDPTechRizPoVys.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.DDDPTechRizPoVys.TextChanged += new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander.OnTextChanged(this.DDDPTechRizPoVys_TextChanged);
            // 
            // DDDPFinRiz
            // 
            resources.ApplyResources(this.DDDPFinRiz, "DDDPFinRiz");
            this.DDDPFinRiz.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("DDDPFinRiz.ActionIcon")));
            this.DDDPFinRiz.ExpandedHeight = 150;
            this.DDDPFinRiz.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("DDDPFinRiz.ExpandIcon")));
            this.DDDPFinRiz.Name = "DDDPFinRiz";
            this.DDDPFinRiz.TextColor = System.Drawing.SystemColors.WindowText;
            this.DDDPFinRiz.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.DDDPFinRiz.TextChanged += new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander.OnTextChanged(this.DDDPFinRiz_TextChanged);
            // 
            // DDDPTechOpPoPrip
            // 
            resources.ApplyResources(this.DDDPTechOpPoPrip, "DDDPTechOpPoPrip");
            this.DDDPTechOpPoPrip.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("DDDPTechOpPoPrip.ActionIcon")));
            this.DDDPTechOpPoPrip.ExpandedHeight = 150;
            this.DDDPTechOpPoPrip.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("DDDPTechOpPoPrip.ExpandIcon")));
            this.DDDPTechOpPoPrip.Name = "DDDPTechOpPoPrip";
            this.DDDPTechOpPoPrip.TextColor = System.Drawing.SystemColors.WindowText;
            this.DDDPTechOpPoPrip.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.DDDPTechOpPoPrip.TextChanged += new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander.OnTextChanged(this.DDDPTechOpPoPrip_TextChanged);
            // 
            // DDDPTechOpPoVys
            // 
            resources.ApplyResources(this.DDDPTechOpPoVys, "DDDPTechOpPoVys");
            this.DDDPTechOpPoVys.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("DDDPTechOpPoVys.ActionIcon")));
            this.DDDPTechOpPoVys.ExpandedHeight = 150;
            this.DDDPTechOpPoVys.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("DDDPTechOpPoVys.ExpandIcon")));
            this.DDDPTechOpPoVys.Name = "DDDPTechOpPoVys";
            this.DDDPTechOpPoVys.TextColor = System.Drawing.SystemColors.WindowText;
            this.DDDPTechOpPoVys.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.DDDPTechOpPoVys.TextChanged += new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander.OnTextChanged(this.DDDPTechOpPoVys_TextChanged);
            // 
            // DDDPMPVOp
            // 
            resources.ApplyResources(this.DDDPMPVOp, "DDDPMPVOp");
            this.DDDPMPVOp.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("DDDPMPVOp.ActionIcon")));
            this.DDDPMPVOp.ExpandedHeight = 150;
            this.DDDPMPVOp.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("DDDPMPVOp.ExpandIcon")));
            this.DDDPMPVOp.Name = "DDDPMPVOp";
            this.DDDPMPVOp.TextColor = System.Drawing.SystemColors.WindowText;
            this.DDDPMPVOp.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.DDDPMPVOp.TextChanged += new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander.OnTextChanged(this.DDDPMPVOp_TextChanged);
            // 
            // DDDPTechRizPoPrip
            // 
            resources.ApplyResources(this.DDDPTechRizPoPrip, "DDDPTechRizPoPrip");
            this.DDDPTechRizPoPrip.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("DDDPTechRizPoPrip.ActionIcon")));
            this.DDDPTechRizPoPrip.ExpandedHeight = 150;
            this.DDDPTechRizPoPrip.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("DDDPTechRizPoPrip.ExpandIcon")));
            this.DDDPTechRizPoPrip.Name = "DDDPTechRizPoPrip";
            this.DDDPTechRizPoPrip.TextColor = System.Drawing.SystemColors.WindowText;
            this.DDDPTechRizPoPrip.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.DDDPTechRizPoPrip.TextChanged += new AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander.OnTextChanged(this.DDDPTechRizPoPrip_TextChanged);
            // 
            // panelRizika
            // 
            resources.ApplyResources(this.panelRizika, "panelRizika");
            this.panelRizika.Controls.Add(this.labelRizika);
            this.panelRizika.Name = "panelRizika";
            // 
            // labelRizika
            // 
            resources.ApplyResources(this.labelRizika, "labelRizika");
            this.labelRizika.Name = "labelRizika";
            // 
            // panelOpatreni
            // 
            resources.ApplyResources(this.panelOpatreni, "panelOpatreni");
            this.panelOpatreni.Controls.Add(this.labelOpatreni);
            this.panelOpatreni.Name = "panelOpatreni";
            // 
            // labelOpatreni
            // 
            resources.ApplyResources(this.labelOpatreni, "labelOpatreni");
            this.labelOpatreni.Name = "labelOpatreni";
            // 
            // UdajeZakazka_TELDAREL_RizikaOpatreni
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "UdajeZakazka_TELDAREL_RizikaOpatreni";
            this.Click += new System.EventHandler(this.UdajeZakazka_TELDAREL_RizikaOpatreni_Click);
            this.tableLayoutPanel.ResumeLayout(false);
            this.panelRizika.ResumeLayout(false);
            this.panelOpatreni.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        private AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander DDDPFinOp;
        private AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander DDDPMPVRiz;
        private AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander DDDPTechRizPoVys;
        private AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander DDDPFinRiz;
        private AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander DDDPTechOpPoPrip;
        private AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander DDDPTechOpPoVys;
        private AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander DDDPMPVOp;
        private AspeClient.SdileneCtrls.Expander.AspeDescriptionExpander DDDPTechRizPoPrip;
        private Panel panelRizika;
        private Label labelRizika;
        private Panel panelOpatreni;
        private Label labelOpatreni;
        private TableLayoutPanel tableLayoutPanel;

        public TableLayoutPanel TableLayout { get => tableLayoutPanel; set => tableLayoutPanel = value; }
        #endregion
    }
}
