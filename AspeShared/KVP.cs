using System;
using System.Collections.Generic;
using System.Data;

namespace AspeShared
{
    /// <summary>
    /// Křivky výrobního plánu (KVP): sčítání křivek položek a objektů do jedné (modulVyrobniPlan,
    /// modulControling). Body křivky jsou věty se stejným klíčem – všechny sloupce kromě
    /// desetinných (částky); částky bodů se stejným klíčem se sečtou, nové body se přidají.
    /// </summary>
    public class KVP
    {
        private readonly DateTime _datumTA;

        public KVP()
            : this(DateTime.Today)
        {
        }

        public KVP(DateTime datumTA)
        {
            _datumTA = datumTA;
        }

        /// <summary>Datum technické aktualizace, ke kterému se křivky sčítají.</summary>
        public DateTime DatumTA
        {
            get { return _datumTA; }
        }

        /// <summary>
        /// Přičte křivku (první tabulka pridat) k součtu (první tabulka soucet). Je-li součet
        /// ještě null, stane se jím kopie přidávané křivky.
        /// </summary>
        public void SectiKrivky(ref DataSet soucet, DataSet pridat)
        {
            if (pridat == null || pridat.Tables.Count == 0)
                return;
            if (soucet == null || soucet.Tables.Count == 0)
            {
                soucet = pridat.Copy();
                return;
            }
            DataTable dtSoucet = soucet.Tables[0];
            DataTable dtPridat = pridat.Tables[0];

            List<string> klice = new List<string>();
            List<string> castky = new List<string>();
            foreach (DataColumn dc in dtPridat.Columns)
            {
                if (!dtSoucet.Columns.Contains(dc.ColumnName))
                    continue;
                if (dc.DataType == typeof(decimal) || dc.DataType == typeof(double) || dc.DataType == typeof(float))
                    castky.Add(dc.ColumnName);
                else
                    klice.Add(dc.ColumnName);
            }

            Dictionary<string, DataRow> body = new Dictionary<string, DataRow>();
            foreach (DataRow dr in dtSoucet.Rows)
                body[Klic(dr, klice)] = dr;

            foreach (DataRow dr in dtPridat.Rows)
            {
                DataRow cil;
                if (body.TryGetValue(Klic(dr, klice), out cil))
                {
                    foreach (string sloupec in castky)
                    {
                        if (dr[sloupec] == DBNull.Value)
                            continue;
                        cil[sloupec] = cil[sloupec] == DBNull.Value
                            ? dr[sloupec]
                            : (object)(Convert.ToDecimal(cil[sloupec]) + Convert.ToDecimal(dr[sloupec]));
                    }
                }
                else
                {
                    DataRow novy = dtSoucet.NewRow();
                    foreach (DataColumn dc in dtPridat.Columns)
                        if (dtSoucet.Columns.Contains(dc.ColumnName))
                            novy[dc.ColumnName] = dr[dc];
                    dtSoucet.Rows.Add(novy);
                    body[Klic(novy, klice)] = novy;
                }
            }
        }

        private static string Klic(DataRow dr, List<string> sloupce)
        {
            string[] casti = new string[sloupce.Count];
            for (int i = 0; i < sloupce.Count; i++)
                casti[i] = Convert.ToString(dr[sloupce[i]], System.Globalization.CultureInfo.InvariantCulture);
            return string.Join("\u001f", casti);
        }
    }
}
