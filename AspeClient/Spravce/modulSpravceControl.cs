using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.Tools;

namespace AspeClient.Spravce
{
    /// <summary>
    /// Obsah okna správce (frmSpravce): vlevo seznam částí správy (uživatelé, uživatelé Windows,
    /// šablony práv, databáze firem, přihlášení uživatelé, moduly), vpravo ovládací prvek vybrané
    /// části. Prvek části vzniká až při jejím prvním výběru (prvky se při vzniku načítají ze
    /// serveru). CurrentFirmRestored nastaví FirmsControl, když obnovil ze zálohy databázi právě
    /// používané firmy. CheckChanges při zavírání okna nabídne uložení rozpracovaných změn.
    /// </summary>
    public class modulSpravceControl : AspeBaseControl
    {
        private ListBox lbCasti;
        private Splitter splitter;
        private Panel panelCast;
        private bool m_CurrentFirmRestored;

        /// <summary>Názvy částí v pořadí seznamu.</summary>
        private static readonly string[] NazvyCasti =
        {
            "Uživatelé", "Uživatelé Windows", "Šablony práv", "Databáze firem", "Přihlášení uživatelé", "Moduly"
        };

        private readonly Control[] casti = new Control[NazvyCasti.Length];

        public modulSpravceControl()
        {
            this.lbCasti = new ListBox();
            this.splitter = new Splitter();
            this.panelCast = new Panel();
            this.SuspendLayout();
            this.lbCasti.Dock = DockStyle.Left;
            this.lbCasti.Width = 208;
            this.lbCasti.IntegralHeight = false;
            this.lbCasti.ItemHeight = 20;
            this.lbCasti.Name = "lbCasti";
            this.lbCasti.SelectedIndexChanged += new EventHandler(this.lbCasti_SelectedIndexChanged);
            this.splitter.Dock = DockStyle.Left;
            this.splitter.Name = "splitter";
            this.panelCast.Dock = DockStyle.Fill;
            this.panelCast.BackColor = Color.White;
            this.panelCast.Name = "panelCast";
            this.Controls.Add(this.panelCast);
            this.Controls.Add(this.splitter);
            this.Controls.Add(this.lbCasti);
            this.Size = new Size(900, 600);
            this.Name = "modulSpravceControl";
            this.ResumeLayout(false);
        }

        /// <summary>Obnovila se ze zálohy databáze firmy, se kterou klient právě pracuje.</summary>
        [DefaultValue(false)]
        public bool CurrentFirmRestored
        {
            get { return this.m_CurrentFirmRestored; }
            set { this.m_CurrentFirmRestored = value; }
        }

        /// <summary>Šířka levého panelu se seznamem částí.</summary>
        public int LevyPanelSirka
        {
            get { return this.lbCasti.Width; }
            set { this.lbCasti.Width = value; }
        }

        /// <summary>Vybraná část (index do seznamu), -1 = žádná.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int VybranaCast
        {
            get { return this.lbCasti.SelectedIndex; }
            set { this.lbCasti.SelectedIndex = value; }
        }

        /// <summary>Ovládací prvek vybrané části (null, dokud se žádná nevybrala).</summary>
        [Browsable(false)]
        public Control AktivniCast
        {
            get { return this.panelCast.Controls.Count > 0 ? this.panelCast.Controls[0] : null; }
        }

        /// <summary>
        /// Naplní seznam částí a vybere první (uživatelé).
        /// </summary>
        public void Init()
        {
            this.lbCasti.Items.Clear();
            this.lbCasti.Items.AddRange(NazvyCasti);
            this.lbCasti.SelectedIndex = 0;
        }

        /// <summary>
        /// Části, které rozpracované změny drží (uživatelé Windows, šablony práv, databáze firem),
        /// se zeptají na jejich uložení.
        /// </summary>
        public void CheckChanges()
        {
            foreach (Control c in this.casti)
                UlozZmenyCasti(c);
        }

        private static void UlozZmenyCasti(Control c)
        {
            if (c is WinUsersControl)
                ((WinUsersControl)c).SaveChanges(true);
            else if (c is RightTemplAdminControl)
                ((RightTemplAdminControl)c).rightTemplControl.SaveChanges(true);
            else if (c is FirmsAdminControl)
                ((FirmsAdminControl)c).firmsControl.SaveChanges(true);
        }

        private static Control VytvorCast(int index)
        {
            switch (index)
            {
                case 0: return new UzivateleControl();
                case 1: return new WinUsersControl();
                case 2: return new RightTemplAdminControl();
                case 3: return new FirmsAdminControl();
                case 4: return new SeznamUzivateluControl();
                case 5: return new ModulControl();
            }
            return null;
        }

        private void lbCasti_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = this.lbCasti.SelectedIndex;
            if (i < 0 || i >= this.casti.Length || this.AktivniCast == this.casti[i] && this.casti[i] != null)
                return;
            // Opouštěná část nabídne uložení rozpracovaných změn.
            if (this.AktivniCast != null)
                UlozZmenyCasti(this.AktivniCast);
            if (this.casti[i] == null)
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    this.casti[i] = VytvorCast(i);
                    this.casti[i].Dock = DockStyle.Fill;
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
            this.panelCast.SuspendLayout();
            this.panelCast.Controls.Clear();
            this.panelCast.Controls.Add(this.casti[i]);
            this.panelCast.ResumeLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Moduly číselníku spuštěné stránkou uživatelů se uvolní se správcem.
                foreach (Control c in this.casti)
                {
                    AspeClient.modulCiselniky.pgs.pgsCisBs stranka = c as AspeClient.modulCiselniky.pgs.pgsCisBs;
                    if (stranka != null && stranka.modulCiselnik != null)
                        stranka.StopModul();
                    if (c != null && c.Parent == null)
                        c.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
