/*
 * Lets the user pick a category code, shown in the text box as "znacka - nazev". Category rows
 * (kod, znacka, nazev) come from the server into ds through NactiDataset, which runs on Load and
 * again before each lookup. The Kod setter turns a code into display text, reloading ds once if
 * the code is not cached, and raises KodChanged only when the value really changes. The lookup
 * button opens a drop-down over ds.Tables[0], and timer1 polls until that drop-down is hidden and
 * then copies its Kod; leaving the control matches typed text as a prefix of znacka.
 */
using System;
using System.Windows.Forms;

using System.Data;
using AspeClient.Tools;
using AspeServer;
using AspeServer.Interface;
using AspeShared;

namespace AspeClient.DatoveZakladny
{
    public partial class cisKategorie : AspeBaseControl
    {
        /// <summary>
        /// Raised from the Kod setter with a null sender, only when the new code differs from the
        /// previous one.
        /// </summary>
        public event KodChangedHandler KodChanged;
        public delegate void KodChangedHandler(object sender);

        /// <summary>
        /// Kept in a field so timer1_Tick can read the chosen Kod after the drop-down closes; a new
        /// instance is created on every button click.
        /// </summary>
        private SdileneCtrls.ucKategorieMultiColumnDropDown f;

        /// <summary>
        /// Starts empty, so the Kod setter's Tables.Count check skips the cached lookup until
        /// NactiDataset has filled it.
        /// </summary>
        private DataSet ds = new DataSet();

        public cisKategorie()
        {
            InitializeComponent();
        }

        /// <summary>
        /// -1 means no category; the setter looks up text only for codes above -1.
        /// </summary>
        private int _Kod = -1;
        public int Kod
        {
            get
            {
                return _Kod;
            }
            set
            {
                {
                    // The old value is kept so the event check at the end can compare it with the
                    // new one.
                    int Zmeneno = _Kod;
                    // Cleared first, so a code with no matching row, even after a reload, leaves
                    // the box empty.
                    this.c1TextBox1.Value = "";

                    _Kod = value;
                    {
                        if (_Kod > -1)
                        {
                            // For Kod = 5 the filter is "kod = 5"; only the first matching row
                            // supplies the text.
                            DataRow[] dr1 = (ds != null && ds.Tables.Count > 0) ? ds.Tables[0].Select(string.Format("kod = {0}", _Kod)) : null;
                            if (dr1 != null && dr1.Length > 0)
                            {
                                c1TextBox1.Value = dr1[0]["znacka"].ToString().Trim() + " - " + dr1[0]["nazev"].ToString().Trim();
                            }
                            else
                            {
                                // A cache miss reloads from the server and retries once.
                                NactiDataset();
                                dr1 = (ds != null && ds.Tables.Count > 0) ? ds.Tables[0].Select(string.Format("kod = {0}", _Kod)) : null;
                                if (dr1 != null && dr1.Length > 0)
                                {
                                    c1TextBox1.Value = dr1[0]["znacka"].ToString().Trim() + " - " + dr1[0]["nazev"].ToString().Trim();
                                }


                            }

                        }
                        // Assigning the same code (3 to 3) refreshes the text but fires no event.
                        if (this.KodChanged != null)
                            if (Zmeneno != _Kod)
                            {
                                this.KodChanged(null);
                            }
                    }
                }
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            NactiDataset();
            if (ds == null || ds.Tables.Count == 0 || ds.Tables["c_kategorie"].Rows.Count == 0)
            {
                MessageBox.Show(StringResource.GetString("strNoDataKategorie"), StringResource.GetString("strInfo"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            DataTable dt = new DataTable();
            dt.Columns.Add("k_kategorie", typeof(int));
            dt.Columns.Add("k_kategorie-c_kategorie-znacka", typeof(string));

            DataRow dr = dt.NewRow();
            this.f = new SdileneCtrls.ucKategorieMultiColumnDropDown(this.c1TextBox1, ds.Tables[0], 10, this.Width);
            this.f.ShowInTaskbar = false;
            this.f.Show();
            timer1.Enabled = true;
        }

        /// <summary>
        /// Replaces ds with the rows of c_kategorie whose k_predch is a k_kategorie of
        /// classification type 9.
        /// </summary>
        private void NactiDataset()
        {
            AspeServer.Interface.ImodulDatoveZakladny instance = SharedObjectsDZ.ModulDatoveZakladny;
            ds = instance.VratVlastnostiZTabulky("c_kategorie", new string[] { "kod","znacka","nazev" }, "k_predch in (select k_kategorie from c_typy_zatrideni where typ_zatrideni=9)");
        }

        private void c1TextBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == Convert.ToChar(13))
            {
                if (c1TextBox1.Text == "")
                {
                    Kod = -1;
                    return;
                }
                try
                {
                    // Apostrophes are doubled for the DataTable filter syntax; "AB" matches a
                    // znacka of "ABC".
                    string vyraz = String.Format("(znacka like '{0}%')", c1TextBox1.Text.Replace("'", "''"));
                    DataRow[] dr = ds.Tables[0].Select(vyraz);
                    if (dr != null && dr.Length > 0)
                    {
                        Kod = (int)dr[0]["kod"];
                    }
                    else
                    {
                        buttonVyber_Click(null, null);
                    }
                }
                catch
                {
                }


            }

        }

        /// <summary>
        /// Hiding the drop-down ends the wait; a Kod of -1 there leaves the current selection
        /// unchanged.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (!this.f.Visible)
            {
                timer1.Enabled = false;
                if (this.f.Kod > -1)
                {
                    Kod = this.f.Kod;
                }
                buttonVyber.Focus();
            }
        }

        /// <summary>
        /// Empty text clears the code; otherwise the first row whose znacka starts with the text
        /// wins.
        /// </summary>
        private void cisKategorie_Leave(object sender, EventArgs e)
        {
            if (c1TextBox1.Text == "")
            {
                Kod = -1;
                return;
            }

            try
            {
                string vyraz = String.Format("(znacka like '{0}%')", c1TextBox1.Text.Replace("'", "''"));
                DataRow[] dr = ds.Tables[0].Select(vyraz);
                if (dr != null && dr.Length > 0)
                {
                    Kod = (int)dr[0]["kod"];
                }
                else
                {
                    // Reassigning the current code re-runs the setter, which restores the display
                    // text for that code without raising KodChanged, since the value is unchanged.
                    Kod = _Kod;
                }
            }
            catch
            {
            }
        }

        private void cisKategorie_Load(object sender, EventArgs e)
        {
            // IDesignerHost is present only at design time, so no server call is made inside the
            // designer.
            if (GetService(typeof(System.ComponentModel.Design.IDesignerHost))==null)
            {
                NactiDataset();
            }
        }

        private void buttonVyber_Click(object sender, EventArgs e)
        {
            // Reloaded on every click; if the table is empty, an information box is shown and no
            // drop-down opens.
            NactiDataset();
            if (ds == null || ds.Tables.Count == 0 || ds.Tables["c_kategorie"].Rows.Count == 0)
            {
                MessageBox.Show(StringResource.GetString("strNoDataKategorie"), StringResource.GetString("strInfo"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            DataTable dt = new DataTable();
            dt.Columns.Add("k_kategorie", typeof(int));
            dt.Columns.Add("k_kategorie-c_kategorie-znacka", typeof(string));

            DataRow dr = dt.NewRow();
            this.f = new SdileneCtrls.ucKategorieMultiColumnDropDown(this.c1TextBox1, ds.Tables[0], 10, this.Width);
            this.f.ShowInTaskbar = false;
            this.f.Show();
            timer1.Enabled = true;
        }
    }
}
