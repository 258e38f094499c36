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
    /// Členy rozhraní, které žádný díl třídy nenese: ProvedZmenuObsahuStromuPodleFiltru žádný soubor stromu
    /// nevolá (ani díly klienta mimo build) a jeho logiku (tabulky, procedury) strom nikde neukazuje, proto
    /// hlásí NotSupportedException se jménem členu.
    /// </summary>
    public partial class modulDatoveZakladny
    {
        private static NotSupportedException NeniNaServeru(string clen)
        {
            return new NotSupportedException("modulDatoveZakladny." + clen);
        }

        public DataSet ProvedZmenuObsahuStromuPodleFiltru(Boolean VybranPouzeObsah, Boolean DopocitatKod) { throw NeniNaServeru("ProvedZmenuObsahuStromuPodleFiltru"); }
    }
}
