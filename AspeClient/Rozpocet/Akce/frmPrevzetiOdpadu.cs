using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using AspeClient.modulAspe;
using Crownwood.Magic.Controls;
using AspeServer.Interface;

namespace AspeClient.Rozpocet.Akce
{
    /// <summary>
    /// Vybírač objektu na kterém byli zkalkulovány ceny odpadů.
    /// </summary>
    public class frmPrevzetiOdpadu : AspeBaseForm
    {
        /// <summary>
        /// Aktuální varianta.
        /// </summary>
        IVarianta var;
        /// <summary>
        /// Značí, zda jsou na studii položky.
        /// </summary>
        bool obbjektNalezen = false;
        /// <summary>
        /// Strom prvků studie - objekty.
        /// </summary>
        DataSet ds_struk_obj;

        /// <summary>
        /// aktuálně vybraný objekt na kterém byli zkalkulovány ceny odpadů.
        /// </summary>
        TreeNode vybranyObjekt;

        /// <summary>
        /// Agregovaný strom se zkalkulovanými cenami odpadů.
        /// </summary>
        DataSet dsCenyOdpadu;

        /// <summary>
        /// Značí, zda již byla provedena prvotní inicializace pohledu stromu d ceníku.
        /// </summary>
        bool stromInicializovan = false;

        /// <summary>
        /// Počet desetinných míst ceníkových cen ze zakázky..
        /// </summary>
        int pocetdes_celk_oc_pr = 2;

        /// <summary>
        /// Paměť pro ceny v položkách ceníku - potřebujeme z důvodu možného zaokrouhlení.
        /// </summary>
        decimal pametCenaOdpadu;

        /// <summary>
        /// Nejvyšší levl stromu cen odpadů.
        /// </summary>
        int maxLevel;

        /// <summary>
        /// Paměť pro řádek stromu, kde se nachází cena vybraného objektu, na kterém byly ceny zkalkulovány.
        /// </summary>
        int pametRadekObjKalk;

        private System.ComponentModel.IContainer components = null;
        private Crownwood.Magic.Controls.WizardControl wizardControl1;
        private Crownwood.Magic.Controls.WizardPage wizardPage1;
        private Crownwood.Magic.Controls.WizardPage wizardPage2;
        private AspeClient.SdileneCtrls.Expander.AspeExpander aspeExpander1;
        private System.Windows.Forms.Panel panel2;
        private AspeClient.SdileneCtrls.Expander.AspeExpander aspeExpander2;
        private System.Windows.Forms.Panel panel1;
        private C1.Win.C1FlexGrid.C1FlexGrid flexStrom;
        private AspeClient.SdileneCtrls.MT.TreeViewCheck treeView1;

        /// <summary>
        /// Konstruktor formuláře - ihned po něm se načtou dostupné objekty.
        /// </summary>
        /// <param name="_var">Aktuální varianta.</param>
        public frmPrevzetiOdpadu(IVarianta _var)
        {
            InitializeComponent();

            this.var = _var;
            this.obbjektNalezen = false;
            
            // Next stays off until a node is checked, either in advance by vytvorStrom or later by
            // the user.
            wizardControl1.NextButton.Enabled = false;

            nactiObjekty();

            // The variant's parent is expected to be the job, which holds the number of decimal
            // places for prices. This value is read after nactiObjekty, so it is available before
            // Next is pressed.
            IZakazka zakazka = ((IPrvek)this.var).Parent as IZakazka;
            this.pocetdes_celk_oc_pr = Convert.ToInt32(zakazka.VratVlastnost("pocet_des_celk_oc_pr"));
        }

        /// <summary>
        /// Zavře formulář.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event data</param>
        private void wizardControl1_CancelClick(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Práce se stromem studie

        /// <summary>
        /// Načte pouze položky objektů z dané výchozí zakázky.
        /// </summary>
        private void nactiObjekty()
        {
            // The query returns the descendants of the variant's root node, joined to their marks
            // and names.
            string prikaz = string.Format("select st.*, r_etapy_var.znacka, r_etapy_var.nazev from r_etapy_var inner join dbo.uf_Nasledniky({0},12) st on (r_etapy_var.kod = st.k_vety) order by r_etapy_var.znacka", var.KodRStrom);
            this.ds_struk_obj = var.ProvedPrikazVracejiciData(prikaz);
            treeView1.Nodes.Clear();
            vytvorStrom(null, ds_struk_obj, var.KodRStrom);
            // The selection is cleared so that no node looks chosen. Choosing is done only through
            // the check boxes.
            treeView1.SelectedNode = null;
        }

        /// <summary>
        /// Rekurzivní metoda na vytvoření stromu studie.
        /// </summary>
        /// <param name="nodeParent">Nadřazený uzel, null pro kořen.</param>
        /// <param name="ds">DataSet se stromem studie.</param>
        /// <param name="kPredch">Klíč předchůdce.</param>
        private void vytvorStrom(TreeNode nodeParent, DataSet ds, int kPredch)
        {
            TreeNodeCollection tnc = treeView1.Nodes;
            if (nodeParent != null)
                tnc = nodeParent.Nodes;

            // Children are picked by k_predch and sorted by znacka, and each child is then
            // recursed into with its own kod.
            foreach (DataRow dr in ds.Tables[0].Select("k_predch = " + kPredch, "znacka ASC"))
            {
                TreeNode node = tnc.Add(string.Format("{0} - {1}", dr["znacka"].ToString().Trim(), dr["nazev"].ToString().Trim()));
                node.Tag = dr;

                // A leaf with the mark "SO 90-90" is checked in advance and enables Next. Only the
                // first one found is used, because obbjektNalezen stops later matches.
                if (!obbjektNalezen && dr["znacka"].ToString().Trim() == "SO 90-90" && ds.Tables[0].Select("k_predch = " + (int)dr["kod"]).Length == 0)
                {
                    wizardControl1.NextButton.Enabled = true;
                    node.Checked = true;
                    this.obbjektNalezen = true;
                    this.vybranyObjekt = node;
                }

                // The recursion ends at rows that no row names as k_predch.
                vytvorStrom(node, ds, (int)dr["kod"]);
            }
            treeView1.ExpandAll();
        }

        /// <summary>
        /// Event máme odchycen pouze kvůli tomu, aby nebylo možné zaškrtnout uzel, který má podřízené uzly.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event data</param>
        private void treeView1_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            // Only leaf nodes can be checked, so the chosen object is always a leaf.
            if (e.Node.Nodes.Count > 0)
                e.Cancel = true;
        }

        /// <summary>
        /// Event máme odchycen kvůli povolení a zakázání tlačítka Další a umožnění jen jednoho 
        /// vybraného objektu.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event data</param>
        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Checked)
            {
                // Unchecking the previous node fires AfterCheck again with Checked false. That
                // clears vybranyObjekt and disables Next, and both are then set back on the next
                // two lines. At most one node stays checked.
                if (this.vybranyObjekt != null)
                    this.vybranyObjekt.Checked = false;
                this.vybranyObjekt = e.Node;
                wizardControl1.NextButton.Enabled = true;
            }
            else
            {
                // Unchecking the current node leaves no object chosen, so Next is turned off.
                this.vybranyObjekt = null;
                wizardControl1.NextButton.Enabled = false;
            }
        }

        #endregion Konec práce stromem studie

        #region Práce se stromem ceníku

        /// <summary>
        /// Event, který se týká kliknutí na tlačítko Další - vyvolaný navigací mezi stránkami 
        /// umístěnými ve WizardControlu.
        /// Při přechodu na další stránku se volá metoda, která načte do zvoleného pohledu stromu 
        /// ceníkových položek z vybraného objektu.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event data</param>
        private void wizardControl1_NextClick(object sender, CancelEventArgs e)
        {
            #region Načtení stromu ceníkových položek

            // Next is enabled only while vybranyObjekt is set, so the Tag cast here relies on
            // that.
            this.dsCenyOdpadu = var.VratCenuOdpadu((int)(((DataRow)vybranyObjekt.Tag)["k_vety"]));

            // When nothing comes back, the grid is not rebuilt and Finish stays disabled.
            if (dsCenyOdpadu != null && dsCenyOdpadu.Tables.Count > 0 && dsCenyOdpadu.Tables[0].Rows.Count > 0)
            {
                // Zaokrouhlení sloupce cena_odpady ve zkopírovaném DS podle nastavení desetinných míst u ceníku
                // v zakázce.
                foreach (DataRow dr in dsCenyOdpadu.Tables[0].Rows)
                {
                    // Type-11 rows and empty prices are left untouched. All other prices are
                    // rounded to the job's number of decimal places before they are shown, so
                    // later sums start from rounded figures.
                    if ((int)dr["k_typ_uzlu"] != 11)
                        if (dr["cena_odpady"] != DBNull.Value)
                            dr["cena_odpady"] = AspeShared.Dodatky.Znacky.Round5(GlobalObj.VratJakoDecimalIDBnull(dr["cena_odpady"]), pocetdes_celk_oc_pr);
                }

                SestavStrom();
                // Povolíme tlačítko dokončit na poslední záložce.
                wizardControl1.EnableFinishButton = WizardControl.Status.Yes;
            }

            #endregion
        }

        /// <summary>
        /// Metoda sestaví na dané stránce WizardControlu (strom cenové nabídky) strom ceníku.
        /// </summary>
        private void SestavStrom()
        {
            flexStrom.Clear();

            // Columns are created only once per form instance. On a later Next, Clear empties the
            // grid, and the column set from the first DataSet is kept and filled by name in
            // NactiRadek.
            if (!this.stromInicializovan)
            {
                this.stromInicializovan = true;
                // Smazat pouze 1 nevyužitý technický sloupec.
                flexStrom.Cols.Remove(flexStrom.Cols.Count - 1);

                int techto = 0;

                foreach (DataColumn dc in dsCenyOdpadu.Tables[0].Columns)
                {
                    // Nový objekt sloupce není potřeba explicitně udávat.
                    flexStrom.Cols.Add();

                    // Zadání jména technického sloupce.
                    flexStrom.Cols[techto].Name = dc.ColumnName;
                    // Zadání datového typu technického sloupce.
                    flexStrom.Cols[techto].DataType = dc.DataType;
                    techto++;
                }

                // Zadám, u kterého konkrétního sloupce (jaký index) se mají vykreslít stromové uzly.
                flexStrom.Tree.Column = 5;
            }

            foreach (C1.Win.C1FlexGrid.Column col in flexStrom.Cols)
            {
                switch (col.Name)
                {
                    case "popis":
                        col.Visible = true;

                        col.Width = 300;
                        col.AllowEditing = false;

                        break;

                    case "cena_odpady":
                        col.Visible = true;

                        col.Width = 200;
                        col.AllowEditing = true;

                        col.Caption = StringResource.GetString("strPrevzetiOdpaduCenyOdpadu");
                        switch (pocetdes_celk_oc_pr)
                        {
                            case 0:
                                col.Format = "### ### ### ##0";
                                break;
                            case 1:
                                col.Format = "### ### ### ##0.0";
                                break;
                            case 2:
                                col.Format = "### ### ### ##0.00";
                                break;
                            case 3:
                                col.Format = "### ### ### ##0.000";
                                break;
                            case 4:
                                col.Format = "### ### ### ##0.0000";
                                break;
                            case 5:
                                col.Format = "### ### ### ##0.00000";
                                break;
                            case 6:
                                col.Format = "### ### ### ##0.000000";
                                break;
                            default:
                                col.Format = "### ### ### ##0.00";
                                break;
                        }

                        break;

                    // Sloupce, kde uživateli nemusíme zobrazovat hodnotu.
                    default:
                        col.Visible = false;
                        break;
                }
            }

            // Vytvoření stylu pro hlavičkové sloupce.
            C1.Win.C1FlexGrid.CellStyle hs = flexStrom.Styles.Add("Head");
            hs.TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
            // Column 6 is styled on the assumption that it is the price column in the DataSet's
            // column order.
            flexStrom.SetCellStyle(0, 6, hs);

            // Připravím si hladinu levlu konkrétního stromu cen odpadů.
            maxLevel = 0;
            for (int i = 0; i < dsCenyOdpadu.Tables[0].Rows.Count; i++)
            {
                // V cyklu zjistím maximum lvl.
                if (maxLevel < Convert.ToInt32(dsCenyOdpadu.Tables[0].Rows[i]["lvl"]))
                    maxLevel = Convert.ToInt32(dsCenyOdpadu.Tables[0].Rows[i]["lvl"]);

                // Vytvořím nový řádek stromu na dané úrovni.
                flexStrom.Rows.InsertNode((i + 1), (Convert.ToInt32(dsCenyOdpadu.Tables[0].Rows[i]["lvl"])));

                // Do grafického stromu nastavíme styl etap objektů.
                C1.Win.C1FlexGrid.CellStyle cs = flexStrom.Styles.Add("Etapa");
                cs.BackColor = AspeColors.Objekt.BackColor;
                flexStrom.SetCellStyle((i + 1), 5, cs);

                // Všechny jiné než kalkulované podkladové řádky musí být sčítací.
                if ((int)dsCenyOdpadu.Tables[0].Rows[i]["k_typ_uzlu"] != 11 && dsCenyOdpadu.Tables[0].Rows[i]["cena_odpady"] != DBNull.Value &&
                    (int)dsCenyOdpadu.Tables[0].Rows[i]["k_vety"] != ((int)((DataRow)vybranyObjekt.Tag)["k_vety"]))
                {
                    C1.Win.C1FlexGrid.CellStyle csq = flexStrom.Styles.Add("Edit");
                    csq.BackColor = System.Drawing.Color.FromArgb(253, 236, 170);
                    switch (pocetdes_celk_oc_pr)
                    {
                        case 0:
                            csq.Format = "### ### ### ##0";
                            break;
                        case 1:
                            csq.Format = "### ### ### ##0.0";
                            break;
                        case 2:
                            csq.Format = "### ### ### ##0.00";
                            break;
                        case 3:
                            csq.Format = "### ### ### ##0.000";
                            break;
                        case 4:
                            csq.Format = "### ### ### ##0.0000";
                            break;
                        case 5:
                            csq.Format = "### ### ### ##0.00000";
                            break;
                        case 6:
                            csq.Format = "### ### ### ##0.000000";
                            break;
                        default:
                            csq.Format = "### ### ### ##0.00";
                            break;
                    }
                    csq.DataType = typeof(decimal);

                    flexStrom.SetCellStyle((i + 1), 6, csq);
                }

                // Kalkulované ceny odpadů v grafickém gridu reprezentující skutečný objekt, z kterého ceny odpadů přebíráme.
                if ((int)dsCenyOdpadu.Tables[0].Rows[i]["k_typ_uzlu"] != 11 && dsCenyOdpadu.Tables[0].Rows[i]["cena_odpady"] != DBNull.Value &&
                    (int)dsCenyOdpadu.Tables[0].Rows[i]["k_vety"] == ((int)((DataRow)vybranyObjekt.Tag)["k_vety"]))
                {
                    pametRadekObjKalk = i;
                    C1.Win.C1FlexGrid.CellStyle kc = flexStrom.Styles.Add("KalkObj");
                    kc.TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.RightCenter;

                    switch (pocetdes_celk_oc_pr)
                    {
                        case 0:
                            kc.Format = "### ### ### ##0";
                            break;
                        case 1:
                            kc.Format = "### ### ### ##0.0";
                            break;
                        case 2:
                            kc.Format = "### ### ### ##0.00";
                            break;
                        case 3:
                            kc.Format = "### ### ### ##0.000";
                            break;
                        case 4:
                            kc.Format = "### ### ### ##0.0000";
                            break;
                        case 5:
                            kc.Format = "### ### ### ##0.00000";
                            break;
                        case 6:
                            kc.Format = "### ### ### ##0.000000";
                            break;
                        default:
                            kc.Format = "### ### ### ##0.00";
                            break;
                    }
                    kc.DataType = typeof(decimal);

                    flexStrom.SetCellStyle((i + 1), 6, kc);
                }

                // Naplnění jednoho konkrétního řádku stromu.
                NactiRadek((i + 1), dsCenyOdpadu.Tables[0].Rows[i]);
            }

            // Nakonec odstraním ještě zbytečné řádky.
            flexStrom.Rows.RemoveRange((dsCenyOdpadu.Tables[0].Rows.Count + 1), (flexStrom.Rows.Count - (dsCenyOdpadu.Tables[0].Rows.Count + 1)));
        }

        /// <summary>
        /// Metoda naplní jeden konkrétní řádek vybraného stromu ceníku.
        /// </summary>
        /// <param name="i">Index zaplňovaného řádku v grafické tabulce ceníku.</param>
        /// <param name="dr">Daný řádek z tabulky v agregovaném ceníku, ze kterého budou čerpána data.</param>
        private void NactiRadek(int i, DataRow dr)
        {
            int i2 = i;
            foreach (C1.Win.C1FlexGrid.Column col in flexStrom.Cols)
            {
                // Every grid column must exist in the DataSet row, or the indexer throws.
                flexStrom[i2, col.Name] = dr[col.Name];
            }
        }

        /// <summary>
        /// Event odchycen kvůli povolení/zakázání editace sloupce ceny u určitého řádku (aktuální řádek).
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event data</param>
        private void flexStrom_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // Podmínky pro povolení/zakázání.
            if (Convert.ToInt32(flexStrom[e.Row, "k_typ_uzlu"]) == 11 || flexStrom[e.Row, "cena_odpady"] == null ||
                Convert.ToInt32(flexStrom[e.Row, "k_vety"]) == ((int)((DataRow)vybranyObjekt.Tag)["k_vety"]))
            {
                e.Cancel = true;
            }
            else if (flexStrom[e.Row, "cena_odpady"] != null)
            {
                // The value before the edit is kept here. AfterEdit needs it to shift the totals
                // by the difference and not by the whole new value.
                pametCenaOdpadu = GlobalObj.VratJakoDecimalIDBnull(flexStrom[e.Row, "cena_odpady"]);
            }
        }

        /// <summary>
        /// Event odchycen kvůli přepočítání změn na tabulkách grafického stromu, agregovaného DataSetu stromu cen odpadů.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event data</param>
        private void flexStrom_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // Typ musí být decimal, základ celého výpočtu.
            decimal nCenaRadek = 0;
            decimal nCenaKalkulovana = 0;

            // 1. řádek stromu ceníku: nutno přičíst nově zadanou hodnotu a odečíst hodnotu původní v poli.
            nCenaRadek = GlobalObj.VratJakoDecimalIDBnull(flexStrom[1, "cena_odpady"]);
            // When the first row itself was edited, the grid already holds the new value there.
            if (e.Row == 1)
                nCenaRadek = pametCenaOdpadu;

            // Zkalkulovaná cena právě upraveného/aktuálního pole.
            nCenaKalkulovana = GlobalObj.VratJakoDecimalIDBnull(flexStrom[e.Row, "cena_odpady"]);

            // Tyto dvě hodnoty, které potřebujeme uchovat ještě zaokrouhlíme (podle nastavení desetinných míst u ceníku).
            nCenaRadek = AspeShared.Dodatky.Znacky.Round5(nCenaRadek, pocetdes_celk_oc_pr);
            // Both values are rounded to the job's decimal places before they are stored. The
            // total and the edited cell then carry no more precision than the column format shows.
            nCenaKalkulovana = AspeShared.Dodatky.Znacky.Round5(nCenaKalkulovana, pocetdes_celk_oc_pr);

            // Uložení nových parametrů každého segmentu stromu.
            // a. hodnota prvního řádku stromu cen odpadů:
            this.flexStrom[1, "cena_odpady"] = (nCenaRadek - pametCenaOdpadu) + nCenaKalkulovana;

            // b. hodnota kalkulovaného řádku stromu ceníku - musím vynásobit -1.
            this.flexStrom[pametRadekObjKalk + 1, "cena_odpady"] = ((nCenaRadek - pametCenaOdpadu) + nCenaKalkulovana) * (-1);

            // c. původně zadaný řádek stromu ceníku - již s novou zadanou hodnotou.
            this.flexStrom[e.Row, "cena_odpady"] = nCenaKalkulovana;

            // Zaznam do prislusneho DataSetu.
            this.dsCenyOdpadu.Tables[0].Rows[(e.Row - 1)]["cena_odpady"] = nCenaKalkulovana;
            // DataSet row 0 is the source of grid row 1, so the overall total is written there
            // too.
            this.dsCenyOdpadu.Tables[0].Rows[0]["cena_odpady"] = ((nCenaRadek - pametCenaOdpadu) + nCenaKalkulovana);
            this.dsCenyOdpadu.Tables[0].Rows[pametRadekObjKalk]["cena_odpady"] = ((nCenaRadek - pametCenaOdpadu) + nCenaKalkulovana) * (-1);
        }

        #endregion Konec práce stromem ceníku

        /// <summary>
        /// Event vyvolaný kliknutím na tlačítko Dokončit ve WizardControlu.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">Event data.</param>
        private void wizardControl1_FinishClick(object sender, EventArgs e)
        {
            decimal nCenaOdpadu = 0;

            // Levels are walked from the deepest parent level up to level 1. Each parent is summed
            // only after its children have been refreshed, so the totals carry up the tree in one
            // pass. Level maxLevel has no children to sum, and its entered prices must stay as
            // they are. The loop stops before level 0, so nothing at level 0 is recomputed here.
            for (int j = (this.maxLevel - 1); j > 0; j--) // Provádět výpočet až do hodnoty maxLevel nelze, protože by se nám
            //přepsaly ceny odpadů na posledním levlu.
            {
                // Nutnost filtrovat
                DataRow[] rowsCenaOdpadu = this.dsCenyOdpadu.Tables[0].Select("lvl = " + (j));
                foreach (DataRow drC in rowsCenaOdpadu)
                {
                    // Children are found by k_predch equal to the parent's kod.
                    DataRow[] rowsCenaOdpaduFilter = this.dsCenyOdpadu.Tables[0].Select("k_predch = " + drC["kod"]);
                    // Rows without children are skipped, so leaf prices entered by the user are
                    // never overwritten by a zero sum. For example, a parent with children of 100
                    // and 50 becomes 150.
                    if (rowsCenaOdpaduFilter.Length != 0) // Výpočet probíhá jen pro cené odpady z nadřazených
                    {
                        // etap - nesmí se přebít poslední odpady (list level)
                        decimal nCenaOdpadyHierarchieKalkulace = 0;
                        foreach (DataRow dr in rowsCenaOdpaduFilter)
                        {
                            // A DBNull child price is read through VratJakoDecimalIDBnull and then
                            // added to the sum.
                            nCenaOdpadu = GlobalObj.VratJakoDecimalIDBnull(dr["cena_odpady"]);
                            nCenaOdpadyHierarchieKalkulace += nCenaOdpadu;
                        }

                        // Aktualizace celkové agregované hodnoty cen odpadů v aktuálním levlu.
                        drC["cena_odpady"] = nCenaOdpadyHierarchieKalkulace;
                    }
                }
            }

            // Saving happens only after the roll-up, so stored parent rows match their children.
            this.var.UlozCenyOdpadu(this.dsCenyOdpadu);

            // Info o provedení akce.
            MessageBox.Show(StringResource.GetString("strPrevzetiOdpaduCenyPreneseny"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            Close();
        }

        /// <summary>
        /// Event odchycen - na první stránce pole, kdy přecházíme zpět, nevím, jestli nejde schovat 
        /// tlačitko dokončit jinak, protože designer vždy po každém přepsání pomocí this jej vždy znovu zpřístupní.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event data</param>
        private void wizardControl1_BackClick(object sender, CancelEventArgs e)
        {
            // Going back from the price page turns off Finish. NextClick turns it on again after a
            // successful load.
            wizardControl1.EnableFinishButton = WizardControl.Status.No;
        }

        /// <summary>
        /// Event odchycen kvůli zrušení výběru uzlu v TreeView stromu, aby se žádná položka nezobrazovala jako vybraná.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event data</param>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Every selection is cleared at once, so a selected node never looks like the checked
            // one.
            treeView1.SelectedNode = null;
        }

        /// <summary>
        /// Uvolnění použitých prostředků.
        /// </summary>
        /// <param name="disposing">true, pokud se mají uvolnit spravované prostředky.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPrevzetiOdpadu));
            this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
            this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
            this.aspeExpander1 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.panel2 = new System.Windows.Forms.Panel();
            this.treeView1 = new AspeClient.SdileneCtrls.MT.TreeViewCheck();
            this.wizardPage2 = new Crownwood.Magic.Controls.WizardPage();
            this.aspeExpander2 = new AspeClient.SdileneCtrls.Expander.AspeExpander();
            this.panel1 = new System.Windows.Forms.Panel();
            this.flexStrom = new C1.Win.C1FlexGrid.C1FlexGrid();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.wizardPage1.SuspendLayout();
            this.aspeExpander1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.wizardPage2.SuspendLayout();
            this.aspeExpander2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flexStrom)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            this.wizardControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wizardControl1.ButtonBackText = "< Zpět";
            this.wizardControl1.ButtonCancelText = "Zavřít";
            this.wizardControl1.ButtonFinishText = "Dokončit";
            this.wizardControl1.ButtonNextText = "Další >";
            this.wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
            this.wizardControl1.Location = new System.Drawing.Point(0, -78);
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Picture = AspeClient.Rozpocet.Properties.Resources.aspe_logo_66x66_1;
            this.wizardControl1.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.wizardControl1, false);
            this.wizardControl1.Size = new System.Drawing.Size(600, 585);
            this.wizardControl1.TabIndex = 4;
            this.wizardControl1.Title = "";
            this.toolTip.SetToolTipTitle(this.wizardControl1, "");
            this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage1,
            this.wizardPage2});
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.NextClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_NextClick);
            this.wizardControl1.BackClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_BackClick);
            // 
            // wizardPage1
            // 
            this.wizardPage1.CaptionTitle = "Objekty";
            this.wizardPage1.Controls.Add(this.aspeExpander1);
            this.wizardPage1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.wizardPage1.FullPage = false;
            this.wizardPage1.Location = new System.Drawing.Point(0, 0);
            this.wizardPage1.Name = "wizardPage1";
            this.helpProvider.SetShowHelp(this.wizardPage1, false);
            this.wizardPage1.Size = new System.Drawing.Size(600, 456);
            this.wizardPage1.SubTitle = "";
            this.wizardPage1.TabIndex = 5;
            this.wizardPage1.Title = "Objekty";
            this.toolTip.SetToolTipTitle(this.wizardPage1, "");
            // 
            // aspeExpander1
            // 
            this.aspeExpander1.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("aspeExpander1.ActionIcon")));
            this.aspeExpander1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.aspeExpander1.Controls.Add(this.panel2);
            this.aspeExpander1.EnableExpand = false;
            this.aspeExpander1.ExpandedHeight = 432;
            this.aspeExpander1.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("aspeExpander1.ExpandIcon")));
            this.aspeExpander1.HeaderText = "Vyberte objekt, na kterém jsou zkalkulované ceny odpadů";
            this.aspeExpander1.Location = new System.Drawing.Point(12, 12);
            this.aspeExpander1.Margin = new System.Windows.Forms.Padding(0);
            this.aspeExpander1.Name = "aspeExpander1";
            this.aspeExpander1.Padding = new System.Windows.Forms.Padding(1, 24, 1, 1);
            this.helpProvider.SetShowHelp(this.aspeExpander1, true);
            this.aspeExpander1.Size = new System.Drawing.Size(574, 432);
            this.aspeExpander1.TabIndex = 5;
            this.toolTip.SetToolTipTitle(this.aspeExpander1, "");
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.treeView1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(1, 24);
            this.panel2.Name = "panel2";
            this.helpProvider.SetShowHelp(this.panel2, true);
            this.panel2.Size = new System.Drawing.Size(572, 407);
            this.panel2.TabIndex = 0;
            this.toolTip.SetToolTipTitle(this.panel2, "");
            // 
            // treeView1
            // 
            this.treeView1.CheckBoxes = true;
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.Indent = 19;
            this.treeView1.ItemHeight = 16;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.helpProvider.SetShowHelp(this.treeView1, false);
            this.treeView1.Size = new System.Drawing.Size(572, 407);
            this.treeView1.TabIndex = 1;
            this.toolTip.SetToolTipTitle(this.treeView1, "");
            this.treeView1.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeCheck);
            this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // wizardPage2
            // 
            this.wizardPage2.CaptionTitle = "Seznam položek rozpočtu vybraných ke schválení";
            this.wizardPage2.Controls.Add(this.aspeExpander2);
            this.wizardPage2.FullPage = false;
            this.wizardPage2.Location = new System.Drawing.Point(0, 0);
            this.wizardPage2.Name = "wizardPage2";
            this.wizardPage2.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage2, true);
            this.wizardPage2.Size = new System.Drawing.Size(600, 456);
            this.wizardPage2.SubTitle = "Zkontrolujte vybrané položky, případně je vytiskněte a tlačítkem \"Schválit\" dokončete akci";
            this.wizardPage2.TabIndex = 6;
            this.wizardPage2.Title = "Seznam položek rozpočtu vybraných ke schválení";
            this.toolTip.SetToolTipTitle(this.wizardPage2, "");
            // 
            // aspeExpander2
            // 
            this.aspeExpander2.ActionIcon = ((System.Drawing.Bitmap)(resources.GetObject("aspeExpander2.ActionIcon")));
            this.aspeExpander2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.aspeExpander2.Controls.Add(this.panel1);
            this.aspeExpander2.EnableExpand = false;
            this.aspeExpander2.ExpandedHeight = 432;
            this.aspeExpander2.ExpandIcon = ((System.Drawing.Bitmap)(resources.GetObject("aspeExpander2.ExpandIcon")));
            this.aspeExpander2.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.aspeExpander2.HeaderText = "Rozpis zkalkulovaných cen za odpady";
            this.aspeExpander2.Location = new System.Drawing.Point(13, 12);
            this.aspeExpander2.Margin = new System.Windows.Forms.Padding(0);
            this.aspeExpander2.Name = "aspeExpander2";
            this.aspeExpander2.Padding = new System.Windows.Forms.Padding(1, 24, 1, 1);
            this.helpProvider.SetShowHelp(this.aspeExpander2, true);
            this.aspeExpander2.Size = new System.Drawing.Size(574, 432);
            this.aspeExpander2.TabIndex = 6;
            this.toolTip.SetToolTipTitle(this.aspeExpander2, "");
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.flexStrom);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(1, 24);
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, true);
            this.panel1.Size = new System.Drawing.Size(572, 407);
            this.panel1.TabIndex = 0;
            this.toolTip.SetToolTipTitle(this.panel1, "");
            // 
            // flexStrom
            // 
            this.flexStrom.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.flexStrom.AutoResize = false;
            this.flexStrom.AutoSearch = C1.Win.C1FlexGrid.AutoSearchEnum.FromTop;
            this.flexStrom.BackColor = System.Drawing.SystemColors.Window;
            this.flexStrom.ColumnInfo = "1,1,0,0,0,100,Columns:";
            this.flexStrom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flexStrom.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
            this.flexStrom.Location = new System.Drawing.Point(0, 0);
            this.flexStrom.Name = "flexStrom";
            this.flexStrom.Rows.Count = 1;
            this.flexStrom.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.RowRange;
            this.helpProvider.SetShowHelp(this.flexStrom, false);
            this.flexStrom.ShowSort = false;
            this.flexStrom.Size = new System.Drawing.Size(572, 407);
            this.flexStrom.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("flexStrom.Styles"));
            this.flexStrom.TabIndex = 1;
            this.toolTip.SetToolTipTitle(this.flexStrom, "");
            this.flexStrom.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.flexStrom_BeforeEdit);
            this.flexStrom.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.flexStrom_AfterEdit);
            // 
            // frmPrevzetiOdpadu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 507);
            this.Controls.Add(this.wizardControl1);
            this.Name = "frmPrevzetiOdpadu";
            this.helpProvider.SetShowHelp(this, false);
            this.Text = "Převzetí odpadů";
            this.toolTip.SetToolTipTitle(this, "");
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.wizardPage1.ResumeLayout(false);
            this.aspeExpander1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.wizardPage2.ResumeLayout(false);
            this.aspeExpander2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flexStrom)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
