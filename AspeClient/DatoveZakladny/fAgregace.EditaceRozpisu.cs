/*
 * Event handlers of the aggregation editor keep the breakdown tree grid cfgStrukt, the coefficient
 * grid cfgKV and the name and description fields consistent with the dataset. Command-bar actions
 * add root or child breakdown rows with default values, which can be prefilled from saved
 * configuration, or delete the selected rows and record their keys for later deletion. Most edits
 * end by recalculating through nascitejKV and marking the control changed through tbChanged.
 * nastavVykon colours cells, and cfgStrukt_BeforeEdit relies on those colours: a LightGray cell in
 * faktor, norma, vymera or jc cannot be edited. The flag nacitaSe suppresses handlers during
 * loading, enabledRozpis gates breakdown editing, and oldDZIndex carries the dz value from
 * BeforeEdit to AfterEdit.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.SdileneCtrls.Expander;
using AspeSdilene;
using AspeClient.Tools;
using AspeClient.SdileneCtrls.C1Ex;
using System.Linq;
using AspeShared.Dodatky;
using C1.Win.C1Command;
using C1.Win.C1FlexGrid;
using C1.Win.C1Input;
using GemBox.Spreadsheet;
using CellRange = C1.Win.C1FlexGrid.CellRange;
using EZakladniRozpadTypyCislelniku = AspeSdilene.Enums.TypCiselniku_C_KV_TYPY; // typ_ciselniku položky rozpadu (jméno z jiné verze)

namespace AspeClient.DatoveZakladny
{
	/// <summary>
	/// Popisuje tvar prohlizece tabulky Agregace
	/// </summary>
	public partial class fAgregace : AspeClient.Tools.AspeBaseControl
	{
		/// <summary>
		/// Metoda, která se provede po kliknutí na jeden z ovládacích prvků na liště komponenty C1CommandHolder.
		/// </summary>
		private void c1CommandHolder1_CommandClick(object sender, C1.Win.C1Command.CommandClickEventArgs e)
		{
			// No command on the bar acts while breakdown editing is disabled.
			if (!enabledRozpis)
				return;
			switch(e.Command.Name)
			{
				// Both of these commands append a new root row at the end of the grid, so
				// Rows.Count - 1 below is always that new row.
				case "c1CommandMenu1":
				case "c1Nova":
					C1.Win.C1FlexGrid.Row r = cfgStrukt.Rows.Add();
					// The CellChanged handler is detached so the default assignments do not fire
					// cfgStrukt_CellChanged, and the finally block reattaches it even if an
					// assignment throws.
					cfgStrukt.CellChanged -= new C1.Win.C1FlexGrid.RowColEventHandler(cfgStrukt_CellChanged);
					try
					{
						cfgStrukt[cfgStrukt.Rows.Count - 1, "faktor"] = 1;
						cfgStrukt[cfgStrukt.Rows.Count - 1, "jc"] = 0;
						cfgStrukt[cfgStrukt.Rows.Count - 1, "norma"] = 1;
						cfgStrukt[cfgStrukt.Rows.Count - 1, "typ_vykon"] = 0;
						cfgStrukt[cfgStrukt.Rows.Count - 1, "znacka"] = "";
						cfgStrukt[cfgStrukt.Rows.Count - 1, "typ_dodavatel"] = 0;
						// With insertion saving on, the last used price-list item and dz are read
						// back from configuration, but only if stored as an int that still exists
						// in _htKVTypy or _hashDZ; otherwise the cells stay empty.
						if (((FormDZ)ParentForm).useInsertionSaving)
						{
							object konfPKV = AspeClient.Tools.Konfigurace.VratKonfiguraci("dz_agregace_rozpad_k_pkv");
							if (konfPKV != null && konfPKV.GetType().Equals(typeof(int)) && _htKVTypy.ContainsKey(konfPKV))
							{
								pridejPKV(cfgStrukt.Rows.Count - 1,konfPKV, false);
							}
							object konfDZ = AspeClient.Tools.Konfigurace.VratKonfiguraci("dz_agregace_rozpad_dz");
							if (konfDZ != null && konfDZ.GetType().Equals(typeof(int)) && _hashDZ.ContainsKey(konfDZ))
							{
                                cfgStrukt[cfgStrukt.Rows.Count - 1, "dz"] = (int)konfDZ;
							}
						}
                        newRozpad = true;

						// The row becomes a level 0 tree node and the current row of the grid.
						r.IsNode = true;
						r.Node.Level = 0;
						cfgStrukt.Row = r.Index;
                        r.Visible = true;
					}
					finally
					{
						cfgStrukt.CellChanged += new C1.Win.C1FlexGrid.RowColEventHandler(cfgStrukt_CellChanged);
						// fillCalculationData runs in finally, so the calculation data is
						// refreshed even if setting up the row failed.
						fillCalculationData();
					}
					tbChanged(null,null);
					break;
				case "c1NovaPoduroven":
					// A child row is allowed only under a node whose typ_ciselniku is the byte 1
					// and which already holds an int k_pol_dz. Unlike c1Nova, CellChanged stays
					// attached here, so each default assignment can raise cfgStrukt_CellChanged.
					if (cfgStrukt.Rows[cfgStrukt.Row].Node != null && cfgStrukt[cfgStrukt.Row, "typ_ciselniku"] is byte && (byte)cfgStrukt[cfgStrukt.Row, "typ_ciselniku"] == 1 && cfgStrukt[cfgStrukt.Row, "k_pol_dz"] is Int32)
					{
						C1.Win.C1FlexGrid.Node nodeNovy = cfgStrukt.Rows[cfgStrukt.Row].Node.AddNode(NodeTypeEnum.LastChild, null);
						cfgStrukt[nodeNovy.Row.Index, "faktor"] = 1;
						cfgStrukt[nodeNovy.Row.Index, "jc"] = 0;
						cfgStrukt[nodeNovy.Row.Index, "norma"] = 1;
						cfgStrukt[nodeNovy.Row.Index, "typ_vykon"] = 0;
						cfgStrukt[nodeNovy.Row.Index, "znacka"] = "";
						cfgStrukt[nodeNovy.Row.Index, "typ_dodavatel"] = 0;
						if (((FormDZ)ParentForm).useInsertionSaving)
						{
							object konfPKV = AspeClient.Tools.Konfigurace.VratKonfiguraci("dz_agregace_rozpad_k_pkv");
							if (konfPKV != null && konfPKV.GetType().Equals(typeof(int)) && _htKVTypy.ContainsKey(konfPKV))
							{
								pridejPKV(nodeNovy.Row.Index,konfPKV, false);
							}
							object konfDZ = AspeClient.Tools.Konfigurace.VratKonfiguraci("dz_agregace_rozpad_dz");
							if (konfDZ != null && konfDZ.GetType().Equals(typeof(int)) && _hashDZ.ContainsKey(konfDZ))
							{
								cfgStrukt[nodeNovy.Row.Index, "dz"] = (int)konfDZ;
							}
						}


						cfgStrukt.Row = nodeNovy.Row.Index;

						tbChanged(null,null);
					}
					break;
				// Rows are scanned from index 1, the same first data row used by nastavVykon.
				// After a removal c is not advanced, because the following row moves into index c.
				// Example: rows 1 to 3 with 1 and 2 selected; row 1 is removed twice, the old row
				// 3 is then at index 1 and unselected, c becomes 2 and the loop ends.
				case "c1Odstran":
					if (cfgStrukt.Rows.Count > 1)
					{
						newRozpad = false;
						int c = 1;
						while (cfgStrukt.Rows.Count > c)
						{
							if (cfgStrukt.Rows[c].Selected)
							{
								// The node key is read before removal, so each selected row is
								// expected to be a tree node.
								drRozpadKSmazani.Add(cfgStrukt.Rows[c].Node.Key);
								odstranRow(c);
								tbChanged(null,null);
							}
							else
								c++;
						}
					}
					// Recalculation runs even when nothing was selected or deleted.
					nascitejKV();
					break;
			}
		}

		/// <summary>
		/// Pri kliknuti na combobox cmbTypCeny proběhne nastaveni hodnot pro danou komponentu.
		/// </summary>
		private void cmbTypCeny_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (nacitaSe)
				return;
			nactiKV();
			tbChanged(null,null);
		}

		/// <summary>
		/// Vypocita vysku komponenty cbNazev a pokud je vysoka vice nez jeden radek,tak se nastavi, vymezi prostor pro komponentu panelNazev a presune se na nej i komponenta cbNazev.
		/// </summary>
		private void cbNazev_TextChanged(object sender, System.EventArgs e)
		{
			if (nacitaSe)
				return;
			// The caret position is saved because the Text is reassigned below and is restored at
			// the end.
			int sel = textBoxNazev.txtBox.SelectionStart;
			// Newlines become spaces so the name stays a single line; cbNazev_KeyDown also
			// swallows Return.
			textBoxNazev.txtBox.Text = textBoxNazev.txtBox.Text.Replace('\n', ' ');
			
			// Height grows 24 px for each extra wrapped line over a single-line base of 32 px; for
			// LineNumber 3 the panel is 32 + 2 * 24 = 80 px high and the inner text box 78 px.
			panelNazev.Size = new System.Drawing.Size(804, 32 + (textBoxNazev.LineNumber - 1) * 24);
			textBoxNazev.Size = new System.Drawing.Size(804, 32 + (textBoxNazev.LineNumber - 1) * 24);
			textBoxNazev.txtBox.Dock = System.Windows.Forms.DockStyle.None;
			textBoxNazev.txtBox.Size = new System.Drawing.Size(804, 30 + (textBoxNazev.LineNumber - 1) * 24);
			textBoxNazev.txtBox.Location = new Point(0, 0);
			string t = textBoxNazev.txtBox.Text;
			textBoxNazev.txtBox.Text = "";
			textBoxNazev.txtBox.Text = t;
			textBoxNazev.txtBox.SelectionStart = sel;

			// The name and description for language 1 live in d_agregace_jazyk. A row is created
			// when none exists; otherwise the first matching row is updated.
			DataRow[] dr = ds.Tables["d_agregace_jazyk"].Select("k_jazyk = 1");
			DataRow qr;
			if (dr.Length == 0)
			{
				qr = ds.Tables["d_agregace_jazyk"].NewRow();
				qr["k_jazyk"] = 1;
				ds.Tables["d_agregace_jazyk"].Rows.Add(qr);
			}
			else
			{
				qr = dr[0];
			}
			qr["nazev"] = textBoxNazev.Text;
			qr["popis"] = aspeDescriptionExpanderPopis.Text;
			// When the active language code is 1, the alternative-language fields mirror the
			// primary ones.
			if (_kodJazyku == 1)
			{
				textBoxNazevAlt.Value = textBoxNazev.Text;
				aspeDescriptionExpanderAltPopis.Text = aspeDescriptionExpanderPopis.Text;
			}
			tbChanged(null,null);
		}

		// zabrani pri stisku klavesy return presunout kurzor do dalsi komponenty
		private void cbNazev_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
				e.Handled = true;
		}

		/// <summary>
		/// Metoda je volana pri ukonceni editace jedne z polozek agregaci v TreeListu cfgStrukt. Pokud se jedna o sloupec dz je provedeno jeho prepocet
		/// a vynulovani kalkulacniho prvku k_pol_dz.
		/// </summary>
		private void cfgStrukt_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			if (cfgStrukt.Cols[e.Col].Name == "dz")
			{
				// A non-int dz, such as DBNull, counts as -1 and is compared with oldDZIndex
				// captured in cfgStrukt_BeforeEdit. On a change, k_pol_dz and znacka are cleared.
				int newDZIndex = (cfgStrukt[e.Row, "dz"] is Int32)?(int)cfgStrukt[e.Row, "dz"]:-1;

				if (newDZIndex != oldDZIndex)
				{
					cfgStrukt[e.Row, "k_pol_dz"] = System.DBNull.Value;
					cfgStrukt[e.Row, "znacka"] = "";
				}
			}
			// Edits of k_pkv skip recalculation and the change flag, while nastavVykon runs after
			// every edit.
			if(cfgStrukt.Cols[e.Col].Name != "k_pkv")
			{
				nascitejKV();
                tbChanged(null,null);
			}
			nastavVykon();
		}

		/// <summary>
		/// Metoda je volana pri ukonceni editace jedne z polozky koef a prirazek v TreeListu cfgKV. Pri zmene teto hodnoty je volana metoda nascitejKV. 
		/// </summary>
		private void cfgKV_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			nascitejKV();
			tbChanged(null,null);
		}

		/// <summary>
		/// Metoda je volana v okamziku zmeny aktivni bunky v cfgStrukt. Provede se kontrola na povoleni akci nad rozpadem agregace apak se kontroluje jestli neni 
		/// vyvolano prepocitani.
		/// </summary>
		private void cfgStrukt_AfterRowColChange(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
		{
			// Delete is enabled only on a data row that is a tree node while breakdown editing is
			// allowed.
			if (cfgStrukt.Row > 0 && cfgStrukt.Row < cfgStrukt.Rows.Count && enabledRozpis)
			{
				if (cfgStrukt.Rows[cfgStrukt.Row].Node != null)
					c1Odstran.Enabled = true;
				else
					c1Odstran.Enabled = false;
			}
			else
				c1Odstran.Enabled = false;
			if (cfgStrukt.Row > 0 && cfgStrukt.Row < cfgStrukt.Rows.Count && cfgStrukt[cfgStrukt.Row, "typ_ciselniku"] is byte && (byte)cfgStrukt[cfgStrukt.Row, "typ_ciselniku"] == 1 && enabledRozpis)
				c1NovaPoduroven.Enabled = true;
			else
				c1NovaPoduroven.Enabled = false;
            // previousRowIndex limits fillCalculationData to real row changes, so moving between
            // columns of the same row does not refill it.
            if (cfgStrukt.Rows.Count > 0 && cfgStrukt.Row > 0 && cfgStrukt.Row != previousRowIndex)
			{
                previousRowIndex = cfgStrukt.Row;
				fillCalculationData();
			}
		}

		/// <summary>
		/// Metoda je volana v pri zmene sirky sloupce nase komponenty.
		/// </summary>
		private void dgCU_AfterResizeColumn(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			ulozNastaveni();
		}

		
		private void cbOC_Validated(object sender, System.EventArgs e)
		{
			// tuto metodu jsem upravil, protoze u OC se pocita vzdy, kdyz se to zmeni, ale neni potreba to pocitat kdyz to zadna cena
			if (cmbTypCeny.SelectedIndex > 0)
			{
				nascitejKV();
			}
		}

		/// <summary>
		/// Metoda je zavolána pri uplynuti casovace timer1 ktery je nastaven pri kliknuti na prislusnou bunku pokud se jedna o sloupec dodavatel
		/// a zaroven je typ dodavatele PKV.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// The timer polls until the _fPkv dialog is hidden, then stops itself and acts only if
			// the dialog ended with OK.
			if (!_fPkv.Visible)
			{
				timer1.Enabled = false;
				if (_fPkv.OK)
				{
					// A code of -1 means nothing was chosen.
					if (_fPkv._vybranyKod != -1)
					{
						// The row stays -1 if reading the current row throws.
						int row=-1;
						try
						{
							row=cfgStrukt.Row;
						}
						catch{}
                        pridejPKV(row, _fPkv._vybranyKod);
						nascitejKV();
					} 

					if (((FormDZ)ParentForm).useInsertionSaving)
					{
						// The chosen k_pkv is stored under dz_agregace_rozpad_k_pkv, which the
						// new-row commands read back to prefill the next row.
						if (cfgStrukt[cfgStrukt.Row, "k_pkv"] != null)
						{
							AspeClient.Tools.Konfigurace.ZapisKonfiguraci("dz_agregace_rozpad_k_pkv", cfgStrukt[cfgStrukt.Row, "k_pkv"], false);
						}
					}
					
					if (TimerTick != null)
						TimerTick(sender, e);
				}
			}
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
		}

		[Modify("XY", "8.10.2004", TypUpravy.Zmena)]
		private void cbVykon_TextChanged(object sender, System.EventArgs e)
		{
			if (nacitaSe)
				return;
			else
			{
				// Recalculation and recolouring run only for the Vykon price type, but the change
				// flag is set for any type.
				if (cmbTypCeny.SelectedIndex == (int)EKVTypCeny.Vykon)
				{
					nascitejKV();
					nastavVykon();
				}
			}
			tbChanged(null,null);
		}

		/// <summary>
		/// nastavVykon recolours every data row; LightGray marks cells that cfgStrukt_BeforeEdit
		/// refuses to edit. dodavatel is grey for InterniSadby and faktor is grey when
		/// vymera-faktor is longer than Znacky.XMLEmpty. A leaf jc is white when it equals
		/// puvodni_jc and LightYellow otherwise, while a parent jc is grey. For Paus rows, or when
		/// chbPrebirat is unchecked, vymera stays editable and norma turns grey only if vymera is
		/// longer than Znacky.XMLEmpty; otherwise both are grey.
		/// </summary>
		private void nastavVykon()
		{
			for (int row = 1; row < cfgStrukt.Rows.Count; row++)
			{
				if (cfgStrukt[row, "typ_dodavatel"] is Byte && (Byte)cfgStrukt[row, "typ_dodavatel"] == (int)EZakladniRozpadTypyDodavatele.InterniSadby)
					cfgStrukt.GetCellRange(row, cfgStrukt.Cols["dodavatel"].Index).StyleNew.BackColor = Color.LightGray;
				else
					cfgStrukt.GetCellRange(row, cfgStrukt.Cols["dodavatel"].Index).StyleNew.BackColor = Color.White;

				if (cfgStrukt[row, "vymera-faktor"] is string && ((string)cfgStrukt[row, "vymera-faktor"]).Length > Znacky.XMLEmpty.Length)
					cfgStrukt.GetCellRange(row, cfgStrukt.Cols["faktor"].Index).StyleNew.BackColor = Color.LightGray;
				else
					cfgStrukt.GetCellRange(row, cfgStrukt.Cols["faktor"].Index).StyleNew.BackColor = Color.White;

				if (cfgStrukt.Rows[row].Node != null)
				{
					CellRange crNorma = cfgStrukt.GetCellRange(row, cfgStrukt.Cols["norma"].Index);
					CellRange crVymera = cfgStrukt.GetCellRange(row, cfgStrukt.Cols["vymera"].Index);
					CellRange crJC = cfgStrukt.GetCellRange(row, cfgStrukt.Cols["jc"].Index);
					if (cfgStrukt.Rows[row].Node.Children == 0)
					{
						if (cfgStrukt[row,"jc"] is Decimal && cfgStrukt[row,"puvodni_jc"] is Decimal &&
                            (Decimal)cfgStrukt[row, "jc"] == (Decimal)cfgStrukt[row, "puvodni_jc"])
							crJC.StyleNew.BackColor = Color.White;
						else
							crJC.StyleNew.BackColor = Color.LightYellow;
					}
					else
						crJC.StyleNew.BackColor = Color.LightGray;
					if ((cfgStrukt[row, "typ_vykon"] is Byte && (Byte)cfgStrukt[row, "typ_vykon"] == (int)EZakladniRozpadTypyVykonu.Paus) || !chbPrebirat.Checked)
					{
						crVymera.StyleNew.BackColor = Color.White;
						if (cfgStrukt[row, "vymera"] is string && ((string)cfgStrukt[row, "vymera"]).Length > Znacky.XMLEmpty.Length)
							crNorma.StyleNew.BackColor = Color.LightGray;
						else
							crNorma.StyleNew.BackColor = Color.White;
					}
					else
					{
						crVymera.StyleNew.BackColor = Color.LightGray;
						crNorma.StyleNew.BackColor = Color.LightGray;
					}
				}
			}

			// The same rule as in cfgStrukt_AfterRowColChange, expressed with the Agregace enum
			// value, refreshes the child-row button.
			if (cfgStrukt.Row > 0 && cfgStrukt.Row < cfgStrukt.Rows.Count && cfgStrukt[cfgStrukt.Row, "typ_ciselniku"] is byte && (byte)cfgStrukt[cfgStrukt.Row, "typ_ciselniku"] == (int)EZakladniRozpadTypyCislelniku.Agregace && enabledRozpis)
				c1NovaPoduroven.Enabled = true;
			else
				c1NovaPoduroven.Enabled = false;
		}

		private void cfgStrukt_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			if (!enabledRozpis)
			{
				e.Cancel = true;
				return;
			}
			// For these four columns, the colour set by nastavVykon alone decides whether editing
			// is allowed.
			if (cfgStrukt.Cols[e.Col].Name == "faktor" || cfgStrukt.Cols[e.Col].Name == "norma" || cfgStrukt.Cols[e.Col].Name == "vymera" || cfgStrukt.Cols[e.Col].Name == "jc")
			{
				// Editing is cancelled only for cells whose displayed back colour is Color.LightGray.
				if (cfgStrukt.GetCellRange(e.Row, cfgStrukt.Cols[e.Col].Index).StyleDisplay.BackColor == Color.LightGray)
					e.Cancel = true;
			}
			if (cfgStrukt.Cols[e.Col].Name == "dodavatel")
			{
				// The supplier can be edited only when typ_dodavatel is a byte other than
				// InterniSadby.
				if (!(cfgStrukt[e.Row, "typ_dodavatel"] is Byte) || (Byte)cfgStrukt[e.Row, "typ_dodavatel"] == (int)EZakladniRozpadTypyDodavatele.InterniSadby)
				{
					e.Cancel = true;
				}
			}

			if (cfgStrukt.Cols[e.Col].Name.Equals("dz"))
			{
				// The dz value before editing is kept as -1 when the cell holds no int, so
				// cfgStrukt_AfterEdit can detect a change.
				oldDZIndex = -1;

				if (cfgStrukt[e.Row, "dz"] is Int32)
				{
					oldDZIndex = (int)cfgStrukt[e.Row, "dz"];
				}
			}
		}

		private void cfgStrukt_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter in the znacka column makes natahniPolozkuDoRozpadu try to load the typed item
			// into the current row.
			if (cfgStrukt.Cols[cfgStrukt.Col].Name == "znacka" && e.KeyChar == (char)Keys.Enter) //uzivatlsky nahodil novou polozku, tak ji zkusime natahnout automaticky
			{
				natahniPolozkuDoRozpadu(cfgStrukt.Row);
			}
		}
    }
}
