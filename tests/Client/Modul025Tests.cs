using System;
using System.Collections;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using AspeClient.InvesticniZamer;
using AspeSdilene.Enums;
using Xunit;

namespace AspeTests.Client
{
    /// <summary>
    /// Moduly 025 (investiční záměr s grafem), 026 (monitoring), 027 (nabídky), 030 (souhrnný rozpočet).
    /// Ovládací prvky záměru se tu nevytvářejí (graf drží graf .NET Frameworku, který Mono nemá):
    /// jejich pravidla se volají na objektu bez konstruktoru.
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
