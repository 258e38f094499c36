/*
 * Evaluates named arithmetic expressions with the MathExpr parser and evaluator against the symbol
 * table held in the static symbolTable field. Each Vypocet holds an expression, a given or
 * generated name, and its rounded result with a success flag. The vyrazy list holds Vypocet
 * values, and the result and name of the last one are exposed, with NaN when the list is empty or
 * that expression failed.
 */
using System;
using System.Collections;
using MathExpr;
using AspeSdilene;

namespace AspeShared.Dodatky
{
	/// <summary>
	/// Summary description for Vycisleni.
	/// </summary>
	public class Vycisleni
	{
        
        /// <summary>
        /// V prvku Vypocet
        /// </summary>
        public struct Vypocet
		{
			public string Jmeno;
			public string Vyraz;
			//uzivatelsky definovany tag
			public int Tag; //muze se dat tag 0 - pro nevyuzite
			

			public bool Vycisleno;
			public double Vysledek;

			/// <summary>
			/// Shared by every Vypocet and advanced by one for each generated name.
			/// </summary>
			public static int sekvence;

			public Vypocet(string Vyraz, int Tag, string Jmeno)
			{
				this.Tag = Tag;
				this.Jmeno = "";
				this.Vyraz = Vyraz;
				this.Vycisleno = false;
				this.Vysledek = 0;

				if(Jmeno == null || Jmeno == "")
				{
					this.Jmeno = GenerujJmeno();
				}
				else
				{
					this.Jmeno = Jmeno;
				}
			}

			/// <summary>
			/// Maps the sequence to letters: 0 gives "A", 25 "Z", 26 "AA", 701 "ZZ" ((701-26)/26 =
			/// 25, (701-26)%26 = 25); 702 and above throw.
			/// </summary>
			private static string GenerujJmeno()
			{
				string jmeno = "";
				if(sekvence >= 702) //26 * 27 =  702
				{
					throw new Exception(StringResource.GetString("strLimitPromennychPrekrocen"));
				}
				if(sekvence < 26)
				{
					char pismeno = 'A';
					pismeno += Convert.ToChar(sekvence);
					jmeno = pismeno.ToString();
				}
				else
				{
					char pismeno1 = 'A';
					char pismeno2 = 'A';

					pismeno1 += Convert.ToChar((sekvence - 26) / 26);
					pismeno2 += Convert.ToChar((sekvence - 26) % 26);

					jmeno = pismeno1.ToString() + pismeno2.ToString();
				}
				sekvence++;
				return jmeno;
			}

			/// <summary>
			/// Inverse of GenerujJmeno and case-insensitive: "B" gives 1, "AA" gives (0+1)*26+0 =
			/// 26, "ZZ" gives 26*26+25 = 701. An empty or null name gives -1, and three or more
			/// letters throw.
			/// </summary>
			public static int GenerujSekvenci(string jmeno)
			{
                if (jmeno == null || jmeno.Length == 0)
                {
                    return -1;
                }
				int cislo;
				switch(jmeno.Length)
				{
					case 1:
						cislo = Convert.ToInt16(jmeno.ToUpper()[0] - 'A');
						break;
					case 2:

						short prvni_pis = Convert.ToInt16(jmeno.ToUpper()[0] - 'A');
						int druhe_pis = Convert.ToInt16(jmeno.ToUpper()[1] - 'A');

						cislo = (((prvni_pis + 1) * 26) + druhe_pis);
						break;
					default:
						throw new Exception(StringResource.GetString("strNespravneMenoPromenne"));
				}
				return cislo;
			}

		
			/// <summary>
			/// Provede samotne vycisleni deleni a soucinu.
			/// Pokud se pri provadeni vyskytnout chyby, nastavi uspesnost na false
			/// </summary>
			public Vypocet ProvedVycisleni(int pocetDesetinnychMist)
			{
				// Spaces are stripped before parsing. Only the listed exception types mark the
				// result as not evaluated; any other exception reaches the caller.
				try
				{
					Evaluator eval = new Evaluator(symbolTable);
					Node nxml = new Parser().Parse(this.Vyraz.Trim().Replace(" ",""));
                    System.Decimal vys = Convert.ToDecimal(eval.Evaluate(nxml));
                    this.Vysledek = (double)Znacky.Round5(vys, pocetDesetinnychMist);

					this.Vycisleno = true;
				}
				catch(ArgumentException)
				{
					this.Vycisleno = false;
				}
				catch(IndexOutOfRangeException)
				{
					 this.Vycisleno = false;
				}
				catch(FormatException)
				{
					 this.Vycisleno = false;
				}
				catch(NullReferenceException)
				{
					 this.Vycisleno = false;
				}
				catch(OverflowException)
				{
					 this.Vycisleno = false;
				}
				// Vypocet is a struct, so the returned copy carries Vycisleno and Vysledek. A
				// value taken out of vyrazy is itself a copy and must be stored back for the list
				// to see the result.
				return this;
			}
		}

		public static MathExpr.SymbolTable symbolTable;
        private int pocetDesetinnychMist;
        private string jmenoPoslednihoVysledku;

        public ArrayList vyrazy = new ArrayList();

        public Vycisleni(int _pocetDesetinnychMist)
        {
            this.pocetDesetinnychMist = _pocetDesetinnychMist;
        }

        public string JmenoPoslednihoVysledku
        {
            get
            {
                // Reading PosledniVysledek refreshes the stored name as a side effect. If the last
                // expression is not evaluated, the name left by an earlier read, or null, is
                // returned.
                double dummy = this.PosledniVysledek;
                return this.jmenoPoslednihoVysledku;
            }
        }

        public double PosledniVysledek
        {
            get
            {
                if (vyrazy.Count < 1)
                    return double.NaN;
                Vypocet posledni = (Vypocet)vyrazy[vyrazy.Count - 1];
                if (posledni.Vycisleno)
                {
                    jmenoPoslednihoVysledku = posledni.Jmeno;
                    return posledni.Vysledek;
                }
                else
                    return double.NaN;
            }
        }
    }
}
