using System;
using System.Data;

namespace AspeClient.modulCiselniky
{
    /// <summary>
    /// Argumenty OnAfterSelectRow (ucAutoLookUpTextBox): kód a řádek věty vybrané v dialogu
    /// číselníku. Obsluha může kód přepsat (např. na kořen stromu).
    /// </summary>
    public class AfterSelectRowArgs : EventArgs
    {
        public object Kod;
        public DataRow Veta;

        public AfterSelectRowArgs(object kod, DataRow veta)
        {
            Kod = kod;
            Veta = veta;
        }
    }

    /// <summary>
    /// Argumenty OnBeforeSelectRow (ucAutoLookUpTextBox): před otevřením dialogu číselníku
    /// obsluha vyplní parametry výběru (např. Param1 = výchozí útvar pracovníků).
    /// </summary>
    public class BeforeSelectRowArgs : EventArgs
    {
        public object Param1;
        public object Param2;

        public BeforeSelectRowArgs(object param1, object param2)
        {
            Param1 = param1;
            Param2 = param2;
        }
    }
}
