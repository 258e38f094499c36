/*
 * Serves the investment-plan module's data: it lists a job's plan codes, hands out plan, expense
 * and income nodes through AspeVratInterface.VratIPrvek, and builds new rows through the shared
 * AspeTabulky table service. ZalozInvZamer passes its new plan row to ZalozNovouVetu at once.
 * ZalozFinancniPohybVydaj and ZalozFinancniPohybPrijem only fill a default row, copying the plan's
 * dates into it, and return it. The caller can edit that dataset and then hand it to
 * UlozZalozenouVetu, which passes it to ZalozNovouVetu. Grid objects are set up by node type
 * through VratJmenoKonfigurace.
 */
using System;
using AspeSdilene.Enums;
using System.Data;
using AspeServer.Interface;

namespace AspeServer.Jadro
{
    public class modulInvesticniZamer : Modul, ImodulInvesticniZamer
    {
        /// <summary>
        /// Module identity that the constructor hands to the base class.
        /// </summary>
        private const MODULY _modul = MODULY.INVESTICNI_ZAMER;

        public modulInvesticniZamer() : base(_modul) 
        {        
        }

        #region ImodulInvesticniZamer Members

        /// <summary>
        /// Returns the distinct plan codes in i_inv_zamer whose k_zakazka matches kodZakazky, in
        /// the order the query returns them. Each code is read from the first column of its row,
        /// and a job with no plans gives an empty array.
        /// </summary>
        public int[] VratMozneInvesticniZamery(int kodZakazky)
        {
            DataSet ds;
            String[] pole;
            String podminka;
            pole = new String[] { "distinct (kod)" };
            podminka = "k_zakazka='" + kodZakazky + "'";
            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("i_inv_zamer", pole, podminka);
            int[] uzly = new int[ds.Tables[0].Rows.Count];
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                uzly[i]=Convert.ToInt32(ds.Tables[0].Rows[i].ItemArray[0]);
            }
            return uzly;
        }

        /// <summary>
        /// Node lookups pass the node type, then the node's own code, then its owner's code. A plan
        /// is owned by a job, while expenses and incomes are owned by a plan.
        /// </summary>
        public IInvZamer VratIInvZamer(int kodZakazky, int kodInvZameru)
        {
            return (IInvZamer)AspeVratInterface.VratIPrvek(TYP_UZLU.INVESTICNI_ZAMER, kodInvZameru, kodZakazky);
        }

        public IFinancniPohyb VratIFinancniPohybVydaj(int kodVydaje,int kodInvZameru)
        {
            return (IFinancniPohyb)AspeVratInterface.VratIPrvek(TYP_UZLU.VYDAJ, kodVydaje, kodInvZameru);
        }

        public IFinancniPohyb VratIFinancniPohybPrijem(int kodPrijmu, int kodInvZameru)
        {
            return (IFinancniPohyb)AspeVratInterface.VratIPrvek(TYP_UZLU.PRIJEM, kodPrijmu, kodInvZameru);
        }

        /// <summary>
        /// Vrátí kod korene celé v SR navázané struktury
        /// </summary>
        /// <param name="kodInvZameru"></param>
        /// <returns></returns>
        public int VratKodKoreneImportuSR(int kodInvZameru)
        {
            DataSet ds;
            String[] pole;
            String podminka;
            pole = new String[] { "kod" };
            // A root row is an expense linked to a budget item (k_pol_sr set) that has no
            // predecessor. If several rows match, only the first one read is returned.
            podminka = String.Format("k_pol_sr is not null and k_predch is null and k_inv_zamer='{0}'", kodInvZameru);
            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky("i_vydaje", pole, podminka);

            // -1 means no root. It is returned when nothing matches and also when kod cannot be
            // converted, because the catch swallows the conversion error.
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                return -1;

            try
            {
                return Convert.ToInt32(ds.Tables[0].Rows[0]["kod"]);
            }
            catch { }
            return -1;
        }

        /// <summary>
        /// Passes the query straight to the shared table service, so callers get its result
        /// unchanged.
        /// </summary>
        public DataSet VratDataTabulky(string jmeno, string[] pole, string podminka)
        {
            return modulAspeServer.modulAspeSpravce.AspeTabulky.VratDataTabulky(jmeno, pole, podminka);
        }

        /// <summary>
        /// Only plan, expense and income nodes have a grid configuration name; any other type
        /// yields null.
        /// </summary>
        public string VratJmenoKonfigurace(TYP_UZLU typ)
        {
            string konf = null;
            switch (typ)
            {
                case TYP_UZLU.INVESTICNI_ZAMER:
                    konf = "InvesticniZamer-SeznamInvesticniZamer";
                    break;
                case TYP_UZLU.VYDAJ:
                    konf = "InvesticniZamer-SeznamVydaj";
                    break;
                case TYP_UZLU.PRIJEM:
                    konf = "InvesticniZamer-SeznamPrijem";
                    break;
            }
            return konf;
        }

        public Ixgrid VratIModifiedXGrid(TYP_UZLU typ)
        {
            modifiedXGrid modXG = new modifiedXGrid(VratJmenoKonfigurace(typ));
            return modXG;
        }

        /// <summary>
        /// Builds the same grid as the overload above and sets the predecessor, plan and group
        /// values on it. The cast holds because that overload always creates a modifiedXGrid.
        /// </summary>
        public Ixgrid VratIModifiedXGrid(TYP_UZLU typ, int kodPredchoziho, int kodInvZamer, int skupina)
        {
            modifiedXGrid modXG = VratIModifiedXGrid(typ) as modifiedXGrid;
            modXG.KodPredchoziho = kodPredchoziho;
            modXG.KodInvZamer = kodInvZamer;
            modXG.Skupina = skupina;
            return modXG;
        }

        public int[] ZalozInvZamer(IVarianta varianta, int kodZakazky)
        {
            DataSet ds;
            DataSet ds_var;

            ds = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("i_inv_zamer");
            // Expects the variant to return a row whose first two values convert to dates; a value
            // that cannot convert makes Convert.ToDateTime throw.
            ds_var = varianta.VratVlastnosti(new string[] { "zahajeni", "dokonceni" });
            DateTime zahajeni = Convert.ToDateTime(ds_var.Tables[0].Rows[0][0]);
            DateTime konec = Convert.ToDateTime(ds_var.Tables[0].Rows[0][1]);
            DateTime datum;
            // The dates are put in order so that zahajeni is never after dokonceni. In the swap
            // branch datum ends as the original start, which is now the later date. For example,
            // start 10 and end 3 give zahajeni 3, dokonceni 10 and stred 10, while start 3 and end
            // 10 give stred 3.
            if (zahajeni > konec)
            {
                datum = zahajeni;
                zahajeni = konec;
                konec = datum;
                datum = konec;
            }
            else
            {
                datum = zahajeni;
            }

            ds.Tables[0].Rows[0]["k_zakazka"] = kodZakazky;
            ds.Tables[0].Rows[0]["zahajeni"] = zahajeni;
            ds.Tables[0].Rows[0]["dokonceni"] = konec;
            ds.Tables[0].Rows[0]["stred"] = datum;

            // Returns the first array of the result that ZalozNovouVetu gives back for the stored
            // row.
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds)[0];
        }

        public DataSet ZalozFinancniPohybVydaj(int kodZakazky, int kodInvZameru, int kodPredchudce, int skupina)
        {
            DataSet vetaVydaje = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("i_vydaje");
            // The plan's start and end are read first so that the new expense inherits the plan's
            // date span.
            DataSet vetaInv = this.VratIInvZamer(kodZakazky, kodInvZameru).VratVlastnosti(new String[] { "zahajeni", "dokonceni" });

            // skupina 1 marks a group row and gets the group labels; any other value is labelled
            // as a single expense.
            if (skupina == 1)
            {
                vetaVydaje.Tables[0].Rows[0]["znacka"] = StringResource.LoadStringCLI("strSkupina");
                vetaVydaje.Tables[0].Rows[0]["nazev"] = StringResource.LoadStringCLI("strNoveSkupina");
            }
            else
            {
                vetaVydaje.Tables[0].Rows[0]["znacka"] = StringResource.LoadStringCLI("strVydaj");
                vetaVydaje.Tables[0].Rows[0]["nazev"] = StringResource.LoadStringCLI("strNovyVydaj");
            }
            vetaVydaje.Tables[0].Rows[0]["k_inv_zamer"] = kodInvZameru;
            // A predecessor code below 1, such as 0 or -1, stores a database null, so the row has
            // no predecessor.
            vetaVydaje.Tables[0].Rows[0]["k_predch"] = ( kodPredchudce < 1 ) ? DBNull.Value : (object)kodPredchudce ;
            vetaVydaje.Tables[0].Rows[0]["zahajeni"] = vetaInv.Tables[0].Rows[0]["zahajeni"];
            vetaVydaje.Tables[0].Rows[0]["dokonceni"] = vetaInv.Tables[0].Rows[0]["dokonceni"];
            vetaVydaje.Tables[0].Rows[0]["typ_vydaj"] = (int)0;
            vetaVydaje.Tables[0].Rows[0]["typ_interval"] = (int)0;
            vetaVydaje.Tables[0].Rows[0]["cena"] = (int)0;
            vetaVydaje.Tables[0].Rows[0]["skupina"] = skupina;

            // Nothing here stores the row; pass it to UlozZalozenouVetu once it is edited.
            return vetaVydaje;
        }

        /// <summary>
        /// Works like ZalozFinancniPohybVydaj, but for the i_prijmy table, with typ_prijem in place
        /// of typ_vydaj and income labels for non-group rows. The returned row is likewise left
        /// unstored.
        /// </summary>
        public DataSet ZalozFinancniPohybPrijem(int kodZakazky, int kodInvZameru, int kodPredchudce, int skupina)
        {
            DataSet vetaVydaje = modulAspeServer.modulAspeSpravce.AspeTabulky.VytvorDefaultniVetu("i_prijmy");
            DataSet vetaInv = this.VratIInvZamer(kodZakazky, kodInvZameru).VratVlastnosti(new String[] { "zahajeni", "dokonceni" });

            if (skupina == 1)
            {
                vetaVydaje.Tables[0].Rows[0]["znacka"] = StringResource.LoadStringCLI("strSkupina");
                vetaVydaje.Tables[0].Rows[0]["nazev"] = StringResource.LoadStringCLI("strNoveSkupina");
            }
            else
            {
                vetaVydaje.Tables[0].Rows[0]["znacka"] = StringResource.LoadStringCLI("strPrijem");
                vetaVydaje.Tables[0].Rows[0]["nazev"] = StringResource.LoadStringCLI("strNovyPrijem");
            }
            vetaVydaje.Tables[0].Rows[0]["k_inv_zamer"] = kodInvZameru;
            vetaVydaje.Tables[0].Rows[0]["k_predch"] = (kodPredchudce < 1) ? DBNull.Value : (object)kodPredchudce;
            vetaVydaje.Tables[0].Rows[0]["zahajeni"] = vetaInv.Tables[0].Rows[0]["zahajeni"];
            vetaVydaje.Tables[0].Rows[0]["dokonceni"] = vetaInv.Tables[0].Rows[0]["dokonceni"];            
            vetaVydaje.Tables[0].Rows[0]["typ_prijem"] = (int)0;
            vetaVydaje.Tables[0].Rows[0]["typ_interval"] = (int)0;
            vetaVydaje.Tables[0].Rows[0]["cena"] = (int)0;
            vetaVydaje.Tables[0].Rows[0]["skupina"] = skupina;

            return vetaVydaje;
        }

        /// <summary>
        /// Stores a row built by one of the Zalozit methods and returns the first value of the
        /// first array that ZalozNovouVetu gives back.
        /// </summary>
        public int UlozZalozenouVetu(System.Data.DataSet ds)
        {
            return modulAspeServer.modulAspeSpravce.AspeTabulky.ZalozNovouVetu(ds)[0][0];
        }

        #endregion
    }
}
