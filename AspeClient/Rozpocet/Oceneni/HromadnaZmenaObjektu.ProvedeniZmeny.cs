/*
 * Collects property changes for a batch of objects from pairs of a checkbox and an input control,
 * then applies them on a background thread while a modal progress window is shown. The OK handler
 * first checks that something is ticked and validates the Provadi inputs. zmenObjekty then picks
 * the object codes, starts a ThreadAkce worker whose operation callback is
 * ProvedHromadnouZmenuObj, and shows the progress window, which DoSomeWork updates from a pool
 * thread. The worker writes the shared fields procento and popisAkce, and DoSomeWork reads them
 * every half second. The shared hotovo flag ends the polling when the finished callback fires or
 * the user aborts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

using AspeClient.Tools;
using AspeClient.modulCiselniky;
using AspeClient.SdileneCtrls.GALVOTO;
using AspeSdilene;
using AspeSdilene.Enums;


namespace AspeClient.Rozpocet.Oceneni
{
	public partial class HromadnaZmenaObjektu : AspeBaseForm
	{
		#region Click na checkboxy nepovinnych parametru

		/// <summary>
		/// The handlers in this region enable an input only while its checkbox is ticked;
		/// ProvedHromadnouZmenuObj reads the same checkboxes to decide whether to send the value or
		/// the no-change value.
		/// </summary>
		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			ucAutoLookUpTextBox1.Enabled = checkBox1.Checked;
		}

		private void chbTypCeny_CheckedChanged(object sender, System.EventArgs e)
		{
			ucAutoLookUpTextBox2.Enabled = chbTypCeny.Checked;
		}

		private void chbPKV_CheckedChanged(object sender, System.EventArgs e)
		{
			textBox1.Enabled = chbPKV.Checked;
		}

		private void checkBox2_CheckedChanged(object sender, System.EventArgs e)
		{
			dateTimePicker1.Enabled = checkBox2.Checked;
		}

		private void checkBox4_CheckedChanged(object sender, System.EventArgs e)
		{
			textBox2.Enabled = checkBox4.Checked;
		}

		private void checkBox3_CheckedChanged(object sender, System.EventArgs e)
		{
			dateTimePicker2.Enabled = checkBox3.Checked;
		}

		private void chbDZ_CheckedChanged(object sender, System.EventArgs e)
		{
			// Every toggle clears chbCU first, so a cu choice never survives switching dz off and
			// on; chbCU and cbDZ are usable only while chbDZ is ticked.
			chbCU.Checked = false;
			chbCU.Enabled = cbDZ.Enabled = chbDZ.Checked;
		}
		
		private void checkBox6_CheckedChanged(object sender, System.EventArgs e)
		{
			comboBox1.Enabled = checkBox6.Checked;
		}

		private void checkBox5_CheckedChanged(object sender, System.EventArgs e)
		{
			cbSazbaDPH.Enabled = checkBox5.Checked;
		}
		#endregion

		#region Provadi
		/// <summary>
		/// Changing the fixed-price box recomputes the whole Provadi group instead of one control.
		/// </summary>
		private void chbFixCena_CheckedChanged(object sender, System.EventArgs e)
		{
			nastavControlsKolemProvadi();
		}

		/// <summary>
		/// checkBox7 locks the cost type, its lookup and the fixed price, and ucAutoLookUpTextBox4
		/// also needs a chosen cost type. For example, with chkProvadi ticked, checkBox7 clear and
		/// no cost type, cisTypNaklad1 is enabled and ucAutoLookUpTextBox4 is not. Zhotovitel firms
		/// get the ucAutoLookUpTextBox3 supplier lookup instead, and chkFixCena is left as it was.
		/// </summary>
		private void nastavControlsKolemProvadi()
		{
			checkBox7.Enabled = chkProvadi.Checked;
			cisTypNaklad1.Enabled = chkProvadi.Checked && !checkBox7.Checked;
			ucAutoLookUpTextBox4.Enabled = chkProvadi.Checked && !checkBox7.Checked && cisTypNaklad1._KodX != null ;
			if (RoleFirmy.TypFirmy() != TYP_FIRMY.TFZHOTOVITEL)
			{
				chkFixCena.Enabled = !checkBox7.Checked  && chkProvadi.Checked;
			}
			else
			{
				ucAutoLookUpTextBox3.Enabled = chkProvadi.Checked;
			}
		}

		private void comboBox3_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			nastavControlsKolemProvadi();
		}

		private void comboBox4_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			nastavControlsKolemProvadi();
		}
		#endregion

		/// <summary>
		/// Returns the number of object codes handed to the worker, or 0 when no list was built.
		/// Because of ShowDialog it does not return until the progress window closes.
		/// </summary>
		private int zmenObjekty()
		{
			// Cleared first so that a selection type other than OBJEKT or ETAPA leaves it null and
			// the method returns 0.
			seznamObjektu = null;
			// vyber objektu
			if (vyberObjektu1.vyberZeSeznamu)
			{
				if (seznamTyp == TYP_UZLU.OBJEKT)
				{
					// The caller's ArrayList instance itself becomes the work list.
					seznamObjektu = seznamKodu;
				}
				// For a stage, the work list is the k_vety codes of the stage's OBJEKT successors,
				// read from varianta.
				if (seznamTyp == TYP_UZLU.ETAPA)
				{
					// vracim seznam objektu na etape
                    DataSet dsObjektyNaEtape = (varianta as AspeServer.Interface.IRstrom).VratDSNasledniku(TYP_UZLU.OBJEKT);
					seznamObjektu = new ArrayList(dsObjektyNaEtape.Tables[0].Rows.Count);
					foreach (DataRow rObjektNaEtape in dsObjektyNaEtape.Tables[0].Rows)
					{
						seznamObjektu.Add(rObjektNaEtape["k_vety"]);
					}
				}
			}
			else
			{
				// With no preset list, the picker supplies the selected object codes together with
				// their sub-object codes.
				seznamObjektu = vyberObjektu1.vratKodyObjektuVcetnePodObj();
			}

			// zmena objektu
			if (seznamObjektu != null)
			{
				// Reset before the worker starts; the polling loop in DoSomeWork runs until
				// ts_OnOperaceHotova or an abort sets it.
				hotovo = false;
                ThreadAkce ta = new ThreadAkce(seznamObjektu);
				ta.OnOperace += new ThreadAkce.OperaceCallBack(ProvedHromadnouZmenuObj);
				ta.OnOperaceHotova += new ThreadAkce.OperaceHotovaCallBack(ts_OnOperaceHotova);
				// Kept in a field so that DoSomeWork can abort it when the user cancels the
				// progress window.
				threadZmena = new System.Threading.Thread(new System.Threading.ThreadStart(ta.Starter));
				threadZmena.Start();

				AspeClient.SdileneCtrls.Progress.ProgressWindow win = new AspeClient.SdileneCtrls.Progress.ProgressWindow();
				win.Text  = "";
				win.ShowInTaskbar = false;
				win.InfiniteMode = false;
				// The window is passed to DoSomeWork as its IProgressCallback; ShowDialog then
				// blocks this method until the window closes.
				System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(this.DoSomeWork),  win );
				win.ShowDialog();		

				// The count of codes in the work list, whether or not each change succeeded.
				return seznamObjektu.Count;
			}
			return 0;
		}

		/// <summary>
		/// Returns kodPredch followed, depth-first, by the codes of all OBJEKT successors below it.
		/// Each level reads the r_strom row with k_vety = kodPredch and type OBJEKT, takes its kod
		/// and k_predch to get the stage, and recurses into that stage's OBJEKT successors. For
		/// example, 5 with successors 7 and 9, where 7 has 11, gives [5, 7, 11, 9]. Rows[0] throws
		/// when no matching row exists.
		/// </summary>
		private ArrayList rekurzeVratEtapy(int kodPredch)
		{
			ArrayList seznamEtap = new ArrayList();
			seznamEtap.Add(kodPredch);
            DataSet dsPredch;
            dsPredch = varianta.VratVlastnostiZTabulky("r_strom", new string[] { "kod", "k_predch" },string.Format("k_vety = {0} and k_typ_uzlu = {1}", kodPredch, ( ( int ) TYP_UZLU.OBJEKT ))  );
            foreach (DataRow rPodrazeneEtapy in (varianta.VratEtapu((int)dsPredch.Tables[0].Rows[0]["kod"], (int)dsPredch.Tables[0].Rows[0]["k_predch"]) as AspeServer.Interface.IRstrom).VratDSNasledniku(TYP_UZLU.OBJEKT).Tables[0].Rows)
			{
                seznamEtap.AddRange(rekurzeVratEtapy((int)rPodrazeneEtapy["k_vety"]));		
			}	
		
			return seznamEtap;
		}

		/// <summary>
		/// Maps an empty code to -1 so that the following ternaries send -1. DBNull.Value prints as
		/// an empty string, so it becomes -1. A null KodX throws on ToString; the exception is
		/// swallowed, and the callers map null to -1 themselves.
		/// </summary>
		private void OpravKodVAutoLookUpech(ucAutoLookUpTextBox autoLookUp)
		{
			try
			{
				if (string.IsNullOrEmpty((autoLookUp.likeTextBox.KodX).ToString()))
				{
					autoLookUp.likeTextBox.KodX = -1;
				}
			}
			catch (Exception)
			{}
				
		}

		/// <summary>
		/// Runs on the worker thread. It builds one Hashtable of column name to new value, in which
		/// an unticked field gets null, -1 or DateTime.MinValue depending on its kind. It then
		/// calls varianta.HromadnaZmenaObjektu with the same table for each object code in the
		/// context list.
		/// </summary>
		private void ProvedHromadnouZmenuObj(object _context, object status)
		{	
			if (_context == null) return;

			Hashtable ht = new Hashtable(10);	
			
			// Four items in a fixed order: cost type code, lookup code (-1 when none), checkBox7,
			// and the fixed-price flag. Non-zhotovitel firms send this list as provadi.
			ArrayList arrFix = new ArrayList(4);
			arrFix.Add(cisTypNaklad1._KodX == null ? -1 : cisTypNaklad1._KodX);
			OpravKodVAutoLookUpech(ucAutoLookUpTextBox4);
			arrFix.Add(ucAutoLookUpTextBox4.likeTextBox.KodX == null ? -1 : ucAutoLookUpTextBox4.likeTextBox.KodX);
			arrFix.Add(checkBox7.Checked);
			arrFix.Add(chkFixCena.Checked);

			OpravKodVAutoLookUpech(ucAutoLookUpTextBox1);
			ht.Add("investor", checkBox1.Checked ? ucAutoLookUpTextBox1.likeTextBox.KodX == null ? -1: ucAutoLookUpTextBox1.likeTextBox.KodX : null);
			OpravKodVAutoLookUpech(ucAutoLookUpTextBox2);
			ht.Add("projektant", chbTypCeny.Checked ? ucAutoLookUpTextBox2.likeTextBox.KodX == null ? -1: ucAutoLookUpTextBox2.likeTextBox.KodX : null);
            // Zhotovitel firms send a single supplier code instead of the four-item list.
            if (RoleFirmy.TypFirmy() != TYP_FIRMY.TFZHOTOVITEL)
            {
                ht.Add("provadi", chkProvadi.Checked ? arrFix : null);
            }
            else
            {
                OpravKodVAutoLookUpech(ucAutoLookUpTextBox3);
                ht.Add("provadi", chkProvadi.Checked ? ucAutoLookUpTextBox3.likeTextBox.KodX == null ? -1 : ucAutoLookUpTextBox3.likeTextBox.KodX : null);
            }
            ht.Add("vypracoval_zadani", chbPKV.Checked ? textBox1.Text : null);
			// A null picker value sends DBNull.Value whether or not checkBox2 is ticked; otherwise
			// a ticked box sends the date without its time and an unticked one sends
			// DateTime.MinValue.
			if ((object)dateTimePicker1.Value != null)
			{
				ht.Add("datum_zadani", checkBox2.Checked ? ((DateTime)(object)dateTimePicker1.Value).Date : DateTime.MinValue);
			}
			else
			{
				ht.Add("datum_zadani", DBNull.Value);
			}
			ht.Add("vypracoval_nabidku", checkBox4.Checked ? textBox2.Text : null);
			if ((object)dateTimePicker2.Value != null)
			{
				ht.Add("datum_nabidky", checkBox3.Checked ? ((DateTime)(object)dateTimePicker2.Value).Date : DateTime.MinValue);
			}
			else
			{
				ht.Add("datum_nabidky", DBNull.Value);
			}
			// cu is also sent whenever chbDZ is ticked, so a dz change always carries the cu value
			// with it.
			ht.Add("dz", chbDZ.Checked ? cbDZ.VybranaHodnotaIDBNUll : -1);
			ht.Add("cu", chbCU.Checked || chbDZ.Checked ? cbCU.VybranaHodnota : null);	
			// Unticked sends -1, and SelectedIndex is itself -1 with nothing selected, so an empty
			// combo sends the same value as an unticked box.
			ht.Add("typ_ceny", checkBox6.Checked ? comboBox1.SelectedIndex : -1);
			ht.Add("sazba_dph", checkBox5.Checked ? cbSazbaDPH.SelectedIndex : -1);
			ht.Add("za_zhotovitele", checkBoxZ1.Checked ? textBoxZaZhotovitele.Text : null);
			ht.Add("za_zhot_f", checkBoxZ2.Checked	? textBoxFunkceZaZhotovitele.Text : null);
			ht.Add("za_objednatele", checkBoxZ3.Checked ? textBoxZaObjednatele.Text : null);
			ht.Add("za_obje_f", checkBoxZ4.Checked ? textBoxFunkceZaObjednatele.Text : null);
            ht.Add("kde", checkBoxZ5.Checked ? textBoxKde.Text : null);
			ht.Add("za_zhotov2", checkBoxC1.Checked ? textBoxPolCerpZaZhotovitele.Text	: null);
			ht.Add("za_zhot_f2", checkBoxC2.Checked ? textBoxPolCerpFunkceZaZhotovitele.Text : null);
			ht.Add("za_objedn2", checkBoxC3.Checked	? textBoxPolCerpZaObjednatele.Text : null);
			ht.Add("za_obje_f2", checkBoxC4.Checked ? textBoxPolCerpFunkceZaObjednatele.Text : null);
			ht.Add("ing_popis_f", checkBoxT1.Checked ? tbPopisFunkce.Text : null);

			OpravKodVAutoLookUpech(ucAutoLookUpTextBox_Partneri);
			ht.Add("k_ing_st", checkBoxT2.Checked ? ucAutoLookUpTextBox_Partneri.likeTextBox.KodX == null ? -1: ucAutoLookUpTextBox_Partneri.likeTextBox.KodX : null);
			ht.Add("ing_stavby", checkBoxT3.Checked ? tbJmeno.Text : null);
			ht.Add("ing_funkce", checkBoxT4.Checked ? tbFunkce.Text : null);
			// 0 when the percent radio is chosen, 1 for the limit radio, and -1 when pozastavky is
			// unticked.
			ht.Add("pozastavky", chbPozastavky.Checked ? (rbPozastProc.Checked == true ? 0 : 1 )   : -1);

			// pozast_proc is always added, even when pozastavky is unticked. It defaults to 100
			// and is replaced only by a positive decimal, so 0 or a non-decimal value gives 100,
			// while 15 gives 15.
			decimal IValue = 100;
			if (this.tbPozastMez.Value is decimal && (decimal)tbPozastMez.Value > 0) IValue = (decimal)this.tbPozastMez.Value;
			ht.Add("pozast_proc", IValue);
			ht.Add("za_inzenyra", chBInzen.Checked ? tbInzenyr.Text : null);
			ht.Add("za_supervizi", chBSuper.Checked ? tbSupervize.Text : null);
			ht.Add("za_zamestnance_12", chBZam.Checked ? tbZampar12.Text : null);
			ht.Add("za_dodavatele", chBDod.Checked ? tbDodavatel.Text : null);
			ht.Add("za_projektanta", chBProj.Checked ? tbProjektant.Text : null);
			ht.Add("za_dozor", chBStavDoz.Checked ? tbDozor.Text : null);
			ht.Add("za_spravce", chBSpravce.Checked ? tbSpravce.Text : null);
			ht.Add("za_zamestnance_torlador", chBZames.Checked ? tbYamestnanecTorlador.Text : null);
			ht.Add("za_inzenyra_funkce", cbFunkceZamest.Checked ? tbFunkceZamest.Text : null);

			// The two measuring fields are sent only when cerpaniDodatku is set; otherwise both
			// are null.
			if (cerpaniDodatku)
			{
				ht.Add("mereni_zhotovitel", chbMereniZhotovitel.Checked ? tbMereniZhotovitel.Text : null);
				ht.Add("mereni_asistent", chbMericiSpravce.Checked ? tbMereniSpravce.Text : null);
			}
			else
			{
				ht.Add("mereni_zhotovitel", null);
				ht.Add("mereni_asistent", null);
			}
			ht.Add("zhotovitel_priloha_7", chbZhotovitel7.Checked ? tbZhotovitelPriloha7.Text : null);

			// The TELDAREL fields below are sent only when one of the two TELDAREL modes is open. Otherwise
			// they get their no-change value.
			bool teldarel = (Tools.SdileneObjekty.ModulASPESpravce.TELDAREL || Tools.SdileneObjekty.ModulASPESpravce.NDSZAK);//	zjisteni zda jsem v ZAKU a zda je otevren TELDAREL

			ht.Add("teldarel_sp_cislo", cbCisloSP.Checked && teldarel ? tbSPcislo.Text : null);
			ht.Add("teldarel_sp_datum", cbDatumSP.Checked && teldarel ? ((DateTime)(object)dtpSPdatum.Value).Date :  DateTime.MinValue);
			ht.Add("teldarel_kolaudace", dtpDatumKolaudace.Checked && teldarel ? ((DateTime)(object)dtpDatumKolaudace.Value).Date : DateTime.MinValue);
			// Three states: 1 or 0 from cbVyv_inv when the field is selected in TELDAREL mode,
			// otherwise -1.
			ht.Add("teldarel_vyv_inv", cbVyvolanaInvestive.Checked && teldarel ? cbVyv_inv.Checked ? 1 : 0 : -1);
			ht.Add("k_teldarel_spp_v", cbSPP.Checked && teldarel ? kodSPP : -1);
			ht.Add("komentar", cbKomentar.Checked && teldarel ? tbKomentar.Text : null);

			OpravKodVAutoLookUpech(ucAutoLookUpTextBoxJKSO);
			// Unlike the TELDAREL fields above, the classification codes and the three TELDAREL
			// lookups up to teldarel_popis depend only on their own checkboxes.
			ht.Add("k_jkso", chBJKSO.Checked ? ucAutoLookUpTextBoxJKSO.likeTextBox.KodX == null ? -1: ucAutoLookUpTextBoxJKSO.likeTextBox.KodX : null);
			OpravKodVAutoLookUpech(ucAutoLookUpTextBoxSKP);
			ht.Add("k_cpv", chBSKP.Checked ? ucAutoLookUpTextBoxSKP.likeTextBox.KodX == null ? -1: ucAutoLookUpTextBoxSKP.likeTextBox.KodX : null);
			OpravKodVAutoLookUpech(ucAutoLookUpTextBoxCZCPA);
			ht.Add("k_czcpa", chBCZCPA.Checked ? ucAutoLookUpTextBoxCZCPA.likeTextBox.KodX == null ? -1: ucAutoLookUpTextBoxCZCPA.likeTextBox.KodX : null);
			ht.Add("k_czcc", chBCZCC.Checked ? ucAutoLookUpTextBoxCZCC.likeTextBox.KodX == null ? -1: ucAutoLookUpTextBoxCZCC.likeTextBox.KodX : null);
			// The administrator code comes from the lookup's Tag when that holds an int; otherwise
			// -1 is sent.
			ht.Add("k_teldarel_spravce", chBSpravca.Checked ? ucAutoLookSpravca.likeTextBox.Tag is int ? ucAutoLookSpravca.likeTextBox.Tag : -1 : null);
			// Sends the hodnota column of the selected row of the bound DataTable, or -1 when no
			// row is selected. DataSource must be a DataTable.
			ht.Add("k_teldarel_komponent", chBKomponent.Checked ? aspeDbCKomponent.SelectedIndex > -1 ? ((DataTable) aspeDbCKomponent.DataSource).Rows[aspeDbCKomponent.SelectedIndex]["hodnota"] : -1 : null);
			ht.Add("k_teldarel_typ_objektu", chBTypObjektu.Checked ? aspEdbCTypObjektu.SelectedIndex > -1 ? ((DataTable) aspEdbCTypObjektu.DataSource).Rows[aspEdbCTypObjektu.SelectedIndex]["hodnota"] : -1 : null);
			ht.Add("teldarel_popis", chbPopis.Checked && teldarel ? tbPopis.Text : null);

			// dsZmenyZatrideni was filled in button1_Click on the UI thread before the worker
			// started.
			ht.Add("zatrideni", chBBoxZatrideni.Checked ? dsZmenyZatrideni : null);
			// Each item must be a boxed int; the (int) unboxing in the loop throws otherwise.
			ArrayList arrVarianty = (ArrayList) _context;

			bool isChangeSucceed = false;
			for(int i = 0; i < arrVarianty.Count; i++)
			{
				// Progress is set before each call, so it never reaches 100. For example, 4
				// objects give 0, 25, 50 and 75. popisAkce shows the zero-based index.
				procento = 100 * i / arrVarianty.Count;  
				popisAkce = i.ToString();
				// A single successful object is enough for the completion message, which is shown
				// once after the loop.
				if (varianta.HromadnaZmenaObjektu((int)arrVarianty[i],ht))
				{
					isChangeSucceed = true;
				}
			}
			
			if (isChangeSucceed)
			{
				MessageBox.Show(StringResource.GetString("strZmenaSPPHotovo"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
		
		/// <summary>
		/// Runs on a pool thread and polls the fields shared with the worker every 500 ms until
		/// hotovo is set. On abort it sets hotovo itself, so the loop ends without waiting for
		/// ts_OnOperaceHotova.
		/// </summary>
		private void DoSomeWork(object status)
		{
			
			AspeClient.SdileneCtrls.Progress.IProgressCallback dlg = status as AspeClient.SdileneCtrls.Progress.IProgressCallback;
			
			
			try
			{
				// The 0 to 100 range matches the percent scale of procento.
				dlg.Begin( 0, 100 );
				
				do 
				{
					
					dlg.StepTo( procento);
					
					if ( !dlg.IsAborting )
					{
						dlg.SetText( popisAkce );
					}

					System.Threading.Thread.Sleep(500);

					if ( dlg.IsAborting )
					{
						threadZmena.Abort();
						hotovo = true;
					}
				} while( !hotovo );
			}
			finally
			{
				if ( dlg != null )
					dlg.End();

			}
		}
		/// <summary>
		/// ThreadAkce's completion callback; it sets the flag that stops the polling loop in
		/// DoSomeWork.
		/// </summary>
		private void ts_OnOperaceHotova(object status)
		{
			hotovo = true;
		}

		#region Button Ok
		/// <summary>
		/// Steps in order: require some ticked checkbox, read the classification changes, validate
		/// Provadi for non-zhotovitel firms, run the change, and ask whether to continue. The form
		/// stays open only on Yes.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			_neco_je_zvoleno_kezmene = false;

			// A ticked CheckBox at any nesting depth counts, including ones such as checkBox7 that
			// only configure other inputs.
			KontrolaNecehoZvoleneho(this.Controls);

			if (chBBoxZatrideni.Checked)
			{
				_neco_je_zvoleno_kezmene = true;
				dsZmenyZatrideni = ucCisZatrideniCHK1.ZatrideniProHZObjektu;
			}

			if (!_neco_je_zvoleno_kezmene)
			{	
				MessageBox.Show(StringResource.GetString("strNebylaZvolenaAkceNeniCoMenit"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			if (RoleFirmy.TypFirmy() != TYP_FIRMY.TFZHOTOVITEL)
			{
				//jestli je nastaveno Dodava je vse povinne
				if (chkProvadi.Checked && !checkBox7.Checked)
				{
					if (cisTypNaklad1._KodX == null  || cisTypNaklad1._KodX == DBNull.Value)
					{

						if ((ucAutoLookUpTextBox4.likeTextBox.KodX is int ? Convert.ToInt32(ucAutoLookUpTextBox4.likeTextBox.KodX) : 0) < 1)
						{
							MessageBox.Show(StringResource.GetString("strNejsouVsechnyParam"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
							return;
						}
					}
				}
				// Because && binds tighter than ||, there are two alternatives. The first rejects
				// a chosen cost type without a lookup code of at least 1. The second rejects a
				// positive lookup code without a cost type whenever checkBox7 is clear, even with
				// Provadi unticked.
				if (chkProvadi.Checked && !checkBox7.Checked && cisTypNaklad1._KodX != null && cisTypNaklad1._KodX != DBNull.Value &&
					(ucAutoLookUpTextBox4.likeTextBox.KodX is int ? Convert.ToInt32(ucAutoLookUpTextBox4.likeTextBox.KodX) : 0) < 1 || !checkBox7.Checked && (cisTypNaklad1._KodX == null || cisTypNaklad1._KodX == DBNull.Value) 
					&& (ucAutoLookUpTextBox4.likeTextBox.KodX is int ? Convert.ToInt32(ucAutoLookUpTextBox4.likeTextBox.KodX) : 0) > 0)
				{
					MessageBox.Show(StringResource.GetString("strNejsouVsechnyParam"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
			}

			// zmenObjekty returns only after the progress dialog has closed.
			int poc = zmenObjekty();
			if (poc > 0)
			{
				// Button2 (No) is the default, so confirming with Enter closes the form; only Yes
				// keeps it open for more changes.
				if (MessageBox.Show(StringResource.GetString("strHromadnaZmenaObjektuUsp") + poc + StringResource.GetString("strNewLinePokracovatVeZmenach"), "Aspe", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
				{
					this.Close();
				}
			}
			else
			{
				if (MessageBox.Show(StringResource.GetString("strHromZmenaObjChybiObjekty") + poc + StringResource.GetString("strNewLinePokracovatVeZmenach"), "Aspe", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
				{
					this.Close();
				}
			}


			//uncheckni checkboxy
			UncheckZvolenych(this.Controls);
		}

		/// <summary>
		/// Recursively unticks every CheckBox. The classification tab reset below runs once per
		/// call, and so once for each control collection visited.
		/// </summary>
		private void UncheckZvolenych(Control.ControlCollection cc)
		{
			foreach (Control cntrl in cc)
			{
				if (cntrl is CheckBox)
				{
					((CheckBox) cntrl).Checked = false;
				}

				UncheckZvolenych(cntrl.Controls);
			}

			tPZatrideni.Visible = false;
			ucCisZatrideniCHK1.UncheckTab();
			tPZatrideni.Visible = true;
		}
		#endregion

		/// <summary>
		/// Only ever sets the flag to true; button1_Click resets it before calling this.
		/// </summary>
		private void KontrolaNecehoZvoleneho(Control.ControlCollection cc)
		{
			foreach (Control cntrl in cc)
			{
				if (cntrl is CheckBox && ((CheckBox)cntrl).Checked)
				{
					_neco_je_zvoleno_kezmene = true;
				}
				
				KontrolaNecehoZvoleneho(cntrl.Controls);
			}
			
		}

		/// <summary>
		/// Value 3 in typ_pkv selects the PKVZemniStroje catalogue for ucAutoLookUpTextBox4, and
		/// any other byte selects PKVZemniPracConstr. Switching catalogues resets the lookup code
		/// to 0, so a code from the other catalogue is not kept. With no row, or a typ_pkv that is
		/// not a byte, the cost type is cleared and disabled. A non-int KodX returns at once
		/// without refreshing the Provadi controls.
		/// </summary>
		private void cisTypNaklad1_KodXChanged(object sender)
		{
            if (!(cisTypNaklad1._KodX is int))
            {
                return;
            }
            DataSet dsTypNaklad1 = Tools.SdileneObjekty.ModulASPESpravce.VratModulCiselnikKVTypy().VratVetu((int)cisTypNaklad1._KodX, new string[] { "typ_pkv" });
			if (dsTypNaklad1 != null && dsTypNaklad1.Tables.Count > 0 && dsTypNaklad1.Tables[0].Rows.Count > 0)
			{
				cisTypNaklad1.Enabled = true;
				if (dsTypNaklad1.Tables[0].Rows[0]["typ_pkv"] is byte)
				{
					if ((byte)dsTypNaklad1.Tables[0].Rows[0]["typ_pkv"] == 3)
					{
						if (ucAutoLookUpTextBox4.typCiselniku != TypCiselnika.PKVZemniStroje)
						{
							ucAutoLookUpTextBox4.likeTextBox.KodX = 0;
						}
						ucAutoLookUpTextBox4.typCiselniku = TypCiselnika.PKVZemniStroje;

					}
					else
					{
						if (ucAutoLookUpTextBox4.typCiselniku != TypCiselnika.PKVZemniPracConstr)
						{
							ucAutoLookUpTextBox4.likeTextBox.KodX = 0;
						}
						ucAutoLookUpTextBox4.typCiselniku = TypCiselnika.PKVZemniPracConstr;
					}
				}	
				else
				{
					cisTypNaklad1._KodX = null;
					cisTypNaklad1.Enabled = false;
										
				}
			}
			else
			{
				cisTypNaklad1._KodX = null;
				cisTypNaklad1.Enabled = false;

			}
			nastavControlsKolemProvadi();	
		}

		private void checkBox7_CheckedChanged(object sender, EventArgs e)
		{
			nastavControlsKolemProvadi();
		}

		/// <summary>
		/// The radio buttons follow the checkbox; the limit field and its label also need the limit
		/// radio to be chosen.
		/// </summary>
		private void chbPozastavky_CheckedChanged(object sender, EventArgs e)
		{
			rbPozastProc.Enabled = this.chbPozastavky.Checked;
			rbPozastMez.Enabled = this.chbPozastavky.Checked;
			tbPozastMez.Enabled = this.chbPozastavky.Checked && rbPozastMez.Checked;
            labelPozMezProc.Enabled = this.chbPozastavky.Checked && rbPozastMez.Checked;
		}

		private void rbPozastMez_CheckedChanged(object sender, EventArgs e)
		{
			tbPozastMez.Enabled = this.chbPozastavky.Checked && rbPozastMez.Checked;
            labelPozMezProc.Enabled = this.chbPozastavky.Checked && rbPozastMez.Checked;
		}
	}
}
