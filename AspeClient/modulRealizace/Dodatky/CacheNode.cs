using System;
using System.Windows.Forms;
using System.Data;
using System.Collections;
using AspeServer.Interface;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeClient.modulRealizace.Controls;


namespace AspeClient.modulRealizace.Dodatky
{
    /// <summary>
    /// pomocna trida pro uchovani a tvorbu uzlu stromu pro stavby
    /// </summary>
    public class CacheNode
    {
        private System.Windows.Forms.TreeNode[] nodes;
        private int kodDod;

        /// <summary>
        /// konstruktor
        /// </summary>
        /// <param name="_kodDod">kod dodatku, ke kteremu je TreeNode[] vazan</param>
        [Modify("AB", "15.7.2005", TypUpravy.Nova)]
        public CacheNode(int _kodDod)
        {
            // Ties every cache lookup made by this instance to one amendment.
            kodDod = _kodDod;
        }


        /// <summary>
        /// vrati pole uzlu, ktere je vytvoreno nad nactenym dataSetem s naslednymi polozkami
        /// </summary>
        /// <param name="ukazPrazdnePR">default: false.
        ///     Pokud je true, zarazi se i PR, ktare nemaji zadne dodatky. Pokud je false, 
        ///     nezarazuji se PR bez TD</param>
        /// <param name="pouzeNove">zobrazovany uzel stromu musi byt (musel by byt) zalozen dodatkem</param>
        /// <returns>vrati pole uzlu, ktere je obsahuje dodatky</returns>
        public TreeNode[] VratUzleNasledniku(bool ukazPrazdnePR, bool pouzeNove)
        {
            // Callers get an empty array, never null, even before the subtree exists.
            TreeNode[] result = new TreeNode[0];
            Znacka znacka;
            ArrayList pole = new ArrayList();
            bool bylDodatek, byloZalozeno;

            if (nodes != null)
            {
                foreach (TreeNode uzelPrednastaven in nodes)
                {
                    // Slots left null during building are skipped here.
                    if (uzelPrednastaven != null && uzelPrednastaven.Tag != null)
                    {
                        if ((znacka = (Znacka)uzelPrednastaven.Tag) != null)
                        {
                            // The lookup is keyed by type, code and this instance's amendment
                            // code. When it finds nothing, the node keeps its color and is left
                            // out.
                            DataRow data = StromDodatky.VyhledejDataVCache((int)znacka._Typ, znacka._Kod, new object[] { kodDod });

                            // nastaveni barvy
                            if (data != null)
                                uzelPrednastaven.ForeColor = StromDodatky.ObarvovaniUzlu(data);

                            // With ukazPrazdnePR true, every node with cached data is kept.
                            // Otherwise the row must have a true "dodatkovano" column. Nodes
                            // without data are never kept.
                            if (data != null && ((!ukazPrazdnePR && data.Table.Columns.Contains("dodatkovano") && Convert.ToBoolean(data["dodatkovano"])) || ukazPrazdnePR))
                            {
                                // jestli uz se nekdy tato znacka editovala, a v jake dodatek se zakladala
                                byloZalozeno = Convert.ToBoolean(data["zalozenoDodatkem"]);
                                bylDodatek = Convert.ToBoolean(data["dodatkovano"]);

                                // Net effect: with pouzeNove set, only items amended but not
                                // created by an amendment are dropped.
                                if (byloZalozeno)
                                {
                                    if (pouzeNove)
                                        pole.Add(uzelPrednastaven);
                                    else
                                        pole.Add(uzelPrednastaven);
                                }
                                else if (bylDodatek)
                                {
                                    if (!pouzeNove)
                                        pole.Add(uzelPrednastaven);
                                }
                                else // nikdy se neupravovalo
                                    pole.Add(uzelPrednastaven);
                            }
                        }
                    }
                }

                result = (TreeNode[])pole.ToArray(typeof(TreeNode));
            }

            return result;
        }

        /// <summary>
        /// vychod je vytvoreni uzlu odpovidajici potomkum zadaneho predka. Predek a jeho podstrom se podle dat ulozi do cache
        /// </summary>
        /// <param name="dsNaslednici">dataSet obsahujici data naslednych uzlu</param>
        /// <param name="var">aktualni varianta, pro kterou se podstrom tvori</param>
        /// <param name="ukazPrazdnePR">default: false.
        ///     Pokud je true, zarazi se i PR, ktare nemaji zadne dodatky. Pokud je false, 
        ///     nezarazuji se PR bez TD</param>
        /// <param name="TridimeCislo">Zda se ma na zacatku podstromu pridat 3. cislo u PS</param>
        /// <returns>vrati pole uzlu podstromu</returns>
        public TreeNode[] VytvorPodstrom(DataSet dsNaslednici, IVarianta var, bool ukazPrazdnePR, bool TridimeCislo)
        {
            TreeNode predek = null;
            Znacka znacka;
            TreeNode[] result = new TreeNode[0];
            TreeNode uzel;

            // The subtree is built only once per instance; on later calls nodes is already set and
            // an empty array is returned, not the cached nodes.
            if (nodes == null) // pokud jeste neexistuje podstrom
            {
                predek = null;

                // vytvoreni uzlu
                int length = dsNaslednici.Tables[0].Rows.Count;
                nodes = new TreeNode[length];
                for (int i = 0; i < length; i++)
                {
                    DataRow row = dsNaslednici.Tables[0].Rows[i];

                    znacka = new Znacka(row);

                    if (znacka._Typ == TYP_UZLU.Nedefinovane)
                    {
                        // The order number goes in front in parentheses, e.g. znacka "101  ",
                        // Varianta "2", por_cislo 3 give "(3)101.2  -  name".
                        if (TridimeCislo)
                            nodes[i] = uzel = new TreeNode(string.Format("({3}){0}.{1}  -  {2}",
                                row["znacka"].ToString().TrimEnd(' '), row["Varianta"].ToString().TrimEnd(' '),
                                row["nazev"], row["por_cislo"]));
                        else
                            nodes[i] = uzel = new TreeNode(string.Format("{0}.{1}  -  {2}",
                                row["znacka"].ToString().TrimEnd(' '), row["Varianta"].ToString().TrimEnd(' '),
                                row["nazev"]));

                        // Only rows of type Nedefinovane get a node of their own. Rows of other
                        // types leave their slot null and give their icon and Tag to the most
                        // recent node built.
                        predek = uzel;

                        // obarveni
                        uzel.ForeColor = StromDodatky.ObarvovaniUzlu(row);

                        // pridani uzlu Nedefinovane - jinak se nenabizi sipka na rozbaleni uzlu
                        if (var != null)
                        {
                            // jestlize pro PR existuje potomek, pridava se fiktivni uzel "Nedefinovany",
                            //  aby se u polozky objevily vsechna spravna rozhodovaci tl. (melo by plati pouze pro PR u TSKP, ale ostatni se budou tridit v RozhDialogu.)
                            IPolozkaRozpoctu pol = var.VratPolozkuRozpoctu(znacka._KodRStrom, znacka._KodPredchRStrom);
                            DataSet dsPotomci = ((IRstrom)pol).VratDSNasledniku();
                            if (dsPotomci != null && dsPotomci.Tables.Count > 0 && dsPotomci.Tables[0].Rows.Count > 0)
                            {
                                // The placeholder child is added only when the item has
                                // descendants, so only such nodes show an expand arrow.
                                uzel.Nodes.Add(StromDodatky._UzelNepouzity);
                            }
                        }
                    }

                    StromDodatky._PriradIkonu(predek, znacka._Typ);

                    predek.Tag = znacka;
                }


                // pouzeNove is false here, so the filter depends only on ukazPrazdnePR.
                result = VratUzleNasledniku(ukazPrazdnePR, false);
            }
            return result;

        }
    }
}
