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
    public partial class modulVyrobniPlan
    {
        private static NotSupportedException NeniNaServeru(string clen)
        {
            return new NotSupportedException("modulVyrobniPlan." + clen);
        }

        public void UpravDatumObj(List<object> varianty, bool zah, bool vse_zahajeni, bool dok, bool vse_dokonceni, Vyber? zahajeni, Vyber? dokonceni) { throw NeniNaServeru("UpravDatumObj"); }
    }
}
