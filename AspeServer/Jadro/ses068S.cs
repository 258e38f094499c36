/*
 * Builds the data for the JRBU print in four modes. A three-element param array selects the
 * categorized print; for longer arrays, param[6] equal to 4, 5 or 6 selects one of three Excel
 * procedures. Each mode turns ArrayLists of int codes into list parameters, appends the variant's
 * KodVety taken from param[0] as an IVarianta, and calls VratDataSet. When the mode's key table
 * has rows, the result goes through pridejFirmu and AcceptChanges. Every other outcome, whether an
 * empty key table, a null result or an unmatched mode, ends at the final return null.
 */
using System;
using System.Data;
using AspeSdilene;
using AspeServer;
using AspeServer.Interface;
using System.Collections;
using ADHelper;


namespace AspeServer.Jadro
{
    /// <summary>
    /// Třída na export do XLS pro formulář tisku JRBU
    /// Tiskové kódy 612k, 612a, 612n
    /// </summary>
    class ses068S : JednoduchaTrida, ITisk
    {
        #region ITisk Members

        public DataSet GenerujData(object[] param)
        {
            // The length check comes first, so param[6] is read only when the length is not 3; an
            // array of four to six elements throws IndexOutOfRangeException at that read.
            if (param.Length == 3) //tohle bylo predtim
            {
                //1)kateg

                /*kategorizovano
                 * 
                 * param[0] – středisko (kód varianty), 
                 * param[1] – pole kuodů kategorizovaných JRBU, 
                 * param[2] – kód filtrovaného parametru 1.
                */
                DataSet out_data = new DataSet();
                // The cast throws InvalidCastException if param[0] is not an IVarianta.
                AspeServer.Interface.IVarianta var = (AspeServer.Interface.IVarianta)param[0];
                SQLIntListCreator sql_list_obj1 = new SQLIntListCreator();
                // param[1] must be an ArrayList of ints; a non-int element throws
                // InvalidCastException in the foreach.
                foreach (int item in (ArrayList)param[1])
                {
                    sql_list_obj1.AddValue(item);
                }
                object[] prms = new object[2];
                prms[0] = sql_list_obj1.GetList();
                prms[1] = var.KodVety;

                string[] tablesName = new string[] { "Varianta", "Zakazka", "PolozkyJRBU", "ObjektyJRBU", "DodatkyJRBU", "JRBU", "PolozkyCesta" };
                string procedura = "usp__SES_TiskJRBUKategorie";
                out_data = VratDataSet(procedura, prms, tablesName);
                // Here the key table is Tables[2], named PolozkyJRBU, so a result whose
                // PolozkyJRBU table is empty gives null.
                if (out_data != null && out_data.Tables[2].Rows.Count > 0)
                {
                    out_data = pridejFirmu(out_data);
                    out_data.AcceptChanges();
                    return out_data;
                }

            }
            else if (Convert.ToInt32(param[6]) == 4)
            {
                /*k_att
                 * param[0] – středisko (kód varianty), 
                 * param[3] – pole vybraných kategorizovaných JRBU, 
                 * param[4] – odnot byly zaškrtnuty, pokud ano použijí se mimo výchozího JRBU.XLSopstat i položky ve svém výchozího JRBU.
                 * param[5] – export čísel pro čísla ŘBU ZPA
                */
                //2) k_att
                DataSet out_data = new DataSet();
                AspeServer.Interface.IVarianta var = (AspeServer.Interface.IVarianta)param[0];
                SQLIntListCreator sql_list_obj1 = new SQLIntListCreator();
                // In this mode the selected codes come from param[3] and the second list from
                // param[4], both ArrayLists of ints.
                foreach (int item in (ArrayList)param[3])
                {
                    sql_list_obj1.AddValue(item);
                }
                SQLIntListCreator sql_list_obj2 = new SQLIntListCreator();
                // Four parameters: the list from param[3], the list from param[4], the flag
                // param[5] passed unconverted, and KodVety.
                object[] prms = new object[4];
                prms[0] = sql_list_obj1.GetList();
                sql_list_obj2 = new SQLIntListCreator();
                foreach (int item in (ArrayList)param[4])
                {
                    sql_list_obj2.AddValue(item);
                }
                prms[1] = sql_list_obj2.GetList();
                prms[2] = param[5];
                prms[3] = var.KodVety;
                string[] tablesName = new string[5];
                // With the flag set, seven table names are used, and two item tables follow JRBU;
                // otherwise five are used. Slot 2 is Dodatky and slot 3 is Objekty, so the
                // assignments on the line are not in slot order. A null flag converts to false.
                if (Convert.ToBoolean(param[5]))//export ZPA do Excelu
                {
                    tablesName = new string[7];
                    tablesName[0] = "Varianta"; tablesName[1] = "Zakazka"; tablesName[3] = "Objekty"; tablesName[2] = "Dodatky"; tablesName[4] = "JRBU"; tablesName[5] = "PolozkyDodatky"; tablesName[6] = "PolozkyJRBU";
                }
                else
                {
                    tablesName[0] = "Varianta"; tablesName[1] = "Zakazka"; tablesName[3] = "Objekty"; tablesName[2] = "Dodatky"; tablesName[4] = "JRBU";
                }
                string procedura = "usp__SES_TiskJRBUKategorieExcel";
                out_data = VratDataSet(procedura, prms, tablesName);
                // The key table is found by name, which works because Objekty is named in both
                // layouts.
                if (out_data != null && out_data.Tables["Objekty"].Rows.Count > 0)
                {
                    out_data = pridejFirmu(out_data);
                    out_data.AcceptChanges();
                    return out_data;
                }

            }
            else if (Convert.ToInt32(param[6]) == 5)
            {
                DataSet out_data = new DataSet();
                AspeServer.Interface.IVarianta var = (AspeServer.Interface.IVarianta)param[0];
                SQLIntListCreator sql_list_obj1 = new SQLIntListCreator();
                foreach (int item in (ArrayList)param[3])
                {
                    sql_list_obj1.AddValue(item);
                }
                SQLIntListCreator sql_list_obj2 = new SQLIntListCreator();
                object[] prms = new object[4];
                prms[0] = sql_list_obj1.GetList();
                sql_list_obj2 = new SQLIntListCreator();
                foreach (int item in (ArrayList)param[4])
                {
                    sql_list_obj2.AddValue(item);
                }
                prms[1] = sql_list_obj2.GetList();
                prms[2] = param[5];
                prms[3] = var.KodVety;
                // Mode 5 takes the same four parameters as mode 4 but calls a different procedure,
                // with four table names, or five when the flag adds PolozkyDodatky.
                string[] tablesName = new string[4];
                if (Convert.ToBoolean(param[5]))//export ZPA do Excelu
                {
                    tablesName = new string[5];
                    tablesName[0] = "Varianta"; tablesName[1] = "Zakazka"; tablesName[3] = "Objekty"; tablesName[2] = "Dodatky"; tablesName[4] = "PolozkyDodatky";
                }
                else
                {
                    tablesName[0] = "Varianta"; tablesName[1] = "Zakazka"; tablesName[3] = "Objekty"; tablesName[2] = "Dodatky";
                }
                string procedura = "usp__SES_TiskKAtegorizavanoExcel";
                out_data = VratDataSet(procedura, prms, tablesName);
                if (out_data != null && out_data.Tables["Objekty"].Rows.Count > 0)
                {
                    out_data = pridejFirmu(out_data);
                    out_data.AcceptChanges();
                    return out_data;
                }
            }
            else if (Convert.ToInt32(param[6]) == 6)
            {
                /*n – neklasifikováno
                * param[0] – středisko (kód varianty), 
                * param[3] – pole kódů nekategorizovaných JRBU.
                */
                DataSet out_data = new DataSet();
                AspeServer.Interface.IVarianta var = (AspeServer.Interface.IVarianta)param[0];
                SQLIntListCreator sql_list_obj1 = new SQLIntListCreator();
                foreach (int item in (ArrayList)param[3])
                {
                    sql_list_obj1.AddValue(item);
                }
                SQLIntListCreator sql_list_obj2 = new SQLIntListCreator();
                // Mode 6 passes only three parameters: one list from param[3], the flag and
                // KodVety; param[4] is not read in this mode.
                object[] prms = new object[3];
                prms[0] = sql_list_obj1.GetList();
                sql_list_obj2 = new SQLIntListCreator();
                prms[1] = param[5];
                prms[2] = var.KodVety;
                // The table layout is as in mode 5 and is chosen by the same flag.
                string[] tablesName = new string[4];
                if (Convert.ToBoolean(param[5]))//export ZPA do Excelu
                {
                    tablesName = new string[5];
                    tablesName[0] = "Varianta"; tablesName[1] = "Zakazka"; tablesName[3] = "Objekty"; tablesName[2] = "Dodatky"; tablesName[4] = "PolozkyDodatky";
                }
                else
                {
                    tablesName[0] = "Varianta"; tablesName[1] = "Zakazka"; tablesName[3] = "Objekty"; tablesName[2] = "Dodatky";
                }
                string procedura = "usp__SES_TiskNeKAtegorizavanoExcel";
                out_data = VratDataSet(procedura, prms, tablesName);
                if (out_data != null && out_data.Tables["Objekty"].Rows.Count > 0)
                {
                    out_data = pridejFirmu(out_data);
                    out_data.AcceptChanges();
                    return out_data;
                }
            }
            return null;
        }

        #endregion
    }
}
