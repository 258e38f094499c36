/*
 * Windows form whose whole client area is one docked pgsCisPreruseni control; the constructor
 * builds it through InitializeComponent, which also sets up errorProvider, toolTip and
 * helpProvider inherited from frmCisBase.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Aldemex;

namespace AspeClient.modulCiselniky._Midavo.Preruseni
{
public class frmCisPreruseni : frmCisBase
{
    /// <summary>
    /// Created only in InitializeComponent, so it is null until the constructor has run.
    /// </summary>
    public pgsCisPreruseni pgsCisPreruseni1;
    private IContainer components;

    public frmCisPreruseni()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Releases designer components before the base form disposes its own resources.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
            components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// errorProvider sits inside BeginInit/EndInit and layout is suspended, so property changes
    /// apply together when ResumeLayout runs.
    /// </summary>
    private void InitializeComponent()
    {
        this.pgsCisPreruseni1 = new global::AspeClient.modulCiselniky._Midavo.Preruseni.pgsCisPreruseni();
        ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
        this.SuspendLayout();
        this.pgsCisPreruseni1.BackColor = System.Drawing.Color.White;
        this.pgsCisPreruseni1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pgsCisPreruseni1.Location = new System.Drawing.Point(0, 0);
        this.pgsCisPreruseni1.MinimalUI = false;
        this.pgsCisPreruseni1.Name = "pgsCisPreruseni1";
        this.pgsCisPreruseni1.ReadOnlyMode = false;
        this.pgsCisPreruseni1.Size = new System.Drawing.Size(572, 429);
        this.pgsCisPreruseni1.TabIndex = 0;
        this.toolTip.SetToolTipTitle(this.pgsCisPreruseni1, "");
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(572, 429);
        this.Controls.Add(this.pgsCisPreruseni1);
        this.Enabled = true;
        this.Name = "frmCisPreruseni";
        this.helpProvider.SetShowHelp(this, false);
        this.Text = "Přerušení";
        this.toolTip.SetToolTipTitle(this, "");
        ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
        this.ResumeLayout(false);
    }
}
}
