/*
 * Shows a tree of classification categories for the active object, lets the user check categories
 * under per-type selection rules, and shows average unit prices with totals for the checked set.
 * Start opens the pricing interface, and NactiDataProObjekt then rebuilds the tree: label rows
 * come first, then NactiKategorie loads categories at every depth and OhodnotPolozky fills their
 * price columns. The ItemCheck handler applies the single-choice, mandatory and parent rules, and
 * the ItemCheckEnabled flag is shared by every method that sets Checked itself. ZobrazCeny asks
 * the server for averages over the checked codes, and PrepocitejCelkoveCeny multiplies them by the
 * object's quantity. PrijmoutBtn_Click saves the prices and, if the user agrees, the changed
 * classification.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.Tools;
using AspeServer.Interface;
using System.ComponentModel;
using System.Data;

namespace AspeClient.SdileneCtrls
{
	/// <summary>
	/// Summary description for OceneniControl.
	/// </summary>
	public class OceneniControl : AspeBaseControl
	{
		/// <summary>
		/// Describes one row of the category tree. Rows with typ true are the top-level labels for
		/// the classification types; all other rows are selectable categories.
		/// </summary>
		private class PopisKategorie
		{
			/// <summary>
			/// Kod kategorie.
			/// </summary>
			public int kod;
			/// <summary>
			/// Kod kategori predchudce.
			/// </summary>
			public int k_predch;
			/// <summary>
			/// Prumerna jednotkova odhadovana cena kategorie.
			/// </summary>
			public double joc;
			/// <summary>
			/// Prumerna jednotkova nakladova cena kategorie.
			/// </summary>
			public double jnc;
			/// <summary>
			/// Pocet objektu odpovidajici dane kategorii.
			/// </summary>
			public int pocet_vet;
			/// <summary>
			/// true - popisek, false - kategorie.
			/// </summary>
			public bool typ;
			/// <summary>
			/// true - v kategorii je mozne vybrat vice podkategorii.
			/// </summary>
			public bool multi;
			/// <summary>
			/// true - v kategorii musi byt vybrana alespon jedna podkategorie.
			/// </summary>
			public bool povinne;
			/// <summary>
			/// true - tato polozka zatridena v aktualma objektu, false - ne.
			/// </summary>
			public bool zatrideno;
		}
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Top-level rows are labels for the classification types, with categories nested under
		/// them; each row built by NactiDataProObjekt carries a PopisKategorie in Tag, which the
		/// handlers cast directly.
		/// </summary>
		private System.Windows.Forms.TreeListView treeListView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private Expander.AspePanel asPanelOdhadovanaCena;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Editable unit price, read back with double.Parse by PrepocitejCelkoveCeny and
		/// PrijmoutBtn_Click, so the user can override the server average before saving.
		/// </summary>
		private AspeTextBox JOCBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private AspeTextBox PocetLabel;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label11;

		/// <summary>
		/// Guards treeListView1_ItemCheck. Code that sets Checked itself clears it first, so the
		/// selection rules are not run again for each programmatic change.
		/// </summary>
		private bool ItemCheckEnabled;

		private System.Windows.Forms.Button PrijmoutBtn;
		/// <summary>
		/// Set only by Start; NactiDataProObjekt and OznacZatrideneObjekty pass it to the server,
		/// so Start must run before either of them.
		/// </summary>
		private AspeServer.Interface.IEtapa PracovniEtapa;
		private AspeTextBox JNCBox;
		private System.Windows.Forms.Button PrepocitatBtn;
		private Expander.AspePanel asPanelCenyPrevzitPod;
		/// <summary>
		/// The three rate buttons share one panel; Sazba1RB starts checked, and PrijmoutBtn_Click
		/// maps the checked one to a Sazby value.
		/// </summary>
		private AspeRadioButton Sazba1RB;
		private AspeRadioButton Sazba2RB;
		private AspeRadioButton Sazba3RB;
		/// <summary>
		/// OCBox, NCBox and ORBox are read-only outputs written only by PrepocitejCelkoveCeny.
		/// </summary>
		private AspeTextBox OCBox;
		private AspeTextBox NCBox;
		private AspeTextBox ORBox;
		/// <summary>
		/// Opened from PracovniEtapa in Start; every category query, price average and save in this
		/// control goes through it.
		/// </summary>
		private AspeServer.Interface.IOceneni Oceneni;
		
		public OceneniControl()
		{
			InitializeComponent();


			// At design time the handler stays disabled and the designer's sorting is kept. At run
			// time rows keep the order in which they are added.
			if(GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
			{
				treeListView1.Sorting = System.Windows.Forms.SortOrder.None;
				ItemCheckEnabled = true;
			}


		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Releases the module shared with other controls whenever this control is
				// disposed.
				AspeClient.Tools.SdileneObjekty.ModulASPESpravce.UvolniModulRozpocet();
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// Naplni seznam moznymi kategoriemi a zatridenim objektu.
		/// </summary>
		public void Start(IEtapa etapa)
		{
			// Both fields stay null until here, so calling NactiDataProObjekt before Start fails
			// on the first server call.
			PracovniEtapa = etapa;
			Oceneni = PracovniEtapa.OtevriOceneni();
			NactiDataProObjekt();
		}

		/// <summary>
		/// Nacte data pro aktivni objekt.
		/// </summary>
		public void NactiDataProObjekt()
		{
			// Codes of the categories the active object is currently classified in; saved
			// categories are checked and shown in bold when they appear in the tree.
			int[] k_zatrideni;
			// Check handling stays off for the whole rebuild. NactiKategorie sets Checked on saved
			// categories, and that must not trigger the sibling and parent rules.
			treeListView1.Items.SortOrder = SortOrder.None;
			treeListView1.BeginUpdate();
			ItemCheckEnabled = false;
			treeListView1.Items.Clear();
			// One row per classification type allowed for the object; each row becomes one
			// top-level label row.
			DataSet dsMoznoTypy = Oceneni.VratMozneTypyZa3deni();

			int indexVL = 0;
			DataSet dsKat;
			//Pro jedno za2zeni tj. Objekt
			foreach(DataRow rTypZa3deni in dsMoznoTypy.Tables[0].Rows)
			{
				// Only the first row of the returned set is read, and the label text comes from
				// its znacka and nazev. For example, znacka "A" and nazev "Road" display as "[A]
				// Road".
				dsKat = Oceneni.VratKategorii((int)rTypZa3deni["k_kategorie"]);
				PopisKategorie Pop = new PopisKategorie();
				string txtZobr = String.Format("[{0}] {1}",
					(string)dsKat.Tables[0].Rows[0]["znacka"], (string)dsKat.Tables[0].Rows[0]["nazev"]);
				Pop.typ = true;
				Pop.k_predch = 0;
				Pop.multi = (bool)rTypZa3deni["multivyber"];
				Pop.povinne = (bool)rTypZa3deni["povinne"];
				Pop.kod = (int)rTypZa3deni["k_kategorie"];
				Pop.zatrideno = false;
				treeListView1.Items.Add(txtZobr);
				// Indexing by indexVL relies on rows being appended in order, which holds because
				// sorting is off.
				treeListView1.Items[indexVL].Tag = Pop;
				indexVL++;
			}
			//Naplneni Listu treeListView1 kategoriemi Objektu.
			k_zatrideni = Oceneni.VratZa3deni(PracovniEtapa);
			// The whole tree is built now, with one server call per row. The prices and counts are
			// filled in only after every row exists.
			NactiKategorie(treeListView1.Items, k_zatrideni);
			OhodnotPolozky(treeListView1.Items);
			// Expanding every node makes all rows visible, so the flat row indexes that
			// GetItemFromIndex counts match the whole tree.
			foreach(TreeListViewItem i in treeListView1.Items)
				i.ExpandAll();

			treeListView1.EndUpdate();
			// Runs after EndUpdate, so the totals come from the check state just restored.
			ZobrazCeny();
			ItemCheckEnabled = true;
		}

		/// <summary>
		/// Ohodnoti jednotlive polozky stromu (pocet objektu odpovida kategorie a jejich prumerne ceny).
		/// </summary>
		private void OhodnotPolozky(TreeListViewItemCollection items)
		{
			// Label rows skip the server call, but their children are still visited by the
			// recursive call at the end of the loop.
			foreach(TreeListViewItem item in items)
			{
				PopisKategorie Pop = (PopisKategorie)item.Tag;
				// Label rows get no price columns.
				if(!Pop.typ)
				{
					int n;
					double ojc=0;
					double jnc=0;
					// One server call per category row, returning the number of objects and the
					// two average unit prices for that category.
					Oceneni.VratPrumerJCPodleKategorie(Pop.kod, out n, out jnc, out ojc);

					// The three sub-items follow the text column in the order jnc, ojc, count.
					// Rounding to two places affects only the displayed text.
					item.SubItems.Add(Math.Round(jnc,2).ToString());
					item.SubItems.Add(Math.Round(ojc,2).ToString());
					item.SubItems.Add(n.ToString());

					Pop.jnc = ojc;
					Pop.joc = jnc;
					Pop.pocet_vet = n;

				}
				OhodnotPolozky(item.Items);
			}
		}


		/// <summary>
		/// Walks the tree breadth of each level first: for each row it queries the children by the
		/// row's kod, appends them, and then recurses into them, so a category is loaded at any
		/// depth.
		/// </summary>
		private void NactiKategorie(TreeListViewItemCollection items, int [] k_kategorii)
		{
			PopisKategorie Pop;
			items.SortOrder = SortOrder.None;
			//Naplni kadu polozku Stromu jeho podkategoriemi a uri jejich zatrizeni.
			foreach(TreeListViewItem tli_pred in items)
			{
				Pop = (PopisKategorie)tli_pred.Tag;
				DataSet ds = Oceneni.VratKategoriePodlePredchudce(Pop.kod);
				foreach(DataRow r in ds.Tables[0].Rows)
				{
					PopisKategorie pKat = new PopisKategorie();
					string txtZobr = String.Format("[{0}] {1}",
						(string)r["znacka"], (string)r["nazev"]);

					pKat.kod = (int)r["kod"];
					pKat.k_predch = Pop.kod;
					pKat.typ = false;
					pKat.zatrideno = false;
					tli_pred.Items.Add(txtZobr);
					tli_pred.Items[tli_pred.Items.Count-1].Tag = pKat;
					// Linear scan of the saved codes. A code that appears twice in the array only
					// reapplies the same check and bold font.
					for(int i=0; i<k_kategorii.Length; i++)
					{
						if(k_kategorii[i] == (int)pKat.kod)
						{
							tli_pred.Items[tli_pred.Items.Count-1].Checked = CheckState.Checked;
							// Bold marks the stored classification, so it stays visible while the
							// user changes the check boxes.
							tli_pred.Items[tli_pred.Items.Count-1].Font = new System.Drawing.Font(tli_pred.Items[tli_pred.Items.Count-1].Font, FontStyle.Bold);
							pKat.zatrideno = true;
						}
					}

				}	
				// Recurses into the new children, so descendants at every depth are loaded and
				// matched against k_kategorii.
				NactiKategorie(tli_pred.Items, k_kategorii);	
			}

		}

		/// <summary>
		/// Saves the checked codes, then re-reads the stored list so that the bold marks and
		/// zatrideno flags follow what the server actually holds. The re-read must come after the
		/// save.
		/// </summary>
		private void ZatridObjekt()
		{
			// soupis z a3kategorii, kam je objekt zat2den
			int[] k_za3s = VratKodyZaskrtnutychKategorii();
			Oceneni.NastavZatrideni(k_za3s);
			// zobrazen2 zat2den2 v grafick2 aplikaci
			OznacZatrideneObjekty();
		}

			
		private void OznacZatrideneObjekty()
		{
			int[] k_za3s = Oceneni.VratZa3deni(PracovniEtapa);
			// With no stored classification, no row is re-marked.
			if(k_za3s.Length == 0)
				return;
			OznacZatrideneObjekty(treeListView1.Items, k_za3s);
		}

		/// <summary>
		/// For each row in items, a row whose kod is in kody becomes bold with zatrideno set, and a
		/// previously marked row that no longer matches returns to regular.
		/// </summary>
		private void OznacZatrideneObjekty(TreeListViewItemCollection items, int[] kody)
		{
			int i;
			PopisKategorie Pop = null;
			foreach (TreeListViewItem item in items)
			{
				// Records whether this row matched any code, so the reset below runs only for rows
				// with no match.
				bool TN = false;
				if(item.Tag != null)
				{
					Pop = (PopisKategorie)item.Tag;

					for(i=0; i<kody.Length; i++)
					{
						if(kody[i]==Pop.kod)
						{
							// Bold
							item.Font = new System.Drawing.Font(item.Font, FontStyle.Bold);
							Pop.zatrideno = true;
							TN = true;
						}
					}

				}
				// A row that was marked but is no longer in the stored list goes back to a regular
				// font.
				if(!TN && Pop.zatrideno)
				{
					Pop.zatrideno = false;
					item.Font = new System.Drawing.Font(item.Font, FontStyle.Regular);
				}


			}

		}
		

		/// <summary>
		/// Recomputes everything from the server for the current check state, overwriting any unit
		/// price the user typed.
		/// </summary>
		private void ZobrazCeny()
		{
			int pocet=0;
			double jmocSum=0;
			double jmncSum=0;
			int[] k_kategorii = VratKodyZaskrtnutychKategorii();
			// Out parameters arrive as count, estimated average, cost average; with nothing
			// checked, an empty array is sent.
			Oceneni.VratPrumerJCPodleZatrideni(k_kategorii, out pocet, out jmocSum, out jmncSum);
			
			// Unit prices are shown as whole numbers. PrepocitejCelkoveCeny parses these rounded
			// texts, so the totals use the rounded values.
			JOCBox.Text = Math.Round(jmocSum).ToString();
			JNCBox.Text = Math.Round(jmncSum).ToString();
			PocetLabel.Text = pocet.ToString();
			PrepocitejCelkoveCeny();
		}

		/// <summary>
		/// Vrati vsechny k_kategorii zaskrtnute v treeListView1.
		/// </summary>
		private int[] VratKodyZaskrtnutychKategorii()
		{
			ArrayList k_kategorii = new ArrayList();
			foreach(TreeListViewItem item in treeListView1.CheckedItems)
			{
				PopisKategorie Pop = (PopisKategorie)item.Tag;
				if(Pop != null)
					k_kategorii.Add(Pop.kod);
			}

			// Passing Int32 makes ToArray return an int[] that can be cast directly. If nothing is
			// checked, the result is an empty array.
			return (int[])k_kategorii.ToArray(Type.GetType("System.Int32"));
		}

		/// <summary>
		/// True only when every row's check state equals its stored zatrideno flag. Any difference
		/// means the user changed the classification.
		/// </summary>
		private bool OdpovidaZatrideniZaskrtnuti()
		{
			return OdpovidaZatrideniZaskrtnuti(treeListView1.Items);
		}

		/// <summary>
		/// Depth-first walk that stops at the first row whose check state differs from its
		/// zatrideno flag. Rows with no Tag are skipped, but their children are still compared.
		/// </summary>
		private bool OdpovidaZatrideniZaskrtnuti(TreeListViewItemCollection items)
		{
			foreach(TreeListViewItem item in items)
			{
				PopisKategorie pop = (PopisKategorie)item.Tag;
				if (pop != null)
				{
					// && binds tighter than ||, so this reads as (stored and not checked) or (not
					// stored and checked).
					if(pop.zatrideno && item.Checked != CheckState.Checked || 
						!pop.zatrideno && item.Checked == CheckState.Checked)
						return false;
				}
				if(item.Items.Count > 0 && !OdpovidaZatrideniZaskrtnuti(item.Items))
					return false;
			}
			return true;
		}
		/// <summary>
		/// Jednotkove ceny v tomto formu nejsou vazany do objektu, protoze atd.
		/// </summary>
		private void PrepocitejCelkoveCeny()
		{
			double JOC = 0;
			double JNC = 0;
			double OC,NC,OR;
			//-1 kdyz nedefinovany.
			double cislo = Oceneni.VratMnozstvi();
			// If a box does not parse, a message is shown and that unit price stays 0 in the
			// totals.
			try
			{
				JOC = double.Parse(JOCBox.Text);
				JNC = double.Parse(JNCBox.Text);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			// Example: quantity 10, JOC 150 and JNC 120 give OC 1500, NC 1200 and OR 300.
			OC = cislo*JOC;
			NC = cislo*JNC;
			OR = OC-NC;

			// Totals are shown to two decimal places, unlike the whole-number unit prices.
			OCBox.Text = Math.Round(OC,2).ToString();
			NCBox.Text = Math.Round(NC,2).ToString();
			ORBox.Text = Math.Round(OR,2).ToString();
		}



		/// <summary>
		/// Maps the flat row index from ItemCheck to a tree item. Rows are counted in display order
		/// and only expanded nodes are descended, because collapsed children have no visible row. n
		/// holds the number of rows already passed.
		/// </summary>
		private TreeListViewItem GetItemFromIndex(TreeListViewItemCollection items, int index, ref int n)
		{
			// Example: top rows A (expanded, children A1 and A2) and B. For index 3, A has n 0, A1
			// has n 1, A2 has n 2, and B has n 3, so B is returned. A null result means the index
			// is past the last visible row.
			TreeListViewItem toRet =null ;
			foreach (TreeListViewItem item in items)
			{
				if (n==index) 
				{
					return item;
				} 
				n++;
				if (item.IsExpanded) 
				{
					toRet = GetItemFromIndex(item.Items, index, ref n);
					if (toRet!=null) 
					{
						return toRet;
					}
				}
			}
			return toRet;
		}

		private TreeListViewItem GetItemFromIndex( int index ) 
		{
			int n=0;
			return GetItemFromIndex(treeListView1.Items, index, ref n);
		}
		/// <summary>
		/// Counts checked items at every depth below items, not just the direct children.
		/// </summary>
		private void GetCheckedChildrenCount(TreeListViewItemCollection items, ref int n)
		{
			// Example: a parent with two checked children, one of which has a checked child, adds
			// 3 to n.
			foreach(TreeListViewItem item in items)
			{
				if (item.Checked == CheckState.Checked) 
				{
					n++;
				}
				if (item.Items.Count>0) 
				{
					GetCheckedChildrenCount(item.Items, ref n);
				}
			}
		}

		private int GetCheckedChildrenCount(TreeListViewItemCollection items)
		{
			int n=0;
			GetCheckedChildrenCount(items, ref n);
			return n;
		}

		private void UncheckAllItems(TreeListViewItemCollection items)
		{
			// Each assignment of Checked raises ItemCheck, so the flag is cleared around them. Its
			// earlier value is restored at the end, which inside the ItemCheck handler is false.
			bool puvodniItemCheckEnabled = ItemCheckEnabled;
			foreach(TreeListViewItem item in items)
			{
				ItemCheckEnabled= false;
				item.Checked = CheckState.Unchecked;
				UncheckAllItems(item.Items);
			}
			ItemCheckEnabled= puvodniItemCheckEnabled;
		}

		/// <summary>
		/// Label rows can never be checked. For a category, the parent's multi and povinne flags
		/// decide whether the change is allowed.
		/// </summary>
		private void treeListView1_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			if (ItemCheckEnabled) 
			{
				// Clearing the flag first makes the ItemCheck events raised by UncheckAllItems and
				// ZaskrtniNadkategorie return at once, so the rules run only for the user's own
				// click.
				ItemCheckEnabled = false;
				treeListView1.BeginUpdate();

				// e.Index is a flat visible row index, not a position in any one child collection.
				TreeListViewItem cur = GetItemFromIndex(e.Index);
				if (cur != null)
				{
					PopisKategorie CurPop = (PopisKategorie)((TreeListViewItem)cur).Tag;
					if(!CurPop.typ)
					{
						// The code treats the last entry of ParentsInHierarch as the direct parent
						// and entry 0 as the top-level row.
						int indexes = ((TreeListViewItem)cur).ParentsInHierarch.Length;
						TreeListViewItem parent = ((TreeListViewItem)cur).ParentsInHierarch[indexes-1];
						if (indexes>0)
						{

							CurPop = (PopisKategorie)((TreeListViewItem)parent).Tag;
							if (CurPop!=null)
							{
								if (!CurPop.multi) 
								{
									// checked
									if (CurPop.povinne) 
									{
										if (e.NewValue==CheckState.Checked) 
										{
											// Single choice: checking one category clears all of
											// its siblings first.
											UncheckAllItems(parent.Items);
										}
										if (e.NewValue==CheckState.Unchecked) 
										{
											PopisKategorie rootCurPop;
											rootCurPop = (PopisKategorie)((TreeListViewItem)((TreeListViewItem)cur).ParentsInHierarch[0]).Tag;
											if (rootCurPop!=null && rootCurPop.typ) 
											{
												// A mandatory single choice directly under a label
												// cannot be unchecked. It can only be replaced by
												// checking a sibling.
												e.NewValue = CheckState.Checked;
												
											} 
											else 
											{
												UncheckAllItems(cur.Items);
											}
										}
									}
								} 
								else 
								{
									// ItemCheck fires before the new value is applied, so both
									// counts use the check states as they were before the click,
									// with cur still counted as checked when it is being
									// unchecked.
									int checks = GetCheckedChildrenCount(parent.Items);
									// The +1 counts cur itself. If checks equals childChecks,
									// every checked row under the parent is cur or one of its
									// descendants. Example: cur with two checked children gives 3
									// and 3, so unchecking cur is refused.
									int childChecks = GetCheckedChildrenCount(cur.Items)+1;

									if (CurPop.povinne && e.NewValue==CheckState.Unchecked) 
									{
										// checks equal to 1 means cur is the only checked row
										// anywhere under its parent.
										if (checks == childChecks || checks==1) 
										{
											e.NewValue= CheckState.Checked;
										}
									}
								}
								// Uses the final value after the rules above, including a value
								// forced back to Checked.
								if (e.NewValue == CheckState.Checked)
								{
									// A checked category implies that all of its non-label
									// ancestors are checked too.
									ZaskrtniNadkategorie(cur);
								}
								if (e.NewValue==CheckState.Unchecked) 
								{
									// Unchecking a category also clears everything below it.
									UncheckAllItems(cur.Items);
								}


							}
						} 
					} 
					else 
					{
						// Label rows are forced back to unchecked whatever the user clicked.
						e.NewValue = CheckState.Unchecked;
					}
					treeListView1.EndUpdate();
				}
				// Re-enabled whether or not a row was found at the index.
				ItemCheckEnabled = true;

			}
		}

		private void ZaskrtniNadkategorie(TreeListViewItem item)
		{
			// Visits every ancestor and checks each one that is not a label. Each assignment
			// raises ItemCheck, which returns at once because the handler has cleared the flag.
			int g = item.ParentsInHierarch.Length;
			for(int i=0; i<g; i++)
			{
				TreeListViewItem parent = item.ParentsInHierarch[i];
				PopisKategorie CurPop = (PopisKategorie)((TreeListViewItem)parent).Tag;
				if (CurPop!=null && !CurPop.typ)
				{
					parent.Checked = CheckState.Checked;
				}
			}
		}

		/// <summary>
		/// Expanding a node can raise ItemCheck for rows that are shown again, so check handling is
		/// off until AfterExpand.
		/// </summary>
		private void treeListView1_BeforeExpand(object sender, System.Windows.Forms.TreeListViewCancelEventArgs e)
		{
			// Cleared here and set again in AfterExpand, which is the other half of this pair.
			ItemCheckEnabled = false;
		}

		private void treeListView1_AfterExpand(object sender, System.Windows.Forms.TreeListViewEventArgs e)
		{
			ItemCheckEnabled = true;
		}

		private void PrijmoutBtn_Click(object sender, System.EventArgs e)
		{
			try
			{
				// If parsing fails, the exception skips both the price save and the classification
				// save.
				double JOC = double.Parse(JOCBox.Text);
				double JNC = double.Parse(JNCBox.Text);
				// Defaults to the first rate. If several buttons read as checked, the later test
				// wins.
				Sazby Sazba = Sazby.sazba1;
				if(Sazba2RB.Checked)
					Sazba = Sazby.sazba2;
				if(Sazba3RB.Checked)
					Sazba = Sazby.sazba3;

				// Prices are saved under the selected rate before the classification question.
				// Answering No still keeps the prices.
				Oceneni.NastavJednotkoveCeny(JOC, JNC, Sazba);
				// The zatrideno flags hold the classification as loaded, so any box the user
				// changed since then makes this false.
				if(!OdpovidaZatrideniZaskrtnuti())
				{
					if(MessageBox.Show(StringResource.LoadString("strZatrideniZmeneno"), 
								StringResource.LoadString("strZmenaZatrideni"), MessageBoxButtons.YesNo)
							== DialogResult.Yes)
					{
						// Answering Yes saves every checked code. Answering No leaves the stored
						// classification as it was, and the checks stay as the user set them.
						int[] KodyKategorii=VratKodyZaskrtnutychKategorii();
						Oceneni.NastavZatrideni(KodyKategorii);
					}
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void PrepocitatBtn_Click(object sender, System.EventArgs e)
		{
			// Queries the server again for the current checks. This differs from pressing Enter in
			// a price box, which only recomputes the totals.
			ZobrazCeny();
		}

		/// <summary>
		/// Enter recalculates the totals from the typed unit price without querying the server.
		/// </summary>
		private void JOCBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter arrives as '\r' in KeyPress. Other keys are left to the box's normal handling.
			if(e.KeyChar=='\r')
				PrepocitejCelkoveCeny();
		}

		private void JNCBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar=='\r')
				PrepocitejCelkoveCeny();
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OceneniControl));
            System.Windows.Forms.TreeListViewItemCollection.TreeListViewItemCollectionComparer treeListViewItemCollectionComparer1 = new System.Windows.Forms.TreeListViewItemCollection.TreeListViewItemCollectionComparer();
            this.treeListView1 = new System.Windows.Forms.TreeListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.asPanelOdhadovanaCena = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.OCBox = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.asPanelCenyPrevzitPod = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.Sazba1RB = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.Sazba2RB = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.Sazba3RB = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.PrepocitatBtn = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.PocetLabel = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.JOCBox = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.PrijmoutBtn = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.JNCBox = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.NCBox = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.ORBox = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.asPanelOdhadovanaCena.SuspendLayout();
            this.asPanelCenyPrevzitPod.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider
            // 
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // helpProvider
            // 
            resources.ApplyResources(this.helpProvider, "helpProvider");
            // 
            // treeListView1
            // 
            resources.ApplyResources(this.treeListView1, "treeListView1");
            this.treeListView1.CheckBoxes = true;
            this.treeListView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            treeListViewItemCollectionComparer1.Column = 0;
            treeListViewItemCollectionComparer1.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.treeListView1.Comparer = treeListViewItemCollectionComparer1;
            this.errorProvider.SetError(this.treeListView1, resources.GetString("treeListView1.Error"));
            this.treeListView1.ExpandMethod = System.Windows.Forms.TreeListViewExpandMethod.IconDbleClick;
            this.treeListView1.FullRowSelect = true;
            this.treeListView1.GridLines = true;
            this.treeListView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.helpProvider.SetHelpKeyword(this.treeListView1, resources.GetString("treeListView1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.treeListView1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("treeListView1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.treeListView1, resources.GetString("treeListView1.HelpString"));
            this.errorProvider.SetIconAlignment(this.treeListView1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("treeListView1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.treeListView1, ((int)(resources.GetObject("treeListView1.IconPadding"))));
            this.treeListView1.LabelEdit = true;
            this.treeListView1.Name = "treeListView1";
            this.helpProvider.SetShowHelp(this.treeListView1, ((bool)(resources.GetObject("treeListView1.ShowHelp"))));
            this.toolTip.SetToolTip(this.treeListView1, resources.GetString("treeListView1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.treeListView1, resources.GetString("treeListView1.ToolTipTitle"));
            this.treeListView1.UseCompatibleStateImageBehavior = false;
            this.treeListView1.BeforeExpand += new System.Windows.Forms.TreeListViewCancelEventHandler(this.treeListView1_BeforeExpand);
            this.treeListView1.AfterExpand += new System.Windows.Forms.TreeListViewEventHandler(this.treeListView1_AfterExpand);
            this.treeListView1.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.treeListView1_ItemCheck);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // asPanelOdhadovanaCena
            // 
            resources.ApplyResources(this.asPanelOdhadovanaCena, "asPanelOdhadovanaCena");
            this.asPanelOdhadovanaCena.BackColor = System.Drawing.Color.White;
            this.asPanelOdhadovanaCena.Controls.Add(this.OCBox);
            this.asPanelOdhadovanaCena.Controls.Add(this.asPanelCenyPrevzitPod);
            this.asPanelOdhadovanaCena.Controls.Add(this.PrepocitatBtn);
            this.asPanelOdhadovanaCena.Controls.Add(this.label6);
            this.asPanelOdhadovanaCena.Controls.Add(this.PocetLabel);
            this.asPanelOdhadovanaCena.Controls.Add(this.label3);
            this.asPanelOdhadovanaCena.Controls.Add(this.label2);
            this.asPanelOdhadovanaCena.Controls.Add(this.JOCBox);
            this.asPanelOdhadovanaCena.Controls.Add(this.PrijmoutBtn);
            this.asPanelOdhadovanaCena.Controls.Add(this.label1);
            this.asPanelOdhadovanaCena.Controls.Add(this.label9);
            this.asPanelOdhadovanaCena.Controls.Add(this.label11);
            this.asPanelOdhadovanaCena.Controls.Add(this.JNCBox);
            this.asPanelOdhadovanaCena.Controls.Add(this.NCBox);
            this.asPanelOdhadovanaCena.Controls.Add(this.ORBox);
            this.errorProvider.SetError(this.asPanelOdhadovanaCena, resources.GetString("asPanelOdhadovanaCena.Error"));
            this.asPanelOdhadovanaCena.HeaderHeight = 24;
            this.helpProvider.SetHelpKeyword(this.asPanelOdhadovanaCena, resources.GetString("asPanelOdhadovanaCena.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.asPanelOdhadovanaCena, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("asPanelOdhadovanaCena.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.asPanelOdhadovanaCena, resources.GetString("asPanelOdhadovanaCena.HelpString"));
            this.asPanelOdhadovanaCena.HomeLocation = new System.Drawing.Point(0, 172);
            this.asPanelOdhadovanaCena.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Both;
            this.errorProvider.SetIconAlignment(this.asPanelOdhadovanaCena, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("asPanelOdhadovanaCena.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.asPanelOdhadovanaCena, ((int)(resources.GetObject("asPanelOdhadovanaCena.IconPadding"))));
            this.asPanelOdhadovanaCena.Name = "asPanelOdhadovanaCena";
            this.helpProvider.SetShowHelp(this.asPanelOdhadovanaCena, ((bool)(resources.GetObject("asPanelOdhadovanaCena.ShowHelp"))));
            this.toolTip.SetToolTip(this.asPanelOdhadovanaCena, resources.GetString("asPanelOdhadovanaCena.ToolTip"));
            this.toolTip.SetToolTipTitle(this.asPanelOdhadovanaCena, resources.GetString("asPanelOdhadovanaCena.ToolTipTitle"));
            // 
            // OCBox
            // 
            resources.ApplyResources(this.OCBox, "OCBox");
            this.OCBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.OCBox.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.OCBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.OCBox.EmptyORFull = true;
            this.errorProvider.SetError(this.OCBox, resources.GetString("OCBox.Error"));
            this.OCBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.OCBox, resources.GetString("OCBox.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.OCBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("OCBox.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.OCBox, resources.GetString("OCBox.HelpString"));
            this.errorProvider.SetIconAlignment(this.OCBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("OCBox.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.OCBox, ((int)(resources.GetObject("OCBox.IconPadding"))));
            this.OCBox.MaxLength = 32767;
            this.OCBox.Multiline = false;
            this.OCBox.Name = "OCBox";
            this.OCBox.PasswordChar = '\0';
            this.OCBox.ReadOnly = true;
            this.OCBox.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.OCBox, ((bool)(resources.GetObject("OCBox.ShowHelp"))));
            this.OCBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.OCBox.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTip(this.OCBox, resources.GetString("OCBox.ToolTip"));
            this.toolTip.SetToolTipTitle(this.OCBox, resources.GetString("OCBox.ToolTipTitle"));
            // 
            // asPanelCenyPrevzitPod
            // 
            resources.ApplyResources(this.asPanelCenyPrevzitPod, "asPanelCenyPrevzitPod");
            this.asPanelCenyPrevzitPod.BackColor = System.Drawing.Color.White;
            this.asPanelCenyPrevzitPod.Controls.Add(this.Sazba1RB);
            this.asPanelCenyPrevzitPod.Controls.Add(this.Sazba2RB);
            this.asPanelCenyPrevzitPod.Controls.Add(this.Sazba3RB);
            this.errorProvider.SetError(this.asPanelCenyPrevzitPod, resources.GetString("asPanelCenyPrevzitPod.Error"));
            this.asPanelCenyPrevzitPod.HeaderHeight = 24;
            this.helpProvider.SetHelpKeyword(this.asPanelCenyPrevzitPod, resources.GetString("asPanelCenyPrevzitPod.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.asPanelCenyPrevzitPod, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("asPanelCenyPrevzitPod.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.asPanelCenyPrevzitPod, resources.GetString("asPanelCenyPrevzitPod.HelpString"));
            this.asPanelCenyPrevzitPod.HomeLocation = new System.Drawing.Point(16, 95);
            this.asPanelCenyPrevzitPod.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Both;
            this.errorProvider.SetIconAlignment(this.asPanelCenyPrevzitPod, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("asPanelCenyPrevzitPod.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.asPanelCenyPrevzitPod, ((int)(resources.GetObject("asPanelCenyPrevzitPod.IconPadding"))));
            this.asPanelCenyPrevzitPod.Name = "asPanelCenyPrevzitPod";
            this.helpProvider.SetShowHelp(this.asPanelCenyPrevzitPod, ((bool)(resources.GetObject("asPanelCenyPrevzitPod.ShowHelp"))));
            this.toolTip.SetToolTip(this.asPanelCenyPrevzitPod, resources.GetString("asPanelCenyPrevzitPod.ToolTip"));
            this.toolTip.SetToolTipTitle(this.asPanelCenyPrevzitPod, resources.GetString("asPanelCenyPrevzitPod.ToolTipTitle"));
            // 
            // Sazba1RB
            // 
            resources.ApplyResources(this.Sazba1RB, "Sazba1RB");
            this.Sazba1RB.Checked = true;
            this.errorProvider.SetError(this.Sazba1RB, resources.GetString("Sazba1RB.Error"));
            this.helpProvider.SetHelpKeyword(this.Sazba1RB, resources.GetString("Sazba1RB.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.Sazba1RB, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("Sazba1RB.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.Sazba1RB, resources.GetString("Sazba1RB.HelpString"));
            this.errorProvider.SetIconAlignment(this.Sazba1RB, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("Sazba1RB.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.Sazba1RB, ((int)(resources.GetObject("Sazba1RB.IconPadding"))));
            this.Sazba1RB.Name = "Sazba1RB";
            this.helpProvider.SetShowHelp(this.Sazba1RB, ((bool)(resources.GetObject("Sazba1RB.ShowHelp"))));
            this.Sazba1RB.TabStop = true;
            this.toolTip.SetToolTip(this.Sazba1RB, resources.GetString("Sazba1RB.ToolTip"));
            this.toolTip.SetToolTipTitle(this.Sazba1RB, resources.GetString("Sazba1RB.ToolTipTitle"));
            // 
            // Sazba2RB
            // 
            resources.ApplyResources(this.Sazba2RB, "Sazba2RB");
            this.errorProvider.SetError(this.Sazba2RB, resources.GetString("Sazba2RB.Error"));
            this.helpProvider.SetHelpKeyword(this.Sazba2RB, resources.GetString("Sazba2RB.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.Sazba2RB, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("Sazba2RB.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.Sazba2RB, resources.GetString("Sazba2RB.HelpString"));
            this.errorProvider.SetIconAlignment(this.Sazba2RB, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("Sazba2RB.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.Sazba2RB, ((int)(resources.GetObject("Sazba2RB.IconPadding"))));
            this.Sazba2RB.Name = "Sazba2RB";
            this.helpProvider.SetShowHelp(this.Sazba2RB, ((bool)(resources.GetObject("Sazba2RB.ShowHelp"))));
            this.toolTip.SetToolTip(this.Sazba2RB, resources.GetString("Sazba2RB.ToolTip"));
            this.toolTip.SetToolTipTitle(this.Sazba2RB, resources.GetString("Sazba2RB.ToolTipTitle"));
            // 
            // Sazba3RB
            // 
            resources.ApplyResources(this.Sazba3RB, "Sazba3RB");
            this.errorProvider.SetError(this.Sazba3RB, resources.GetString("Sazba3RB.Error"));
            this.helpProvider.SetHelpKeyword(this.Sazba3RB, resources.GetString("Sazba3RB.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.Sazba3RB, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("Sazba3RB.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.Sazba3RB, resources.GetString("Sazba3RB.HelpString"));
            this.errorProvider.SetIconAlignment(this.Sazba3RB, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("Sazba3RB.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.Sazba3RB, ((int)(resources.GetObject("Sazba3RB.IconPadding"))));
            this.Sazba3RB.Name = "Sazba3RB";
            this.helpProvider.SetShowHelp(this.Sazba3RB, ((bool)(resources.GetObject("Sazba3RB.ShowHelp"))));
            this.toolTip.SetToolTip(this.Sazba3RB, resources.GetString("Sazba3RB.ToolTip"));
            this.toolTip.SetToolTipTitle(this.Sazba3RB, resources.GetString("Sazba3RB.ToolTipTitle"));
            // 
            // PrepocitatBtn
            // 
            resources.ApplyResources(this.PrepocitatBtn, "PrepocitatBtn");
            this.errorProvider.SetError(this.PrepocitatBtn, resources.GetString("PrepocitatBtn.Error"));
            this.helpProvider.SetHelpKeyword(this.PrepocitatBtn, resources.GetString("PrepocitatBtn.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.PrepocitatBtn, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("PrepocitatBtn.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.PrepocitatBtn, resources.GetString("PrepocitatBtn.HelpString"));
            this.errorProvider.SetIconAlignment(this.PrepocitatBtn, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("PrepocitatBtn.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.PrepocitatBtn, ((int)(resources.GetObject("PrepocitatBtn.IconPadding"))));
            this.PrepocitatBtn.Image = global::AspeClient.SdileneCtrls.Properties.Resources.aspe_ikony_17;
            this.PrepocitatBtn.Name = "PrepocitatBtn";
            this.helpProvider.SetShowHelp(this.PrepocitatBtn, ((bool)(resources.GetObject("PrepocitatBtn.ShowHelp"))));
            this.toolTip.SetToolTip(this.PrepocitatBtn, resources.GetString("PrepocitatBtn.ToolTip"));
            this.toolTip.SetToolTipTitle(this.PrepocitatBtn, resources.GetString("PrepocitatBtn.ToolTipTitle"));
            this.PrepocitatBtn.Click += new System.EventHandler(this.PrepocitatBtn_Click);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.errorProvider.SetError(this.label6, resources.GetString("label6.Error"));
            this.helpProvider.SetHelpKeyword(this.label6, resources.GetString("label6.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label6, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label6.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label6, resources.GetString("label6.HelpString"));
            this.errorProvider.SetIconAlignment(this.label6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label6.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label6, ((int)(resources.GetObject("label6.IconPadding"))));
            this.label6.Name = "label6";
            this.helpProvider.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
            this.toolTip.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label6, resources.GetString("label6.ToolTipTitle"));
            // 
            // PocetLabel
            // 
            resources.ApplyResources(this.PocetLabel, "PocetLabel");
            this.PocetLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.PocetLabel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.PocetLabel.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.PocetLabel.EmptyORFull = true;
            this.errorProvider.SetError(this.PocetLabel, resources.GetString("PocetLabel.Error"));
            this.PocetLabel.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.PocetLabel, resources.GetString("PocetLabel.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.PocetLabel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("PocetLabel.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.PocetLabel, resources.GetString("PocetLabel.HelpString"));
            this.errorProvider.SetIconAlignment(this.PocetLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("PocetLabel.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.PocetLabel, ((int)(resources.GetObject("PocetLabel.IconPadding"))));
            this.PocetLabel.MaxLength = 32767;
            this.PocetLabel.Multiline = false;
            this.PocetLabel.Name = "PocetLabel";
            this.PocetLabel.PasswordChar = '\0';
            this.PocetLabel.ReadOnly = false;
            this.PocetLabel.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.PocetLabel, ((bool)(resources.GetObject("PocetLabel.ShowHelp"))));
            this.PocetLabel.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.PocetLabel.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.PocetLabel, resources.GetString("PocetLabel.ToolTip"));
            this.toolTip.SetToolTipTitle(this.PocetLabel, resources.GetString("PocetLabel.ToolTipTitle"));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.errorProvider.SetError(this.label3, resources.GetString("label3.Error"));
            this.helpProvider.SetHelpKeyword(this.label3, resources.GetString("label3.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label3.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label3, resources.GetString("label3.HelpString"));
            this.errorProvider.SetIconAlignment(this.label3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label3.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label3, ((int)(resources.GetObject("label3.IconPadding"))));
            this.label3.Name = "label3";
            this.helpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            this.toolTip.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label3, resources.GetString("label3.ToolTipTitle"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.errorProvider.SetError(this.label2, resources.GetString("label2.Error"));
            this.helpProvider.SetHelpKeyword(this.label2, resources.GetString("label2.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label2.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label2, resources.GetString("label2.HelpString"));
            this.errorProvider.SetIconAlignment(this.label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label2, ((int)(resources.GetObject("label2.IconPadding"))));
            this.label2.Name = "label2";
            this.helpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label2, resources.GetString("label2.ToolTipTitle"));
            // 
            // JOCBox
            // 
            resources.ApplyResources(this.JOCBox, "JOCBox");
            this.JOCBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.JOCBox.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.JOCBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.JOCBox.EmptyORFull = true;
            this.errorProvider.SetError(this.JOCBox, resources.GetString("JOCBox.Error"));
            this.JOCBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.JOCBox, resources.GetString("JOCBox.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.JOCBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("JOCBox.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.JOCBox, resources.GetString("JOCBox.HelpString"));
            this.errorProvider.SetIconAlignment(this.JOCBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("JOCBox.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.JOCBox, ((int)(resources.GetObject("JOCBox.IconPadding"))));
            this.JOCBox.MaxLength = 32767;
            this.JOCBox.Multiline = false;
            this.JOCBox.Name = "JOCBox";
            this.JOCBox.PasswordChar = '\0';
            this.JOCBox.ReadOnly = false;
            this.JOCBox.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.JOCBox, ((bool)(resources.GetObject("JOCBox.ShowHelp"))));
            this.JOCBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.JOCBox.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.JOCBox, resources.GetString("JOCBox.ToolTip"));
            this.toolTip.SetToolTipTitle(this.JOCBox, resources.GetString("JOCBox.ToolTipTitle"));
            this.JOCBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.JOCBox_KeyPress);
            // 
            // PrijmoutBtn
            // 
            resources.ApplyResources(this.PrijmoutBtn, "PrijmoutBtn");
            this.errorProvider.SetError(this.PrijmoutBtn, resources.GetString("PrijmoutBtn.Error"));
            this.helpProvider.SetHelpKeyword(this.PrijmoutBtn, resources.GetString("PrijmoutBtn.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.PrijmoutBtn, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("PrijmoutBtn.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.PrijmoutBtn, resources.GetString("PrijmoutBtn.HelpString"));
            this.errorProvider.SetIconAlignment(this.PrijmoutBtn, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("PrijmoutBtn.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.PrijmoutBtn, ((int)(resources.GetObject("PrijmoutBtn.IconPadding"))));
            this.PrijmoutBtn.Image = global::AspeClient.SdileneCtrls.Properties.Resources.Datovky_Ikony_1_07;
            this.PrijmoutBtn.Name = "PrijmoutBtn";
            this.helpProvider.SetShowHelp(this.PrijmoutBtn, ((bool)(resources.GetObject("PrijmoutBtn.ShowHelp"))));
            this.toolTip.SetToolTip(this.PrijmoutBtn, resources.GetString("PrijmoutBtn.ToolTip"));
            this.toolTip.SetToolTipTitle(this.PrijmoutBtn, resources.GetString("PrijmoutBtn.ToolTipTitle"));
            this.PrijmoutBtn.Click += new System.EventHandler(this.PrijmoutBtn_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.errorProvider.SetError(this.label1, resources.GetString("label1.Error"));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.helpProvider.SetHelpKeyword(this.label1, resources.GetString("label1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label1, resources.GetString("label1.HelpString"));
            this.errorProvider.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.errorProvider.SetError(this.label9, resources.GetString("label9.Error"));
            this.helpProvider.SetHelpKeyword(this.label9, resources.GetString("label9.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label9, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label9.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label9, resources.GetString("label9.HelpString"));
            this.errorProvider.SetIconAlignment(this.label9, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label9.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label9, ((int)(resources.GetObject("label9.IconPadding"))));
            this.label9.Name = "label9";
            this.helpProvider.SetShowHelp(this.label9, ((bool)(resources.GetObject("label9.ShowHelp"))));
            this.toolTip.SetToolTip(this.label9, resources.GetString("label9.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label9, resources.GetString("label9.ToolTipTitle"));
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.errorProvider.SetError(this.label11, resources.GetString("label11.Error"));
            this.helpProvider.SetHelpKeyword(this.label11, resources.GetString("label11.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.label11, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label11.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.label11, resources.GetString("label11.HelpString"));
            this.errorProvider.SetIconAlignment(this.label11, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label11.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label11, ((int)(resources.GetObject("label11.IconPadding"))));
            this.label11.Name = "label11";
            this.helpProvider.SetShowHelp(this.label11, ((bool)(resources.GetObject("label11.ShowHelp"))));
            this.toolTip.SetToolTip(this.label11, resources.GetString("label11.ToolTip"));
            this.toolTip.SetToolTipTitle(this.label11, resources.GetString("label11.ToolTipTitle"));
            // 
            // JNCBox
            // 
            resources.ApplyResources(this.JNCBox, "JNCBox");
            this.JNCBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.JNCBox.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.JNCBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.JNCBox.EmptyORFull = true;
            this.errorProvider.SetError(this.JNCBox, resources.GetString("JNCBox.Error"));
            this.JNCBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.JNCBox, resources.GetString("JNCBox.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.JNCBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("JNCBox.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.JNCBox, resources.GetString("JNCBox.HelpString"));
            this.errorProvider.SetIconAlignment(this.JNCBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("JNCBox.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.JNCBox, ((int)(resources.GetObject("JNCBox.IconPadding"))));
            this.JNCBox.MaxLength = 32767;
            this.JNCBox.Multiline = false;
            this.JNCBox.Name = "JNCBox";
            this.JNCBox.PasswordChar = '\0';
            this.JNCBox.ReadOnly = false;
            this.JNCBox.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.JNCBox, ((bool)(resources.GetObject("JNCBox.ShowHelp"))));
            this.JNCBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.JNCBox.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTip(this.JNCBox, resources.GetString("JNCBox.ToolTip"));
            this.toolTip.SetToolTipTitle(this.JNCBox, resources.GetString("JNCBox.ToolTipTitle"));
            this.JNCBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.JNCBox_KeyPress);
            // 
            // NCBox
            // 
            resources.ApplyResources(this.NCBox, "NCBox");
            this.NCBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.NCBox.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.NCBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.NCBox.EmptyORFull = true;
            this.errorProvider.SetError(this.NCBox, resources.GetString("NCBox.Error"));
            this.NCBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.NCBox, resources.GetString("NCBox.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.NCBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("NCBox.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.NCBox, resources.GetString("NCBox.HelpString"));
            this.errorProvider.SetIconAlignment(this.NCBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("NCBox.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.NCBox, ((int)(resources.GetObject("NCBox.IconPadding"))));
            this.NCBox.MaxLength = 32767;
            this.NCBox.Multiline = false;
            this.NCBox.Name = "NCBox";
            this.NCBox.PasswordChar = '\0';
            this.NCBox.ReadOnly = true;
            this.NCBox.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.NCBox, ((bool)(resources.GetObject("NCBox.ShowHelp"))));
            this.NCBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.NCBox.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTip(this.NCBox, resources.GetString("NCBox.ToolTip"));
            this.toolTip.SetToolTipTitle(this.NCBox, resources.GetString("NCBox.ToolTipTitle"));
            // 
            // ORBox
            // 
            resources.ApplyResources(this.ORBox, "ORBox");
            this.ORBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ORBox.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ORBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ORBox.EmptyORFull = true;
            this.errorProvider.SetError(this.ORBox, resources.GetString("ORBox.Error"));
            this.ORBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.helpProvider.SetHelpKeyword(this.ORBox, resources.GetString("ORBox.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.ORBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("ORBox.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.ORBox, resources.GetString("ORBox.HelpString"));
            this.errorProvider.SetIconAlignment(this.ORBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ORBox.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.ORBox, ((int)(resources.GetObject("ORBox.IconPadding"))));
            this.ORBox.MaxLength = 32767;
            this.ORBox.Multiline = false;
            this.ORBox.Name = "ORBox";
            this.ORBox.PasswordChar = '\0';
            this.ORBox.ReadOnly = true;
            this.ORBox.SelectionStart = 0;
            this.helpProvider.SetShowHelp(this.ORBox, ((bool)(resources.GetObject("ORBox.ShowHelp"))));
            this.ORBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ORBox.TextBoxColor = System.Drawing.SystemColors.Control;
            this.toolTip.SetToolTip(this.ORBox, resources.GetString("ORBox.ToolTip"));
            this.toolTip.SetToolTipTitle(this.ORBox, resources.GetString("ORBox.ToolTipTitle"));
            // 
            // OceneniControl
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.asPanelOdhadovanaCena);
            this.Controls.Add(this.treeListView1);
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.Name = "OceneniControl";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.asPanelOdhadovanaCena.ResumeLayout(false);
            this.asPanelOdhadovanaCena.PerformLayout();
            this.asPanelCenyPrevzitPod.ResumeLayout(false);
            this.asPanelCenyPrevzitPod.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
