/*
 * Produces invoice report data through the usp__SES_Faktura_TELDAREL procedure for an element
 * passed in param[0]. A calculation variant is sent with invoice code 0. Any other element is read
 * as an invoice and sends its own code plus the code of its enclosing calculation variant.
 * param[2] and param[3] are passed through as ints.
 */
using System.Data;
using System.Data.SqlClient;
using AspeServer;
using AspeSdilene.Enums;
using AspeServer.Interface;
using AspeShared.Vypocet_KVSR.KV;
using AspeShared.Vypocet_KVSR.SR;
using System.Security.Cryptography;
using AspeShared.Dodatky;


namespace AspeServer.Jadro
{
	class ses049S: JednoduchaTrida,ITisk
	{
        public DataSet GenerujData(object[] param)
        {
            DataSet data = new DataSet();
            // A null param or a non-IPrvek first element skips the query and returns an empty
            // DataSet after pridejFirmu.
            if (param != null)
            {
                IPrvek r_var = param[0] as IPrvek;
                if (r_var != null)
                {
                    object[] par = new object[4];
                    if (r_var.TypPrvku == TYP_UZLU.r_var_kalkulace)
                    {
                        par[0] = ((IVarianta)r_var).KodVety;
                        par[1] = 0;
                    }
                    else
                    {
                        // The element must also implement IFakturace; the loop then follows Parent
                        // until it reaches a calculation variant ancestor.
                        par[1] = ((IFakturace)r_var).Kod;
                        while (r_var.TypPrvku != TYP_UZLU.r_var_kalkulace) r_var = r_var.Parent;
                        par[0] = ((IVarianta)r_var).KodVety;
                    }
                    par[2] = (int)param[2];
                    par[3] = (int)param[3];
                    // Eight names are passed to VratDataSet alongside the four procedure
                    // arguments.
                    string[] name = new string[] {"Varianta", "Objednatel", "Provadi", "Zhotovitel", "Zhotovitel_zahl", "Investor", "Zakazka", "Faktura"};

                    data = this.VratDataSet("usp__SES_Faktura_TELDAREL", par, name);
                }
            }


            // The return value of pridejFirmu is discarded, and the local data is returned.
            this.pridejFirmu(data);
            return data;
        }
	}
}
