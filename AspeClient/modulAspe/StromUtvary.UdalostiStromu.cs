/*
 * Handles the events of the unit tree in StromUtvary. Selecting a node fills the two header labels
 * and raises ObsluhaZmenyStromu, expanding a node loads its children from DataDoStromu on first
 * use, and owner drawing paints rows, expand glyphs and state icons. Each node's Tag holds a
 * NODEDATA whose boolNacteno flag records whether its children were loaded, and an empty bezDat
 * child makes an unloaded node draw an expand glyph. Long operations run as callbacks that clear
 * the shared hotovo flag at start and set it at the end, while the progress loops poll that flag.
 * Key and mouse handlers pass copy, cut, paste and the context menu to the main grid after rights
 * checks.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;
using AspeClient.modulAspe;
using AspeClient.modulAspe.Komponenty;
using AspeClient.SdileneCtrls.Progress;
using AspeClient.Tools;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;

namespace AspeClient.modulAspe
{
	public partial class StromUtvary : AspeBaseControl, IntefaceProAktualizaciPoSkonceniSkrolu
	{
        #region "Designer generated code"
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(StromUtvary));
            this.treeUtvary = new AspeClient.modulAspe.Komponenty.TreeViewScroll();
            this.imageListStromUtvary = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbZakZnacka = new System.Windows.Forms.Label();
            this.lbZakNazev = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // imageListStromUtvary
            // 
            this.imageListStromUtvary.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListStromUtvary.ImageStream")));
            this.imageListStromUtvary.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListStromUtvary.Images.SetKeyName(0, "");
            this.imageListStromUtvary.Images.SetKeyName(1, "");
            this.imageListStromUtvary.Images.SetKeyName(2, "");
            this.imageListStromUtvary.Images.SetKeyName(3, "");
            this.imageListStromUtvary.Images.SetKeyName(4, "");
            this.imageListStromUtvary.Images.SetKeyName(5, "");
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.panel1.Controls.Add(this.lbZakZnacka);
            this.panel1.Controls.Add(this.lbZakNazev);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.helpProvider.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));
            // 
            // lbZakZnacka
            // 
            this.lbZakZnacka.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lbZakZnacka, "lbZakZnacka");
            this.lbZakZnacka.Name = "lbZakZnacka";
            this.helpProvider.SetShowHelp(this.lbZakZnacka, ((bool)(resources.GetObject("lbZakZnacka.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lbZakZnacka, resources.GetString("lbZakZnacka.ToolTipTitle"));
            // 
            // lbZakNazev
            // 
            this.lbZakNazev.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lbZakNazev, "lbZakNazev");
            this.lbZakNazev.Name = "lbZakNazev";
            this.helpProvider.SetShowHelp(this.lbZakNazev, ((bool)(resources.GetObject("lbZakNazev.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.lbZakNazev, resources.GetString("lbZakNazev.ToolTipTitle"));
            // 
            // treeUtvary
            // 
            this.treeUtvary.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.treeUtvary, "treeUtvary");
            this.treeUtvary.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.treeUtvary.FullRowSelect = true;
            this.treeUtvary.ImageList = this.imageListStromUtvary;
            this.treeUtvary.ItemHeight = 24;
            this.treeUtvary.Name = "treeUtvary";
            this.helpProvider.SetShowHelp(this.treeUtvary, ((bool)(resources.GetObject("treeUtvary.ShowHelp"))));
            this.treeUtvary.ShowLines = false;
            this.toolTip.SetToolTipTitle(this.treeUtvary, resources.GetString("treeUtvary.ToolTipTitle"));
            this.treeUtvary.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.treeUtvary_AfterCollapse);
            this.treeUtvary.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeUtvary_AfterExpand);
            this.treeUtvary.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeUtvary_DrawNode);
            this.treeUtvary.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeUtvary_BeforeSelect);
            this.treeUtvary.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeUtvary_AfterSelect);
            this.treeUtvary.SizeChanged += new System.EventHandler(this.treeUtvary_SizeChanged);
            this.treeUtvary.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeUtvary_KeyDown);
            this.treeUtvary.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeUtvary_MouseDown);
            // 
            // StromUtvary
            // 
            this.Controls.Add(this.treeUtvary);
            this.Controls.Add(this.panel1);
            this.Name = "StromUtvary";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            resources.ApplyResources(this, "$this");
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

		#region  UserCode 
		/// <summary>
		/// Pairs with treeUtvary_BeforeSelect, which sets the wait cursor, so most exits put the
		/// default cursor back. The tree's _blokAfterSelectu flag suppresses all work, such as
		/// selections the code makes itself.
		/// </summary>
		private void treeUtvary_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (this.treeUtvary._blokAfterSelectu)
			{
					this.Cursor = Cursors.Default;
				return ;
			}
			
			TreeNode node = e.Node;
			if (node == null)
			{
				this.Cursor = Cursors.Default;
				return ;
			}
			
			// Every node built in this file carries a NODEDATA Tag, so the cast holds for them.
			NODEDATA uzelData = (NODEDATA) node.Tag;


            // An empty bezDat child has nothing to show, so the labels and listeners are left as
            // they were.
            if (uzelData.TypDatUzlu == TYP_UZLU.bezDat)
            {
                return;
            }
			
			IVarianta iVarianta = null;
			string[] infoZakvar = null;
			
			if (uzelData.TypDatUzlu == TYP_UZLU.zakazky || uzelData.TypDatUzlu == TYP_UZLU.varianty)
			{
				// A kod of -1 marks a node not yet saved, so no variant is opened and a fixed
				// label pair is shown instead.
				if (uzelData.kod != -1)
				{
					// Jobs and variants are both read through a variant object opened by the
					// node's kod; only the label query differs.
					iVarianta = GlobalObj.modulAspeI.OtevriVariantu(uzelData.kod);
					if (uzelData.TypDatUzlu == TYP_UZLU.zakazky)
					{
						infoZakvar = iVarianta.znackaNazevZakazky(uzelData.kod);
					}
					else if (uzelData.TypDatUzlu == TYP_UZLU.varianty)
					{
						infoZakvar = iVarianta.znackaNazevVarianty(uzelData.kod);
					}
				}
				else
				{
					infoZakvar = new string[]{"Nová","STAVBA"};
				}
				
				
			}
			else if (uzelData.TypDatUzlu == TYP_UZLU.utvary)
			{
				if (uzelData.kod != -1)
				{
					infoZakvar = GlobalObj.modulAspeI.OtevriUtvar(uzelData.kod).znackaNazevUtvaru(uzelData.kod);
				}
				else
				{
					infoZakvar = new string[] {"Nový","ÚTVAR"};
				}
				
			}

            // Index 0 feeds the mark label and index 1 the name label, matching the fixed pairs
            // above.
            this.lbZakZnacka.Text = infoZakvar[0];
            this.lbZakNazev.Text = infoZakvar[1];
			
			
			// Listeners get the node itself and can read its NODEDATA from the Tag.
			ArgumentyEventuZmenyStromu args = new ArgumentyEventuZmenyStromu(node);
			if (ObsluhaZmenyStromu != null)
			{
				ObsluhaZmenyStromu(this, args);
			}
			
			this.Cursor = Cursors.Default;
			
		}
		/// <summary>
		/// Forwards to MyAfterExpand so that other code can load a node's children from its
		/// NODEDATA without a tree event.
		/// </summary>
		public void treeUtvary_AfterExpand(System.Object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			
			TreeNode uzel = e.Node;
			////Tady jsou data o uzlu
			NODEDATA uzelData = null;
			uzelData = ((NODEDATA) uzel.Tag);
			MyAfterExpand(uzelData);
			
			return ;
			
		}
		/// <summary>
		/// Loads a node's children once, on its first expansion. Setting boolNacteno before the
		/// query means a second expand, or a failed load, does not query again. Units get unit and
		/// job children; jobs get variant children.
		/// </summary>
		public void MyAfterExpand(NODEDATA infoUzel)
		{
			
			TreeNode uzel = infoUzel.uzel;
			NODEDATA child_uzelData = null;
			
			try
			{
				if (! infoUzel.boolNacteno)
				{
					infoUzel.boolNacteno = true;
					// While the whole tree is being loaded the caller manages BeginUpdate and the
					// grid refresh itself, so this is skipped here and in the finally block.
					if (! _boolNacitaSeStrom)
					{
						this.treeUtvary.BeginUpdate();
					}
					// Removes the empty bezDat child that was added only to draw the expand glyph.
					uzel.Nodes.Clear();
					TreeNode newChildNode, subchildNode;
					string sName;
					
					DataSet data = GlobalObj.modulAspeI.DataDoStromu(infoUzel.kod, infoUzel.TypDatUzlu, KODY_STROMU.Plny);
					switch(infoUzel.TypDatUzlu)
					{
						
						case TYP_UZLU.utvary:
							if (data != null)
							{
								if (data.Tables.Count == 0)
								{
									return ;
								}
								
								//Utvary
								if (data.Tables[0].Rows.Count > 0)
								{
									// Child units are listed in order of their popis column.
									foreach (DataRow row in data.Tables[0].Select("", "popis"))
									{
										sName = row["popis"].ToString().Trim();
										
										int kod_utv = System.Convert.ToInt32(row["kod"]);
										// The level is reduced by one here and raised by one again
										// for the tree cache, so the cache receives the row's own
										// uroven.
										int uroven_utv = System.Convert.ToInt32(row["uroven"]) - 1;
										
										
										newChildNode = new TreeNode(sName);
										newChildNode.ForeColor = Color.Black;
										newChildNode.BackColor = Color.FromArgb(255, 224, 224, 224);
										
										child_uzelData = new NODEDATA(TYP_UZLU.utvary, kod_utv);
										child_uzelData.boolNacteno = false;
										child_uzelData.uzel = newChildNode;
										newChildNode.Tag = child_uzelData;
										uzel.Nodes.Add(newChildNode);
										
										// A nonzero pocet means the unit has children, so an empty
										// bezDat node is added; it makes DrawNode show a plus
										// glyph and is cleared on first expand.
										if (! object.Equals(row["pocet"], 0))
										{
											child_uzelData = new NODEDATA(TYP_UZLU.bezDat, 0);
											subchildNode = new TreeNode("");
											subchildNode.Tag = child_uzelData;
											child_uzelData.uzel = subchildNode;
											newChildNode.Nodes.Add(subchildNode);
										}
										// Overrides the black set above, so unit text is drawn in
										// CornflowerBlue.
										newChildNode.ForeColor = Color.CornflowerBlue;
										
										// Do tree cache vložit nový útvar
										GlobalObj.aspeTreeCache.VlozitNovyDoTree_Utvar(-1, -1, kod_utv, uroven_utv + 1);
									}
								}
								
								//Zakazky
								if (data.Tables[1].Rows.Count > 0)
								{
									// The label column and sort key follow useEvidCislo; the label
									// falls back to popis when popis_evid_c is null or empty.
									string columnPopis = useEvidCislo ? "popis_evid_c" : "popis";
									
									// With TELDAREL on, jobs sort by teldarel_tah_poradi first, then by
									// label.
									string strSort = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TELDAREL ? "teldarel_tah_poradi, " + columnPopis : columnPopis;
									foreach (DataRow row in data.Tables[1].Select("", strSort))
									{
										// With PVL on, jobs whose typ_stav is PredavaciProtokol
										// are left out of the tree.
										if (!AspeClient.Tools.SdileneObjekty.ModulASPESpravce.PVL || System.Convert.ToInt32(row["typ_stav"]) != (int)AspeSdilene.Enums.Zakazky_VAR_typ_stav.PredavaciProtokol)
										{
											sName = (useEvidCislo 
												&& !object.Equals(row["popis_evid_c"], (System.DBNull.Value)) 
												&& row["popis_evid_c"].ToString().Length > 0) ? 
												row["popis_evid_c"].ToString().Trim() : row["popis"].ToString().Trim();
											
											int varianta = System.Convert.ToInt32(row["kod_var"]);
											int index_ikony = VratIndexIkonyPodleStavuVarianty(TYP_UZLU.zakazky, (AspeSdilene.Enums.Zakazky_VAR_typ_stav) System.Convert.ToInt32(row["typ_stav"]), (AspeSdilene.Enums.Typ_Varianty) System.Convert.ToInt32(row["typ_varianty"]), vratStavStavby(varianta));
											
											// The state and ownership filters are read from the
											// main control's check boxes for every row, so a
											// change to them applies on the next load.
											bool isDokoncena = GlobalObj.hlavniAspeControl.DokonceneChecked;
											bool isProvadena = GlobalObj.hlavniAspeControl.ProvadeneChecked;
											bool isMozne = GlobalObj.hlavniAspeControl.MozneChecked;
											bool isNeziskane = GlobalObj.hlavniAspeControl.NeziskaneChecked;
											bool jenVlastni = GlobalObj.hlavniAspeControl.FSvlastniChecked;
											
											// == řešení pohledu nabídky
											int kod = (int)row["kod"];
											IZakazka ziskaZakazku = GlobalObj.modulAspeI.OtevriZakazku(kod);
											// Reads the typ_stav of the job whose k_var_zakl is
											// this variant; its first row drives the state filter
											// below.
											DataSet dtsRes = ziskaZakazku.ProvedPrikazVracejiciData("select typ_stav from r_zakazky where k_var_zakl = " + varianta.ToString());
											
											// jsou-li zatrideny jako víc zodpovědné u pohledu "Moje"
											if (!((ziskaZakazku.ProvedPrikazVracejiciData("select zat.kod from c_zatrideni zat join r_zakazky zak on zat.k_veta1 = zak.kod join c_typy_zatrideni typZ on typZ.kod = zat.k_typ_zatrideni where zak.k_var_zakl = " + varianta + " and zat.k_veta2 = " + AspeClient.Tools.SdileneObjekty.ModulASPESpravce.KodAktualnihoUzivatele + " and typZ.typ_zatrideni = 21").Tables[0].Rows.Count == 0) & jenVlastni))
											{
												int typStavuZakarkyPrisl = 0;
												if (dtsRes.Tables[0] != null)
												{
													typStavuZakarkyPrisl = System.Convert.ToInt32(dtsRes.Tables[0].Rows[0]["typ_stav"]);
													// Each continue skips to the next row, so the job is
													// dropped when the check box for its state is clear;
													// states other than 0 to 3 always pass.
													switch (typStavuZakarkyPrisl) {
														case 0:
															if (!isMozne) continue;
															break;
														case 1:
															if (!isProvadena) continue;
															break;
														case 2:
															if (!isDokoncena) continue;
															break;
														case 3:
															if (!isNeziskane) continue;
															break;
													}
												}
												
												// == konec pohledu nabídky
												newChildNode = new TreeNode(sName, index_ikony, index_ikony);
												// Job nodes are keyed by their variant code, not by
												// the job's own kod.
												child_uzelData = new NODEDATA(TYP_UZLU.zakazky, varianta);
												if (!object.ReferenceEquals(row["zahajeni"], System.DBNull.Value))
												{
													child_uzelData.datePocatek = (DateTime) row["zahajeni"];
												}
												if (!object.ReferenceEquals(row["dokonceni"], System.DBNull.Value))
												{
													child_uzelData.dateKonec = (DateTime) row["dokonceni"];
												}
												child_uzelData.boolNacteno = false;
												newChildNode.Tag = child_uzelData;
												child_uzelData.uzel = newChildNode;
												uzel.Nodes.Add(newChildNode);
												newChildNode.ForeColor = Color.Black;
												
												// As with units, a nonzero pocet adds an empty
												// bezDat child so the job can be expanded later.
												if (!object.Equals(row["pocet"], 0))
												{
													child_uzelData = new NODEDATA(TYP_UZLU.bezDat, 0);
													subchildNode = new TreeNode("");
													subchildNode.Tag = child_uzelData;
													child_uzelData.uzel = subchildNode;
													newChildNode.Nodes.Add(subchildNode);
												}
												
												// Do tree cache vložit novou stavbu a variantu
												GlobalObj.aspeTreeCache.VlozitNovyDoTree_Stavba(-1, -1, System.Convert.ToInt32(row["kod_zak"]), varianta);
												// The cache needs dates, so a null start or end is
												// stored as the current time, while the node's
												// NODEDATA keeps its dates unset.
												GlobalObj.aspeTreeCache.VlozitNovyDoTree_Varianta(System.Convert.ToInt32(row["kod"]), System.Convert.ToInt32(row["k_predch"]), varianta, (row["zahajeni"] == System.DBNull.Value) ? System.DateTime.Now : (System.DateTime) row["zahajeni"], (row["dokonceni"] == System.DBNull.Value) ? System.DateTime.Now : (System.DateTime) row["dokonceni"]);
											}
										}
									}
								}
							}
							break;
						case TYP_UZLU.zakazky:
							
							if (data != null)
							{
								if (data.Tables.Count == 0)
								{
									return ;
								}
								
								// A variant with typ_stav 1 among the rows is taken as a final
								// variant existing for this job.
								bool isMaFinalniVarianta = data.Tables[0].Select("typ_stav = " + 1.ToString()).Length != 0;
								int kodFinalniVarianty = -1;
								
								if (isMaFinalniVarianta)
								{
									// Two lookups lead to the final variant: the variant's
									// k_zakazka, then that job's k_varianta_naklad. If either
									// value is not an int, kodFinalniVarianty stays -1 and matches
									// no row.
									object kodZakv = GlobalObj.modulAspeI.VratHodnotu("k_zakazka", "r_zakazky_var", string.Format("kod = {0}", infoUzel.kod));
									if (kodZakv is int)
									{
										kodZakv = GlobalObj.modulAspeI.VratHodnotu("k_varianta_naklad", "r_zakazky", string.Format("kod = {0}", (int) kodZakv));
										if (kodZakv is int)
										{
											kodFinalniVarianty = (int) kodZakv;
										}
									}
								}
								var vysledek = GlobalObj.modulAspeI.VratHodnotu("typ_stav", "r_zakazky_var", string.Format("kod = {0}", infoUzel.kod));
								int tmp = 0;
								// If the value does not parse, tmp stays 0 and the variants are
								// listed.
								int.TryParse(vysledek.ToString(), out tmp);
								// Variants are listed unless the node's own typ_stav is 2, no
								// final variant exists and ZobrazovatNerealizovaneStavby is off.
								if (isMaFinalniVarianta || (tmp != 2 || ZobrazovatNerealizovaneStavby))
								{
									for (int i = 0; i <= data.Tables[0].Rows.Count - 1; i++)
									{
										DataRow row = data.Tables[0].Rows[i];
										
										sName = row["popis"].ToString().Trim();
										
										AspeSdilene.Enums.Zakazky_VAR_typ_stav typstav = (AspeSdilene.Enums.Zakazky_VAR_typ_stav) System.Convert.ToInt32(row["typ_stav"]);
										int varianta = System.Convert.ToInt32(row["kod_var"]);

                                        // Once a final variant exists, variants in other states
                                        // are hidden unless they are the final one or unrealised
                                        // jobs are shown; with TELDAREL on, a variant that passes the
                                        // matrix check is still shown.
                                        if (isMaFinalniVarianta && typstav != Zakazky_VAR_typ_stav.NaCekaniNaRealizaci && typstav != Zakazky_VAR_typ_stav.Rozpracovana && typstav != Zakazky_VAR_typ_stav.PredavaciProtokol && varianta != kodFinalniVarianty && !ZobrazovatNerealizovaneStavby)
										{
                                            object teldarel = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TELDAREL;
											if (!((teldarel is bool && (bool) teldarel) && GlobalObj.modulAspeI.KontrolaHgmVarsMatrici((int) row["kod_var"])))
											{
												continue;
											}
										}

                                        int index_ikony = VratIndexIkonyPodleStavuVarianty(TYP_UZLU.varianty, (AspeSdilene.Enums.Zakazky_VAR_typ_stav) System.Convert.ToInt32(row["typ_stav"]), (AspeSdilene.Enums.Typ_Varianty) System.Convert.ToInt32(row["typ_varianty"]), vratStavStavby(varianta));
										newChildNode = new TreeNode(sName, index_ikony, index_ikony);
										newChildNode.ForeColor = Color.Black;
										
										child_uzelData = new NODEDATA(TYP_UZLU.varianty, varianta);
										
										if (!object.ReferenceEquals(row["zahajeni"], System.DBNull.Value))
										{
											child_uzelData.datePocatek = (DateTime) row["zahajeni"];
										}
										if (!object.ReferenceEquals(row["dokonceni"], System.DBNull.Value))
                                        {
                                          child_uzelData.dateKonec = (DateTime) row["dokonceni"];
                                        }
                                        
										
										// druhá úroveň je načtena
										child_uzelData.boolNacteno = true;
										child_uzelData.uzel = newChildNode;
										newChildNode.Tag = child_uzelData;
										uzel.Nodes.Add(newChildNode);
										
										// Do tree cache vložit novou variantu
										GlobalObj.aspeTreeCache.VlozitNovyDoTree_Varianta(System.Convert.ToInt32(row["kod"]), System.Convert.ToInt32(row["k_predch"]), varianta, (row["zahajeni"] == System.DBNull.Value) ? System.DateTime.Now : (DateTime) row["zahajeni"], (row["dokonceni"] == System.DBNull.Value) ? System.DateTime.Now : (DateTime) row["dokonceni"]);
									}
								}
							} 
							break;
					}
					
				}
			}
			finally
			{
				// The finally block runs on every path, including the early returns on an empty
				// DataSet, so the tree update is ended and the grid is refreshed after each
				// expansion attempt.
				if (! _boolNacitaSeStrom)
				{
					if (!object.ReferenceEquals(this.treeUtvary, null))
					{
						this.treeUtvary.EndUpdate();
					}
					AktualizujGrid();
				
					treeUtvary.VyvolejObsluhaKonecSkrolu(true);
				}
			}
			
			return ;
			
		}
		
		/// <summary>
		/// Collapsing changes which rows are visible, so the grid and the end-of-scroll handler are
		/// refreshed as after an expand.
		/// </summary>
		private void treeUtvary_AfterCollapse(object sender, TreeViewEventArgs e)
		{
			AktualizujGrid();
			
			treeUtvary.VyvolejObsluhaKonecSkrolu(true);
			
		}

		
		/// <summary>
		/// Shows the wait cursor until treeUtvary_AfterSelect finishes with the new node.
		/// </summary>
		private void treeUtvary_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
		}
		
		private void treeUtvary_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			
			if (e.Button == MouseButtons.Right)
			{
				// Right-clicking first selects the node under the pointer, so the menu acts on it;
				// off any node this clears the selection.
				treeUtvary.SelectedNode = treeUtvary.GetNodeAt(e.Location);
				// When VELNEVIOStorno is set, this one right click is used up to clear the flag
				// and no menu opens.
				if (!VELNEVIOStorno)
				{
					// zeStromu tells the grid that the menu request comes from the tree.
					GlobalObj.hlavniAspeControl.ucXGrid1.zeStromu = true;
					GlobalObj.hlavniAspeControl.ucXGrid1.xGrid1_ContextGridu(this, e);
				}
				else
				{
					VELNEVIOStorno = false;
				}
			}
			
		}
		
		/// <summary>
		/// The tree is drawn with OwnerDrawAll, so this paints the whole row: background, bottom
		/// separator, expand glyph, state icon and text.
		/// </summary>
		private void treeUtvary_DrawNode(object sender, DrawTreeNodeEventArgs e)
		{
			NODEDATA nodeData = e.Node.Tag as NODEDATA;
			
			Color bkColor = Color.White;
			
			// A fully transparent black fore colour is replaced by GreenYellow so the text stays
			// visible.
			if (e.Node.ForeColor == Color.FromArgb(0, 0, 0, 0))
            {
				e.Node.ForeColor = Color.GreenYellow;
            }
            Color fColor = e.Node.ForeColor;
			Image img = null;
			// Selected rows get a light blue background and unit rows a grey one, matching the
			// BackColor given to unit nodes on load; all others are white.
			if (e.Node.IsSelected)
			{
				bkColor = Color.FromArgb(255, 209, 232, 255);
			}
			else if (nodeData != null && nodeData.TypDatUzlu == TYP_UZLU.utvary)
			{
				bkColor = Color.FromArgb(255, 224, 224, 224);
			}
			
			e.Graphics.FillRectangle(new SolidBrush(bkColor), e.Bounds);
			e.Graphics.DrawLine(new Pen(Color.FromArgb(255, 204, 204, 204)), 0, e.Bounds.Y + e.Bounds.Height - 1, e.Bounds.Right, e.Bounds.Y + e.Bounds.Height - 1);
			
            // Any child counts, including an empty bezDat node, so unloaded nodes with children
            // still show a plus glyph.
            if (e.Node.Nodes.Count > 0)
            {
                Rectangle iconBounds =
                     new Rectangle(e.Node.Bounds.X - 30, e.Node.Bounds.Y + 8, 9, 9);

                if (e.Node.IsExpanded) e.Graphics.DrawImage(AspeClient.modulAspe.Properties.Resources.minus, iconBounds);
                else e.Graphics.DrawImage(AspeClient.modulAspe.Properties.Resources.plus, iconBounds);
            }


            Rectangle containingBounds = e.Node.Bounds;
            if (nodeData != null)
            {
                switch (nodeData.TypDatUzlu)
                {
                    case TYP_UZLU.utvary:
					
						// Unit rows have no state icon, so their text moves 16 pixels left into
						// that space.
						containingBounds = new Rectangle(containingBounds.X - 16, containingBounds.Y, containingBounds.Width, containingBounds.Height);
						break;
					case TYP_UZLU.zakazky:
					case TYP_UZLU.varianty:
						// The icon follows SelectedImageIndex, which holds the index from
						// VratIndexIkonyPodleStavuVarianty; an index outside 0 to 5 draws no icon.
						switch (e.Node.SelectedImageIndex)
						{
							case 0: 
								img = imgCervena;
								break;
							case 1: 
								img = imgZelena;
								break;
							case 2: 
								img = imgModra;
								break;
							case 3: 
								img = imgCerna;
								break;
							case 4: 
								img = imgOranzova;
								break;
							case 5: 
								img = imgCervenaH;
								break;
						}
						break;
				}
				if ((img != null))
				{
					e.Graphics.DrawImage(img, e.Node.Bounds.X - 14, e.Node.Bounds.Y + 7);
				}
			}
			TextRenderer.DrawText(e.Graphics, e.Node.Text, e.Node.TreeView.Font, containingBounds, fColor);
		}
		/// <summary>
		/// Worker callback for copying a variant. It stores the passed context in the call context
		/// under "ASPE", then copies the source variant to kod_naklad_var and keeps the result in
		/// kod_prev_var.
		/// </summary>
		private void OnCBProvedPrevod(object _context, object status)
		{
            hotovo = false;
			string err = "";
			System.Runtime.Remoting.Messaging.CallContext.SetData("ASPE", _context);
			
			int kod_zdroje;
			// kod_vynos_var above -1 selects it as the source; otherwise the selected node's kod
			// is used, so a node must be selected in that case.
			if (kod_vynos_var > -1)
			{
				kod_zdroje = kod_vynos_var;
			}
			else
			{
				kod_zdroje = ((NODEDATA)treeUtvary.SelectedNode.Tag).kod;
			}
			
			IVarianta iZdrojZmeny = null;
			iZdrojZmeny = GlobalObj.modulAspeI.OtevriVariantu(kod_zdroje);
			kod_prev_var = prevadec.KopieVarianty(iZdrojZmeny, out err, kod_naklad_var);
			
			// Only when both variant codes are set is the pair written for the source's job and
			// the target variant marked as realised.
			if (kod_vynos_var > -1 && kod_naklad_var > -1)
			{
				prevadec.ZapisVynosANaklVariantu((int) ((IRstrom) iZdrojZmeny).VratVlastnost("k_zakazka"), kod_vynos_var, kod_naklad_var);
				prevadec.NastavVariantuJakoRealizovanou(kod_naklad_var);
			}
			// Setting hotovo ends the polling loop in ProgressDoSomeWork.
			hotovo = true;
		}
		private void OnCBPrevedRaelNaMoznu(object _context, object status)
		{
            hotovo = false;
			System.Runtime.Remoting.Messaging.CallContext.SetData("ASPE", _context);
            // zakazkaTemp must be set before this callback runs; it is the job that is changed.
            IZakazka iInspekce = zakazkaTemp;
			try
			{
            iInspekce.UdelejZRealizovaneNabidku();
			}
			finally
			{
                hotovo = true;
			}
		}
		private void OnZmenaFaze(object _context, object status)
		{
            hotovo = false;
			System.Runtime.Remoting.Messaging.CallContext.SetData("ASPE", _context);
            IZakazka iInspekce = zakazkaTemp;
			try
			{
                // _faze and _TELDARELPredcasom must be set before this callback runs.
                iInspekce.NastavFaziStavby(_faze, _TELDARELPredcasom);
			}
			finally
			{
                hotovo = true;
			}
		}

		private void ts_OnOperaceHotova(object status)
		{
            hotovo = true;
		}
		/// <summary>
		/// Polls every 500 ms, moving the bar to prevadec.Percent and showing prevadec.State.
		/// Because the loop is do-while it runs once even if hotovo is already true, so the worker
		/// must clear hotovo before this starts. Aborting only sets hotovo to end the loop; the
		/// worker itself is not stopped here.
		/// </summary>
		private void ProgressDoSomeWork(object status)
		{
			IProgressCallback callback = status as IProgressCallback;
			
			try
			{
				callback.Begin(0, 100);
				
				do
				{
					callback.StepTo((int) (prevadec.Percent));
					if (! callback.IsAborting)
					{
						callback.SetText(prevadec.State);
					}

                    System.Threading.Thread.Sleep(500);
					
					if (callback.IsAborting)
					{
						hotovo = true;
					}
					
				}
				while (!( hotovo));
			}
			finally
			{
				if (callback != null)
				{
					// End is called on every exit so the progress display closes.
					callback.End();
				}
			}
			
		}
		/// <summary>
		/// A variant of the loop above with no progress steps, polling hotovo every 300 ms until
		/// the worker or an abort sets it.
		/// </summary>
		private void ProgressDoSomeWorkUsually(object status)
		{
			IProgressCallback callback = status as IProgressCallback;
			
			try
			{
				callback.Begin(0, 100);
				
				do
				{
					
					System.Threading.Thread.Sleep(300);
					
					if (callback.IsAborting)
					{
						callback.SetText("50");
						hotovo = true;
					}
					
				}
				while (!( hotovo));
			}
			finally
			{
				if (callback != null)
				{
					callback.End();
				}
			}
			
		}
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			
			// Ctrl+C with read rights is handled here and returns true, so treeUtvary_KeyDown only
			// sees Ctrl+C when the user lacks read rights.
			if (keyData == (Keys.C | Keys.Control) && GlobalObj.hlavniAspeControl.Pravo_Cteni)
			{
				GlobalObj.hlavniAspeControl.ucXGrid1.kopiruj(null, null);
				return true;
			}
			
			// The result of the base call decides whether the key counts as handled here.
			return base.ProcessCmdKey(ref msg, keyData);
			
		}
		
		
		private void uzivatelNemaPravaKeCteni()
		{
			// The current tree item is read as a variant to find its administrator; the first
			// row's jmeno is added to the message.
			DataSet ds = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.VratSpravce(((IRstrom)(IVarianta) AktualniPrvekStromu()).KodVety, TYP_UZLU.varianty);
			MessageBox.Show(StringResource.GetString("strYouHaventReadAccess") + ds.Tables[0].Rows[0]["jmeno"].ToString().Trim());
		}
		private void uzivatelNemaPravaZapis()
		{
			MessageBox.Show(StringResource.GetString("strYouHaventWriteAccess"));
		}
		private void treeUtvary_KeyDown(object sender, KeyEventArgs e)
		{
			
			if (e.Control && e.KeyCode == Keys.C)
			{
				if (GlobalObj.hlavniAspeControl.Pravo_Cteni)
				{
					GlobalObj.hlavniAspeControl.ucXGrid1.kopiruj(null, null);
				}
				else
				{
					uzivatelNemaPravaKeCteni();
				}
			}
			else if (e.Control && e.KeyCode == Keys.X)
			{
				// Cut is checked against read rights, the same as copy.
				if (GlobalObj.hlavniAspeControl.Pravo_Cteni)
				{
					GlobalObj.hlavniAspeControl.ucXGrid1.vyjmout(null, null);
				}
				else
				{
					uzivatelNemaPravaKeCteni();
				}
			}
			else if (e.Control && e.KeyCode == Keys.V)
			{
				
				//pokud nemá právo na přidávání
				bool b = ((ISecurity) AspeClient.Tools.SdileneObjekty.ModulASPESpravce).RoleAktualnihoUzivateleObsahuje("ZAK_new", System.Configuration.ConfigurationSettings.AppSettings["rezim"]);
				if (!(b))
				{
					uzivatelNemaPravaZapis();
					return ;
				}
				
				if (GlobalObj.hlavniAspeControl.Pravo_Zapis)
				{
					GlobalObj.hlavniAspeControl.ucXGrid1.vlozit(null, null);
				}
				
			}
			else if (e.KeyCode == Keys.Delete)
			{
				// The selected node is passed as it is and may be null.
				SmazatUzel(treeUtvary.SelectedNode);
			}
			else if (e.KeyCode == Keys.Divide)
			{
				if (!object.ReferenceEquals(treeUtvary.SelectedNode, null))
				{
					treeUtvary.SelectedNode.Collapse();
				}
			}
		}

		
		/// <summary>
		/// Searches the tree for a node by type and code; selecting it runs the BeforeSelect and
		/// AfterSelect chain, and when nothing is found the selection is unchanged.
		/// </summary>
		public void NajdiAVyber(TYP_UZLU typHledanehoUzlu, int iKodPrvkuUzlu)
		{
            StromUtvary.NodeLocator hledac1 = new StromUtvary.NodeLocator(this.treeUtvary);
			TreeNode hledaneNod = hledac1.Hledej2(typHledanehoUzlu, iKodPrvkuUzlu);
			if (hledaneNod != null)
			{
				treeUtvary.SelectedNode = hledaneNod;
			}
		}
		#region EventHandler obsluhy
		public void OnEventZalozitUtvar(System.Object sender, System.EventArgs e)
		{
            // The menu item's Tag holds the NODEDATA of the node the menu was opened for, and the
            // new unit is created under that node.
            TreeNode node = ((NODEDATA)((ToolStripMenuItem)sender).Tag).uzel;

            ZalozitUtvarPodUzel(node);
		}
		#endregion
		#endregion
		
	}
}
