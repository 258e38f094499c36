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
    /// Místo pro členy rozhraní, jejichž logiku strom nikde neukazuje (hlásily by NotSupportedException
    /// se jménem členu). Žádný takový už nezbývá: převzetí z DZ je v PolozkaRozpoctu.PrevzetiZDZ.cs.
    /// </summary>
    public partial class PolozkaRozpoctu
    {
        private static NotSupportedException NeniNaServeru(string clen)
        {
            return new NotSupportedException("PolozkaRozpoctu." + clen);
        }

    }
}
