/*
 * A C1FlexGrid that saves and restores column order and widths as a single string in
 * AspeAppSettings, keyed by a module and a grid signature. Each load first captures the grid's
 * starting layout as a fallback, then applies the stored layout entry by entry. It reverts to that
 * fallback whenever a stored column is unknown or out of range. An optional IDalsiFceFlexu hook
 * adds an owner-drawn icon on chosen cells, a hover cursor with a tooltip, and a click action. The
 * cursor and tooltip state set in MouseMove decides whether MouseDown runs the action.
 */
using System;
using C1.Win.C1FlexGrid;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.SdileneCtrls;

namespace QuareNia.SdileneCtrls
{
    /// <summary>
    /// Object, ktery umi daval resp. nacitat ze souboru sirku jednotlivych sloupin.
    /// Dokonce dokaze zapamatovat celou posloupnost 
    /// </summary>
    public class C1FlexGrid_RememberSupport : C1FlexGrid
    {
        /// <summary>
        /// Cleared by the first load, so _NastaveniDefault holds the layout the grid had before any
        /// saved layout was applied.
        /// </summary>
        public bool _first = true;
        /// <summary>
        /// Together with _PodpisGridu, this is the key under which AspeAppSettings stores the
        /// layout; an empty value in either disables both saving and loading.
        /// </summary>
        public string _PodpisModulu;
        public string _PodpisGridu;
        public string _NastaveniDefault;

        //rozsirujici funkcionalita
        public bool __boolPiicaSupportEnabled;
        /// <summary>
        /// Supplies cell highlighting, hover cursors, tip texts and click actions; while it is
        /// null, all extension handlers do nothing.
        /// </summary>
        public IDalsiFceFlexu _DalsiFceFlexu;
        public Cursor akcniKurzor;
        public System.Drawing.Image imagePica; 
        /// <summary>
        /// A standard ToolTip created on the first hover over an action cell; its Active state
        /// records whether the last hover found an action.
        /// </summary>
        private ToolTip balonek2;

        public C1FlexGrid_RememberSupport()
            : base()
        {
            InitializeComponent();
        }

        public void InitPodpisy(string PodpisModulu, string PodpisGridu)
        {
            _PodpisModulu = PodpisModulu;
            _PodpisGridu = PodpisGridu;
        }

        private void OsetriNepojmenovaneSloupce()
        {
            // Names every unnamed column after its current index, e.g. the fourth column becomes
            // "3", so each layout entry has a name that Cols.Contains and Cols[name] can find.
            foreach(Column col in this.Cols)
            {
                if(col.Name=="")
                {
                    col.Name=col.Index.ToString();
                }
            }
        }
        private void NactiNastaveni(string sNastaveni)
        {
            OsetriNepojmenovaneSloupce();
            if (_first)
            {
                // The fallback is captured before anything moves; it is "" if a signature was
                // empty at that moment, and an empty layout string applies nothing.
                _NastaveniDefault = VratNastaveni();
                _first = false;
            }

            if (sNastaveni == null || sNastaveni == "")
            {
                sNastaveni = _NastaveniDefault;
            }


            int p1 = 0;
            int p2 = 0;
            int p3 = 0;


            System.Collections.ArrayList nazvysl = new System.Collections.ArrayList();
            System.Collections.ArrayList nazvyID = new System.Collections.ArrayList();

            //-------------------------------        
            //nejdriv provedeni v poradi 

            while ((p1 = sNastaveni.IndexOf('~',p2)) != -1)
            {
                // nalezena odpovidajici Column - tzn. ten radek celkem dava smysl
                if (((p3 = sNastaveni.IndexOf('^',p1+1)) == -1)) return;
                
                // Each entry has the form ~Name~Index~Width^, and p2 moves to the caret so the
                // next search starts after this entry. For "~A~0~50^", p1=0 and p3=7; the name "A"
                // lies between the first two tildes, the index 0 follows, and the width "50" runs
                // up to the caret.
                p2=p3;
                p1++;
    

                int id;
                int width;
                int iris=sNastaveni.IndexOf('~',p1);

                string nazev=sNastaveni.Substring(p1,iris-p1);  // jmeno sloupce                                                              
            
                // pripadne pokud ne nazev, tak nazev nazev.index
            
            
                   if (this.Cols.Contains(nazev))
                   {
                       foreach (Column col in this.Cols)
                       {
                           if (col.Name==nazev )
                           {

                               p1=iris+1; 
                               iris=sNastaveni.IndexOf('~',p1);
                               // A non-numeric index or width makes Convert.ToInt32 throw, and
                               // nothing here catches it.
                               id=Convert.ToInt32(sNastaveni.Substring(p1,iris-p1));



                               p1=iris+1; 
                               iris=p3;
                               width=Convert.ToInt32(sNastaveni.Substring(p1,iris-p1));

                               // An index past the current column count means the saved layout
                               // does not fit this grid, so the whole default layout is applied
                               // instead and parsing stops.
                               if (id >= this.Cols.Count)
                               {
                                   NactiDefaultniNastaveni();
                                   return;
                               }




                               // Moving a column shifts the columns between its old and new index,
                               // which can displace columns placed by earlier entries.
                               if (col.Index!=id) this.Cols.Move(col.Index,id);

                               if (col.Width!=width) col.Width=width;

                               // Each placed column is recorded so the settling loop below can put
                               // it back after later moves shift it.
                               nazvysl.Add(nazev);
                               nazvyID.Add(id);

                               break;
                            
                           }
                       }
                
                   }
                   
                   else
                   {
                       // A column name the grid does not have also makes the whole default layout
                       // replace the saved one.
                       NactiDefaultniNastaveni();
                       return;
                   }
                
               
            
                // NUTNE ZACYKLIT, DOKUD NEJSOU VSE OK 
                // protoze, kdyz je prvni pozice uvedena jako 0, 
                // tak se jeste nemusi vzpomenout velikost grid

                bool bPokr=true;
                int iPojistka=0;

                // Repeats passes over all recorded columns until a pass moves nothing, because
                // putting one column back can shift another out of place again.
                while (bPokr)
                {
                    bPokr=false;
                    iPojistka++;
                    for (int i=0;i<nazvysl.Count;i++)
                    {
                        if (this.Cols[(string)nazvysl[i]].Index != (int)nazvyID[i])
                        {
                            this.Cols.Move(this.Cols[(string)nazvysl[i]].Index,(int)nazvyID[i]);
                            bPokr=true;
                        }
                    }
                
                    // After 1000 passes the loop stops, writes a trace message naming the module
                    // and grid, and leaves the columns where they are.
                    if (iPojistka>=1000)
                    {
                        System.Diagnostics.Trace.WriteLine("!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
                        System.Diagnostics.Trace.WriteLine(string.Format(StringResource.LoadString("strAktivacePojistky"), this._PodpisModulu, this._PodpisGridu));
                        break;
                    }
                }
            }

            return;
        }

        public void NactiNastaveni(string PodpisModulu,string PodpisGridu)
        {
            InitPodpisy(PodpisModulu,PodpisGridu);
            NactiNastaveni();
        }

        public void NactiNastaveni()
        {
            // With no signature, no stored value or an empty one, the grid keeps its current
            // layout and no default is captured.
            if (_PodpisModulu==""||_PodpisGridu=="")return;

            string sNastaveni;
            object hodnota = AspeClient.Tools.SdileneObjekty.AspeAppSettings.VratHodnotu(_PodpisModulu, _PodpisGridu);

            if (hodnota == null ) return;
            sNastaveni=(string)hodnota;

            if (sNastaveni=="")return;


            NactiNastaveni(sNastaveni);
        }

        public void UlozNastaveni(string PodpisModulu,string PodpisGridu)
        {
            InitPodpisy(PodpisModulu,PodpisGridu);
            UlozNastaveni();
        }

        string VratNastaveni()
        {
            // Empty signatures yield "", which makes UlozNastaveni store nothing.
            if (_PodpisModulu == "" || _PodpisGridu == "") return "";


            string  sNastaveni = "";
            foreach (Column col in this.Cols)
            {
                // For example, a column "Cena" at index 2 with width 80 adds "~Cena~2~80^".
                string tmp=String.Format("~{0}~{1}~{2}^",col.Name,col.Index,col.Width);
                sNastaveni+=tmp;
            }

            return sNastaveni;
        }
        
        public void UlozNastaveni()
        {
            OsetriNepojmenovaneSloupce();
            string sNastaveni = VratNastaveni();
            
            // Nothing is stored when a signature is empty or the grid has no columns.
            if (sNastaveni == "")return;

            AspeClient.Tools.SdileneObjekty.AspeAppSettings.NastavHodnotu(_PodpisModulu, _PodpisGridu, sNastaveni);
        }

        public void NactiDefaultniNastaveni()
        {
            // Resolves to the private string overload. If no load has run yet, the current layout
            // is captured as the default first and then reapplied.
            NactiNastaveni(_NastaveniDefault);
        }

        #region rozsireni zakladni funkcionality FLEXU
        //menim si DrawCZ akci FLEXU

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();

            this.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.C1FlexGrid_RememberSupport_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.C1FlexGrid_RememberSupport_MouseDown);
            this.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.C1FlexGrid_RememberSupport_OwnerDrawCell);

            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();


        }
        /// <summary>
        /// Cells marked by the extension get background and border, then the content, then a
        /// square icon the height of the inset rectangle with a red frame.
        /// </summary>
        private void C1FlexGrid_RememberSupport_OwnerDrawCell(object sender, C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e)
        {
            // Relies on imagePica loaded by InitRozsireneFceFlexu; cells that ZvyraznitCell does
            // not pick are drawn by the grid as usual.
            if (__boolPiicaSupportEnabled && _DalsiFceFlexu != null && _DalsiFceFlexu.ZvyraznitCell(e.Row, e.Col))
            {
                Graphics g = e.Graphics;
                Rectangle r = e.Bounds;
                
                // The inset turns bounds of 100x20 at (0,0) into 96x16 at (1,1), so the icon is
                // 16x16 at the left and the red frame sits inside the cell border.
                r.Height-=4;
                r.Width-=4;
                r.X++;
                r.Y++;
                e.DrawCell(C1.Win.C1FlexGrid.DrawCellFlags.Background | C1.Win.C1FlexGrid.DrawCellFlags.Border);
                e.DrawCell(C1.Win.C1FlexGrid.DrawCellFlags.Content);

                g.DrawImage(this.imagePica, r.X, r.Y, r.Height, r.Height);
                g.DrawRectangle(Pens.Red,r);                
                // Marking the event handled stops the grid from drawing the cell again over the
                // icon and frame.
                e.Handled = true;



            }
        }

        public void InitRozsireneFceFlexu(IDalsiFceFlexu _intik)
        {

            _DalsiFceFlexu = _intik;
            // Only sets the hook and the icon; highlighting and mouse handling start once
            // _boolPiicaSupportEnabled is set to true.
            imagePica = AspeClient.Tools.Resource.VratBitmapu("modulAldemex", "Piica");
        }

        private void C1FlexGrid_RememberSupport_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (__boolPiicaSupportEnabled && _DalsiFceFlexu != null)
            {
                // GetCellAt returns the column in X and the row in Y, with negative values when
                // the point is outside any cell.
                System.Drawing.Point kde = this.GetCellAt(e.X, e.Y);  //poloha kurzoru v mrizce
                int iCol = kde.X;
                int iRow = kde.Y;
                if (iCol < 0 || iRow < 0) return;

                //dostanu povolovaci balonek
                string ToolTipString = null;
                // The hook returns a cursor for an action cell and gives the tip text through the
                // out parameter; a null cursor means the cell has no action.
                System.Windows.Forms.Cursor tmpCur = _DalsiFceFlexu.VybratCursorNadCellem(iRow, iCol, out ToolTipString);

                if (tmpCur != null)
                {
                    System.Windows.Forms.Cursor.Current = tmpCur;
                    this.akcniKurzor = tmpCur;

                    if (this.balonek2 == null)
                    {
                        this.balonek2 = new System.Windows.Forms.ToolTip();
                    }
                    // The tip is attached to the whole grid, so its text is replaced as the mouse
                    // moves across action cells.
                    this.balonek2.SetToolTip(this, ToolTipString);
                    this.balonek2.ShowAlways = true;
                    this.balonek2.Active = true;

                }
                else
                {
                    this.akcniKurzor = null;
                    // Deactivating the tip also blocks clicks, since MouseDown checks the tip's
                    // Active state.
                    if (this.balonek2 != null && this.balonek2.Active == true) this.balonek2.Active = false;
                }
            }
        }
        
        private void C1FlexGrid_RememberSupport_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Actions run only while the tip is active, which means the last hover was over an
            // action cell.
            if (__boolPiicaSupportEnabled && _DalsiFceFlexu != null && balonek2 != null && balonek2.Active == true)
            {
                System.Drawing.Point kde = this.GetCellAt(e.X, e.Y);  //poloha kurzoru v mrizce
                int iCol = kde.X;
                int iRow = kde.Y;
                if (iCol < 0 || iRow < 0) return;

                _DalsiFceFlexu.ProvedAkciProStiskMouse(iRow, iCol);
            }
        }

        /// <summary>
        /// Unlike writing the field directly, setting this property also switches DrawMode, so
        /// OwnerDrawCell is raised only while the extension is on.
        /// </summary>
        public bool _boolPiicaSupportEnabled
        {
            get { return __boolPiicaSupportEnabled; }
            set
            {
                __boolPiicaSupportEnabled = value;
                if (this.__boolPiicaSupportEnabled == true)
                {
                    this.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
                }
                else
                {
                    this.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.Normal;
                }
            }
        }
        #endregion

    }
}
