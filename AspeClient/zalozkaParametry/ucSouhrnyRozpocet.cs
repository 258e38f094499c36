/*
 * A Windows Forms user control that gathers the parameter values a report needs from the selected
 * element and hands them over as a one-row DataTable. Unless a designer host is present, the
 * constructor runs MyInit. MyInit reads the element's properties, climbs to the enclosing variant
 * node and runs lookups on that variant to turn stored codes into display strings, which it caches
 * in private fields. DejParametry later combines those cached strings with the current state of
 * the text boxes and check boxes. The embedded object tree is initialised with the variant's key
 * and supplies the checked objects through GetCheckedObjects.
 */
using System;
using System.ComponentModel.Design;
using System.Data;
using System.Windows.Forms;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.ZalozkaVolitelne;
using AspeServer.Interface;
using AspeSdilene.Enums;

using AspeClient.zalozkaParametry.obecne;

namespace AspeClient.zalozkaParametry
{
    /// <summary>
    /// Implements IParametrySestavy: the caller reads the parameter table, the checked tree
    /// objects, the print permission and the error text key through this interface.
    /// </summary>
    public class ucSouhrnyRozpocet : UserControl, IParametrySestavy
    {
        #region Control

        private Panel groupBox2;
        private Label label4;
        private AspeTextBox tbZakCislo;
        private System.ComponentModel.Container components = null;
        private AspeCheckBox checkBox1;
        private Label label6;
        private AspeTextBox tbPocListu;
        private AspeCheckBox chbDatum_cas;
        private ucStromObjektu ucStromObjektu1;
        private Label cislo_sestavy;

        /// <summary>
        /// Written to the Typ_sestavy column; it stays 0 when the property is missing or null, or
        /// when reading it throws.
        /// </summary>
        private int typ_objektu;

        /// <summary>
        /// Passes chbDatum_cas to a new Volitelne page at (16,16) and moves that page's label and
        /// combo box to x=180 so they sit beside the check box; NaplnTabulku still reads
        /// chbDatum_cas.Checked for the datum_cas column.
        /// </summary>
        public Control GetOptionalTab()
        {
            Volitelne vol = new Volitelne();
            vol.pridejControl(chbDatum_cas, new System.Drawing.Point(16, 16));
            vol.label1.Location = new System.Drawing.Point(180, 16);
            vol.comboBox1.Location = new System.Drawing.Point(180, 33);
            return vol;
        }

        /// <summary>
        /// Cached display strings filled only by MyInit; any lookup that finds nothing leaves an
        /// empty string, which is what ends up in the parameter row.
        /// </summary>
        private string skp = "";
        private string jkso = "";
        private string investor = "";
        private string projektant = "";
        private string zpracovatel = "";
        private string zhotovitel = "";
        private string vypracoval = "";
        private string zhotovitel_dat = "";
        private string vypracoval_dat = "";

        #endregion

        #region Konstruktor

        public ucSouhrnyRozpocet(IPrvek prvek)
        {
            InitializeComponent();
            this.prvek = prvek;

            // The server lookups run only when no IDesignerHost service is available, so the
            // control can be opened in a designer without an element behind it.
            if (GetService(typeof(IDesignerHost)) == null)
            {
                MyInit(prvek);
            }
        }

        public IPrvek VratPrvek
        {
            get { return prvek; }
        }

        private void MyInit(IPrvek prvek)
        {
            try
            {
                // Any exception while reading typ_objektu is caught below and resets the value to
                // 0 instead of aborting initialisation.
                DataSet ds = prvek.VratVlastnosti(new string[] { "typ_objektu" });
                if (ds.Tables[0].Rows.Count != 0)
                {
                    if (ds.Tables[0].Rows[0]["typ_objektu"] != DBNull.Value)
                        typ_objektu = Convert.ToInt32(ds.Tables[0].Rows[0]["typ_objektu"]);
                }
            }
            catch
            {
                typ_objektu = 0;
            }
            IPrvek akt_prv = prvek;

            // This is only a warning: after the message box closes, initialisation continues with
            // the same element.
            if (prvek.TypPrvku != TYP_UZLU.e_var_dilc)
            {
                MessageBox.Show(StringResource.GetString("strneniObj"));
            }

            // The loop stops only on a node of type e_var, so the element must lie somewhere under
            // a variant; the cast below relies on that node implementing IVarianta.
            while ((TYP_UZLU)akt_prv.TypPrvku != TYP_UZLU.e_var)
            {
                akt_prv = akt_prv.Parent;
            }
            IVarianta nejVarianta = (IVarianta)akt_prv;
            int kod;
            DataSet data = prvek.VratVlastnosti(new string[] { "k_skp", "k_jkso", "k_investor", "k_projektant", "vypracoval", "vypr_nab", "dat_zadani", "dat_nabidky" });
            if (data != null && data.Tables[0].Rows.Count != 0)
            {
                if (data.Tables[0].Rows[0]["k_skp"] != DBNull.Value)
                {
                    kod = Convert.ToInt32(data.Tables[0].Rows[0]["k_skp"]);
                    // The code is an int, so the formatted SQL holds only digits; the name is
                    // filled only when exactly one row matches, otherwise skp stays empty.
                    DataSet data_skp = nejVarianta.ProvedPrikazVracejiciData(string.Format("select * from c_skp where kod = {0}", kod));
                    if (data_skp.Tables[0].Rows.Count == 1)
                    {
                        if (data_skp.Tables[0].Rows[0]["znacka"] != DBNull.Value) skp = data_skp.Tables[0].Rows[0]["znacka"].ToString().Trim();
                        // The separator is appended even when znacka is null: znacka "801" with
                        // nazev "Budovy" gives "801 - Budovy", and a null nazev gives "801 - ".
                        skp += " - ";
                        if (data_skp.Tables[0].Rows[0]["nazev"] != DBNull.Value) skp += data_skp.Tables[0].Rows[0]["nazev"].ToString().Trim();
                    }
                }
                if (data.Tables[0].Rows[0]["k_jkso"] != DBNull.Value)
                {
                    kod = Convert.ToInt32(data.Tables[0].Rows[0]["k_jkso"]);
                    DataSet data_jkso = nejVarianta.ProvedPrikazVracejiciData(string.Format("select * from c_jkso where kod = {0}", kod));
                    if (data_jkso.Tables[0].Rows.Count == 1)
                    {
                        if (data_jkso.Tables[0].Rows[0]["znacka"] != DBNull.Value) jkso = data_jkso.Tables[0].Rows[0]["znacka"].ToString().Trim();
                        jkso += " - ";
                        if (data_jkso.Tables[0].Rows[0]["nazev"] != DBNull.Value) jkso += data_jkso.Tables[0].Rows[0]["nazev"].ToString().Trim();
                    }
                }
                //Investor
                kod = -1;
                // The element's k_investor is resolved through c_partneri and fills the Objednatel
                // column.
                if (data.Tables[0].Rows[0]["k_investor"] != DBNull.Value)
                {
                    kod = Convert.ToInt32(data.Tables[0].Rows[0]["k_investor"]);
                    DataSet data_inv = nejVarianta.ProvedPrikazVracejiciData(string.Format("select * from c_partneri where kod = {0}", kod));
                    if (data_inv.Tables[0].Rows.Count == 1)
                    {
                        if (data_inv.Tables[0].Rows[0]["nazev"] != DBNull.Value) investor = data_inv.Tables[0].Rows[0]["nazev"].ToString().Trim();
                    }
                }
                kod = -1;
                // Projektant is taken from the k_projektant property of the parent IZakazka, not
                // from the element; the element's own k_projektant fills zpracovatel below. The
                // lookup runs only if the returned object is a boxed int.
                object wkod = (((IPrvek)nejVarianta).Parent as IZakazka).VratVlastnost("k_projektant");
                if (wkod is int)
                {
                    DataSet data_proj1 = nejVarianta.ProvedPrikazVracejiciData(string.Format("select * from c_partneri where kod = {0}", (int)wkod));
                    if (data_proj1.Tables[0].Rows.Count == 1)
                    {
                        if (data_proj1.Tables[0].Rows[0]["nazev"] != DBNull.Value)
                            projektant = data_proj1.Tables[0].Rows[0]["nazev"].ToString().Trim();
                    }
                }
                //Projektant
                if (data.Tables[0].Rows[0]["k_projektant"] != DBNull.Value)
                {
                    kod = Convert.ToInt32(data.Tables[0].Rows[0]["k_projektant"]);
                    DataSet data_proj = nejVarianta.ProvedPrikazVracejiciData(string.Format("select * from c_partneri where kod = {0}", kod));
                    if (data_proj.Tables[0].Rows.Count == 1)
                    {
                        if (data_proj.Tables[0].Rows[0]["nazev"] != DBNull.Value) zpracovatel = data_proj.Tables[0].Rows[0]["nazev"].ToString().Trim();
                    }
                }
                // vypracoval and vypr_nab are stored as trimmed text with no lookup.
                if (data.Tables[0].Rows[0]["vypracoval"] != DBNull.Value) vypracoval = data.Tables[0].Rows[0]["vypracoval"].ToString().Trim();
                if (data.Tables[0].Rows[0]["vypr_nab"] != DBNull.Value) zhotovitel = data.Tables[0].Rows[0]["vypr_nab"].ToString().Trim();

                // Dates are turned into text with the "d" pattern, the short date format of the
                // current culture, so the report gets culture-dependent strings.
                if (data.Tables[0].Rows[0]["dat_zadani"] != DBNull.Value)
                    vypracoval_dat = ((DateTime)data.Tables[0].Rows[0]["dat_zadani"]).ToString("d");

                if (data.Tables[0].Rows[0]["dat_nabidky"] != DBNull.Value)
                    zhotovitel_dat = ((DateTime)data.Tables[0].Rows[0]["dat_nabidky"]).ToString("d");
            }

            IPrvek varianta = akt_prv;
            while ((TYP_UZLU)varianta.TypPrvku != TYP_UZLU.e_var)
                varianta = varianta.Parent;

            // The tree is loaded from the variant's KodVety, reached through the IRstrom
            // interface.
            if (varianta is IVarianta) ucStromObjektu1.MyInit(((IRstrom)(varianta as IVarianta)).KodVety);
            // The handler is attached only here, so a control built under a designer host has no
            // subscription.
            ucStromObjektu1.OnCheckChanged += new ucStromObjektu.CheckChanged(ucStromObjektu1_OnCheckChanged);
        }

        #endregion

        #region Clean up

        /// <summary>
        /// Je třeba odstranit všechny zdroje, které se používají.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer-created components are disposed only on an explicit Dispose, not during
            // finalisation.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        // kod generovan pomoci designeru. // these method se nesmi menit pomoci code editoru
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucSouhrnyRozpocet));
            this.groupBox2 = new System.Windows.Forms.Panel();
            this.tbPocListu = new AspeTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbZakCislo = new AspeTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.checkBox1 = new AspeCheckBox();
            this.chbDatum_cas = new AspeCheckBox();
            this.ucStromObjektu1 = new AspeClient.zalozkaParametry.obecne.ucStromObjektu();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.tbPocListu);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.tbZakCislo);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Name = "groupBox2";
            // 
            // tbPocListu
            // 
            resources.ApplyResources(this.tbPocListu, "tbPocListu");
            this.tbPocListu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbPocListu.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbPocListu.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbPocListu.EmptyORFull = true;
            this.tbPocListu.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbPocListu.MaxLength = 32767;
            this.tbPocListu.Multiline = false;
            this.tbPocListu.Name = "tbPocListu";
            this.tbPocListu.PasswordChar = '\0';
            this.tbPocListu.ReadOnly = false;
            this.tbPocListu.SelectionStart = 0;
            this.tbPocListu.Tag = "X";
            this.tbPocListu.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbPocListu.TextBoxColor = System.Drawing.SystemColors.Window;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // tbZakCislo
            // 
            resources.ApplyResources(this.tbZakCislo, "tbZakCislo");
            this.tbZakCislo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbZakCislo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.tbZakCislo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbZakCislo.EmptyORFull = true;
            this.tbZakCislo.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbZakCislo.MaxLength = 32767;
            this.tbZakCislo.Multiline = false;
            this.tbZakCislo.Name = "tbZakCislo";
            this.tbZakCislo.PasswordChar = '\0';
            this.tbZakCislo.ReadOnly = false;
            this.tbZakCislo.SelectionStart = 0;
            this.tbZakCislo.Tag = "X";
            this.tbZakCislo.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbZakCislo.TextBoxColor = System.Drawing.SystemColors.Window;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            // 
            // chbDatum_cas
            // 
            resources.ApplyResources(this.chbDatum_cas, "chbDatum_cas");
            this.chbDatum_cas.Name = "chbDatum_cas";
            this.chbDatum_cas.Tag = "X";
            // 
            // ucStromObjektu1
            // 
            resources.ApplyResources(this.ucStromObjektu1, "ucStromObjektu1");
            this.ucStromObjektu1.Name = "ucStromObjektu1";
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // ucSouhrnyRozpocet
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.ucStromObjektu1);
            this.Controls.Add(this.chbDatum_cas);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.groupBox2);
            this.Name = "ucSouhrnyRozpocet";
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Set by the constructor before MyInit runs and exposed through VratPrvek.
        /// </summary>
        private IPrvek prvek;

        /// <summary>
        /// Passes the call straight to the object tree; isChecked uses the count of this list.
        /// </summary>
        public System.Collections.ArrayList GetCheckedObjects()
        {
            return ucStromObjektu1.GetCheckedObjects();
        }

        public DataTable DejParametry()
        {
            return NaplnTabulku();
        }

        private DataTable NaplnTabulku()
        {

            // Every value except Typ_sestavy is stored as a string, including the flags and the
            // sheet count.
            DataTable data = new DataTable("Parametry")
            {
                Columns = {
                                     { "Typ_sestavy", typeof(int) },
                                     { "Projektant", typeof(string) },
                                     { "Objednatel", typeof(string) },
                                     { "Zpracovatel", typeof(string) },
                                     { "zak_cislo", typeof(string) },
                                     { "zhotovitel", typeof(string) },
                                     { "zhotovitel_dat", typeof(string) },
                                     { "vypracoval", typeof(string) },
                                     { "vypracoval_dat", typeof(string) },
                                     { "skp", typeof(string) },
                                     { "jkso", typeof(string) },
                                     { "bez_cen", typeof(string) },
                                     { "pocet_listu", typeof(string) },
                                     { "datum_cas", typeof(string) }
                                 }
            };

            DataRow row = data.NewRow();
            row["Typ_sestavy"] = typ_objektu;

            row["Projektant"] = projektant;
            row["Objednatel"] = investor;
            row["Zpracovatel"] = zpracovatel;
            // The order number and the sheet count are copied as typed, with no check or
            // conversion.
            row["zak_cislo"] = tbZakCislo.Text;
            row["zhotovitel"] = zhotovitel;
            row["zhotovitel_dat"] = zhotovitel_dat;
            row["vypracoval"] = vypracoval;
            row["vypracoval_dat"] = vypracoval_dat;
            row["skp"] = skp;
            row["jkso"] = jkso;
            // Check box states are written as the lowercase strings "true" and "false", not as
            // booleans.
            row["bez_cen"] = checkBox1.Checked ? "true" : "false";
            row["pocet_listu"] = tbPocListu.Text;
            row["datum_cas"] = chbDatum_cas.Checked ? "true" : "false";

            // The table always holds exactly one row, built fresh on every call from the cached
            // fields and the current control state.
            data.Rows.Add(row);

            return data;
        }

        /// <summary>
        /// Always returns true, so this control itself never blocks printing.
        /// </summary>
        public bool PovolTisk()
        {
            return true;
        }

        public string TextChyby
        {
            // Returns a resource key rather than translated text, like the "strneniObj" key passed
            // to StringResource.GetString.
            get { return "strNejsouParametry"; }
        }

        private bool isChecked()
        {
            // True once at least one object in the tree is checked.
            return GetCheckedObjects().Count > 0;
        }

        private void ucStromObjektu1_OnCheckChanged()
        {
        }
    }
}
