using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Security.Permissions;
using AspeSdilene;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.Harmonogramy;
  
 
namespace AspeClient.modulAspe.Komponenty
{
    /// <summary>
    /// Tree on the schedule base that reports the rows in view, raises events when scrolling ends
    /// and around expand-all, and can re-sort one changed node in place.
    /// </summary>
    public class TreeViewScroll : QuareNia.SdileneCtrls.Harmonogramy.TreeViewACasOsa
    {
         
        /// <summary>
        /// Scroll-end handling runs only while this is set; when it is null, wheel and scroll
        /// messages get only their default handling.
        /// </summary>
        public IntefaceProAktualizaciPoSkonceniSkrolu hlavni;
        /// <summary>
        /// While true, row lines are not drawn; the re-sort sets it so that a node briefly removed
        /// and re-inserted is not painted over.
        /// </summary>
        public bool _blokAfterSelectu = false;

        public event StartExpandAll OnStartExpandAll;
        public event EndExpandAll OnEndExpandAll;
        public event ObsluhaUdalostiKonecSkrolu ObsluhaKonecSkrolu;

        #region Private constants

        const int TVS_NONEVENHEIGHT = 0x4000;

        #endregion

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams p = base.CreateParams;

                // Lets rows have heights other than the standard even value.
                p.Style |= TVS_NONEVENHEIGHT;

                return p;
            }
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public TreeViewScroll()
        {
        }  

        /// <summary>
        /// Zpracovani zprav okna
        /// </summary>
        /// <param name="m">zprava okna</param>
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref Message m)
        {

            switch (m.Msg)
            {
                // WM_MOUSEWHEEL - konec skrolu ve stromovem controlu
                case 522:  
                { 
                    if ( this.hlavni != null )
                    {
                          base.WndProc(ref m);  

                          this.hlavni.AktualizujPoSkonceniSkrolu();
                          return;
                    };

                    break;
                }

                case 0x100:  // WM_KEYDOWN = &H100
                    {
                        // 106 is the numeric-keypad asterisk, which expands every subnode. The
                        // start and end events wrap the default handling so listeners can bracket
                        // the whole expansion.
                        if ( m.WParam.ToInt32() == 106 )
                        {
                            if ( this.OnStartExpandAll != null ) this.OnStartExpandAll(this, new EventArgs());
                            base.WndProc(ref m);
                            if ( this.OnEndExpandAll != null ) this.OnEndExpandAll(this, new EventArgs());
                            return;
                        };
                        break;
                    }

                // WM_VSCROLL
                case 0x115:
                {
                    if ( this.ObsluhaKonecSkrolu != null )
                    {
                        // Skips the scroll-end events when the main form is not set; the message
                        // still gets its default handling.
                        if ( this.hlavni == null ) break;

                        // Scroll code 8 is SB_ENDSCROLL; only then is data refresh requested, and
                        // other scroll codes pass false.
                        if ((m.WParam.ToInt32() == 8) )
                        {
                            this.VyvolejObsluhaKonecSkrolu(true);
                        } else {
                            this.VyvolejObsluhaKonecSkrolu(false);
                        };  
                    };

                        // This falls through to the base WndProc at the end, so the scroll itself
                        // still happens.
                        this.ObsluhaVScroll(ref m);
                        break;
                };

                // WM_PAINT
                case 15: 
                    { 
                        base.WndProc(ref m);  
                        return;
                    }  
            };

            base.WndProc(ref m);
        }

        /// <summary>
        /// Metoda kreslici vodorovne radky stromu
        /// </summary>
        public void KresliRadkyStromu() 
        {

            // Skipped while a re-sort is running so lines are not drawn over a half-rebuilt tree.
            if ( _blokAfterSelectu == true ) return;

            TreeNode uzel = null;

            uzel = this.TopNode;

            Graphics g = Graphics.FromHwnd(this.Handle);

            Pen pen = new Pen( System.Drawing.SystemColors.Control );

            Rectangle rect;
            TreeNode pomocny;
            while (uzel != null) 
            {
                    rect = uzel.Bounds;
                    // The line sits on the row's last pixel and runs to the control's right edge
                    // regardless of indent.
                    g.DrawLine(pen, rect.Left, rect.Bottom - 1, this.Width, rect.Bottom - 1);
                    
                    pomocny = uzel.NextVisibleNode;

                    // Stops the walk if the next visible node is the same one, which would
                    // otherwise loop forever.
                    if ( uzel == pomocny ) 
                    {
                        uzel = null;
                    }
                    else
                    {
                        uzel = pomocny;
                    };
            };
            
            // a uvolneni painteru
            pen.Dispose();
            g.Dispose();


        }

        private void InitializeComponent()
        {
               this.Sorted = true;
        }

        /// <summary>
        /// Metoda, ktera osetruje sortovani uzlu. Nastavi razeni.
        /// </summary>
        /// <param name="uzel">Uzel, ktery se ma prosortovat</param>
        public void OsetriSortUzlu( TreeNode uzel )
        {
            this.OsetriSortUzlu( uzel, true );
        }
        
        /// <summary>
        /// Osetreni sortu uzlu stromu.
        /// </summary>
        /// <param name="uzel">Dany zmeneny uzel</param>
        /// <param name="sortTree">TRUE/FALSE - Nastaveni sortu stromu</param>
        public void OsetriSortUzlu( TreeNode uzel, bool sortTree )
        {           
            // Blocks line drawing until the node is back; each return path must clear the flag.
            _blokAfterSelectu = true;

            TreeNode TNroditel = uzel.Parent;

            // ulozim si puvodni selected node
            TreeNode TNOriginalSelNode = this.SelectedNode;

            // Root nodes have no parent collection to re-insert into, so they are left as they
            // are.
            if ( TNroditel == null) 
            {
                _blokAfterSelectu=false;
                return;
            };
            
            int index = uzel.Index;

            // odebere puvodni pozici uzlu
            TNroditel.Nodes.Remove(uzel);
            // Set between removal and insertion; with sorting on, the node goes to its sorted
            // place instead of the saved index.
            this.Sorted = sortTree;
            // ... a vlozim uzel na novou pozici
            TNroditel.Nodes.Insert(index, uzel);

            // Vratim se na puvodni pozici
            if ( TNOriginalSelNode != null ) this.SelectedNode = TNOriginalSelNode;

            _blokAfterSelectu=false;
        }

        /// <summary>
        /// Metoda, ktera vyvola udalost konce skrolu.
        /// </summary>
        public void VyvolejObsluhaKonecSkrolu(bool boolRefreshovatData) 
        {
            ArgumentyEventuKonecSkrolu  e  = new ArgumentyEventuKonecSkrolu(boolRefreshovatData);

            if ( this.ObsluhaKonecSkrolu != null )
            {
                this.ObsluhaKonecSkrolu(this, e);
            };

        }



        /// <summary>
        /// Metoda, chytajici event od posunu skrolu (WM_VSCROLL).
        /// </summary>
        ///<param name="m">
        ///   <para>Zprava WM_VSCROLL</para>
        ///</param>
        public void ObsluhaVScroll(ref Message m) 
        {
            // Pokud neni odkaz na hlavni program, nebude ani probihat vlastni odchytavani konce skrolu
            if ( this.hlavni == null ) return;

            // Reacts only to SB_ENDSCROLL (8), so the main form refreshes once per drag, not on
            // every step.
            if ((m.WParam.ToInt32() == 8) )
            {
                this.hlavni.AktualizujPoSkonceniSkrolu();   
            };

        }


        /// <summary>
        /// Columns of the visible-node table; the two rstrom columns are created but stay empty
        /// here.
        /// </summary>
        private DataTable VytvorStrukturuTabulky() 
        {
            DataTable tabulka = new DataTable();

            tabulka.Columns.Add("kod" , typeof(int));
            tabulka.Columns.Add("typ" , typeof(int));  
            tabulka.Columns.Add("k_rstrom" , typeof(int));
            tabulka.Columns.Add("k_predch_rstrom" , typeof(int));
            tabulka.Columns.Add("radek" , typeof(int));

            return tabulka;
        }


        /// <summary>
        /// Metoda, ktera vraci data o viditelnych uzlech stromu
        /// </summary>
        /// <returns>DataTable:   kod, typ, k_rstrom, radek</returns>
        [AspeSdilene.Modify("PS","28.4.2005")]
        override public DataTable _VratDataOViditelnychUzlech()
        {
            DataTable tabulka = VytvorStrukturuTabulky();
            DataRow radek;

            int iPointerX = 0;

            // Samples one point per row height from the top down to the client height, so each
            // visible row is hit once; a partial row at the bottom is included.
            for (int iPointerY = 0; iPointerY <= this.Height; iPointerY += this.ItemHeight )
            {
                TreeNode uzel = this.GetNodeAt( iPointerX , iPointerY );

                if ( uzel != null ) 
                {
                    // Every node in view is assumed to carry a NODEDATA tag; any other tag leaves
                    // Data null.
                    NODEDATA Data = uzel.Tag as NODEDATA;

                    radek = tabulka.NewRow();

                    radek["kod"] = Data.kod;
                    
                    radek["typ"] = (int) Data.TypDatUzlu;

                    // Screen row index, for example Bounds.Y 60 with ItemHeight 20 gives row 3;
                    // with uneven heights this is only approximate.
                    radek["radek"] = uzel.Bounds.Y / this.ItemHeight;

                    tabulka.Rows.Add( radek );
                }
            }

            return tabulka;
        }

        #region Eventy

        // Definice eventu pri rozkladani stromu
        /// <summary>
        /// Delegat rozkladani stromu.
        /// </summary>
        /// <param name="sender">Objekt, ktery vyvolal udalost</param>
        /// <param name="e">(EventArgs) Kontejner s argumenty eventu</param>
        public delegate void StartExpandAll(object sender, EventArgs e);

        /// <summary>
        /// Delegat ukonceni rozkladani stromu.
        /// </summary>
        /// <param name="sender">Objekt, ktery vyvolal udalost</param>
        /// <param name="e">(EventArgs) Kontejner s argumenty eventu</param>
        public delegate void EndExpandAll(object sender, EventArgs e);

        public delegate void ObsluhaUdalostiKonecSkrolu(object zdroj, ArgumentyEventuKonecSkrolu e);

        #endregion
        
    }

    /// <summary>
    /// Carries whether the listener should reload data (true only at SB_ENDSCROLL).
    /// </summary>
    public class ArgumentyEventuKonecSkrolu:EventArgs
    {
       public bool _boolRefreshovatData;
            
       public ArgumentyEventuKonecSkrolu( bool boolRefreshovatData):base()
       {
            this._boolRefreshovatData = boolRefreshovatData;
       }
    }

}
