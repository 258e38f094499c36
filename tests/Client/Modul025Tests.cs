using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using AspeClient.InvesticniZamer;
using AspeSdilene.Enums;
using AspeServer.Interface;
using Xunit;

namespace AspeTests.Client
{
    /// <summary>
    /// Moduly 025 (investiční záměr s grafem), 026 (monitoring), 027 (nabídky), 030 (souhrnný rozpočet).
    /// Graf záměru se plní svou metodou a čte se z panelu ZedGraphu; jednotlivá pravidla grafu se volají
    /// na objektu bez konstruktoru.
    /// </summary>
    public class Modul025Tests
    {
        private const BindingFlags Soukrome = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        private static object Volej(object cil, string metoda, params object[] argumenty)
        {
            return cil.GetType().GetMethod(metoda, Soukrome).Invoke(cil, argumenty);
        }

        private static object Bod(DateTime datum, double cena)
        {
            return Activator.CreateInstance(typeof(graf).GetNestedType("Bod", BindingFlags.NonPublic), datum, cena);
        }

        private static object Pohyb(string pohyb, DateTime zahajeni, DateTime dokonceni, double cena)
        {
            Type typ = typeof(graf).GetNestedType("SortedArrayObject", BindingFlags.NonPublic);
            object p = Enum.Parse(typeof(graf).GetNestedType("TYP_POHYBU", BindingFlags.NonPublic), pohyb);
            object i = Enum.Parse(typeof(graf).GetNestedType("TYP_INTERVALU", BindingFlags.NonPublic), "NEDEFINOVANO");
            return Activator.CreateInstance(typ, p, i, zahajeni, zahajeni, dokonceni, cena, 0.0);
        }

        private static double Cena(object bod) { return (double)bod.GetType().GetField("cena").GetValue(bod); }

        private static DateTime Datum(object bod) { return (DateTime)bod.GetType().GetField("date").GetValue(bod); }

        /// <summary>Tabulka <paramref name="nazev"/> o jednom řádku; sloupce mají typ svých hodnot.</summary>
        private static DataSet Radek(string nazev, string sloupce, params object[] hodnoty)
        {
            DataTable t = new DataSet().Tables.Add(nazev);
            string[] jmena = sloupce.Split(' ');
            for (int i = 0; i < jmena.Length; i++) t.Columns.Add(jmena[i], hodnoty[i]?.GetType() ?? typeof(object));
            t.Rows.Add(hodnoty);
            return t.DataSet;
        }

        [Fact]
        public void GrafZameru_NaplneniZeZameruVykresliVydajePrijmySoucetABodZvratu()
        {
            // Záměr 5 na roky 2020–2021: dlouhodobý výdaj 120 000 během roku 2020, měsíční splátky příjmu
            // 20 000 během roku 2021 (11 celých měsíců), bez inflace. Graf ukazuje příjmy minus výdaje.
            DateTime zahajeni = new DateTime(2020, 1, 1), dokonceni = new DateTime(2021, 12, 31);
            Server<IInvZamer> zamer = new Server<IInvZamer>();
            zamer.Odpovedi["VratGraf"] = a => Radek("i_inv_zamer", "kod zahajeni dokonceni stred", 5, zahajeni, dokonceni, new DateTime(2020, 6, 1));
            zamer.Odpovedi["VratInflaci"] = a => new DataSet();
            Server<ImodulInvesticniZamer> modul = new Server<ImodulInvesticniZamer>();
            modul.Odpovedi["VratDataTabulky"] = a => (string)a[0] == "i_vydaje"
                ? Radek("i_vydaje", "kod zahajeni dokonceni typ_vydaj cena razitko typ_interval skupina", 1, zahajeni, new DateTime(2020, 12, 31), 1, 120000.0, null, 5, 0)
                : Radek("i_prijmy", "kod zahajeni dokonceni typ_prijem cena razitko typ_interval skupina", 2, new DateTime(2021, 1, 1), dokonceni, 2, 20000.0, null, 2, 0);
            using (Form okno = new Form { Size = new Size(900, 600) })
            {
                graf g = new graf { Dock = DockStyle.Fill };
                okno.Controls.Add(g);
                okno.Show();
                graf.prekresliGraf = true;

                g.NastavArgumenty(5, zamer.Rozhrani, modul.Rozhrani, zahajeni, dokonceni);

                ZedGraph.GraphPane panel = ((ZedGraph.ZedGraphControl)g.GetType().GetField("chart", Soukrome).GetValue(g)).GraphPane;
                // ZedGraph draws its curve list from the end: the first series is the last curve.
                ZedGraph.CurveItem[] krivky = panel.CurveList.ToArray();
                Array.Reverse(krivky);
                Assert.Equal(4, krivky.Length);
                Func<int, double> posledni = i => Math.Round(krivky[i].Points[krivky[i].NPts - 1].Y, 6);
                Assert.Equal(new[] { 120000.0, 220000.0, 100000.0 }, new[] { posledni(0), posledni(1), posledni(2) });
                Assert.Equal(ZedGraph.AxisType.Date, panel.XAxis.Type);
                Assert.Equal(new[] { zahajeni.ToOADate(), dokonceni.ToOADate() }, new[] { panel.XAxis.Scale.Min, panel.XAxis.Scale.Max });
                // Body: zahájení, dokončení, referenční bod a bod zvratu během roku 2021.
                ZedGraph.IPointList body = krivky[3].Points;
                Assert.Equal(4, body.Count);
                Assert.InRange(body[3].X, new DateTime(2021, 1, 1).ToOADate(), dokonceni.ToOADate());
            }
        }

        [Fact]
        public void GrafZameru_BodZvratuLeziMeziBodySOpacnymZnamenkem()
        {
            // Výdaje minus příjmy klesnou ze 100 na -50 během 10 dnů: bod zvratu (BEP) je lineárně po 6⅔ dne.
            graf g = (graf)FormatterServices.GetUninitializedObject(typeof(graf));
            DateTime d = new DateTime(2020, 1, 1);
            ArrayList body = new ArrayList { Bod(d, 0), Bod(d, 100), Bod(d, 100), Bod(d.AddDays(10), -50) };

            ArrayList bep = (ArrayList)Volej(g, "HledejBEPBody", body);

            Assert.Single(bep);
            Assert.Equal(d.AddDays(10.0 * 100 / 150), (DateTime)bep[0], TimeSpan.FromSeconds(1));
        }

        [Fact]
        public void GrafZameru_MeneNezCtyriBodyNemajiBodZvratu()
        {
            graf g = (graf)FormatterServices.GetUninitializedObject(typeof(graf));
            DateTime d = new DateTime(2020, 1, 1);

            Assert.Null(Volej(g, "HledejBEPBody", new ArrayList { Bod(d, 100), Bod(d, 100), Bod(d.AddDays(1), -5) }));
        }

        [Fact]
        public void GrafZameru_JednorazovaPlatbaJeSvislyKrokAZvedaDalsiBody()
        {
            // Dlouhodobý výdaj 100 za 10 dnů a jednorázová platba 30 pátý den: graf dostane v den platby
            // dva body (před a po platbě) a konec výdaje je o platbu vyšší.
            graf g = (graf)FormatterServices.GetUninitializedObject(typeof(graf));
            DateTime d = new DateTime(2020, 1, 1);
            ArrayList pohyby = new ArrayList { Pohyb("TFP_DLOUHODOBY", d, d.AddDays(10), 100), Pohyb("TFP_JEDNORAZOVY", d.AddDays(5), d.AddDays(5), 30) };
            object[] argumenty = { pohyby, null };

            Volej(g, "SpocitejHodnotyVeVrcholech", argumenty);
            ArrayList body = (ArrayList)argumenty[1];

            Assert.Equal(4, body.Count);
            Assert.Equal(d.AddDays(5), Datum(body[1]));
            Assert.Equal(Datum(body[1]), Datum(body[2]));
            Assert.Equal(30, Cena(body[2]) - Cena(body[1]), 6);
            Assert.Equal(130, Cena(body[3]), 6);
        }

        [Fact]
        public void StromZameru_TypUzluPodleKorene()
        {
            // Kořeny stromu záměru: -1 výdaje, -2 příjmy, -3 záměr; uzel pod kořenem má jeho typ,
            // kořen výdajů/příjmů sám jen tehdy, když se kořeny počítají jako pohyb.
            modulIZControl iz = (modulIZControl)FormatterServices.GetUninitializedObject(typeof(modulIZControl));
            TreeNode prijmy = new TreeNode { Tag = -2 };
            TreeNode skupina = new TreeNode { Tag = 12 };
            prijmy.Nodes.Add(skupina);
            TreeNode pohyb = new TreeNode { Tag = 40 };
            skupina.Nodes.Add(pohyb);

            Assert.Equal(TYP_UZLU.TYP_PRIJEM, Volej(iz, "TypUzluStromu", pohyb, false));
            Assert.Equal(TYP_UZLU.TYP_NEURCITY, Volej(iz, "TypUzluStromu", prijmy, false));
            Assert.Equal(TYP_UZLU.TYP_PRIJEM, Volej(iz, "TypUzluStromu", prijmy, true));
            Assert.Equal(TYP_UZLU.TYP_INVEST_ZAMER, Volej(iz, "TypUzluStromu", new TreeNode { Tag = -3 }, false));
            Assert.Equal(TYP_UZLU.TYP_NEURCITY, Volej(iz, "TypUzluStromu", null, true));
        }
    }
}
