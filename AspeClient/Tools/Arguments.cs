/*
 * Parses the command line once, in the constructor, into a case-insensitive StringDictionary,
 * pairing each named parameter with the next bare argument or marking it "true"; the indexer only
 * reads that dictionary.
 */
using System.Collections.Specialized;
using System.Text.RegularExpressions;

namespace AspeClient.Tools
{
    /// <summary>
    /// Argumenty příkazové řádky klienta: -jmeno hodnota, --jmeno=hodnota, /jmeno:hodnota;
    /// samotný přepínač (-nosplash) má hodnotu "true". Nezadaný parametr vrací null.
    /// </summary>
    public class Arguments
    {
        private StringDictionary parametry = new StringDictionary();

        public Arguments(string[] args)
        {
            // The prefixes -, -- and / and the separators = and : are split points, with at most 3
            // parts: "--port=81" gives "", "port", "81", "-x" gives "", "x", and a bare word stays
            // in 1 part.
            Regex rozdel = new Regex(@"^-{1,2}|^/|=|:", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            // Removes one optional quote from each end of a value.
            Regex uvozovky = new Regex(@"^['""]?(.*?)['""]?$", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            // Name still waiting for its value; it carries over to the next argument.
            string parametr = null;

            foreach (string arg in args)
            {
                string[] casti = rozdel.Split(arg, 3);
                switch (casti.Length)
                {
                    // A bare word with no pending name is ignored.
                    case 1:
                        // hodnota k předchozímu parametru
                        if (parametr != null)
                        {
                            // For a repeated parameter the first value is kept and later ones are
                            // dropped.
                            if (!parametry.ContainsKey(parametr))
                                parametry.Add(parametr, uvozovky.Replace(casti[0], "$1"));
                            parametr = null;
                        }
                        break;
                    case 2:
                        // samotný přepínač; předchozí parametr bez hodnoty je "true"
                        if (parametr != null && !parametry.ContainsKey(parametr))
                            parametry.Add(parametr, "true");
                        parametr = casti[1];
                        break;
                    case 3:
                        if (parametr != null && !parametry.ContainsKey(parametr))
                            parametry.Add(parametr, "true");
                        parametr = casti[1];
                        if (!parametry.ContainsKey(parametr))
                            parametry.Add(parametr, uvozovky.Replace(casti[2], "$1"));
                        parametr = null;
                        break;
                }
            }
            // A name still pending at the end is a switch; for example "-server abc -nosplash"
            // ends with server=abc and nosplash=true.
            if (parametr != null && !parametry.ContainsKey(parametr))
                parametry.Add(parametr, "true");
        }

        /// <summary>Hodnota parametru, null když nebyl zadán.</summary>
        public string this[string parametr]
        {
            get { return parametry[parametr]; }
        }
    }
}
