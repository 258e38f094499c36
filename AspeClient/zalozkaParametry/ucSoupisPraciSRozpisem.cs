/*
 * Collects print options for a bill of works, plus a grouping of the fetched SR types, and hands
 * them over as a one-row parameter table. The constructor builds an addenda grid and a square
 * SR-type matrix bound to c1FlexGrid1, then reads the variant's vyssi_agregace flag to lock out
 * the third sort option. Event handlers keep the check boxes, radio buttons and matrix cells
 * consistent while the user edits. PovolTisk and DejParametry both prune all-false rows from the
 * shared dtSR, so the grid loses those rows as well.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.SdileneCtrls;
using AspeClient.ZalozkaVolitelne;
using C1.Win.C1FlexGrid;
using AspeClient.zalozkaParametry;
using System.Data;
using AspeServer.Interface;

namespace AspeClient.zalozkaParametry
{
    public partial class ucSoupisPraciSRozpisem : UserControl, IParametrySestavy
    {
        /// <summary>
        /// Grid data source: column 0 names a row, and each further bool column is one fetched SR
        /// type. A true cell puts that type into that row's group.
        /// </summary>
        DataTable dtSR = new DataTable();
        /// <summary>
        /// Unaltered copy of the fetched c_sr_typy rows. It is passed on as the c_sr_typy
        /// parameter.
        /// </summary>
        DataTable dtSRorig = new DataTable();
        bool VyssiAgregace;
        IPrvek prvek;
        public ucSoupisPraciSRozpisem(IPrvek prvek)
        {
            this.prvek = prvek;

            InitializeComponent();
            // At design time there is no element to query, so all data loading is skipped.
            if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                MyInit(prvek);
                IPrvek prv=prvek;
                // vyssi_agregace is read from the ancestor variant. A null or non-bool value
                // counts as false.
                while (prv.TypPrvku!=AspeSdilene.Enums.TYP_UZLU.tuVarianta)
                {
                    prv=prv.Parent;
                }
                object o = ((IVarianta)prv).VratVlastnost("vyssi_agregace");
                VyssiAgregace = o is bool && (bool)o;
                // With the flag set, sort option 3 (radioButton8) is moved to option 2 and
                // disabled. radioButton8_CheckedChanged keeps it off.
                if (VyssiAgregace)
                {
                    if (radioButton8.Checked)
                        radioButton7.Checked=true;
                    radioButton8.Enabled=false;
                }
            }
            
        }

        /// <summary>
        /// Places the sort panel and the currency box on a new Volitelne control at fixed points,
        /// and moves its label1 and comboBox1 beside them.
        /// </summary>
        public Control GetOptionalTab()
        {
            Volitelne volitelne = new Volitelne();
            volitelne.pridejControl(asPanelTrideni, new Point(16, 16));
            volitelne.pridejControl(checkBoxMena, new Point(220, 61));
            volitelne.label1.Location = new Point(220, 16);
            volitelne.comboBox1.Location = new Point(220, 33);
            return volitelne;
        }

        public IPrvek VratPrvek
        {
            get { return this.prvek; }
        }

        private void MyInit(IPrvek prvek)
        {
            gridDod=new ucObecnyGridDodatky(prvek);

            Control macek = gridDod;
            panel1.Controls.Clear();
            if (macek != null)
            {
                panel1.Controls.Add(macek);
                macek.Location = new System.Drawing.Point(0, 0);
                macek.Dock = System.Windows.Forms.DockStyle.Fill;
            }
            // The addenda grid starts disabled. Only checking checkBoxDodatky turns it on.
            gridDod.Enablovani(false);

            // The table is filled before binding so the grid gets its columns. InitGrid runs after
            // binding because it indexes those columns.
            VytvorTabulku(prvek);
            c1FlexGrid1.DataSource = dtSR;

            InitGrid();

            // This fires checkBoxMena_CheckedChanged, so checkBoxNaklCena starts unchecked and
            // disabled.
            this.checkBoxMena.Checked = true;
        }


        private void VytvorTabulku(IPrvek prvek)
        {
            // prvek2 keeps the original element for KodRStrom, while prvek is walked up to the
            // variant that runs the query.
            IPrvek prvek2=prvek;
            
            while(prvek.TypPrvku != AspeSdilene.Enums.TYP_UZLU.tuVarianta)
                prvek = prvek.Parent;

            // Limits the types to those referenced by r_polozky rows whose kod appears among
            // k_vety of uf_nasledniky for this element's tree code.
            string rstrom_kody = string.Format("kod = any (select k_typ_sr from r_polozky where r_polozky.kod = any (select k_vety from uf_nasledniky({0},{1})))", ((IEtapa)prvek2).KodRStrom, 15);

            DataSet ds = ((IVarianta)prvek).VratVlastnostiZTabulky("c_sr_typy", new string[] { "*" }, rstrom_kody);
            dtSRorig=ds.Tables[0].Copy();
            int lenDs = ds.Tables[0].Rows.Count;
            
            dtSR.Columns.Add("Název sloupce / Pol. SR", typeof(string));
            foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
            {
                // Two types with the same trimmed znacka would make Columns.Add throw a
                // DuplicateNameException.
                dtSR.Columns.Add(dr["znacka"].ToString().Trim(), typeof(bool));
            }
            // Builds an identity matrix. For types A, B, C the rows are A=[T,F,F], B=[F,T,F] and
            // C=[F,F,T], so each type starts in its own group.
            for (int i = 0; i < lenDs; i++)
            {
                DataRow drAdd = dtSR.NewRow();
                drAdd[0] = dtSR.Columns[i + 1].Caption;
                for (int j = 0; j < lenDs; j++)
                {
                    drAdd[j + 1] = false;
                }
                drAdd[i+1] = true;
                dtSR.Rows.Add(drAdd);
            }
        }

        private void InitGrid()
        {
            // Grid column 0 is the fixed header column, and Cols[1] is the name column. That
            // column is highlighted and frozen so it stays visible while scrolling across the type
            // columns.
            this.c1FlexGrid1.Cols[0].Visible = false;

            this.c1FlexGrid1.Cols[1].Style.BackColor = System.Drawing.Color.LemonChiffon;
            this.c1FlexGrid1.Cols.Frozen = 1;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region IParametrySestavy Members

        public DataTable DejParametry()
        {
            return NaplnTabulku();
        }

        private DataTable NaplnTabulku()
        {
            DataTable dt = new DataTable("Parametry")
            {
                Columns = {
                    {"TisknoutCeny",typeof(string)},
                    {"Trideni",typeof(string)},
                    {"TiskMena",typeof(string)},
                    {"TiskPKV",typeof(string)},
                    {"TiskNaklCena",typeof(string)},
                    {"TiskSDodatky",typeof(string)},
                    {"TiskSVykazem",typeof(string)},
                    {"TiskVyberDodatku",typeof(string)},
                    {"chci_dodatky",typeof(int[])},
                    {"SloupceSR",typeof(DataTable)},
                    {"c_sr_typy",typeof(DataTable)},
                }
            };
            DataRow dr = dt.NewRow();
            
            #region Trideni
            // Sort code: radioButton6 gives "1", radioButton7 gives "2", anything else
            // (radioButton8) gives "3".
            if (this.radioButton6.Checked)
            {
                dr["Trideni"] = "1";
            }
            else if (this.radioButton7.Checked)
            {
                dr["Trideni"] = "2";
            }
            else
            {
                dr["Trideni"] = "3";
            }
            #endregion

            #region chci_dodatky
            dr["chci_dodatky"] = gridDod.DejParametry().Rows[0]["chci_dodatky"];
            #endregion

            #region TisknoutCeny
            dr["TisknoutCeny"] = this.radioButton1.Checked ? "true" : "false";
            #endregion

            #region TiskMena
            dr["TiskMena"] = this.checkBoxMena.Checked ? "true" : "false";
            #endregion

            #region TiskPKV
            dr["TiskPKV"] = this.checkBoxPKV.Checked ? "true" : "false";
            #endregion

            #region TiskNaklCena
            dr["TiskNaklCena"] = this.checkBoxNaklCena.Checked ? "true" : "false";
            #endregion

            #region TiskSDodatky
            // Inverted: "true" unless radioButton9 is chosen.
            dr["TiskSDodatky"] = this.radioButton9.Checked ? "false" : "true";
            #endregion

            #region TiskSVykazem

            dr["TiskSVykazem"] = this.checkBoxVykaz.Checked ? "true" : "false";
            #endregion

            #region TiskVyberDodatku

            dr["TiskVyberDodatku"] = this.checkBoxDodatky.Checked ? "true" : "false";
            #endregion

            #region SloupceSR
            // dtSR is stored by reference, not copied. Rows pruned here disappear from the grid,
            // and later grid edits show up in the returned table.
            MinimalizujTabulkuSR(false);
            dtSRorig.TableName = "c_sr_typy";
            dtSR.TableName = "roztridene_sr";
            dr["SloupceSR"] = dtSR;
            #endregion

            #region c_sr_typy
            dr["c_sr_typy"] = dtSRorig;
            #endregion

            dt.Rows.Add(dr);
            return dt;
        }

        /// <summary>
        /// Drops rows whose type cells are all false and returns the remaining row count. If no
        /// cell at all is true, nothing is removed and 0 is returned.
        /// </summary>
        private int MinimalizujTabulkuSR(bool kontrola)
        {
            // Commits pending grid edits so the loops read current values.
            this.dtSR.AcceptChanges();
            bool neprovadej=false;
            for (int i = 0; i < this.dtSR.Rows.Count; i++)
			{
                for (int j = 1; j < this.dtSR.Columns.Count; j++)
                {
                    if((bool)this.dtSR.Rows[i][j]==true)
                    {
                        neprovadej=true;
                        break;
                    }
                }
                if(neprovadej) break;
            }
            if(!neprovadej)     return 0;
            bool delete=false;
            for (int i = 0; i < this.dtSR.Rows.Count; i++)
            {
                for (int j = 1; j < dtSR.Columns.Count; j++)
                {
                    if((bool)this.dtSR.Rows[i][j]==true)
                    {
                        delete=false;
                        break;
                    }
                    else
                    {
                        delete=true;
                        continue;
                    }

                }
                if (delete)
                {
                    // AcceptChanges removes the deleted row physically, so i-- rechecks the row
                    // that shifted into slot i. With rows A=[T,T] and B=[F,F], B is removed and 1
                    // is returned.
                    this.dtSR.Rows[i].Delete();
                    this.dtSR.AcceptChanges();
                    i--;
                }
            }
            return this.dtSR.Rows.Count;
            
        }

        /// <summary>
        /// Returns false when the matrix has no rows or no true cell. Otherwise it allows printing,
        /// and all-false rows are pruned as a side effect.
        /// </summary>
        public bool PovolTisk()
        {
            if (this.MinimalizujTabulkuSR(true)<1) 
                return false;
            
            return true;
        }

        public string TextChyby
        {
            
            // Returns the same constant key in every state.
            get { return "strNejsouVybranyZadnePolozkySR"; }
        }

        #endregion

        /// <summary>
        /// Ticking enables the addenda grid and selects every entry. Unticking disables it and
        /// clears every selection.
        /// </summary>
        private void checkBoxDodatky_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxDodatky.Checked)
            {
                gridDod.Enablovani(true);
                gridDod.OznacitVse();
            }
            else
            {
                gridDod.Enablovani(false);
                gridDod.OdznacitVse();
            }
        }

        /// <summary>
        /// Currency and cost price are exclusive: checking one clears and disables the other.
        /// Clearing this box fires checkBoxNaklCena_CheckedChanged, which re-enables checkBoxMena.
        /// </summary>
        private void checkBoxMena_CheckedChanged(object sender, EventArgs e)
        {
            this.checkBoxNaklCena.Enabled = !this.checkBoxMena.Checked;
            if (this.checkBoxMena.Checked)
                this.checkBoxNaklCena.Checked = false;
        }

        private void checkBoxNaklCena_CheckedChanged(object sender, EventArgs e)
        {
            this.checkBoxMena.Enabled = !this.checkBoxNaklCena.Checked;
            if (this.checkBoxNaklCena.Checked)
                this.checkBoxMena.Checked = false;
        }

        /// <summary>
        /// Choosing radioButton9 clears checkBoxDodatky, which through its own handler deselects
        /// all addenda. The grid is then disabled.
        /// </summary>
        private void radioButton10_CheckedChanged(object sender, EventArgs e)
        {
            this.checkBoxDodatky.Enabled = this.radioButton10.Checked;
            if (!this.radioButton10.Checked)
            {
                this.checkBoxDodatky.Checked = false;
                gridDod.Enablovani(false);
            }
            else
            {
                if (this.checkBoxDodatky.Checked)
                    gridDod.Enablovani(true);
            }
        }

        /// <summary>
        /// Keeps each type column true in at most one row, starting at row 1 below the header.
        /// Example: ticking B in row A clears B in row B. Row B then becomes all false and is
        /// pruned later.
        /// </summary>
        private void c1FlexGrid1_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            if (this.c1FlexGrid1.GetData(e.Row, e.Col) is bool && (bool)this.c1FlexGrid1.GetData(e.Row, e.Col))
            {
                for (int i = 1; i < c1FlexGrid1.Rows.Count; i++)
                {
                    if (i != e.Row)
                    {
                        this.c1FlexGrid1.SetData(i, e.Col, false);
                    }
                }
            }
        }

        /// <summary>
        /// Under higher aggregation, any change to radioButton8 forces radioButton7 back on, so
        /// option 3 never stays selected.
        /// </summary>
        private void radioButton8_CheckedChanged(object sender, EventArgs e)
        {
            if (VyssiAgregace)
                radioButton7.Checked = true;
        }
    }
}
