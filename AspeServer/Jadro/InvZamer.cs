/*
 * Exposes an investment plan as a tree element. InvZamer reads its own row from i_inv_zamer by
 * plan code and order code, reads the order together with its base variant, and deletes itself
 * after its children. IteratorInvZamer lists the plan's top-level expenses from i_vydaje and then
 * its top-level incomes from i_prijmy, and can be limited to one of the two kinds.
 * CreateChildIterator calls Reset before returning the iterator, because Reset loads both tables
 * and sets the positions that Next, CurrentItem, Count and the indexer read.
 */
using System;
using System.Data;
using AspeServer.Interface;
using AspeSdilene.Enums;

namespace AspeServer.Jadro
{
    public class InvZamer : RemotingObject, IInvZamer
    {
        /// <summary>
        /// Order code, used to read the order in VratInvZamer and as the second filter in
        /// VratVlastnosti, so a plan code paired with the wrong order finds no row.
        /// </summary>
        public int kodZakazky;
        public int kodInvZameru;

        public InvZamer(int kodInvZameru, int kodZakazky)
        {
            this.kodZakazky = kodZakazky;
            this.kodInvZameru = kodInvZameru;
        }

        /// <summary>
        /// An element already created for this code and node type is reused. A new instance is
        /// built only when none is returned or the returned one is not an InvZamer.
        /// </summary>
        public static InvZamer Create(int kodInvZameru, int kodZakazky)
        {
            InvZamer invZamer = AspeVratInterface.VratVytvorenyIPrvek(kodInvZameru, TYP_UZLU.INVESTICNI_ZAMER) as InvZamer;
            if (invZamer == null) invZamer = new InvZamer(kodInvZameru, kodZakazky);
            return invZamer;
        }

        public int kod()
        {
            return kodInvZameru;
        }

        public DataSet VratInvZamer()
        {
            DataSet zakazka;
            String[] pole;
            String podminka;
            pole = new String[]{"kod","znacka", "nazev", "razitko", "k_var_zakl"};
            podminka = String.Format("kod='{0}'", kodZakazky);
            zakazka = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_zakazky", pole, podminka);

            pole = new String[] { "kod", "zahajeni", "dokonceni", "razitko", "k_sr" };
            // Rows[0] throws if no order has kodZakazky. The variant read is the order's base
            // variant, named by k_var_zakl.
            podminka = String.Format("kod='{0}'", zakazka.Tables[0].Rows[0]["k_var_zakl"]);
            DataSet varianta = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("r_zakazky_var", pole, podminka);

            // The table is copied because a DataTable that already belongs to one DataSet cannot
            // be added to another.
            DataTable tabulka = varianta.Tables["r_zakazky_var"].Copy();
            varianta.Dispose();
            zakazka.Tables.Add(tabulka);

            zakazka.Tables["r_zakazky"].Rows[0]["znacka"] = zakazka.Tables["r_zakazky"].Rows[0]["znacka"].ToString().TrimEnd();
            zakazka.Tables["r_zakazky"].Rows[0]["nazev"] = zakazka.Tables["r_zakazky"].Rows[0]["nazev"].ToString().TrimEnd();
            // AcceptChanges marks the trimmed marks and names as unchanged, so saving this DataSet
            // later does not treat the trimming as an edit.
            zakazka.AcceptChanges();

            return zakazka;
        }

        public DataSet VratGraf()
        {
            return VratVlastnosti(new string[] { "k_zakazka", "zahajeni", "dokonceni", "kod", "stred", "razitko" });
        }

        public double VratSoucetNeexistujiciSkupiny(int kod)
        {
            System.Data.SqlClient.SqlParameter[] sqlp = modulAspeServer.modulAspeSpravce.AspeTabulky.VratStoredParams("usp_IZ_VratSoucetSkupiny");
            // Parameters are set by position. The first is 0 for kod == -1 and 1 for any other
            // value, so the value of kod itself is never sent. The second is always DBNull and the
            // third is this plan's code.
            sqlp[0].Value = (kod == -1) ? 0 : 1;
            sqlp[1].Value = DBNull.Value;
            sqlp[2].Value = kodInvZameru;
            
            DataSet ds = modulAspeServer.modulAspeSpravce.AspeTabulky.ProvedProceduruVracejiciData("usp_IZ_VratSoucetSkupiny", sqlp);
            // Any failure in reading the result, such as no table, no row or a DBNull price, gives
            // 0 instead of an exception.
            try
            {
                return Convert.ToDouble(ds.Tables[0].Rows[0]["cena"]);
            }
            catch 
            {
                return 0;
            }
        }
        public DataSet VratInflaci()
        {
          return  modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("c_inflace", new string[] { "od", "do", "procento" });
        }

        #region IInvZamer Members

        public TYP_UZLU TypPrvku
        {
            get { return TYP_UZLU.INVESTICNI_ZAMER; }
        }

        public DataSet VratVlastnosti(string[] pole)
        {
            // Both codes must match, so the row is found only under the order given at
            // construction.
            string podminka = String.Format("kod='{0}' and k_zakazka='{1}'", kodInvZameru, kodZakazky);
            return modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("i_inv_zamer", pole, podminka);
        }

        public DataSet VratVlastnosti(DataSet pole)
        {
            return null;
        }

        public void UlozVlastnosti(DataSet hodnoty)
        {
            modulAspeServer.modulAspeSpravce.AspeTabulky.AktualizujVety(hodnoty);
        }

        public void SmazPrvek()
        {
            // Children are deleted before the plan's own row. The iterator is built with no type
            // filter, so both expenses and incomes are visited.
            IIterator it = CreateChildIterator();

            while (!it.IsDone())
            {
                Pohyb child = it.CurrentItem() as Pohyb;
                child.SmazPrvek();
                it.Next();
            }

            // The row is read with kod and razitko only and handed to SmazVety to delete.
            DataSet radek = VratVlastnosti(new string[] { "kod", "razitko", });
            modulAspeServer.modulAspeSpravce.AspeTabulky.SmazVety(radek, true);
        }

        public IPrvek Parent
        {
            get { return null; }
        }

        public IIterator CreateChildIterator()
        {
            IteratorInvZamer it = new IteratorInvZamer(this);
            it.Reset();
            return it;
        }

        public IIterator CreateChildIterator(TYP_UZLU typPrvku)
        {
            IteratorInvZamer it = new IteratorInvZamer(this, typPrvku);
            it.Reset();
            return it;
        }

        public TYP_UZLU[] MozneTypyNasledniku
        {
            get
            {
                return new TYP_UZLU[] {
                                        TYP_UZLU.PRIJEM,
                                        TYP_UZLU.VYDAJ                                       
                                      };
            }

        }
        #endregion


    }

    public class IteratorInvZamer : RemotingObject, IIterator
    {

        private InvZamer invZamer;
        private TYP_UZLU typPrvku;
        /// <summary>
        /// Index 0 holds expenses and index 1 holds incomes. A position of -1 means that table is
        /// finished or excluded by typPrvku.
        /// </summary>
        private DataTable[] dt = new DataTable[2];
        private int[] pozice = new int[2];

        public IteratorInvZamer(InvZamer invZamer)
            : base()
        {
            this.invZamer = invZamer;
            typPrvku = TYP_UZLU.INVESTICNI_ZAMER;
        }

        public IteratorInvZamer(InvZamer invZamer, TYP_UZLU typPrvku)
            : base()
        {
            this.invZamer = invZamer;
            this.typPrvku = typPrvku;
        }

        #region IIterator Members

        public IPrvek Reset()
        {
            // Only top-level rows are read (k_predch is null). Groups come first (skupina desc),
            // then rows by mark and name. The same variable is later reused for the incomes query.
            DataSet tabulkaVydaje = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("i_vydaje", new String[] { "kod", "znacka", "nazev", "skupina" },
                                                                                                  String.Format("k_inv_zamer={0} and k_predch is null order by skupina desc, znacka asc, nazev asc",
                                                                                                                invZamer.kod()));
            dt[0] = tabulkaVydaje.Tables[0];
            tabulkaVydaje = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("i_prijmy", new String[] { "kod", "znacka", "nazev", "skupina" },
                                                                                                 String.Format("k_inv_zamer={0} and k_predch is null order by skupina desc, znacka asc, nazev asc",
                                                                                                                invZamer.kod()));

            dt[1] = tabulkaVydaje.Tables[0];
            // A PRIJEM filter excludes expenses and a VYDAJ filter excludes incomes. The default
            // INVESTICNI_ZAMER keeps both. An empty table starts at -1.
            pozice[0] = (dt[0].Rows.Count > 0 && typPrvku != TYP_UZLU.PRIJEM) ? 0 : -1;
            pozice[1] = (dt[1].Rows.Count > 0 && typPrvku != TYP_UZLU.VYDAJ) ? 0 : -1;
            
            return CurrentItem();
        }

        public IPrvek Next()
        {
            // Expenses are walked first, then incomes from their position set by Reset. With 2
            // expenses and 1 income: Reset gives expense 0, Next gives expense 1, then income 0,
            // then null with both positions at -1.
            if (pozice[0] != -1)
            {
                if (pozice[0] + 1 < dt[0].Rows.Count)
                {
                    pozice[0]++;
                    return CurrentItem();
                }
                else
                {
                    pozice[0] = -1;

                    if (pozice[1] != -1)
                        return CurrentItem();
                }
            }

            // Reached once expenses are finished. The pre-increment moves past the income that was
            // already returned.
            if (pozice[1] != -1 && ++pozice[1] < dt[1].Rows.Count)
                return CurrentItem();
            else
                pozice[1] = -1;
            
            return null;
        }

        public IPrvek CurrentItem()
        {
            IFinancniPohyb IF;

            // The element is fetched by type, row code and plan code, then its mark, name and
            // group flag are filled from the loaded row, with trailing spaces trimmed.
            if (pozice[0] != -1)
            {
                IF = AspeVratInterface.VratIPrvek(TYP_UZLU.VYDAJ, Convert.ToInt32(dt[0].Rows[pozice[0]]["kod"]), invZamer.kodInvZameru) as IFinancniPohyb;
                IF.znacka = dt[0].Rows[pozice[0]]["znacka"].ToString().TrimEnd();
                IF.nazev = dt[0].Rows[pozice[0]]["nazev"].ToString().TrimEnd();
                IF.skupina = Convert.ToBoolean(dt[0].Rows[pozice[0]]["skupina"]);
                return IF;
            }
            else if (pozice[1] != -1)
            {
                IF = AspeVratInterface.VratIPrvek(TYP_UZLU.PRIJEM, Convert.ToInt32(dt[1].Rows[pozice[1]]["kod"]), invZamer.kodInvZameru) as IFinancniPohyb;
                IF.znacka = dt[1].Rows[pozice[1]]["znacka"].ToString().TrimEnd();
                IF.nazev = dt[1].Rows[pozice[1]]["nazev"].ToString().TrimEnd();
                IF.skupina = Convert.ToBoolean(dt[1].Rows[pozice[1]]["skupina"]);
                return IF;
            }

            return null;
        }

        public bool IsDone()
        {
            // Iteration is over only when both positions are -1.
            if (pozice[0] != -1 || pozice[1] != -1)
                return false;

            return true;
        }

        #endregion

        #region IIterator Members

        public int Count
        {
            get
            {
                // The sum covers both tables whatever typPrvku is. Once iteration is done it gives
                // 0, even if rows were loaded.
                if (!IsDone()) return dt[0].Rows.Count + dt[1].Rows.Count;
                return 0;
            }
        }

        #endregion

        #region IIterator Members


        public IPrvek this[int index]
        {
            get
            {
                IFinancniPohyb IF;

                // The indexer ignores positions and typPrvku. Expenses take indexes 0 to n-1 and
                // incomes follow. With 2 expenses and 3 incomes, index 3 gives income row 1, and
                // index 5 or higher gives null.
                if( index < dt[0].Rows.Count)
                {
                    IF = AspeVratInterface.VratIPrvek(TYP_UZLU.VYDAJ, Convert.ToInt32(dt[0].Rows[index]["kod"]), invZamer.kodInvZameru) as IFinancniPohyb;
                    IF.znacka = dt[0].Rows[index]["znacka"].ToString().TrimEnd();
                    IF.nazev = dt[0].Rows[index]["nazev"].ToString().TrimEnd();
                    IF.skupina = Convert.ToBoolean(dt[0].Rows[index]["skupina"]);
                    return IF;
                }

                if ((index - dt[0].Rows.Count) < dt[1].Rows.Count)
                {
                    IF = AspeVratInterface.VratIPrvek(TYP_UZLU.PRIJEM, Convert.ToInt32(dt[1].Rows[index - dt[0].Rows.Count]["kod"]), invZamer.kodInvZameru) as IFinancniPohyb;
                    IF.znacka = dt[1].Rows[index - dt[0].Rows.Count]["znacka"].ToString().TrimEnd();
                    IF.nazev = dt[1].Rows[index - dt[0].Rows.Count]["nazev"].ToString().TrimEnd();
                    IF.skupina = Convert.ToBoolean(dt[1].Rows[index - dt[0].Rows.Count]["skupina"]);
                    return IF;
                }

                return null;
                
                
            }
        }
        #endregion
    }
}
