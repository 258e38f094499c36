namespace AspeClient.SdileneCtrls.GALVOTO
{
    /// <summary>
    /// Hromadná akce ve vlákně na pozadí (hromadná změna faktur 028, objektů 029): Starter (ThreadStart)
    /// předá seznam (kontext) obsluze OnOperace a po jejím skončení, i chybou, ohlásí OnOperaceHotova,
    /// na což čeká okno průběhu volajícího. Napsáno podle volajících.
    /// </summary>
    public class ThreadAkce
    {
        /// <summary>
        /// Provedení akce nad kontextem (seznam kódů)
        /// </summary>
        public delegate void OperaceCallBack(object context, object status);

        /// <summary>
        /// Akce skončila
        /// </summary>
        public delegate void OperaceHotovaCallBack(object status);

        public event OperaceCallBack OnOperace;
        public event OperaceHotovaCallBack OnOperaceHotova;

        private readonly object context;

        public ThreadAkce(object context)
        {
            this.context = context;
        }

        /// <summary>
        /// Tělo vlákna: provede akci a pak vždy ohlásí konec
        /// </summary>
        public void Starter()
        {
            object status = null;
            try
            {
                OperaceCallBack operace = OnOperace;
                if (operace != null) operace(context, status);
            }
            finally
            {
                OperaceHotovaCallBack hotova = OnOperaceHotova;
                if (hotova != null) hotova(status);
            }
        }
    }
}
