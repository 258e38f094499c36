using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Proxies;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Serialization.Formatters;
using System.Windows.Forms;
using System.Resources;

namespace RemoteClient
{
    // Delegate pro událost
    public delegate void ClientEventHandler(Object sender, RemoteEventArgs e);

    public class RemoteClient : MarshalByRefObject, ISponsor
    {
        private bool flag; // pomocná proměnná pro odeslání hodnoty vzdálenému objektu
        private int id_procesu;
        private int jazyk_clienta;

        // Událost na straně třídy klienta
        public event ClientEventHandler InvokeClientMethod;

        public bool FlagPripojeni
        {
            get { return this.flag; }
            set { this.flag = value; }
        }

        public int IDProcesu
        {
            get { return this.id_procesu; }
            set { this.id_procesu = value; }
        }

        public int JazykClienta
        {
            get { return this.jazyk_clienta; }
            set { this.jazyk_clienta = value; }
        }
        
        public RemoteClient()
        {
           
        }

        /// <summary>
        /// The remote caller does not wait for this call, and any exception thrown by a handler is
        /// not returned to it.
        /// </summary>
        [OneWay]
        public void ClientReciever(int typ_zpravy, string zprava)
        {
            // With no subscriber the message is silently dropped.
            if (InvokeClientMethod != null)
            {
                // Each message is tagged with this client's own process id, not one sent by the
                // caller.
                RemoteEventArgs data = new RemoteEventArgs(typ_zpravy, zprava, this.id_procesu);
                InvokeClientMethod(this, data);
            }
        }

        // Pomocná metoda pro test spojení
        public bool TestSpojeni(int PID)
        {
            // The flag is cleared first, so the test reports a connection only if a handler sets
            // FlagPripojeni to true during the synchronous call below. With no subscriber it
            // always returns false.
            this.flag = false;
            if (InvokeClientMethod != null)
            {
                // Message type -1 with an empty text marks a connection probe, not a real message.
                RemoteEventArgs data = new RemoteEventArgs(-1, "", PID);
                InvokeClientMethod(this, data);
            }
            return this.flag;
        }

        public override Object InitializeLifetimeService()
        {
            ILease lease = (ILease)base.InitializeLifetimeService();
            if (lease.CurrentState == LeaseState.Initial)
            {
                // The object sponsors its own lease, so it lives only while Renewal keeps
                // extending it.
                lease.Register(this);
            }
            return lease;
        }

        #region --- implementace ISponsor ---

        public TimeSpan Renewal(ILease lease)
        {
            // v případě, že je vzdálená aplikace připojena, prodlužujeme životnost objektu vždy o 5 minut
            if (TestSpojeni(this.id_procesu))
            {
                // An answering connection extends the lease by 5 minutes; otherwise a zero span
                // grants no extension and the lease expires.
                return TimeSpan.FromMinutes(5);
            }
            else
            {
                // v případě, že není vzdálená aplikace připojena, neprodlužujeme životnost objektu,
                // dojde k jeho uvolnění automaticky podle nastavení je životnost objektu
                return new TimeSpan();
            }
        }

        #endregion
    }

    // Třída, která dědí ze třídy EventArgs a bude reprezentovat data, která mají být
    // předána spolu s vyvolanou událostí
    [Serializable]
    public class RemoteEventArgs : EventArgs
    {
        // Proměnné třídy s daty
        private int typ_zpravy;
        private string zprava;
        private int id_procesu;
        // Konstruktor nastavující data třídy 
        public RemoteEventArgs(int typ_zpravy, string zprava, int id_procesu)
        {
            this.typ_zpravy = typ_zpravy;
            this.zprava = zprava;
            this.id_procesu = id_procesu;
        }

        public int TypZpravy
        {
            get { return this.typ_zpravy; }
        }

        public string Zprava
        {
            get { return this.zprava; }
        }

        public int IDProcesu
        {
            get { return this.id_procesu; }
        }
    }
}
