/*
 * Keeps named role templates on the server through the ISecurity interface of the shared
 * administration module. On load the list is filled from SeznamSablonRoli, with each template's
 * code kept in its item's Tag. Saving new creates a template from the trimmed name and then writes
 * the codes in Role to it; overwriting writes Role to the selected template; deleting asks for
 * confirmation first. Overwrite and delete are enabled only while an item is selected.
 * frmSablonyRoli hosts this control and frmSablonyRoliLoad hosts ctrlSablonyRoliLoad, each docked
 * to fill the form and exposing the control's Role list.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using AspeServer.Interface;
using AspeClient.Tools;

namespace AspeClient.Spravce
{
    /// <summary>
    /// Šablony práv (rolí) u práv uživatele (RightsCtrl): seznam šablon serveru (c_sablony_roli),
    /// uložení zaškrtnutých rolí (Role) jako nové šablony se jménem, přepsání vybrané šablony
    /// jimi a smazání šablony. Potomek ctrlSablonyRoliLoad vybranou šablonu načte.
    /// </summary>
    public class ctrlSablonyRoli : AspeBaseControl
    {
        protected ListView lvSablony;
        protected TextBox tbNazev;
        protected Button bUlozitNovou;
        protected Button bPrepsat;
        protected Button bSmazat;
        protected Button nNavrat;

        /// <summary>Kódy rolí (int), které se do šablony uloží, nebo které se ze šablony načetly.</summary>
        public ArrayList Role = new ArrayList();

        public ctrlSablonyRoli()
        {
            this.lvSablony = new ListView();
            this.tbNazev = new TextBox();
            this.bUlozitNovou = new Button();
            this.bPrepsat = new Button();
            this.bSmazat = new Button();
            this.nNavrat = new Button();
            this.SuspendLayout();
            this.lvSablony.Name = "lvSablony";
            this.lvSablony.View = View.List;
            this.lvSablony.MultiSelect = false;
            this.lvSablony.HideSelection = false;
            this.lvSablony.Location = new System.Drawing.Point(8, 8);
            this.lvSablony.Size = new System.Drawing.Size(304, 200);
            this.lvSablony.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lvSablony.SelectedIndexChanged += new EventHandler(this.lvSablony_VyberZmenen);
            this.tbNazev.Name = "tbNazev";
            this.tbNazev.Location = new System.Drawing.Point(8, 216);
            this.tbNazev.Size = new System.Drawing.Size(200, 20);
            this.tbNazev.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Tlacitko(this.bUlozitNovou, "bUlozitNovou", "Uložit novou", 216, 216);
            Tlacitko(this.bPrepsat, "bPrepsat", "Přepsat", 8, 244);
            Tlacitko(this.bSmazat, "bSmazat", "Smazat", 112, 244);
            Tlacitko(this.nNavrat, "nNavrat", "Návrat", 216, 244);
            this.bUlozitNovou.Click += new EventHandler(this.bUlozitNovou_Click);
            this.bPrepsat.Click += new EventHandler(this.bPrepsat_Click);
            this.bSmazat.Click += new EventHandler(this.bSmazat_Click);
            // A button's DialogResult is passed to the form that contains the control, so Návrat
            // closes a modal host form with Cancel.
            this.nNavrat.DialogResult = DialogResult.Cancel;
            this.Controls.Add(this.lvSablony);
            this.Controls.Add(this.tbNazev);
            this.Controls.Add(this.bUlozitNovou);
            this.Controls.Add(this.bPrepsat);
            this.Controls.Add(this.bSmazat);
            this.Controls.Add(this.nNavrat);
            this.Name = "ctrlSablonyRoli";
            this.Size = new System.Drawing.Size(320, 276);
            this.Load += new EventHandler(this.ctrlSablonyRoli_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Gives the four buttons the same 96×23 size and bottom-left anchoring, so they stay under
        /// the list when the control resizes.
        /// </summary>
        private void Tlacitko(Button b, string jmeno, string text, int x, int y)
        {
            b.Name = jmeno;
            b.Text = text;
            b.Location = new System.Drawing.Point(x, y);
            b.Size = new System.Drawing.Size(96, 23);
            b.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        }

        /// <summary>
        /// Null when the shared module is missing or does not implement ISecurity.
        /// </summary>
        private static ISecurity Security
        {
            get { return SdileneObjekty.ModulASPESpravce as ISecurity; }
        }

        private void ctrlSablonyRoli_Load(object sender, EventArgs e)
        {
            // An IDesignerHost service exists only in the designer, where the server must not be
            // called.
            if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) != null)
                return;
            NactiSablony();
        }

        /// <summary>Seznam šablon ze serveru (kód šablony v Tag položky).</summary>
        protected void NactiSablony()
        {
            // The list is cleared before the null check, so without a server connection it stays
            // empty.
            lvSablony.Items.Clear();
            if (Security == null)
                return;
            foreach (DictionaryEntry sablona in Security.SeznamSablonRoli)
            {
                ListViewItem polozka = new ListViewItem(Convert.ToString(sablona.Value));
                // The template code goes into Tag as an int; the overwrite and delete handlers
                // unbox it with an (int) cast.
                polozka.Tag = Convert.ToInt32(sablona.Key);
                lvSablony.Items.Add(polozka);
            }
            // Refreshes the button state explicitly, since the reloaded list has no selection and
            // overwrite and delete must be disabled.
            lvSablony_VyberZmenen(this, EventArgs.Empty);
        }

        /// <summary>
        /// Copies Role into an int array for the server calls, converting each entry with
        /// Convert.ToInt32; e.g. Role holding 3 and "7" gives {3, 7}, and an empty Role gives an
        /// empty array.
        /// </summary>
        private int[] RoleJakoPole()
        {
            int[] role = new int[Role.Count];
            for (int i = 0; i < Role.Count; i++)
                role[i] = Convert.ToInt32(Role[i]);
            return role;
        }

        private void lvSablony_VyberZmenen(object sender, EventArgs e)
        {
            bool vybrana = lvSablony.SelectedItems.Count != 0;
            bPrepsat.Enabled = vybrana;
            bSmazat.Enabled = vybrana;
        }

        private void bUlozitNovou_Click(object sender, EventArgs e)
        {
            // Trimming makes a name of only spaces count as empty, which shows the warning and
            // leaves the focus in the name box.
            string nazev = tbNazev.Text.Trim();
            if (nazev.Length == 0)
            {
                MessageBox.Show(StringResource.GetString("strKontrolaVyplnenoUdaj"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tbNazev.Focus();
                return;
            }
            // The roles can only be written once AddRightTemplate has returned the new template's
            // code, so these two calls keep this order.
            int kod = Security.AddRightTemplate(nazev);
            Security.AktualizujRoleSablony(kod, RoleJakoPole());
            tbNazev.Text = "";
            NactiSablony();
        }

        private void bPrepsat_Click(object sender, EventArgs e)
        {
            if (lvSablony.SelectedItems.Count == 0)
                return;
            // Only the roles change here, so the list of names is not reloaded and the selection
            // stays.
            Security.AktualizujRoleSablony((int)lvSablony.SelectedItems[0].Tag, RoleJakoPole());
        }

        private void bSmazat_Click(object sender, EventArgs e)
        {
            if (lvSablony.SelectedItems.Count == 0)
                return;
            // The confirmation text is the resource string followed by the selected template's
            // name; any answer other than Yes leaves the template untouched.
            if (MessageBox.Show(StringResource.GetString("strReallyDeleteRecord_RN") + lvSablony.SelectedItems[0].Text,
                    "Aspe", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            Security.RemoveRightTemplate((int)lvSablony.SelectedItems[0].Tag);
            // Reloading drops the removed item and, through the selection refresh, disables
            // overwrite and delete again.
            NactiSablony();
        }
    }

    /// <summary>Uložení rolí uživatele jako šablony (RightsCtrl: tlačítko Uložit šablonu).</summary>
    public class frmSablonyRoli : AspeBaseForm
    {
        private ctrlSablonyRoli ctrlSablonyRoli1;

        public frmSablonyRoli()
        {
            this.ctrlSablonyRoli1 = new ctrlSablonyRoli();
            this.ctrlSablonyRoli1.Dock = DockStyle.Fill;
            // Sizes the client area to the control's 320×276; after that the docked control
            // follows the form.
            this.ClientSize = this.ctrlSablonyRoli1.Size;
            this.Controls.Add(this.ctrlSablonyRoli1);
            // No cancel button is assigned; the control's Návrat button closes the form through
            // its own DialogResult.
            this.CancelButton = null;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmSablonyRoli";
            this.Text = "Šablony práv";
        }

        public ArrayList Role
        {
            get { return ctrlSablonyRoli1.Role; }
            // Setting replaces the control's list object, so the caller passes the user's roles in
            // before showing the form.
            set { ctrlSablonyRoli1.Role = value; }
        }
    }

    /// <summary>Načtení rolí ze šablony (RightsCtrl: tlačítko Načíst šablonu); OK = Role načteny.</summary>
    public class frmSablonyRoliLoad : AspeBaseForm
    {
        private ctrlSablonyRoliLoad ctrlSablonyRoliLoad1;

        public frmSablonyRoliLoad()
        {
            this.ctrlSablonyRoliLoad1 = new ctrlSablonyRoliLoad();
            this.ctrlSablonyRoliLoad1.Dock = DockStyle.Fill;
            this.ClientSize = this.ctrlSablonyRoliLoad1.Size;
            this.Controls.Add(this.ctrlSablonyRoliLoad1);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmSablonyRoliLoad";
            this.Text = "Šablony práv";
        }

        public ArrayList Role
        {
            // Read-only pass-through to the hosted control's Role list.
            get { return ctrlSablonyRoliLoad1.Role; }
        }
    }
}
