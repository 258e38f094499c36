/*
 * A WinForms user control for editing one kind of codebook record, with a short code field, a name
 * field and a collapsible description panel. InitializeComponent lays out the controls.
 * DoDatabindings then binds them to the znacka, nazev and popis columns of a DataTable before
 * handing over to the base class. Updating, inserting and deleting records are passed straight to
 * the base panel.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.modulCiselniky.ucCis
{
    /// <summary>
    /// Konstruktér uživatelského okna s daty evidovaného typu čísleníku, poskytuje vnitřní funkce pro práci s daty čísleníku
    /// </summary>
    public class ucCisSkupinyZBVSZ : ucCisBase
    {
        /// <summary>
        /// True only while DoDatabindings is running the binding pass.
        /// </summary>
        bool inicializace;
        private System.ComponentModel.IContainer components = null;
        private SdileneCtrls.AspeDescriptionDDP aspeDescriptionDDP1;
        private SdileneCtrls.TextBoxs.AspeTextBox tbNazev;
        private SdileneCtrls.TextBoxs.AspeTextBox tbZnacka;
        private Label lNazev;
        private Label lZnacka;

        public ucCisSkupinyZBVSZ()
        {
            InitializeComponent();

        }

        #region Member functions
        public override void DoDatabindings(DataTable dt)
        {
            // The flag is true for the whole binding pass, including the base call, and is set
            // back to false once that pass returns normally.
            inicializace = true;
            BindThis(this.tbZnacka, "Text", dt, "znacka");
            BindThis(this.tbNazev, "Text", dt, "nazev");
            // The description is bound through the panel's inner text box, so the popis column
            // follows what is typed there.
            BindThis(this.aspeDescriptionDDP1.txtBox, "Text", dt, "popis");
            base.DoDatabindings(dt);
            inicializace = false;
        }

        /// <summary>
        /// These overrides add nothing to the base panel's behaviour, and ZapisNovouVetu returns
        /// the base result unchanged.
        /// </summary>
        public override void UpdateVety()
        {
            base.UpdateVety();
        }

        public override int ZapisNovouVetu()
        {

            return base.ZapisNovouVetu();
        }

        public override void SmazVetu()
        {
            base.SmazVetu();
        }

        #endregion

        #region Component Designer generated code


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose (disposing is true), not
            // from a finalizer, while the base cleanup always runs.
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
        /// Labels sit at x=17 and are 52 wide, so the fields start at x=72 on rows y=12 and y=40,
        /// with the description below at y=72. The tab order runs Značka (10), Název (11), then
        /// Popis (12).
        /// </summary>
        private void InitializeComponent()
        {
            this.aspeDescriptionDDP1 = new AspeClient.SdileneCtrls.AspeDescriptionDDP();
            this.tbNazev = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.tbZnacka = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.lNazev = new System.Windows.Forms.Label();
            this.lZnacka = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // aspeDescriptionDDP1
            // 
            this.aspeDescriptionDDP1.Akce = false;
            this.aspeDescriptionDDP1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.aspeDescriptionDDP1.AutoCollapseDelay = -1;
            this.aspeDescriptionDDP1.BackColor = System.Drawing.Color.White;
            this.aspeDescriptionDDP1.EnableHeaderMenu = false;
            this.aspeDescriptionDDP1.ExpandAnimationSpeed = AspeClient.SdileneCtrls.Expander.AnimationSpeed.Fast;
            this.aspeDescriptionDDP1.Expanded = true;
            this.aspeDescriptionDDP1.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.aspeDescriptionDDP1.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.aspeDescriptionDDP1.HeaderHeight = 24;
            this.aspeDescriptionDDP1.HeaderIconNormal = ((System.Drawing.Bitmap)(null));
            this.aspeDescriptionDDP1.HeaderIconOver = ((System.Drawing.Bitmap)(null));
            this.aspeDescriptionDDP1.HeaderText = "Popis";
            this.aspeDescriptionDDP1.HomeLocation = new System.Drawing.Point(72, 72);
            this.aspeDescriptionDDP1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.aspeDescriptionDDP1.Location = new System.Drawing.Point(72, 72);
            this.aspeDescriptionDDP1.ManageControls = false;
            this.aspeDescriptionDDP1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.aspeDescriptionDDP1.MaximumSize = new System.Drawing.Size(1500, 500);
            this.aspeDescriptionDDP1.MinimumSize = new System.Drawing.Size(100, 0);
            this.aspeDescriptionDDP1.Moveable = false;
            this.aspeDescriptionDDP1.Name = "aspeDescriptionDDP1";
            this.aspeDescriptionDDP1.ReadOnly = false;
            this.aspeDescriptionDDP1.RoundedCorners = false;
            this.aspeDescriptionDDP1.Size = new System.Drawing.Size(586, 108);
            this.aspeDescriptionDDP1.TabIndex = 12;
            // 
            // tbNazev
            // 
            this.tbNazev.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbNazev.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbNazev.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbNazev.CharacterCasing = CharacterCasing.Normal;
            this.tbNazev.EmptyORFull = true;
            this.tbNazev.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tbNazev.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbNazev.Location = new System.Drawing.Point(72, 40);
            this.tbNazev.MaxLength = 32767;
            this.tbNazev.Multiline = false;
            this.tbNazev.Name = "tbNazev";
            this.tbNazev.Padding = new System.Windows.Forms.Padding(1);
            this.tbNazev.PasswordChar = '\0';
            this.tbNazev.PovinnePole = false;
            this.tbNazev.ReadOnly = false;
            this.tbNazev.SelectionStart = 0;
            this.tbNazev.Size = new System.Drawing.Size(586, 20);
            this.tbNazev.TabIndex = 11;
            this.tbNazev.TextAlign = HorizontalAlignment.Left;
            this.tbNazev.TextBoxColor = System.Drawing.SystemColors.Window;
            // 
            // tbZnacka
            // 
            this.tbZnacka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbZnacka.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbZnacka.CharacterCasing = CharacterCasing.Normal;
            this.tbZnacka.EmptyORFull = true;
            this.tbZnacka.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tbZnacka.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbZnacka.Location = new System.Drawing.Point(72, 12);
            this.tbZnacka.MaxLength = 32767;
            this.tbZnacka.Multiline = false;
            this.tbZnacka.Name = "tbZnacka";
            this.tbZnacka.Padding = new System.Windows.Forms.Padding(1);
            this.tbZnacka.PasswordChar = '\0';
            this.tbZnacka.PovinnePole = false;
            this.tbZnacka.ReadOnly = false;
            this.tbZnacka.SelectionStart = 0;
            this.tbZnacka.Size = new System.Drawing.Size(184, 20);
            this.tbZnacka.TabIndex = 10;
            this.tbZnacka.TextAlign = HorizontalAlignment.Left;
            this.tbZnacka.TextBoxColor = System.Drawing.SystemColors.Window;
            // 
            // lNazev
            // 
            this.lNazev.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lNazev.Location = new System.Drawing.Point(17, 40);
            this.lNazev.Name = "lNazev";
            this.lNazev.Size = new System.Drawing.Size(52, 21);
            this.lNazev.TabIndex = 8;
            this.lNazev.Text = "Název";
            this.lNazev.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lZnacka
            // 
            this.lZnacka.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lZnacka.Location = new System.Drawing.Point(17, 12);
            this.lZnacka.Name = "lZnacka";
            this.lZnacka.Size = new System.Drawing.Size(52, 21);
            this.lZnacka.TabIndex = 9;
            this.lZnacka.Text = "Značka";
            this.lZnacka.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ucCisSkupinyZBVSZ
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aspeDescriptionDDP1);
            this.Controls.Add(this.tbNazev);
            this.Controls.Add(this.tbZnacka);
            this.Controls.Add(this.lNazev);
            this.Controls.Add(this.lZnacka);
            this.Name = "ucCisSkupinyZBVSZ";
            this.Size = new System.Drawing.Size(683, 314);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
