/*
 * Edits one exchange-rate record: a currency picked through a lookup over the currency list, a
 * decimal rate and a date, each bound to a row of a DataTable. Both save paths check the rate's
 * size before passing control to the base class.
 */
using AspeShared;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Data.SqlClient;
using AspeClient;
using AspeClient.SdileneCtrls.TextBoxs;

namespace AspeClient.modulCiselniky.ucCis
{
    public class ucCisKurzy : ucCisBase
    {
        private IContainer components;
        public AspeNumericTextBox c1BoxKurz;
        private AspeDateTimePicker dTPdatum;
        private Label lbldatum;
        private Label lblk_mena;
        private Label lblkurz;
        private ucAutoLookUpTextBox ucAutoLookMena;

        public ucCisKurzy()
        {
            this.InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ucCisKurzy));
            lblk_mena = new Label();
            lbldatum = new Label();
            lblkurz = new Label();
            ucAutoLookMena = new ucAutoLookUpTextBox();
            c1BoxKurz = new AspeClient.SdileneCtrls.TextBoxs.AspeNumericTextBox();
            dTPdatum = new AspeClient.SdileneCtrls.TextBoxs.AspeDateTimePicker();
            ((ISupportInitialize) (errorProvider)).BeginInit();
            ((ISupportInitialize) (dTPdatum)).BeginInit();
            SuspendLayout();
            //
            //errorProvider
            //
            resources.ApplyResources(errorProvider, "errorProvider");
            //
            //helpProvider
            //
            resources.ApplyResources(helpProvider, "helpProvider");
            //
            //lblk_mena
            //
            resources.ApplyResources(lblk_mena, "lblk_mena");
            errorProvider.SetError(lblk_mena, resources.GetString("lblk_mena.Error"));
            helpProvider.SetHelpKeyword(lblk_mena, resources.GetString("lblk_mena.HelpKeyword"));
            helpProvider.SetHelpNavigator(lblk_mena, ((HelpNavigator) (resources.GetObject("lblk_mena.HelpNavigator"))));
            helpProvider.SetHelpString(lblk_mena, resources.GetString("lblk_mena.HelpString"));
            errorProvider.SetIconAlignment(lblk_mena, ((ErrorIconAlignment) (resources.GetObject("lblk_mena.IconAlignment"))));
            errorProvider.SetIconPadding(lblk_mena, ((int) (resources.GetObject("lblk_mena.IconPadding"))));
            lblk_mena.Name = "lblk_mena";
            helpProvider.SetShowHelp(lblk_mena, ((bool) (resources.GetObject("lblk_mena.ShowHelp"))));
            toolTip1.SetToolTip(lblk_mena, resources.GetString("lblk_mena.ToolTip"));
            toolTip.SetToolTip(lblk_mena, resources.GetString("lblk_mena.ToolTip1"));
            toolTip.SetToolTipTitle(lblk_mena, resources.GetString("lblk_mena.ToolTipTitle"));
            //
            //lbldatum
            //
            resources.ApplyResources(lbldatum, "lbldatum");
            errorProvider.SetError(lbldatum, resources.GetString("lbldatum.Error"));
            helpProvider.SetHelpKeyword(lbldatum, resources.GetString("lbldatum.HelpKeyword"));
            helpProvider.SetHelpNavigator(lbldatum, ((HelpNavigator) (resources.GetObject("lbldatum.HelpNavigator"))));
            helpProvider.SetHelpString(lbldatum, resources.GetString("lbldatum.HelpString"));
            errorProvider.SetIconAlignment(lbldatum, ((ErrorIconAlignment) (resources.GetObject("lbldatum.IconAlignment"))));
            errorProvider.SetIconPadding(lbldatum, ((int) (resources.GetObject("lbldatum.IconPadding"))));
            lbldatum.Name = "lbldatum";
            helpProvider.SetShowHelp(lbldatum, ((bool) (resources.GetObject("lbldatum.ShowHelp"))));
            toolTip1.SetToolTip(lbldatum, resources.GetString("lbldatum.ToolTip"));
            toolTip.SetToolTip(lbldatum, resources.GetString("lbldatum.ToolTip1"));
            toolTip.SetToolTipTitle(lbldatum, resources.GetString("lbldatum.ToolTipTitle"));
            //
            //lblkurz
            //
            resources.ApplyResources(lblkurz, "lblkurz");
            errorProvider.SetError(lblkurz, resources.GetString("lblkurz.Error"));
            helpProvider.SetHelpKeyword(lblkurz, resources.GetString("lblkurz.HelpKeyword"));
            helpProvider.SetHelpNavigator(lblkurz, ((HelpNavigator) (resources.GetObject("lblkurz.HelpNavigator"))));
            helpProvider.SetHelpString(lblkurz, resources.GetString("lblkurz.HelpString"));
            errorProvider.SetIconAlignment(lblkurz, ((ErrorIconAlignment) (resources.GetObject("lblkurz.IconAlignment"))));
            errorProvider.SetIconPadding(lblkurz, ((int) (resources.GetObject("lblkurz.IconPadding"))));
            lblkurz.Name = "lblkurz";
            helpProvider.SetShowHelp(lblkurz, ((bool) (resources.GetObject("lblkurz.ShowHelp"))));
            toolTip1.SetToolTip(lblkurz, resources.GetString("lblkurz.ToolTip"));
            toolTip.SetToolTip(lblkurz, resources.GetString("lblkurz.ToolTip1"));
            toolTip.SetToolTipTitle(lblkurz, resources.GetString("lblkurz.ToolTipTitle"));
            //
            //ucAutoLookMena
            //
            resources.ApplyResources(ucAutoLookMena, "ucAutoLookMena");
            ucAutoLookMena.BorderColor = Color.FromArgb(((int) (((byte) (204)))), ((int) (((byte) (204)))), ((int) (((byte) (204)))));
            errorProvider.SetError(ucAutoLookMena, resources.GetString("ucAutoLookMena.Error"));
            ucAutoLookMena.ExpressionFilter = null;
            ucAutoLookMena.FirstBoxWidth = 80;
            helpProvider.SetHelpKeyword(ucAutoLookMena, resources.GetString("ucAutoLookMena.HelpKeyword"));
            helpProvider.SetHelpNavigator(ucAutoLookMena, ((HelpNavigator) (resources.GetObject("ucAutoLookMena.HelpNavigator"))));
            helpProvider.SetHelpString(ucAutoLookMena, resources.GetString("ucAutoLookMena.HelpString"));
            errorProvider.SetIconAlignment(ucAutoLookMena, ((ErrorIconAlignment) (resources.GetObject("ucAutoLookMena.IconAlignment"))));
            errorProvider.SetIconPadding(ucAutoLookMena, ((int) (resources.GetObject("ucAutoLookMena.IconPadding"))));
            ucAutoLookMena.Name = "ucAutoLookMena";
            ucAutoLookMena.ReadOnly = false;
            ucAutoLookMena.SecondTextBoxVisible = false;
            ucAutoLookMena.SecondTextExpression = "nazev";
            helpProvider.SetShowHelp(ucAutoLookMena, ((bool) (resources.GetObject("ucAutoLookMena.ShowHelp"))));
            toolTip1.SetToolTip(ucAutoLookMena, resources.GetString("ucAutoLookMena.ToolTip"));
            toolTip.SetToolTip(ucAutoLookMena, resources.GetString("ucAutoLookMena.ToolTip1"));
            toolTip.SetToolTipTitle(ucAutoLookMena, resources.GetString("ucAutoLookMena.ToolTipTitle"));
            this.ucAutoLookMena.typCiselniku = TypCiselnika.CisMeny;
            //
            //c1BoxKurz
            //
            resources.ApplyResources(c1BoxKurz, "c1BoxKurz");
            c1BoxKurz.AllowDecimals = true;
            c1BoxKurz.BackColor = Color.FromArgb(((int) (((byte) (204)))), ((int) (((byte) (204)))), ((int) (((byte) (204)))));
            c1BoxKurz.BorderColor = Color.FromArgb(((int) (((byte) (204)))), ((int) (((byte) (204)))), ((int) (((byte) (204)))));
            c1BoxKurz.CharacterCasing = CharacterCasing.Normal;
            c1BoxKurz.DecimalValue = decimal.Zero;
            c1BoxKurz.EmptyORFull = true;
            errorProvider.SetError(c1BoxKurz, resources.GetString("c1BoxKurz.Error"));
            c1BoxKurz.ForeColor = SystemColors.WindowText;
            helpProvider.SetHelpKeyword(c1BoxKurz, resources.GetString("c1BoxKurz.HelpKeyword"));
            helpProvider.SetHelpNavigator(c1BoxKurz, ((HelpNavigator) (resources.GetObject("c1BoxKurz.HelpNavigator"))));
            helpProvider.SetHelpString(c1BoxKurz, resources.GetString("c1BoxKurz.HelpString"));
            errorProvider.SetIconAlignment(c1BoxKurz, ((ErrorIconAlignment) (resources.GetObject("c1BoxKurz.IconAlignment"))));
            errorProvider.SetIconPadding(c1BoxKurz, ((int) (resources.GetObject("c1BoxKurz.IconPadding"))));
            c1BoxKurz.IntValue = 0;
            c1BoxKurz.JeZmenen = false;
            c1BoxKurz.MaxLength = 32767;
            c1BoxKurz.Multiline = false;
            c1BoxKurz.Name = "c1BoxKurz";
            c1BoxKurz.NumberOfDigits = -1;
            c1BoxKurz.PasswordChar = '\0';
            c1BoxKurz.ReadOnly = false;
            c1BoxKurz.SelectionStart = 0;
            helpProvider.SetShowHelp(c1BoxKurz, ((bool) (resources.GetObject("c1BoxKurz.ShowHelp"))));
            c1BoxKurz.Tag = "3";
            c1BoxKurz.TextAlign = HorizontalAlignment.Right;
            c1BoxKurz.TextBoxColor = SystemColors.Window;
            toolTip1.SetToolTip(c1BoxKurz, resources.GetString("c1BoxKurz.ToolTip"));
            toolTip.SetToolTip(c1BoxKurz, resources.GetString("c1BoxKurz.ToolTip1"));
            toolTip.SetToolTipTitle(c1BoxKurz, resources.GetString("c1BoxKurz.ToolTipTitle"));
            c1BoxKurz.Value = "0";
            //
            //dTPdatum
            //
            resources.ApplyResources(dTPdatum, "dTPdatum");
            dTPdatum.BackColor = Color.FromArgb(((int) (((byte) (204)))), ((int) (((byte) (204)))), ((int) (((byte) (204)))));
            dTPdatum.BorderColor = Color.FromArgb(((int) (((byte) (204)))), ((int) (((byte) (204)))), ((int) (((byte) (204)))));
            dTPdatum.Checked = true;
            dTPdatum.CustomFormat = null;
            errorProvider.SetError(dTPdatum, resources.GetString("dTPdatum.Error"));
            helpProvider.SetHelpKeyword(dTPdatum, resources.GetString("dTPdatum.HelpKeyword"));
            helpProvider.SetHelpNavigator(dTPdatum, ((HelpNavigator) (resources.GetObject("dTPdatum.HelpNavigator"))));
            helpProvider.SetHelpString(dTPdatum, resources.GetString("dTPdatum.HelpString"));
            errorProvider.SetIconAlignment(dTPdatum, ((ErrorIconAlignment) (resources.GetObject("dTPdatum.IconAlignment"))));
            errorProvider.SetIconPadding(dTPdatum, ((int) (resources.GetObject("dTPdatum.IconPadding"))));
            dTPdatum.MaxDate = new DateTime(9998, 12, 31, 0, 0, 0, 0);
            dTPdatum.MinDate = new DateTime(1753, 1, 1, 0, 0, 0, 0);
            dTPdatum.Name = "dTPdatum";
            dTPdatum.NullValue = " ";
            dTPdatum.ReadOnly = false;
            helpProvider.SetShowHelp(dTPdatum, ((bool) (resources.GetObject("dTPdatum.ShowHelp"))));
            toolTip.SetToolTip(dTPdatum, resources.GetString("dTPdatum.ToolTip"));
            toolTip1.SetToolTip(dTPdatum, resources.GetString("dTPdatum.ToolTip1"));
            toolTip.SetToolTipTitle(dTPdatum, resources.GetString("dTPdatum.ToolTipTitle"));
            this.dTPdatum.Value = new DateTime(2014, 7, 29, 14, 47, 39, 259);
            //
            //ucCisKurzy
            //
            resources.ApplyResources(this, "$this");
            Controls.Add(ucAutoLookMena);
            Controls.Add(c1BoxKurz);
            Controls.Add(dTPdatum);
            Controls.Add(lblk_mena);
            Controls.Add(lbldatum);
            Controls.Add(lblkurz);
            errorProvider.SetError(this, resources.GetString("$this.Error"));
            helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            helpProvider.SetHelpNavigator(this, ((HelpNavigator) (resources.GetObject("$this.HelpNavigator"))));
            helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            errorProvider.SetIconAlignment(this, ((ErrorIconAlignment) (resources.GetObject("$this.IconAlignment"))));
            errorProvider.SetIconPadding(this, ((int) (resources.GetObject("$this.IconPadding"))));
            Name = "ucCisKurzy";
            helpProvider.SetShowHelp(this, ((bool) (resources.GetObject("$this.ShowHelp"))));
            toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip1"));
            toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((ISupportInitialize) (errorProvider)).EndInit();
            ((ISupportInitialize) (dTPdatum)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        /// <summary>
        /// Binds the currency, rate and date controls to the columns k_mena, kurz and datum before
        /// the base class binds its own controls.
        /// </summary>
        public override void DoDatabindings(DataTable dt)
        {
            BindThis(ucAutoLookMena.likeTextBox, "KodX", dt, "k_mena");
            BindThis(c1BoxKurz, "Value", dt, "kurz");
            BindThis(dTPdatum, "Text", dt, "datum");
            base.DoDatabindings(dt);
        }
        public override void ZobrazDalsiDetailyVety()
        {
        }
        public override void UpdateVety()
        {
            // Blocks rates of 1,000,000 or more. For example, 1,500,000 / 1,000,000 truncates to 1
            // and is rejected, while 999,999.5 truncates to 0 and passes.
            if (decimal.Truncate(c1BoxKurz.DecimalValue / 1000000) > 0)
            {
                MessageBox.Show(StringResource.GetString("strErrorSavingNumber"));
                return;
            }
            base.UpdateVety();
        }
        public override int ZapisNovouVetu()
        {
            if (decimal.Truncate(c1BoxKurz.DecimalValue / 1000000) > 0)
            {
                MessageBox.Show(StringResource.GetString("strErrorSavingNumber"));
                // Returns -1 and skips the base insert when the rate is too large.
                return -1;
            }
            return base.ZapisNovouVetu();
        }
    }
}
