using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeSdilene.Struct;
using AspeShared;
using AspeShared.Importy;
using AspeServer.Interface;
using AspeServer.Interface.SharedDTO;

namespace AspeServer.Jadro
{
    /// <summary>
    /// Členy rozhraní, které žádný díl třídy nenese a jejichž logiku (tabulky, procedury) strom
    /// nikde neukazuje: hlásí NotSupportedException se jménem členu.
    /// </summary>
    public partial class PolozkaRozpoctu
    {
        private static NotSupportedException NeniNaServeru(string clen)
        {
            return new NotSupportedException("PolozkaRozpoctu." + clen);
        }

        public string PrevezmiPrislusneUdajeZDZ(ref DataSet dest_ds, int vybranaPolozkaDZ, int vybranaDZ, TYP_UZLU vybranyTypPolozkyDZ, int kodCU, Common_enum.Prebirani_S_Kalkulacemi prebirani_s_kalkulacemi, Common_enum.Prebirani_Polozek_SFixCenou prebirani_Polozek_SFixCenou, bool u_pr_bez_dotahnout, bool DotahnoutFIXzDZ, bool zArchivu, bool DotahnoutVykon, out bool vynut_zmenu_typu){ throw NeniNaServeru("PrevezmiPrislusneUdajeZDZ"); }
        public string PrevezmiPrislusneUdajeZDZ(ref DataSet dest_ds, int vybranaPolozkaDZ, int vybranaDZ, TYP_UZLU vybranyTypPolozkyDZ, int kodCU, bool _vzitRozpad, bool _vzitCeny, bool _vzitUdaje, bool DotahnoutVykon, out bool vynut_zmenu_typu, Hashtable ParovaniPKV, bool zArchivu) { throw NeniNaServeru("PrevezmiPrislusneUdajeZDZ"); }
        public string ZjistiUdajePRvDZ(string znackavDZ, string DZ, TYP_UZLU tu) { throw NeniNaServeru("ZjistiUdajePRvDZ"); }
    }
}
