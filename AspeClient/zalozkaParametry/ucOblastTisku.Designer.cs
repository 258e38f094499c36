using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.zalozkaParametry
{
  partial class ucOblastTisku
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucOblastTisku));
      this.btnInverze = new System.Windows.Forms.Button();
      this.btnNic = new System.Windows.Forms.Button();
      this.btnVse = new System.Windows.Forms.Button();
      this.treeView1 = new System.Windows.Forms.TreeView();
      this.SuspendLayout();
      // 
      // btnInverze
      // 
      resources.ApplyResources(this.btnInverze, "btnInverze");
      this.btnInverze.Name = "btnInverze";
      this.btnInverze.UseVisualStyleBackColor = true;
      this.btnInverze.Click += new System.EventHandler(this.btnInverze_Click);
      // 
      // btnNic
      // 
      resources.ApplyResources(this.btnNic, "btnNic");
      this.btnNic.Name = "btnNic";
      this.btnNic.UseVisualStyleBackColor = true;
      this.btnNic.Click += new System.EventHandler(this.btnNic_Click);
      // 
      // btnVse
      // 
      resources.ApplyResources(this.btnVse, "btnVse");
      this.btnVse.Name = "btnVse";
      this.btnVse.UseVisualStyleBackColor = true;
      this.btnVse.Click += new System.EventHandler(this.btnVse_Click);
      // 
      // treeView1
      // 
      resources.ApplyResources(this.treeView1, "treeView1");
      this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.treeView1.CheckBoxes = true;
      this.treeView1.Name = "treeView1";
      this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
      // 
      // ucOblastTisku
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.btnInverze);
      this.Controls.Add(this.btnNic);
      this.Controls.Add(this.btnVse);
      this.Controls.Add(this.treeView1);
      this.Name = "ucOblastTisku";
      this.ResumeLayout(false);

    }
    #endregion
  }
}
