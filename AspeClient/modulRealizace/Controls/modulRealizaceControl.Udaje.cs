/*
 * Drives the right-hand details tab for whichever tree node is selected, and writes edits back
 * when the selection moves on. For each node type one editor is created on first use, reused
 * afterwards, docked into tabPageVpravo_Udaje and remembered in zvoleneUdaje. Saving picks its
 * branch by the runtime type of zvoleneUdaje, and each branch runs the same way: detect changes,
 * check the variant's write right, check the global write right, optionally ask the user, then
 * either update the variant's objects and the tree label or cache, or discard the edits. The
 * shared fields znacka, varianta and stromDodatky tie the two halves together. SelectingItem saves
 * while znacka still points at the old node, so it must run before SelectItem overwrites that
 * field.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using AspeServer;
using AspeServer.Interface;
using AspeClient.Tools;
using AspeClient.Rozpocet.ucUdaje;
using AspeClient.Rozpocet.ucUdaje.PR;
using AspeClient.modulAspe ;
using AspeClient.modulRealizace.Misc ;
using AspeClient.modulRealizace.Dodatky;
using AspeSdilene;
using AspeSdilene.Enums;

using AspeClient.MR.dodatky;
using Uzel = AspeClient.Rozpocet.Uzel;

namespace AspeClient.modulRealizace.Controls
{
	public partial class modulRealizaceControl : AspeControl , IAspeModul , IVyber
	{
		/// <summary>
		/// Disposes the current editor by casting it to each of the five known editor types; a null
		/// or unknown editor is left alone, and neither zvoleneUdaje nor the per-type editor fields
		/// are cleared afterwards.
		/// </summary>
		[Modify("MR" , "29.10.2004" , TypUpravy.Pridani)]
		[Modify("PS" , "17.1.2005" , TypUpravy.Uprava, Popis = "Na dodatcich se zobrazuji pouze udaje a ne seznam")]
		private void FinishComponent()
		{

			if( zvoleneUdaje != null )
			{
				if( zvoleneUdaje is UdajeZakazka )
				{
					((UdajeZakazka)zvoleneUdaje).Dispose()	;
				}
					
				else if( zvoleneUdaje is ucObjektUdaje )					
				{
					((ucObjektUdaje)zvoleneUdaje).Dispose()	;
				}
				else if( zvoleneUdaje is DodatkyTabsUdaje )
				{
					((DodatkyTabsUdaje)zvoleneUdaje).Dispose()	;
				}
				else if( zvoleneUdaje is ucSDudaje )
				{
					((ucSDudaje)zvoleneUdaje).Dispose() ;
				}
				else if ( zvoleneUdaje is ucPRUdaje )
				{
					((ucPRUdaje) zvoleneUdaje).Dispose() ;
				}
			}
		}

		
		/// <summary>
		/// Converts the selected marker, and the tree's predecessor and predecessor-of-predecessor
		/// markers, into Uzel values carrying code, tree code, parent tree code and type, then
		/// delegates to the private overload; any null marker becomes a null Uzel.
		/// </summary>
		[Modify("MR" , "29.10.2004" , TypUpravy.Pridani)]
		public void StartComponent( Znacka znacka )
		{
			// aktualni
			Uzel uzelSrc = znacka == null ? null :
				new Uzel(  znacka . _Kod , 
				znacka . _KodRStrom , 
				znacka . _KodPredchRStrom , 
				znacka . _Typ ) ;
    
			//predchudce
			Znacka znackaPredchudce = stromDodatky._ZnackaPredchudce ;

			Uzel uzelSrcPredchudce = znackaPredchudce == null ? null :
				new Uzel(  znackaPredchudce . _Kod , 
				znackaPredchudce . _KodRStrom , 
				znackaPredchudce . _KodPredchRStrom , 
				znackaPredchudce . _Typ ) ;

			//pokud jsem na dodatku - jeho predchudce
			Znacka znackaPredchudcePredchudce = stromDodatky._ZnackaPredchudcePredchudce ;

			Uzel uzelSrcPredchudcePredchudce = znackaPredchudcePredchudce == null ? null :
				new Uzel(  znackaPredchudcePredchudce . _Kod , 
				znackaPredchudcePredchudce . _KodRStrom , 
				znackaPredchudcePredchudce . _KodPredchRStrom , 
				znackaPredchudcePredchudce . _Typ ) ;

			
			
			// The switch in the overload reads the znacka field rather than the argument, so
			// SelectItem sets that field before this call.
			StartComponent( uzelSrc , uzelSrcPredchudce , uzelSrcPredchudcePredchudce) ;
		}

		/// <summary>
		/// 13.10.2004 PS - pri pusteni zalozek kontroluji, zda se uz v jedne zalozce za sebou nenachazi
		/// 16.10.2004 MR - upravy v dodatcic a polozkach rozpoctu
		/// </summary>
		private  void StartComponent( Uzel uzelSrc , Uzel uzelSrcPredchudce , Uzel uzelSrc_Predchudce_Predchudce )
		{
			// Only the five listed node types change the tab; any other type leaves the previous
			// editor in place and zvoleneUdaje unchanged.
			switch( znacka . _Typ )
			{
					#region zakazka
				case TYP_UZLU.Zakazka:
				{

					// The contract editor is built once and then reused for every later contract
					// selection.
					if( ucVar == null )
					{
						ucVar = new UdajeZakazka();
					}					
					zvoleneUdaje = ucVar;
					
					// The tab is cleared only when this editor is not already hosted, so
					// reselecting a node of the same type keeps the existing controls; clearing
					// also removes the separator panels added for amendments.
					if( !this.tabPageVpravo_Udaje . Controls .Contains( ucVar )  )
					{
						
						this.tabPageVpravo_Udaje . Controls .Clear() ;
						this.tabPageVpravo_Udaje . Controls .Add( ucVar ) ;
					}

					ucVar . Dock = DockStyle.Fill ;

					// The contract editor is filled from kodVarianty, not from the node codes
					// passed in.
					ucVar . ZobrazVetu(  kodVarianty  ) ;
			
					break;
				}

					#endregion

					#region objekt
				case( TYP_UZLU.Objekt ) :
				{
					
					if( ucOb == null )
					{
						// The event handler is attached only at creation, so reusing the editor
						// never subscribes it twice; a reused editor is rebound to the current
						// variant through Init instead.
						ucOb = new ucObjektUdaje( 
							this.varianta );
						ucOb . clickZmenaDodatky += new ucObjektUdaje.ClickZmenaDodatky( ZmenaDodatkuNaObjektu) ;
					}
					else
					{
						ucOb.Init( varianta ) ;
					}
					
					zvoleneUdaje = ucOb;
		
					if( !this.tabPageVpravo_Udaje . Controls .Contains( ucOb )  )
					{
						
						this.tabPageVpravo_Udaje . Controls .Clear() ;
						this.tabPageVpravo_Udaje . Controls .Add( ucOb ) ;
					}

					ucOb . Dock = DockStyle.Fill ;

					// Objects are shown with the node and its direct predecessor.
					ucOb . Zobraz(  uzelSrc , uzelSrcPredchudce ) ;
			
					break;
				}

					#endregion

					#region dodatek
				case TYP_UZLU.Dodatek:
				{
					
					// The module reference, the variant and both event handlers are assigned only
					// when the amendment editor is first created.
					if( ucDod == null )
					{
						ucDod = new DodatkyTabsUdaje();
						ucDod._IModulRozpocet = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratModulRozpocet()	;
						ucDod.aktualniVAr = varianta;

						ucDod.AfterSchvaleniPolozekSProzatimniCenou += new EventHandler(ucDod_AfterSchvaleniPolozekSProzatimniCenou);
						ucDod.AfterZmenaStavuDodatku += new EventHandler(ucDod_AfterZmenaStavuDodatku);
					}
					
					zvoleneUdaje = ucDod;
		
					if( !this.tabPageVpravo_Udaje . Controls .Contains( ucDod )  )
					{
						
						this.tabPageVpravo_Udaje . Controls .Clear() ;
						this.tabPageVpravo_Udaje . Controls .Add( ucDod ) ;

						ucDod . Dock = DockStyle.Fill ;

						// Two top-docked strips, an 8-pixel white spacer and a 1-pixel grey line,
						// are added only when the amendment editor is first placed into the tab.
						Panel pans = new Panel(); 
						pans.BackColor = Color.White;
						pans.Height = 8;
						Panel pan = new Panel(); 
						pan.BackColor = Color.FromArgb( 255 , 0xCC , 0xCC , 0xCC );
						pan.Height = 1;

						if( !this.tabPageVpravo_Udaje . Controls .Contains( pan )  )
							this.tabPageVpravo_Udaje . Controls .Add( pan ) ;

						pan.Dock = DockStyle.Top;

						if( !this.tabPageVpravo_Udaje . Controls .Contains( pans )  )
							this.tabPageVpravo_Udaje . Controls .Add( pans ) ;

						pans.Dock = DockStyle.Top;

					}

					// The currency comes from the first row's "menaznacka" column of the contract
					// data; any exception, such as an empty table or a missing column, falls back
					// to the localized "strCZK" string.
					try
					{
						DataTable dt = varianta.VratUdajeZeZakazky() ;
						ucDod. NastavMenu = dt.Rows[0]["menaznacka"].ToString();
					}
					catch
					{
						ucDod. NastavMenu = StringResource.GetString("strCZK") ;
					}

					ucDod. _GridPrazdny = false ;
					// Switches the editor to the selected amendment by its code after marking the
					// grid as not empty.
					ucDod._UdajePrepni( znacka._Kod );
			
					break;
				}

					#endregion

					#region stavebni dil
				case TYP_UZLU.StavebniDil:
				{
					
					if( ucSD == null )
					{
						ucSD = new ucSDudaje( varianta  );
					}
					else
					{
						ucSD . Init( varianta ) ;
					}
					
					zvoleneUdaje = ucSD;
		
					if( !this.tabPageVpravo_Udaje . Controls .Contains( ucSD )  )
					{
						
						this.tabPageVpravo_Udaje . Controls .Clear() ;
						this.tabPageVpravo_Udaje . Controls .Add( ucSD ) ;
					}

					ucSD . Dock = DockStyle.Fill ;

					// Building parts are shown with the node and the predecessor's predecessor,
					// not the direct predecessor.
					ucSD . Zobraz(  uzelSrc , uzelSrc_Predchudce_Predchudce ) ;
			
					break;
				}

					#endregion

					#region polozka rozpoctu
				case TYP_UZLU.PolozkaRozpoctu:
				{
					
					if( ucPR == null )
					{
						ucPR = new ucPRUdaje( varianta  , uzelSrc );
					}
					else
					{
						ucPR.Init( varianta  , uzelSrc ) ;
					}

					// The tab control stays hidden while its content and pages are rebuilt below
					// and is shown again at the end.
					ucPR.tcPR.Visible = false ;
					
					zvoleneUdaje = ucPR;
		
					if( !this.tabPageVpravo_Udaje . Controls .Contains( ucPR )  )
					{
						
						this.tabPageVpravo_Udaje . Controls .Clear() ;
						this.tabPageVpravo_Udaje . Controls .Add( ucPR ) ;
					}

					ucPR . Dock = DockStyle.Fill ;

					// Uses the direct predecessor unless it is an amendment, in which case the
					// grand-predecessor is passed instead; uzelSrcPredchudce must be non-null
					// here.
					if( uzelSrcPredchudce . TypUzlu != TYP_UZLU.Dodatek )
					{
						ucPR . Zobraz(  uzelSrc , uzelSrcPredchudce ) ;
					}
					else
					{
						//12:30 18.10.2004 PS chci hodnotu dodatku
						ucPR . Zobraz(  uzelSrc , uzelSrc_Predchudce_Predchudce ) ;
					}

					// The first page is selected and every other page is removed, so the item
					// editor ends up showing only its first tab.
					ucPR . tcPR . SelectedTab = ucPR . tcPR . TabPages[0] ;

					if( ucPR.tcPR.TabPages.Count > 0 )
					{
						foreach( TabPage tb in (ucPR . tcPR . TabPages ))
						{
							if( ucPR . tcPR . TabPages[0] != tb )
							{
								ucPR . tcPR . TabPages .Remove( tb ) ;
							}
						}
					}
					ucPR.tcPR.Visible  = true ;
					break;
				}
					#endregion


			}//switch
		}

		[Modify("PS" , "20.1.2005" , TypUpravy.Pridani)]
		private void SaveComponent()
		{
			// The parameterless form always asks the user before saving.
			SaveComponent( true ) ;
		}


		/// <summary>
		/// 13.10.2004 MR - kvuli bugu 222 - Pokud je selectTab tabPageSynchroGrid - tak je to strom a nebudeme nic deleat.
		/// 13:34 25.10.2004 PS -kvuli tomu ze vlastnosti dodatku se neulozi okamzite - tyto se ukladaji
		///						po zmene objektu vsem podrizenym - je treba rozlisit pokud neni
		///						jeste zmena a pokud jeste neprovedena akce save - tedy musim stale updatnout
		///						vsechny podrizene - polozky rozp nebudou setrideny
		///						proto pridavam override pro tyto - takovy update updne i vlastnosti sub objektum
		///						kde nedoslo k jeho zmene
		/// 9:30 26.10.2004 PS - acknowledge stromDodatky._PopisUzlu bez ohledu, zda doslo ke zmene objektu
		/// 14:35 30.10.2004 PS - když editační prostředek nemá stav změny (boolJe Zmena)
		///						pak se nest zobrazi jmena
		///	15:30 13.11.2004 PS - pri ukadani PP hlasi, ze byly polzky setriduny, i kdyz poradi se zmenilo,
		///		uklada se uz setrizeno - presun tedy pred update
		/// </summary>
		private  void SaveComponent( bool dialog )
		{

			// With the left tab at index 0 and the main tab on the synchro list grid, nothing is
			// saved.
			if( tcLevy.SelectedIndex == 0 && base.TabControlHlavni.SelectedTab == tabPageSynchroSeznamGrid )
				return;
			
			//14:12 21.1.2005
			bool _pravoZapisu = false ;

			//pokud je nastavena varianta - muze se ukladat - varianta  se nemusi nastavit - pokud jsem autorizovan
			//a kliknu na zakazku nebo objekt
			if( varianta != null )
				_pravoZapisu = varianta	.PravoAktualnihoUzivaka_Zapis ;

			
			// Stays true unless the user answers No; when dialog is false, changes are saved
			// without asking.
			bool ulozit = true;

			// The default prompt text is the object message; the contract and building-part
			// branches replace it.
			string ss = StringResource.GetString("strObject_RNT") + StringResource.GetString("strRN_WasChanged_N") ;

			// Contract changes count when either the record flag or the variant flag is set;
			// answering No saves nothing and does not discard the edits.
			if( zvoleneUdaje is UdajeZakazka )
			{
				if( ucVar != null &&
					(ucVar . _boolJeZmena ||
					ucVar . _boolJeZmenaVar ) )
				{
					if( !_pravoZapisu )
					{
						this.NemasPravoUkladat() ;
					}
					else if( !GlobalObj.PravoZapisu )
					{
						MessageBox.Show( GlobalObj.PravoHlaska , StringResource.GetString("strASPE"), MessageBoxButtons.OK , MessageBoxIcon.Error );
					}
					else
					{

						if( dialog )
						{
							ss = StringResource.GetString("strStavbaCe");

							DialogResult result ;
				
							result = MessageBox.Show( 
								ss + 
								"\n ..." + 
								StringResource.GetString("strZR") ,
								StringResource.GetString("strUkladanivarST") , 
								MessageBoxButtons.YesNo , MessageBoxIcon.Question);

							if( result == DialogResult.No )
							{
								//updatnu jen rodice
								ulozit = false ;
							}
						}
												
						if( ulozit )
						{
							ucVar.SaveUdaje( false );
							// After saving, the tree label is refreshed from the saved variant's
							// description.
							stromDodatky._PopisUzlu = ucVar._var.VratPopisDoStromu();
						}
					}
				}
			}

			else if( zvoleneUdaje is ucObjektUdaje )
			{
				// With write rights missing, the user is only informed and the edits are kept in
				// the editor.
				if( ucOb . Changed () )
				{
					if( !_pravoZapisu )
					{
						this.NemasPravoUkladat() ;
					}
					else if( !GlobalObj.PravoZapisu )
					{
						MessageBox.Show( GlobalObj.PravoHlaska , StringResource.GetString("strASPE"), MessageBoxButtons.OK , MessageBoxIcon.Error );
					}
					else
					{
					
						if( dialog )
						{
							DialogResult result ;

							result = MessageBox.Show( 		
								String.Format( ss , stromDodatky._PopisUzlu),
								StringResource.GetString("strObjectSave"), 
								MessageBoxButtons.YesNo , MessageBoxIcon.Question);

							if( result == DialogResult.No )
							{
								//updatnu jen rodice
								ulozit = false ;
							}
						}

						if( ulozit )
						{
							//6.5.2005 mr
							bool jeZmenaCC = false;
							// Whether amendment data changed is captured before the save steps
							// run, because it decides whether the whole tree is reloaded
							// afterwards.
							if (ucOb.Changed_Dodatky())
							{
								jeZmenaCC = true;
							}
							
							// The stage is located by the node's tree code and parent tree code;
							// its properties are then updated from the editor's record plus the
							// data returned by VratDataKVaSRproSave, the amendments are committed,
							// the change flag is cleared and the label is refreshed.
							IEtapa etapObj = varianta.VratEtapu( znacka._KodRStrom , 
								znacka._KodPredchRStrom ) ;
							
							etapObj.UpdateVlastnosti(ucOb.VetaDS,  ucOb.VratDataKVaSRproSave());
							
							//29.10.2004 PS tady budu komitovat objekt
							ucOb . UlozDodatky() ;
							ucOb . AktivujJeZmena( false );

							stromDodatky._PopisUzlu = 
								ucOb .VratPopisPolozkyDoStromu() ;

							if (jeZmenaCC)
							{
								stromDodatky.ReloadStrom(true);
							}
						}
						else
						{
							// Answering No discards the edits, so the editor stops reporting them
							// as changed.
							ucOb.IgnoreAllChanges();
						}
					}
				}
			}

			else if( zvoleneUdaje is DodatkyTabsUdaje )
			{
				// This empty DataSet is replaced by the out parameter of _DataZmenena, which also
				// supplies the rows that are saved.
				DataSet _ds = new DataSet();

				if(ucDod._DataZmenena( out _ds ))
				{
					if( !_pravoZapisu )
					{
						this.NemasPravoUkladat() ;
					}
					else if( !GlobalObj.PravoZapisu )
					{
						MessageBox.Show( GlobalObj.PravoHlaska , StringResource.GetString("strASPE"), MessageBoxButtons.OK , MessageBoxIcon.Error );
					}
					else
					{
						
						// 9:49 11.4.2005 PS doplnena kontrola typu dodatku

						Boolean b = this.ucDod.ZkontrolujTypDodatku( _ds ) ;

						// A wrong amendment type shows an error, and nothing is saved or rejected.
						if( !b )
						{
							MessageBox.Show( 
								AspeClient.Rozpocet.StringResource.GetString("strDodSpatnyTyp") , 
								AspeClient.Rozpocet.StringResource.GetString("strError") ,
								MessageBoxButtons.OK , 
								MessageBoxIcon.Error ) ;
						}

						else
						{
							if( dialog )
							{
								DialogResult result ;

								result = MessageBox.Show(
									String.Format( StringResource .GetString("strZmenaDod") ,	
									stromDodatky._PopisUzlu .Trim() ),
									StringResource.GetString("strUloyeniDod") , 
									MessageBoxButtons.YesNo , MessageBoxIcon.Question);

								if( result == DialogResult.No )
								{
									ulozit = false ;
								}

							}

							if( ulozit )
							{
								//700 MR
								if(!this.ucDod.KontrolaZnacky(stromDodatky._VratKodPredchudce))
								{
									this.ucDod._UlozDodatek( _ds , stromDodatky._VratKodPredchudce);
									
									_ZmenaDod = true ;
									// The tree label is built from the first saved row, for
									// example znacka "D1  " and nazev "Zmena" give "D1 - Zmena"
									// followed by nine spaces; the cached node data is then
									// refreshed.
									DataRow dtr = _ds.Tables[0].Rows[0] ;
									stromDodatky._PopisUzlu = 
										String.Format("{0} - {1}         " , 
										dtr["znacka" ] . ToString() .TrimEnd(' ') ,
										dtr["nazev"] );
									stromDodatky.AktualizujCachePoZmeneUdaju( znacka._Kod , TYP_UZLU.Dodatek ) ;
								}
							

							}

						else
						{
								// Answering No rejects the pending amendment edits.
								ucDod._OdmitniDodatek() ;
							}

						}
					}
				}

			}
			else if( zvoleneUdaje is ucSDudaje )
			{
				// The building part is fetched before the change check, so this lookup runs even
				// when nothing changed.
				IStavebniDil iSD = varianta.VratStavebniDil( znacka._KodRStrom , 
					znacka._KodPredchRStrom ) ;

				ss = StringResource.GetString("strBuildingPart") ;

				if( ucSD . Changed ()  )
				{
					if( !_pravoZapisu )
					{
						this.NemasPravoUkladat() ;
					}
					else if( !GlobalObj.PravoZapisu )
					{
						MessageBox.Show( GlobalObj.PravoHlaska , StringResource.GetString("strASPE"), MessageBoxButtons.OK , MessageBoxIcon.Error );
					}
					else
					{
						
						if( dialog )
						{
							DialogResult result ;

							result = MessageBox.Show(
								ss  + " " + stromDodatky._PopisUzlu + StringResource.GetString("strRN_WasChanged_N") ,
								StringResource.GetString("strBuildingPart") ,
								MessageBoxButtons.YesNo , MessageBoxIcon.Question);

							if( result == DialogResult.No )
							{
								ulozit = false ;
							}

						}

						if( ulozit )
						{
							// Only the editor's record is written, and the label comes from the
							// editor afterwards.
							iSD.UpdateVlastnosti( ucSD.VetaDS ) ;
							stromDodatky._PopisUzlu = 
								ucSD .VratPopisPolozkyDoStromu() ;
						}
						else
						{
							ucSD.IgnoreAllChanges();
						}

					}
				}
			}
			else if( zvoleneUdaje is ucPRUdaje )
			{
				IPolozkaRozpoctu plRoz = varianta.VratPolozkuRozpoctu( 
					znacka._KodRStrom , 
					znacka._KodPredchRStrom ) ;

				Znacka znackaPredchudce = stromDodatky._ZnackaPredchudce ;

				// An error in the quantity calculation only warns; it does not stop the item from
				// being saved.
				if( ucPR . jeChybaVeVykazuVymer() )
					MessageBox.Show( 
						StringResource.GetString("strVypocetVVObsahujeChybu") ,
						StringResource.GetString("strUpozorneni") ,
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
					
				
				if( ucPR . Changed() )
				{
					//kontrola
					if( !_pravoZapisu )
					{
						this.NemasPravoUkladat() ;
						// Unlike the other branches, this one returns outright, which has the same
						// effect because nothing follows the branch.
						return ;
					}
					else if( !GlobalObj.PravoZapisu )
					{
						MessageBox.Show( GlobalObj.PravoHlaska , StringResource.GetString("strASPE"), MessageBoxButtons.OK , MessageBoxIcon.Error );
						return ;
					}

					if( dialog )
					{
						DialogResult result = MessageBox.Show( 
							String .Format( StringResource .GetString("strZmenaPOl") ,	
							stromDodatky._PopisUzlu .Trim() ),
							StringResource.GetString("StrUloyeniPOl") , 
							MessageBoxButtons.YesNo , MessageBoxIcon.Question);

						if( result == DialogResult.No )
						{
							ulozit = false ;
						}	
					}

					if( ulozit )
					{
						// zjistim, zda se ma mazat popis 
						// resp. objevi se v stromu jako (*)

						Boolean setrid = false ;

						// A null or DBNull sorting setting on the variant counts as false.
						object i3 = ((IRstrom)varianta)

							.VratVlastnost( "typ_setrideni_rozpocty" );

						if( i3 != null && 
							i3 != System.DBNull .Value  )
							setrid = Convert.ToBoolean( i3 ) ;
						else
							setrid = false ;

						// The computed quantity overwrites the "vymera" column of the first
						// r_polozky row before UpdateVlastnosti, so that value is what gets
						// stored.
						ucPR.VetaDS.Tables["r_polozky"].Rows[0]["vymera"] = ucPR.vratVymer() ;
						
						plRoz.UpdateVlastnosti( ucPR . VetaDS );
						ucPR.UlozDodatky() ;
						
						// The tree label is replaced only when sorting is enabled; the cache
						// update below runs in either case.
						if (setrid)
							stromDodatky._PopisUzlu = 
								ucPR .VratPopisPolozkyDoStromu() ;

						stromDodatky.AktualizujCachePoZmeneUdaju(
							znacka._Kod , 
							TYP_UZLU.PolozkaRozpoctu );

					}
					else
					{
						ucPR. IgnoreAllChanges();
					}
				}

			}
		}

		/// <summary>
		/// Shown whenever the variant grants no write right, including when no variant is set.
		/// </summary>
		private void NemasPravoUkladat()
		{
			MessageBox.Show( StringResource.GetString("strLawWrite") , StringResource.GetString("strError1") , MessageBoxButtons.OK , MessageBoxIcon.Error );
		}
		

		[Modify( "PS" , "19.1.2005" , TypUpravy.Pridani)]
		private void ZmenaDodatkuNaObjektu(object sender  , int co )
		{
			// Handler for the object editor's amendment-change event; it ignores both arguments
			// and reloads the whole tree.
			stromDodatky.ReloadStrom( true );
		}

		[Modify( "PS" , "19.1.2005" , TypUpravy.Pridani)]
		public void SaveComponentPub(bool dialog)
		{
			// Public entry point so callers can choose whether the confirmation prompt appears.
			SaveComponent(dialog);
		}

		#region Interface IVyber
		public event SelectedItemDelegate SelectedItemChanged;
		public event SelectingItemDelegate SelectingItemChanged;


		[Modify("MR", "7.10.2004", TypUpravy.Pridani)]
		[Modify("MR", "21.10.2004", TypUpravy.Uprava, Popis = "Dopsani zobrazovani udaju pro dodatky, stavebni dily, polozky ropoctu")]
		public void SelectItem(Znacka znacka)
		{
			// The field is set first because both the event and StartComponent read znacka rather
			// than the argument.
			this.znacka = znacka;
			GenerateSelectedItemChanged();
		
			StartComponent(znacka);
		}
    
		[Modify("MR", "02.11.2004", TypUpravy.Pridani)]
		public void SelectingItem(Znacka znacka)
		{
			// Subscribers are notified first, then the editor for the node that is still current
			// is saved; the incoming marker is only passed to the event.
			GenerateSelectingItem( znacka ) ;
			
			// ulozit 
			SaveComponent();
		}	

		[Modify("MR", "7.10.2004", TypUpravy.Pridani)]
		private void GenerateSelectedItemChanged()
		{
			// With no subscribers, raising the event is skipped.
			if (SelectedItemChanged == null) return;
			SelectedItemChanged(this, znacka);
		}

		[Modify("MR", "03.11.2004", TypUpravy.Pridani)]
		private void GenerateSelectingItem( Znacka znacka )
		{
			if (SelectingItemChanged == null) return;

			SelectingItemChanged(this, znacka);
		}
        #endregion
	}
}
