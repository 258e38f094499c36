/*
 * An edit panel for one row of the c_cinnost_fzdroje table (financing sources). DoDatabindings
 * reads the first row of the given table, binds the text fields and check boxes to it, sets the
 * year picker and fills the code list. It tells the host through OnEnableButtons whether the
 * toolbar may edit that row. On save, UpdateVety sends rows without a key to ZapisNovouVetu; both
 * enforce a single VELNEVIO source and copy the year and code into VetaDS before handing over to
 * the base class. SmazVetu turns delete errors into message boxes.
 */
#region Using

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;

using AspeClient.SdileneCtrls.TextBoxs;

using AspeServer.Interface;

using AspeSdilene;



#endregion

namespace AspeClient.modulCiselniky._Midavo.FinZdroje
{
    /// <summary>
    /// The save and insert overrides do their checks and copying first and call the base version
    /// last. The delete override calls the base first and only handles its exceptions.
    /// </summary>
    public class ucCisFinZdroje: ucCis.ucCisBase
    {
        private Label lblznacka;
        private Label lblnazev;
        private AspeTextBox editznacka;
        private AspeTextBox editIDZDROJE;
        private AspeTextBox editnazev;
        private Label label1;

        private System.ComponentModel.IContainer components = null;

        public ucCisFinZdroje()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Public key of the row last loaded by DoDatabindings, reset on every load.
        /// </summary>
        public int kodAktualniVety = -1;
        /// <summary>
        /// The designer disables this box, so the user cannot toggle it; its state comes only from
        /// the binding to velnevio.
        /// </summary>
        private AspeCheckBox chbZrusen;
        private AspeCheckBox chbVELNEVIO;
        /// <summary>
        /// Only the year of this picker is used: a load sets 1 January of the stored year, and a
        /// save reads Value.Year.
        /// </summary>
        private MonthPicker dtpRokPlanRozpis;
        private Label label2;
        /// <summary>
        /// A DropDownList, so only entries from the list loaded in DoDatabindings can be chosen;
        /// each entry shows "popis" and carries "hodnota".
        /// </summary>
        private ComboBox comboBoxKod;
        private Label label3;

        public override void DoDatabindings(DataTable dt)
        {
            // Only the first row of the table is read; an empty table throws here, and a null or
            // DBNull key leaves kodAktualniVety at -1, meaning a new record.
            if (dt.Rows[0]["kod"] != DBNull.Value && dt.Rows[0]["kod"] != null)
                kodAktualniVety = (int) dt.Rows[0]["kod"];
            else
                kodAktualniVety = -1;

            BindThis(editznacka, "Text", dt, "znacka");
            // Bound like the others, although the designer hides this field and its label.
            BindThis(editIDZDROJE, "Text", dt, "ID_FZDROJ");
            BindThis(editnazev, "Text", dt, "nazev");
            BindThis(chbZrusen, "Checked", dt, "zrusen");
            BindThis(chbVELNEVIO, "Checked", dt, "velnevio");

            // zmenRoky is called only while Roky is false, so repeated loads do not call it again.
            if (!dtpRokPlanRozpis.Roky)
                dtpRokPlanRozpis.zmenRoky();

            // With no year stored, the picker is focused and sent a Delete key so it shows blank
            // instead of keeping the previous record's year.
            if (dt.Rows[0]["rok"] != DBNull.Value)
                dtpRokPlanRozpis.Value = new DateTime((int) dt.Rows[0]["rok"], 1, 1);
            else
            {
                dtpRokPlanRozpis.Focus();
                SendKeys.Send("{DELETE}");
            }
            // The custom format is set again on every load, after the value has been assigned.
            dtpRokPlanRozpis.box.Format = DateTimePickerFormat.Custom;

            // The data source is set before DisplayMember and ValueMember, and the stored code is
            // selected only after both, so SelectedValue matches against "hodnota".
            comboBoxKod.DataSource = ModulASPESpravce.VratSeznamVyctovychTypu("c_cinnost_fzdroje", "k_typ_podakce");
            comboBoxKod.DisplayMember = "popis";
            comboBoxKod.ValueMember = "hodnota";
            object kod = dt.Rows[0]["k_typ_podakce"];
            // The stored code is cast to int before it is matched against the list values.
            if (kod != DBNull.Value)
                comboBoxKod.SelectedValue = (int) kod;
            else
                comboBoxKod.SelectedIndex = -1;

            // The VELNEVIO record cannot be edited: the host toolbar is told to disable its buttons
            // and the whole control is disabled. Any other record re-enables the buttons, but this
            // method never sets Enabled back to true.
            if ((bool) dt.Rows[0]["velnevio"])
            {
                if (OnEnableButtons != null)
                    OnEnableButtons(this, false);
                Enabled = false;
            }
            else
                if (OnEnableButtons != null)
                    OnEnableButtons(this, true);

            // The base binding runs last, after the toolbar has been notified.
            base.DoDatabindings(dt);
        }

        /// <summary>
        /// Handlers receive this control and the new enabled state; the event is raised once per
        /// load, from DoDatabindings only.
        /// </summary>
        public delegate void enableButtons(Object zdroj, bool enabled);
        public event enableButtons OnEnableButtons;

        /// <summary>
        /// Example: a saved record with kod 5 and VELNEVIO unchecked skips both checks, copies the
        /// mark, name, year and selected code into row 0, then calls base.UpdateVety.
        /// </summary>
        public override void UpdateVety()
        {
            // A row without a key has never been saved, so the save goes through the insert path,
            // which runs its own checks.
            if (VetaDS.Tables["c_cinnost_fzdroje"].Rows[0]["kod"] == DBNull.Value ||
                VetaDS.Tables["c_cinnost_fzdroje"].Rows[0]["kod"] == null)
            {
                ZapisNovouVetu();
                return;
            }

            // Only one source may carry the VELNEVIO flag. If any row in the table already has velnevio =
            // 1, the save is refused and the box is unchecked. The query does not exclude the
            // record being saved.
            if (chbVELNEVIO.Checked && modulCiselnik.ProvedPrikazVracejiciData("SELECT kod FROM c_cinnost_fzdroje WHERE velnevio = 1").Tables[0].Rows.Count > 0)
            {
                MessageBox.Show("Číselník už obsahuje zdroj financování VELNEVIO.", "Aspe");
                chbVELNEVIO.Checked = false;
                return;
            }
            // ak sa "nepodari" pretiahnut hodnotu do VetaDS vzidalime ju
            Object zn = editznacka.Text, naz = editnazev.Text;
            // Text and year are copied by hand because binding may not have pushed them into
            // VetaDS yet; a NullReferenceException here is swallowed and the save goes on.
            try
            {
                VetaDS.Tables["c_cinnost_fzdroje"].Rows[0]["znacka"] = zn;
                VetaDS.Tables["c_cinnost_fzdroje"].Rows[0]["nazev"] = naz;
                // Example: the picker holds 1 January 2017, so rok becomes 2017.
                VetaDS.Tables["c_cinnost_fzdroje"].Rows[0]["rok"] = dtpRokPlanRozpis.Value.Year;
            }
            catch (NullReferenceException)
            { }
            // With no selection the stored code stays as it was, so the field cannot be cleared
            // from this screen.
            if (comboBoxKod.SelectedValue != null)
                VetaDS.Tables["c_cinnost_fzdroje"].Rows[0]["k_typ_podakce"] = comboBoxKod.SelectedValue;

            // Reached only when the record has a key and the VELNEVIO check passed.
            base.UpdateVety();
        }

        /// <summary>
        /// Errors from the base delete are caught here and shown to the user, so they do not reach
        /// the caller.
        /// </summary>
        public override void SmazVetu()
        {
            try
            {
                base.SmazVetu();
            }
            catch (AspeSdilene.AspeException ae)
            {
                if (ae.ID == ErrorID.CommandError)
                {
                    // A server command error that mentions REFERENCE is shown as a
                    // data-consistency message, because other data still points to this source.
                    // Other command errors and empty-record errors show the server text, and
                    // anything else goes to the general error handler.
                    if (ae.Message.IndexOf("REFERENCE") > 0)
                        MessageBox.Show(StringResource.GetString("strReason_DataConsistenceWouldBeBroken"),
                            StringResource.GetString("strErrorCannotDeleteRecord"));
                    else
                        MessageBox.Show(ae.Message, StringResource.GetString("strErrorCannotDeleteRecord"));
                }
                else
                {
                    if (ae.ID == ErrorID.EmptyRecord)
                        MessageBox.Show(ae.Message, StringResource.GetString("strErrorCannotDeleteRecord"));
                    else
                        AspeZpracovaniChyby.ZpracujChybu(this, new ThreadExceptionEventArgs(ae));
                }
            }
        }

        /// <summary>
        /// Pass-through overrides that add nothing to the base behaviour.
        /// </summary>
        public override void NovaVeta()
        {
            base.NovaVeta();
        }

        public override int KopieVety()
        {
            return base.KopieVety();
        }

        /// <summary>
        /// Returns -1 when the insert is refused, otherwise whatever the base insert returns.
        /// Unlike UpdateVety, mark and name are not copied by hand here; only the year and the code
        /// are.
        /// </summary>
        public override int ZapisNovouVetu()
        {
            // The VELNEVIO uniqueness check runs before field validation, so a duplicate flag is
            // reported even when the mark or name is missing.
            if (chbVELNEVIO.Checked && modulCiselnik.ProvedPrikazVracejiciData("SELECT kod FROM c_cinnost_fzdroje WHERE velnevio = 1").Tables[0].Rows.Count > 0)
            {
                MessageBox.Show("Číselník už obsahuje zdroj financování VELNEVIO.", "Aspe");
                chbVELNEVIO.Checked = false;
                return -1;
            }
            // A new source needs both a mark and a name; returning -1 means nothing was written.
            if (editznacka.Text == "" || editnazev.Text == "")
            {
                MessageBox.Show("Nejsou zadány všechny údaje, které jsou potřebny k uložení finančního zdroje.");
                return -1;
            }
            try
            {
                // Same year copy as in UpdateVety; a NullReferenceException is ignored and the
                // insert goes on.
                VetaDS.Tables["c_cinnost_fzdroje"].Rows[0]["rok"] = dtpRokPlanRozpis.Value.Year;
            }
            catch (NullReferenceException)
            { }
            if (comboBoxKod.SelectedValue != null)
                VetaDS.Tables["c_cinnost_fzdroje"].Rows[0]["k_typ_podakce"] = comboBoxKod.SelectedValue;

            return base.ZapisNovouVetu();
        }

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

        /// <summary>
        /// Designer layout: the mark accepts at most 10 characters, the ID field and its label are
        /// hidden, and the controls are added to the panel at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblznacka = new System.Windows.Forms.Label();
            this.lblnazev = new System.Windows.Forms.Label();
            this.editznacka = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.editIDZDROJE = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.editnazev = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chbZrusen = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbVELNEVIO = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.dtpRokPlanRozpis = new AspeClient.SdileneCtrls.TextBoxs.MonthPicker();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxKod = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // lblznacka
            // 
            this.lblznacka.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblznacka.Location = new System.Drawing.Point(27, 24);
            this.lblznacka.Name = "lblznacka";
            this.helpProvider.SetShowHelp(this.lblznacka, false);
            this.lblznacka.Size = new System.Drawing.Size(56, 13);
            this.lblznacka.TabIndex = 4;
            this.lblznacka.Text = "Značka";
            this.lblznacka.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTipTitle(this.lblznacka, "");
            // 
            // lblnazev
            // 
            this.lblnazev.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblnazev.Location = new System.Drawing.Point(169, 24);
            this.lblnazev.Name = "lblnazev";
            this.helpProvider.SetShowHelp(this.lblnazev, false);
            this.lblnazev.Size = new System.Drawing.Size(83, 13);
            this.lblnazev.TabIndex = 5;
            this.lblnazev.Text = "ID Zdroje";
            this.lblnazev.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTipTitle(this.lblnazev, "");
            this.lblnazev.Visible = false;
            // 
            // editznacka
            // 
            this.editznacka.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.editznacka.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.editznacka.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.editznacka.EmptyORFull = true;
            this.editznacka.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.editznacka.ForeColor = System.Drawing.SystemColors.WindowText;
            this.editznacka.Location = new System.Drawing.Point(86, 20);
            this.editznacka.MaxLength = 10;
            this.editznacka.Multiline = false;
            this.editznacka.Name = "editznacka";
            this.editznacka.Padding = new System.Windows.Forms.Padding(1);
            this.editznacka.PasswordChar = '\0';
            this.editznacka.PovinnePole = false;
            this.editznacka.ReadOnly = false;
            this.editznacka.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.editznacka, false);
            this.editznacka.Size = new System.Drawing.Size(111, 20);
            this.editznacka.TabIndex = 7;
            this.editznacka.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.editznacka.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.editznacka, "");
            // 
            // editIDZDROJE
            // 
            this.editIDZDROJE.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.editIDZDROJE.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.editIDZDROJE.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.editIDZDROJE.EmptyORFull = true;
            this.editIDZDROJE.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.editIDZDROJE.ForeColor = System.Drawing.SystemColors.WindowText;
            this.editIDZDROJE.Location = new System.Drawing.Point(255, 20);
            this.editIDZDROJE.MaxLength = 50;
            this.editIDZDROJE.Multiline = false;
            this.editIDZDROJE.Name = "editIDZDROJE";
            this.editIDZDROJE.Padding = new System.Windows.Forms.Padding(1);
            this.editIDZDROJE.PasswordChar = '\0';
            this.editIDZDROJE.PovinnePole = false;
            this.editIDZDROJE.ReadOnly = false;
            this.editIDZDROJE.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.editIDZDROJE, false);
            this.editIDZDROJE.Size = new System.Drawing.Size(111, 20);
            this.editIDZDROJE.TabIndex = 8;
            this.editIDZDROJE.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.editIDZDROJE.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.editIDZDROJE, "");
            this.editIDZDROJE.Visible = false;
            // 
            // editnazev
            // 
            this.editnazev.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.editnazev.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.editnazev.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.editnazev.EmptyORFull = true;
            this.editnazev.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.editnazev.ForeColor = System.Drawing.SystemColors.WindowText;
            this.editnazev.Location = new System.Drawing.Point(86, 48);
            this.editnazev.MaxLength = 32767;
            this.editnazev.Multiline = false;
            this.editnazev.Name = "editnazev";
            this.editnazev.Padding = new System.Windows.Forms.Padding(1);
            this.editnazev.PasswordChar = '\0';
            this.editnazev.PovinnePole = false;
            this.editnazev.ReadOnly = false;
            this.editnazev.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.editnazev, false);
            this.editnazev.Size = new System.Drawing.Size(280, 20);
            this.editnazev.TabIndex = 9;
            this.editnazev.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.editnazev.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.editnazev, "");
            // 
            // label1
            // 
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(31, 51);
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, false);
            this.label1.Size = new System.Drawing.Size(52, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Název";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTipTitle(this.label1, "");
            // 
            // chbZrusen
            // 
            this.chbZrusen.AutoSize = true;
            this.chbZrusen.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chbZrusen.Location = new System.Drawing.Point(86, 128);
            this.chbZrusen.Name = "chbZrusen";
            this.helpProvider.SetShowHelp(this.chbZrusen, true);
            this.chbZrusen.Size = new System.Drawing.Size(59, 17);
            this.chbZrusen.TabIndex = 10;
            this.chbZrusen.Text = "Zrušen";
            this.toolTip.SetToolTipTitle(this.chbZrusen, "");
            this.chbZrusen.UseVisualStyleBackColor = true;
            // 
            // chbVELNEVIO
            // 
            this.chbVELNEVIO.AutoSize = true;
            this.chbVELNEVIO.Enabled = false;
            this.chbVELNEVIO.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chbVELNEVIO.Location = new System.Drawing.Point(172, 128);
            this.chbVELNEVIO.Name = "chbVELNEVIO";
            this.helpProvider.SetShowHelp(this.chbVELNEVIO, true);
            this.chbVELNEVIO.Size = new System.Drawing.Size(50, 17);
            this.chbVELNEVIO.TabIndex = 11;
            this.chbVELNEVIO.Text = "VELNEVIO";
            this.toolTip.SetToolTipTitle(this.chbVELNEVIO, "");
            this.chbVELNEVIO.UseVisualStyleBackColor = true;
            // 
            // dtpRokPlanRozpis
            // 
            this.dtpRokPlanRozpis.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.dtpRokPlanRozpis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dtpRokPlanRozpis.Location = new System.Drawing.Point(86, 76);
            this.dtpRokPlanRozpis.Name = "dtpRokPlanRozpis";
            this.dtpRokPlanRozpis.Padding = new System.Windows.Forms.Padding(1);
            this.dtpRokPlanRozpis.Size = new System.Drawing.Size(75, 20);
            this.dtpRokPlanRozpis.TabIndex = 17;
            this.toolTip.SetToolTipTitle(this.dtpRokPlanRozpis, "");
            this.dtpRokPlanRozpis.Value = new System.DateTime(2016, 8, 26, 13, 11, 16, 182);
            // 
            // label2
            // 
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(31, 80);
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, false);
            this.label2.Size = new System.Drawing.Size(52, 13);
            this.label2.TabIndex = 18;
            this.label2.Text = "Rok";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTipTitle(this.label2, "");
            // 
            // comboBoxKod
            // 
            this.comboBoxKod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxKod.FormattingEnabled = true;
            this.comboBoxKod.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.comboBoxKod.Location = new System.Drawing.Point(86, 104);
            this.comboBoxKod.Name = "comboBoxKod";
            this.comboBoxKod.Size = new System.Drawing.Size(75, 21);
            this.comboBoxKod.TabIndex = 19;
            this.toolTip.SetToolTipTitle(this.comboBoxKod, "");
            // 
            // label3
            // 
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(31, 109);
            this.label3.Name = "label3";
            this.helpProvider.SetShowHelp(this.label3, false);
            this.label3.Size = new System.Drawing.Size(52, 13);
            this.label3.TabIndex = 20;
            this.label3.Text = "Kód";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTipTitle(this.label3, "");
            // 
            // ucCisFinZdroje
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboBoxKod);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dtpRokPlanRozpis);
            this.Controls.Add(this.chbVELNEVIO);
            this.Controls.Add(this.chbZrusen);
            this.Controls.Add(this.lblznacka);
            this.Controls.Add(this.editznacka);
            this.Controls.Add(this.editnazev);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblnazev);
            this.Controls.Add(this.editIDZDROJE);
            this.Name = "ucCisFinZdroje";
            this.helpProvider.SetShowHelp(this, false);
            this.Size = new System.Drawing.Size(478, 206);
            this.toolTip.SetToolTipTitle(this, "");
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
