using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Text;

using AspeServer;
using AspeServer.Interface;
using AspeClient.Tools;
using AspeSdilene;
using AspeSdilene.Enums;

using mezDB = System.Data.IDbConnection;
using mezKomunikaceDB = System.Data.IDbCommand;

namespace AspeClient.Rozpocet.ucUdaje
{
	/// <summary>
	/// Summary description for ucUdajeBase.
	/// </summary>
	public class ucUdajeBase : AspeBaseControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        public DataSet VetaDS;
        public DataTable VetaDT;
		
        protected IVarianta m_AktVarianta;

		protected IPrvek m_Aktualni_IPrvek;
		public Uzel uzelVybrane;
		public Uzel uzelPredchVybrane;
		public IPrvek Parent_IPrvekHGM;		
		protected CurrencyManager myMgr;
		protected CurrencyManager myMgr1;

		protected ucUdajeBase()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public ucUdajeBase(IVarianta var)
		{
			InitializeComponent();
			Init(var);
		}
		

		public void Init(IVarianta var)
		{
			AktVarianta = var;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucUdajeBase));
			// 
			// ucUdajeBase
			// 
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			resources.ApplyResources(this, "$this");
			this.Name = "ucUdajeBase";
            toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ucUdajeBase_MouseDown);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);

		}



		#endregion

		#region Properties
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IPrvek Aktualni_IPrvek 
		{
			get 
			{
				return m_Aktualni_IPrvek;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IVarianta AktVarianta
		{
			get{return m_AktVarianta;}
			set{m_AktVarianta = value;}
		}


        protected modulRozpocetControl _modulRC
        {
            get
            {
                Control con = this;
                // Walks up the parent chain until the first AspeControl; the result is null when
                // that control is not a modulRozpocetControl or when no ancestor is an
                // AspeControl.
                while (!(con is AspeControl))
                {
                    con = con.Parent;
                    if (con == null)
                        break;
                }
                return con as modulRozpocetControl;
            }
        }
		#endregion

		#region Events

        public delegate void AktualniUdajeZmenenyCallBack(object zdroj);
        public event AktualniUdajeZmenenyCallBack OnAktualniUdajeZmeneny;

		#endregion


		#region Metody

        public bool isNew()
        {
            // A node code of -1 marks an item that is not stored yet, so VratUdaje asks for
            // default data for a new record instead of loading one.
            return (uzelVybrane.KodRStrom == -1);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TypCeny_Varianta TypCeny
        {
            get
            {
                return AktVarianta.TypCeny;
            }
        }


		/// <summary>
		/// Returns a data set for the selected node and sets m_Aktualni_IPrvek as a side effect.
		/// Returns null for an unknown node type or after any error has been reported, and Zobraz
		/// then stops without binding.
		/// </summary>
		protected DataSet VratUdaje()
		{
			try
			{
				// zjisteni predchudce a typu vybraneho objektu
				switch(uzelVybrane.TypUzlu)
				{
					case TYP_UZLU.HGM_ETAPA:
						IEtapa e = AktVarianta.VratEtapu(uzelVybrane.KodRStrom,uzelVybrane.KodPredchudceRStrom);
						m_Aktualni_IPrvek = e;
						if(!isNew())
							return e.VratVlastnostiProUdaje();
						else
							return e.DefaultNoveUdaje(false,uzelPredchVybrane.KodRStrom,uzelPredchVybrane.KodPredchudceRStrom);

					case TYP_UZLU.HGM_STAV_DIL:
						IStavebniDil sd = AktVarianta.VratStavebniDil(uzelVybrane.KodRStrom,uzelVybrane.KodPredchudceRStrom);
						m_Aktualni_IPrvek = sd;
						if(!isNew())
							return sd.VratVlastnostiProUdaje(AktVarianta.KodVety);
						else
							return sd.DefaultNoveUdaje(false);

					case TYP_UZLU.HGM_POLOZKA:
						IPolozkaRozpoctu polozka = AktVarianta.VratPolozkuRozpoctu(uzelVybrane.KodRStrom,uzelVybrane.KodPredchudceRStrom);
						m_Aktualni_IPrvek = polozka;
						if(!isNew())
							return polozka.VratVlastnostiProUdaje();
						else
							return polozka.DefaultNoveUdaje(false,uzelPredchVybrane.KodRStrom,uzelPredchVybrane.KodPredchudceRStrom);

                    case TYP_UZLU.HGM_MILNIK:
                        IMilnik milnik = AktVarianta.VratMilnik(uzelVybrane.KodRStrom, uzelVybrane.KodPredchudceRStrom);
                        m_Aktualni_IPrvek = milnik;
                        // Milestones load an explicit list of columns; Row0[1] and Row0[2] give
                        // the tree label, so the order "kod", "znacka", "nazev" decides that text.
                        if (!isNew())
                            return milnik.VratVlastnosti("kod","znacka","nazev","text","datum","barva_ram","barva_text","barva_vypln","typ_pozice","k_teldarel_klasifikace","razitko");

                        else
                            return milnik.DefaultNoveUdaje(false, uzelPredchVybrane.KodRStrom, uzelPredchVybrane.KodPredchudceRStrom);

					default:
						return null;
				}			
			}
			catch (AspeException ex)
			{
                // A node deleted elsewhere gets a plain message box instead of the general error
                // handler.
                if (ex.ID == ErrorID.err_hgm_uzel_element_neexistuje)
				{
					MessageBox.Show(StringResource.GetString("strVybranaVetaUzNeexistuje"));
				}
				else
				{
					modulRozpocetControl.ZpracujChybu(this,new System.Threading.ThreadExceptionEventArgs(ex));
				}
				return null;
			}
			catch (Exception ex)
			{
				modulRozpocetControl.ZpracujChybu(this,new System.Threading.ThreadExceptionEventArgs(ex));
				return null;
			}
		}


        /// <summary>
        /// Vynuluje vsechny bindindy ze vseh nalezenych controls
        /// </summary>
        /// <param name="_c"></param>
        private void _ClearDataBinding(Control _c)
        {
            foreach (Control con in _c.Controls) 
            {
                if (con.DataBindings.Count > 0)
                {
                    con.DataBindings.Clear();
                }
                _ClearDataBinding(con);
            }
        }

        public void ClearDataBinding()
        {
            _ClearDataBinding(this);
        }
		
		/// <summary>
		/// Zmeni kurzor na WaitingCursor a zacne znovu 
		/// co nejrychleji databindingovat controlu, pokud uz neco "ceka"
		/// </summary>
		/// <remarks>metoda je pub, protoze pri refreshi z ent.baze se ztrati pole ve standart. nemovitostech</remarks>
		public void ZkusRefresh()
		{
			bool Inverted=false;
			// Lets pending window messages run before the old bindings are cleared, so queued
			// edits or paints still see the bound controls.
			Application.DoEvents();
            // Every binding on every nested control is removed first; DoDatabindings can then add
            // bindings again without duplicates on the same property.
            ClearDataBinding();
			// WaitingCursor returns false when the top control already shows the wait cursor, so
			// only the call that changed the cursor resets it in the finally block; nested
			// refreshes leave it to the outer one.
			Inverted = WaitingCursor(true);

			try
			{
                DoDatabindings(true); 
			}
			catch (AspeException ex)
			{
				modulRozpocetControl.ZpracujChybu(this,new System.Threading.ThreadExceptionEventArgs(ex));
				return;
			}
			catch (Exception ex)
			{
				modulRozpocetControl.ZpracujChybu(this,new System.Threading.ThreadExceptionEventArgs(ex));
				return;
			}
			finally 
			{
				// Runs also after the catch blocks return, so the cursor is restored even when
				// binding fails.
				if(Inverted)WaitingCursor(false);
			}
		}


        #region Zobraz

        /// <summary>
        /// překreslí uživatelský formulář 
        /// pro novou aktualni vetu a zde vybrany uzel (v GRID je Kod R-stromu uzlu)
        /// </summary>
        /// <param name="u">Uzel, pro ktery se zobrazi data</param>
        /// <param name="u_predchudce">Rodic tohoto uzlu</param>
        public void Zobraz(Uzel u, Uzel u_predchudce)
        {
            uzelVybrane = u;
            uzelPredchVybrane = u_predchudce;

            VetaDS = VratUdaje();
            
            if (VetaDS == null)
                return;  // NP v <> 0 ale neni v tomto objektu

            // VetaDT is set again after the parent lookup; both assignments take the first table
            // of the same data set.
            VetaDT = VetaDS.Tables[0];

            // Parent_IPrvekHGM is set only for the listed parent types; for an ETAPA parent
            // without positive tree codes, the value from the previous item is kept.
            switch (uzelPredchVybrane.TypUzlu)
            {
                case TYP_UZLU.HGM_VARIANTA :
                    IVarianta v = SdileneObjekty.ModulASPESpravce.VratVariantu(uzelPredchVybrane.Kod);
                    Parent_IPrvekHGM = v;
                    break;

                case TYP_UZLU.HGM_ETAPA:
                    if (uzelPredchVybrane.KodRStrom > 0 && uzelPredchVybrane.KodPredchudceRStrom > 0)
                    {
                        IEtapa e = AktVarianta.VratEtapu(uzelPredchVybrane.KodRStrom, uzelPredchVybrane.KodPredchudceRStrom);
                        Parent_IPrvekHGM = e;
                    }
                    break;

                case TYP_UZLU.HGM_STAV_DIL:
                    // This uses the selected node's codes, not the parent's, and then moves one
                    // level up, so the parent element is the stage above the building part.
                    IStavebniDil sd = AktVarianta.VratStavebniDil(uzelVybrane.KodRStrom, uzelVybrane.KodPredchudceRStrom);
                    Parent_IPrvekHGM = sd;
                    //pro SD "nove" vede parent_IPrvek jako ETAPA
                    if (uzelVybrane.KodRStrom >= 0)
                        Parent_IPrvekHGM = Parent_IPrvekHGM.Parent;                        
                    //- pokud nova nemovitost hierarchicky zařazen pod etapu, pak v VObje bude predek SD,
                    // aby se mohla zadat lokalizace v ETAPE, musi se vzit jeji predek - Etapa

                    break;

                case TYP_UZLU.HGM_POLOZKA:
                    IPolozkaRozpoctu p = AktVarianta.VratPolozkuRozpoctu(uzelVybrane.KodRStrom, uzelVybrane.KodPredchudceRStrom);
                    Parent_IPrvekHGM = p;
                    break;

                default:
                    Parent_IPrvekHGM = null;
                    break;
            }



            VetaDT = VetaDS.Tables[0];
			
			bool Inverted=false;
			Inverted = WaitingCursor(true);

			try
			{
				bool rc = DoDatabindings(false);  
				// Binding may have written default or formatted values into the row; accepting
				// them here makes Changed() report only edits the user makes after the item is
				// shown.
				VetaDS.AcceptChanges();
				After_AcceptChanges();

				// Data binding has error - try to bind the second time
				if (! rc)
				{
					DoDatabindings(false);  // second time
					VetaDS.AcceptChanges();
					After_AcceptChanges();
				}
			}
			catch (AspeException ex)
			{
				modulRozpocetControl.ZpracujChybu(this,new System.Threading.ThreadExceptionEventArgs(ex));
				return;
			}
			catch (Exception ex)
			{
				modulRozpocetControl.ZpracujChybu(this,new System.Threading.ThreadExceptionEventArgs(ex));
				return;
			}
			finally 
			{
				if(Inverted)WaitingCursor(false);
			}
       }

        #endregion

        /// <summary>
        /// Co ma ucUcet.cs udelat po provedeni akceptace.
        /// Metoda je nutna k tomu abychom mohli dosahnout 
        /// soubehu mezi formularem modulRozpoctu a ucUcet 
        /// </summary>
        /// <remarks>
        /// Pri provadeni akceptaci ve formulari modulRozpoctu 
        /// neplati:
        ///     1)  ze bychom automaticky zavolali metodu Zobraz(...)
        /// </remarks>
        public virtual void After_AcceptChanges()
        {
        }

		/// <summary>
		/// umožní potomkům, aby přerušili případné InnerControls 
        /// ( at uz z Control.Load nebo Control.Show ), které 
        /// prave probihaji
		/// </summary>
		/// <remarks>nemam jak jinak delat, ale neni to moc hezke</remarks>
		public virtual void InnerControlStop()
		{
		}



        /// <summary>
        /// překreslí uživatelský formulář 
        /// pro novou aktualni vetu a zde vybrany uzel (v Gridu je TNode)
        /// </summary>
        /// <param name="tn">Nova aktualni vetaKomplet a Nova aktualni vetaKomplet</param>
        public void NactiZnovu(TreeNode tn)
        {
            if (tn != null)
            {
                // Assumes every tree node has a Uzel in Tag and that every node except a variant
                // has a parent; for a variant node the previous parent node is reused.
                uzelVybrane = (Uzel)tn.Tag;
                if (uzelVybrane.TypUzlu != TYP_UZLU.HGM_VARIANTA)
                    uzelPredchVybrane = (Uzel)tn.Parent.Tag;
                Zobraz(uzelVybrane, uzelPredchVybrane);
            }
        }

        /// <summary>
        /// přenačte data vybraného uzlu formuláře uživatele
        /// nové aktuální věty a uzlu, který jeho o úroveň výš
        /// </summary>
        /// <param name="u">uzel, pro který se mají znovu načíst data (adresa v r.stromu )</param>
        /// <param name="p">uzel je o úroveň výš</param>
        [ModifyAttribute("AB", "04.11.2004", TypUpravy.err_nevedomaUdalost)]
        public void NactiZnovu(Uzel u, Uzel p)
        {
            if (p != null)
            {
                // The parent node p becomes both the selected node and its predecessor; u is not
                // used.
                uzelVybrane = p;
                uzelPredchVybrane = uzelVybrane;
                Zobraz(uzelVybrane, uzelPredchVybrane);
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataRow Row0
        {
            get
            {
                DataRow dr ;

                // Rows.Count >= 0 is true for any table, so an empty table falls through to
                // Rows[0]; the caught IndexOutOfRangeException is what turns that case into a null
                // row.
                if (VetaDT != null && VetaDT.Rows.Count >= 0)
                {
                    try
                    {
                        dr = VetaDT.Rows[0];
                    }
                    catch (IndexOutOfRangeException)
                    {
                        dr = null;
                    }
                }
                else
                    return null;

                return dr;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int KodVety
        {
            get
            {
                // Throws when Row0 is null or the "kod" column is DBNull.
                return (int)Row0["kod"]; 
            }
        }

        /// <summary>
        /// Clearing first keeps one binding per control, because a second binding to the same
        /// property would throw.
        /// </summary>
        protected void BindControl(Control c, string propertyName, 
            DataTable dt, string dataMember)
        {
            c.DataBindings.Clear();
            c.DataBindings.Add( propertyName, dt, dataMember);
        }

        protected void BindFixedCharAsTextBox(Control c, string propertyName, 
            DataTable dt, string dataMember)
        {
            c.DataBindings.Clear();
            Binding b = new Binding( propertyName, dt, dataMember);
            b.Format += new ConvertEventHandler(CharToTextProperty);
            c.DataBindings.Add(b);
        }

        /// <summary>
        /// Fixed-width character columns come padded with spaces; trimming them on display keeps
        /// padding out of the text box. Only values shown in a TextBox are trimmed.
        /// </summary>
        protected void CharToTextProperty(object sender, ConvertEventArgs e) 
        { 
            if(e.DesiredType == typeof(string)) 
            { 
                TextBox tb = (sender as Binding).Control as TextBox;

                if (tb != null)
                {
                    int i = tb.MaxLength;

                    if (!Object.Equals(e.Value, System.DBNull.Value))
                    {
                        string s = (string)e.Value; 

                        e.Value = s.TrimEnd(); 
                    }
                }

            } 
        } 

		/// <summary>
		/// Zajistí data binding.
		/// </summary>
		/// <returns>True, pokud se zadaní připojena v pořádku</returns>
        protected virtual bool DoDatabindings(bool JenRefresh)
        {
            // The manager is taken for the first table; the table "r_teldarel_charakteristiky" gets its
            // own manager only when the data set has it, and otherwise myMgr1 keeps its earlier
            // value.
            myMgr = (CurrencyManager)this.BindingContext[VetaDS, VetaDS.Tables[0].TableName];
            if (VetaDS.Tables.Contains("r_teldarel_charakteristiky"))
                myMgr1 = (CurrencyManager)this.BindingContext[VetaDS, VetaDS.Tables["r_teldarel_charakteristiky"].TableName];

			// Each call adds another handler to the same manager, so repeated rebinding makes the
			// handler run more than once.
			myMgr.PositionChanged += new EventHandler(CurrencyManager_PositionChanged);		

			return true;  // successfull
        }

		private void CurrencyManager_PositionChanged(object sender, EventArgs e)
		{
			CurrencyManager cm = (CurrencyManager)sender;
			
			System.Console.WriteLine("Position Changed " + cm.Position.ToString());
		}

        private void CurrencyManager_ItemChanged(object sender,
            ItemChangedEventArgs e) 
        { 
            if (e.Index == 0 
                && OnAktualniUdajeZmeneny != null)
            {
                OnAktualniUdajeZmeneny(sender);
            }

        } 


        public virtual void EndEdit()
        {
            // Validate runs the focused control's validation first, so its value is written to the
            // binding before the managers end the edit.
            base.Validate();

            if (myMgr != null)
            {
                myMgr.EndCurrentEdit();
            }

            if (myMgr1 != null)
            {
                myMgr1.EndCurrentEdit();
            }
        }

		public void IgnoreAllChanges()
		{
			// Only the first table is rolled back; other tables in VetaDS keep their edits.
			VetaDT.RejectChanges();
			this.Refresh();
		}

        /// <summary>
        /// Returns false when there is no row or when kod is 0. Returns true for a new record (kod
        /// DBNull or -1) or when the data set has pending changes.
        /// </summary>
        public virtual bool Changed()
        {
			if (Row0 == null)
			{
				return false;
			}

            if (Row0["kod"] != System.DBNull.Value)
            {   // pokud je KOD==0 pak se vetaDS nepouziva!!!
                if ((int)Row0["kod"]==0)
                    return false;
            }	

			// kvuli akceptaci z kontextoveho menu
			EndEdit();

			bool HasChanges=false;
            if (Row0["kod"] == System.DBNull.Value)
            {
            	HasChanges = true;
            }
            else
            {
                if ((int)Row0["kod"] == -1)
                {
                    HasChanges = true;
                }
            }

			bool DsHasChanges = false;
		    if (VetaDS!=null)DsHasChanges = SdileneObjekty.HasDSChanges(VetaDS);
			HasChanges |= DsHasChanges;
			return HasChanges;
        }





	protected override bool ProcessCmdKey(ref Message msg, Keys keyData) 
	{
		// F12 opens a window showing the current data set; every other key goes to base
		// processing.
		if (keyData == Keys.F12)
		{
		    modulCiselniky.frmShowDS FS = new modulCiselniky.frmShowDS();
			FS.Show(VetaDS);
			return true;
		}
		else return base.ProcessCmdKey(ref msg, keyData);
	}

        private void ucUdajeBase_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }

        #region Veřejné metody

        /// <summary>
        /// Vrati text pro popis polozky ve stromu varianta
        /// </summary>
        /// <returns></returns>
        public virtual string VratPopisPolozkyDoStromu()
        {
            string dStr="";
            try
            {
                // Columns 1 and 2 of the first row give "code - name" with trailing spaces
                // appended. Any failure, such as no row, gives an empty string.
                dStr = string.Format("{0} - {1}      ",
                        Row0[1].ToString().TrimEnd(new char[] { ' ' }),
                        Row0[2].ToString().TrimEnd(new char[] { ' ' }));
            }
            catch { }

            return dStr;
        }

        #endregion


        /// <summary>
		/// Vymění kurzor mezi WaitCursor/Default
		/// </summary>
		/// <param name="Waiting">true = zobrazuje WaitingCursor</param>
        private bool WaitingCursor(bool Waiting)
        {
			Control c = this;

            // projdi aplikacni parent forms
            while (SdileneObjekty.AppForm != null)
            {
				c = SdileneObjekty.AppForm;
                break;
            }

            // projdi obecne vsechny parent forms
            while (c.Parent != null)
            {
                c = c.Parent;
            }


			if (c!=null)
			{
				// Returns false when asked for the wait cursor and it is already shown, so the
				// caller will not reset it.
				if ((Waiting==true)&&(c.Cursor == Cursors.WaitCursor))
				{
					return false;
				}
				else
				{
					if(Waiting)c.Cursor = Cursors.WaitCursor; else c.Cursor = Cursors.Default;
					return true;
				}
			}
			return false;
        }

        #endregion
	}
}
