/*
 * Event handlers for the variant settings of the UdajeZakazka_Rozpocet control: each one writes
 * the edited value into row 0 of hlavni._dsUdajeSaveVar (one writes into hlavni._dsUdajeSave) and
 * usually flags a pending change through hlavni. Switching a feature off when data already depends
 * on it asks the user first. A Yes deletes the dependent data through ModulASPESpravce. A No sets
 * the matching nebylaZmena* flag and re-checks the box, so the handler runs again but skips
 * flagging a change. Turning higher aggregation on can first run a duplicate check on a worker
 * thread while a modal progress window polls the shared th_end field. zmenaVyssiAgregace then
 * reports once whether that switch needs follow-up.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Runtime.Remoting.Messaging;
using System.Threading;

using AspeClient.Tools;
using AspeClient.SdileneCtrls.PS;
using AspeClient.SdileneCtrls.Progress;
using static AspeClient.Tools.SdileneObjekty;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeServer.Interface;

#endregion

namespace AspeClient.modulAspe.Komponenty.UdajeZakazka
{
	public partial class UdajeZakazka_Rozpocet : AspeBaseControl
	{
		#region Nastavení delegát

		/// <summary>
		/// Runs for both user clicks and the programmatic re-checks below. When it is switched on,
		/// the stage-part and PR options are locked and the rozsah and posloupnost combos are
		/// refilled with reduced choices. When it is switched off, those options are restored from
		/// the values already in the save row.
		/// </summary>
		private void cbPouzivatVyssiAgregace_CheckedChanged(object sender, System.EventArgs e)
		{
			// The value is written before any dialog appears. If the switch is reverted, the
			// re-entrant call writes false over it.
			hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["vyssi_agregace"] = this.cbPouzivatVyssiAgregace.Checked;
			
			if (this.cbPouzivatVyssiAgregace.Checked)
			{
				// Set only when the server says higher aggregation is not yet allowed for this
				// variant. Only then does the check and removal path below run, and the flag stays
				// set until zmenaVyssiAgregace reads it.
				zmenaPouzivaniVyssiAgregace = !ModulASPESpravce.povolVyssiAgregace(hlavni._iKodVarianty);
			
				// Changing Checked raises cbStavDil_CheckedChanged, which stores SK_SD_je_DZ and
				// flags a change.
				this.cbStavDil.Checked = false;
				this.cbStavDil.Enabled = false;
				this.checkBoxPRIRAZ_PR_DZ.Enabled = false;

				if (zmenaPouzivaniVyssiAgregace)
				{
					bool existuje_na_stavbe = false;

                    if (cbKontrola_duplicit_PR_vSD.Checked)
					{
						// The call context is captured on the UI thread and handed to the worker,
						// because ProvedKontroluDupl must set it again on its own thread before
						// calling the server.
						Object context = CallContext.GetData(CallContextValue.Aspe);
						th_end = false;
						ObecnyThread th_object = new ObecnyThread(context);
						th_object.OnOperaceProved += new ObecnyThread.OperaceProvedCallBack(ProvedKontroluDupl);
						th_object.OnOperaceHotova += new ObecnyThread.OperaceHotovaCallBack(KontrolaDuplHotovo);
						Thread secondThread = new Thread(th_object.Starter);
						// The check runs on this thread while DoSomeWorkKontrolujDupl polls th_end
						// on a pool thread. The ShowDialog below blocks the UI until the progress
						// window closes.
						secondThread.Start();
						// Progress okno
						ProgressWindow progressWindow = new ProgressWindow();
						this.hlaska_progressu = StringResource.GetString("strProgressKontrolaDupl");

						progressWindow.InfiniteMode = true;
						ThreadPool.QueueUserWorkItem(new WaitCallback(this.DoSomeWorkKontrolujDupl), progressWindow);
						progressWindow.ShowDialog(this);
						// Object.Equals compares against a boxed int 0. Any other result,
						// including null, is treated as duplicates found, and the switch is rolled
						// back.
						if (!Object.Equals(this.obj_k_count_PR, 0))
						{
							System.Windows.Forms.MessageBox.Show(StringResource.GetString("strkontrola_duplicit_PR_vSD"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
							// With nebylaZmena still false, this re-enters the handler's else
							// branch, which restores the saved options and flags a change. The
							// Enabled lines that follow then run again after that restore.
							this.cbPouzivatVyssiAgregace.Checked = false;
							this.cbStavDil.Enabled = true;
							this.checkBoxPRIRAZ_PR_DZ.Enabled = true;
							existuje_na_stavbe = true;
						}
					}

					if (!existuje_na_stavbe)
					{
						DialogResult answer = MessageBox.Show(StringResource.GetString("strPokracovatVOdstraneniStavDil"),
								StringResource.GetString("strASPE"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
	
						// Declining sets nebylaZmena before unchecking, so the re-entrant call
						// skips the restore block and only clears the flag. The return keeps the
						// removal steps below from running.
						if (answer == DialogResult.No)
						{
							nebylaZmena = true;
							this.cbPouzivatVyssiAgregace.Checked = false;
							return;
						}
	
						hlavni.AktivujJeZmenaVar(true);
	
	
						if (RoleFirmy.TypFirmy() == AspeSdilene.Enums.TYP_FIRMY.ZHOTOVITEL)
							this.cbSkupina.Checked = true; // Potom se to zakáže v události
						this.checkBoxPRIRAZ_PR_DZ.Checked = true; // Potom se to zakáže v události
						this.radioButton1.Checked = false;
						this.groupBox8.Enabled = false;
	
						// The typ_pcis row with hodnota 1 is removed from the list, and the combo
						// selects the position of the hodnota 0 row in what remains. For example,
						// if the rows were ordered 0, 1, 2, the selection becomes index 0.
						DataTable dtPoducek = ModulASPESpravce.VratSeznamVyctovychTypu("r_zakazky_var", "typ_pcis");
						dtPoducek.Rows.Remove(dtPoducek.Select("hodnota = 1")[0]);
						comboBoxRozsah.FillCombo(dtPoducek);
						this.comboBoxRozsah.SelectedValue = dtPoducek.Rows.IndexOf(dtPoducek.Select("hodnota = 0")[0]);
	
						DataTable dtSPC = ModulASPESpravce.VratSeznamVyctovychTypu("r_zakazky_var", "typ_setrpc");
						// podminka holds the position the hodnota 2 row had before it was removed.
						// It is compared below with the stored typ_setrpc value.
						int podminka = dtSPC.Rows.IndexOf(dtSPC.Select("hodnota = 2")[0]);
						dtSPC.Rows.Remove(dtSPC.Select("hodnota = 2")[0]);
						comboBoxPosloupnost.FillCombo(dtSPC);
	
						if (hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["typ_setrpc"] == System.DBNull.Value)
							this.hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["typ_setrpc"] = 0;
						
						int? pom_typ_setrpc_int = System.Convert.ToInt32(this.hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["typ_setrpc"]);
						// If the stored value equals that old position, the option is no longer
						// offered and the hodnota 1 row is selected instead. For example, with
						// rows 0, 1, 2 and a stored value of 2, the row for 1 is chosen; any other
						// stored value is used as the selected value directly.
						if (pom_typ_setrpc_int == podminka)
						{
							this.comboBoxPosloupnost.SelectedValue = dtSPC.Rows.IndexOf(dtSPC.Select("hodnota = 1")[0]);
						}
						else
						{
							this.comboBoxPosloupnost.SelectedValue = pom_typ_setrpc_int == null ? 0 : (int)pom_typ_setrpc_int;
						}
					}
				}
			}
			else
			{
				// nebylaZmena is true only when this call comes from the user declining the
				// removal above. In that case the settings were never changed, so nothing is
				// restored or flagged.
				if (!nebylaZmena)
				{
					hlavni.AktivujJeZmenaVar(true);
	
					// Unlike the check branch, the flag here takes the server answer as it is, not
					// negated.
					zmenaPouzivaniVyssiAgregace = ModulASPESpravce.povolVyssiAgregace(hlavni._iKodVarianty);
	
					// Inicializace hodnot vyšší agregace
					this.checkBoxPRIRAZ_PR_DZ.Enabled = true;
					// Assigning Checked from the save row raises the checkboxes' own handlers,
					// which write the same values back and may flag a change.
					this.checkBoxPRIRAZ_PR_DZ.Checked = System.Convert.ToBoolean(hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["PRIRAZ_PR_SD"]);
		
					this.cbStavDil.Enabled = true;
					this.cbStavDil.Checked = System.Convert.ToBoolean(hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["SK_SD_je_DZ"]);
		
					this.groupBox8.Enabled = this.checkBoxPRIRAZ_PR_DZ.Checked;
		
					if (RoleFirmy.TypFirmy() == AspeSdilene.Enums.TYP_FIRMY.ZHOTOVITEL)
					{
						this.cbSkupina.Checked = System.Convert.ToBoolean(hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["skupina_polozek"]);
					}
				
					DataTable dtPoducek = ModulASPESpravce.VratSeznamVyctovychTypu("r_zakazky_var", "typ_pcis");
					this.comboBoxRozsah.FillCombo(dtPoducek);
					// A DBNull in typ_pcis (and typ_setrpc below) is replaced by 0 in the save row
					// before it is converted, so Convert.ToInt32 always gets a value.
					if (this.hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["typ_pcis"] == System.DBNull.Value)
						this.hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["typ_pcis"] = 0;
	
					this.comboBoxRozsah.SelectedValue = System.Convert.ToInt32(this.hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["typ_pcis"]);
		
					DataTable dtSPC = ModulASPESpravce.VratSeznamVyctovychTypu("r_zakazky_var", "typ_setrpc");
					this.comboBoxPosloupnost.FillCombo(dtSPC);
					if (this.hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["typ_setrpc"] == System.DBNull.Value)
						this.hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["typ_setrpc"] = 0;
		
					int? pom_typ_setrpc_int = System.Convert.ToInt32(this.hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["typ_setrpc"]);
					this.comboBoxPosloupnost.SelectedValue = pom_typ_setrpc_int == null ? 0 : (int)pom_typ_setrpc_int;
		
					// For a fictitious variant the radio choice comes from the global parameter
					// row, otherwise from the variant's own save row.
					if (hlavni._boolJeFiktivniVar)
					{
						if (Object.Equals(hlavni.GParamRow["priraz_pr_sd_max"], true))
							this.radioButton2.Checked = true;
						else
							this.radioButton1.Checked = true;
					}
					else
					{
						if (!System.Convert.ToBoolean(hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["priraz_pr_sd_max"]))
							this.radioButton1.Checked = true;
						else
							this.radioButton2.Checked = true;
					}

				}
				// Cleared on every uncheck, so a declined removal suppresses exactly one
				// re-entrant call.
				nebylaZmena = false;
			}
		}
		
		/// <summary>
		/// Metoda, na kterou je předán nový thread, který se bude stavět v pozadí
		/// </summary>
		private void ProvedKontroluDupl(object context, object status)
		{
			// nastavím ukončení vlákna
			th_end = false;
			// CallContext data set on the UI thread is not present on this new thread, so the
			// captured context is set again before the server call.
			CallContext.SetData(CallContextValue.Aspe, context);
			// Stores the server's duplicate count in obj_k_count_PR, which the UI thread reads
			// after the progress dialog closes.
			provedAkci();
		}

		private void provedAkci()
		{
			// spouštění akce pro provedení definitiv z bo
			this.obj_k_count_PR = ModulASPESpravce.ProvedKontroluDuplicitNaPolozkachStavbyAgr(hlavni._iKodVarianty, true);
		}

		/// <summary>
		/// Zpětné volání, že již bylo hotovo právě dosazení definitiv
		/// </summary>
		/// <param name="status"></param>
		private void KontrolaDuplHotovo(object status)
		{
			// nastavím ukončení vlákna
			th_end = true;
		}

		/// <summary>
		/// Description:	Thread function. 
		/// Arguments: 	Object status - Progress callback
		/// Returns: 	None
		/// </summary>
		private void DoSomeWorkKontrolujDupl(object status)
		{
			// status is the progress window passed through QueueUserWorkItem. If it is not an
			// IProgressCallback, Begin throws, the catch swallows the exception, and the finally
			// skips End.
			IProgressCallback progress = status as IProgressCallback;
			try
			{
				progress.Begin();

				// Polls every 500 ms until KontrolaDuplHotovo sets th_end or the user aborts. An
				// abort returns without waiting for the check thread to finish.
				while (true)
				{
					progress.SetText(hlaska_progressu);
					if (progress.IsAborting)
						// The process was aborted
						return;

					// Do some work
					if (this.th_end)
						break;
					Thread.Sleep(500);
				}
			}
			catch
			{
				return;
			}
			finally
			{
				// End is called on every exit path (finish, abort or exception), so the progress
				// window is always told the work is over.
				if (progress != null)
					progress.End();
			}
		}
		#endregion

		#region public

		/// <summary>
		/// A read-once flag: returns true only the first time after higher aggregation set
		/// zmenaPouzivaniVyssiAgregace, and clears it so later calls return false.
		/// </summary>
		public bool zmenaVyssiAgregace()
		{
			if (zmenaPouzivaniVyssiAgregace)
			{
				zmenaPouzivaniVyssiAgregace = false;
				return true;
			}

			return false;
		}

		#endregion

		#region KD

		private void chbKategorizaceDod_CheckedChanged(object sender, EventArgs e)
		{
            // The setting already held by hlavni._var decides whether data can exist to remove. A
            // null value or text that Boolean.TryParse rejects counts as false.
            object pouzivat_kateg_dod = this.hlavni._var.VratVlastnost("pouzivat_kateg_dod");
            bool b_PouzivatKategorizaciDod = false;
            if (pouzivat_kateg_dod != null)
            {
                Boolean.TryParse(pouzivat_kateg_dod.ToString(), out b_PouzivatKategorizaciDod);
            }

			// Odstraňování, kontroluji jestli existuje něco na stavbě a popřípadě vypisuji hlášku
			if (!this.chbKategorizaceDod.Checked)
			{
                // Removal is needed only when the feature was on before. If it was not, the new
                // value is stored without flagging a change.
                if (b_PouzivatKategorizaciDod)
                {
                    // Only when categorized items already exist on the build does the user have to
                    // confirm deleting all categorizations.
                    if (ModulASPESpravce.existujiNaStavbeZatridenePolDod(hlavni._iKodVarianty))
                    {
                        //Vyplivnout hlášku na odstranění všech závislostí
                        DialogResult answer = MessageBox.Show(StringResource.GetString("strHlaskaDodOdstraneniKategorii"),
                        StringResource.GetString("strASPE"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        if (answer == DialogResult.Yes)
                        {
                            hlavni.AktivujJeZmenaVar(true);
                            // The delete call is made right away in the handler, before the row
                            // value is changed.
                            ModulASPESpravce.SmazVsechnyZatrideniPolDoKategoriiStavby(hlavni._iKodVarianty);

                            this.hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["pouzivat_kateg_dod"] = this.chbKategorizaceDod.Checked;
                        }
                        else
                        {
                            // Declining sets the flag and re-checks the box. The re-entrant call
                            // takes the else branch, skips flagging a change, clears the flag and
                            // stores true again.
                            nebylaZmenaPouzivatKategDod = true;
                            this.chbKategorizaceDod.Checked = true;
                        }
                    }
                    else
                    {
                        hlavni.AktivujJeZmenaVar(true);
                        ModulASPESpravce.SmazVsechnyZatrideniPolDoKategoriiStavby(hlavni._iKodVarianty);
                        this.hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["pouzivat_kateg_dod"] = this.chbKategorizaceDod.Checked;
                    }
                }
                else
                {
                    this.hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["pouzivat_kateg_dod"] = this.chbKategorizaceDod.Checked;
                }
			}
			else
			{
				// The flag is set only by the declined-removal path above, so a re-check that
				// merely undoes the uncheck does not count as a change.
				if (!nebylaZmenaPouzivatKategDod)
				{
					hlavni.AktivujJeZmenaVar(true);
				}

				nebylaZmenaPouzivatKategDod = false;
				this.hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["pouzivat_kateg_dod"] = this.chbKategorizaceDod.Checked;
			}
		}

		private void chbPouzivatZmenyStavby_CheckedChanged(object sender, EventArgs e)
		{
			// Odškrtávání, kontrola, zda se měny odškrtnou
			if (!this.chbPouzivatZmenyStavby.Checked)
			{
                // The current setting is read only when the box is being cleared, because turning
                // the feature on needs no clean-up.
                object pouzivat_zmeny_stavby = this.hlavni._var.VratVlastnost("pouzivat_zmeny_stavby");
                bool b_PouzivatZmenyStavby = false;
                if (pouzivat_zmeny_stavby != null)
                {
                    Boolean.TryParse(pouzivat_zmeny_stavby.ToString(), out b_PouzivatZmenyStavby);
                }

                if (b_PouzivatZmenyStavby)
                {
                    // dialog na mazání převzatý z JRBU
                    AspeClient.modulAspe.Komponenty.JRBU.frmMazaniZmenStavby f = new AspeClient.modulAspe.Komponenty.JRBU.frmMazaniZmenStavby(this.hlavni._var, -1);
                    if (DialogResult.OK == f.ShowDialog())
                    {
                        this.hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["pouzivat_zmeny_stavby"] = this.chbPouzivatZmenyStavby.Checked;
                        hlavni.AktivujJeZmenaVar(true);
                    }
                    else
                    {
                        // Same revert scheme as the other checkboxes: the flag makes the
                        // re-entrant checked call skip flagging a change.
                        nebylaZmenaPouzivatZmenyStavby = true;
                        this.chbPouzivatZmenyStavby.Checked = true;
                    }
                }
                else
                {
                    // When the feature was not on before, nothing needs deleting and no change is
                    // flagged.
                    this.hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["pouzivat_zmeny_stavby"] = this.chbPouzivatZmenyStavby.Checked;                    
                }

            }
			else
			{
				if (!nebylaZmenaPouzivatZmenyStavby)
				{
					hlavni.AktivujJeZmenaVar(true);
				}

				nebylaZmenaPouzivatZmenyStavby = false;
				this.hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["pouzivat_zmeny_stavby"] = this.chbPouzivatZmenyStavby.Checked;
			}
		}
		#endregion

		#region SZBV

		/// <summary>
		/// The currency comes from the meny row at the combo's SelectedIndex, so the combo items
		/// must be in the same order as meny rows. An index of -1 would make Rows throw.
		/// </summary>
		private void osetriZmenuAlt()
		{
			// vyhledám aktuální kurz u dané měny
			object kurz = this.hlavni._var.vratKurz((int)this.meny.Rows[this.comboBox1.SelectedIndex]["kod"]);
			// vratKurz returns DBNull when no rate exists, so the spinner gets 0.00001 instead.
			// Any rate is unboxed as decimal and must fit the spinner's Minimum and Maximum, or
			// the assignment throws.
			if (kurz != System.DBNull.Value)
			{
				this.nUDKurz.Value = (decimal)kurz;
			}
			else
			{
				this.nUDKurz.Value = 0.00001M;
			}
		}

		private void chbAltMena_CheckedChanged(object sender, System.EventArgs e)
		{
				// zapíšeme změny se zaškrtnutím do kolekce zapisu
				this.hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["alternativni_mena"] = this.chbAltMena2.Checked;
				// dám texboxu informaci že byla změna
				this.hlavni.AktivujJeZmenaVar(true);
		}

		/// <summary>
		/// Set to true by nUDKurz_ValueChanged, including when osetriZmenuAlt loads a new rate.
		/// Nothing in these handlers resets it.
		/// </summary>
		public bool JeZmenaKurzu { get; set; }

		private void nUDKurz_ValueChanged(object sender, EventArgs e)
		{
			// dám podkouknout že byla provedena změna
			this.hlavni.AktivujJeZmenaVar(true);
			// a dám najevo že se měnil kurz
			this.JeZmenaKurzu = true;
		}

		/// <summary>
		/// The currency code is stored first, then the rate for that currency is loaded. Loading
		/// the rate can itself raise nUDKurz_ValueChanged.
		/// </summary>
		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// ukládám měnu do uložné proměnné
			this.hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["k_mena"] = this.meny.Rows[this.comboBox1.SelectedIndex]["kod"];
			osetriZmenuAlt();
			// dám podkouknout že byla provedena změna
			this.hlavni.AktivujJeZmenaVar(true);
		}

		private void cBFinancovanie_SelectedIndexChanged(object sender, EventArgs e)
		{
			// NacitamData suppresses this handler while the form is filling its controls, so
			// loading never counts as a user change.
			if (NacitamData)
			{
				return;
			}

			// Index 0 or -1 means switching EU funding off. That needs confirmation only when
			// pouzivatEUFondy is above 0 and ZP or variants exist on the build.
			if (this.cBFinancovanie.SelectedIndex < 1)
			{
				if (pouzivatEUFondy > 0)
				{
					if (ModulASPESpravce.existujiNaStavbeZPNeboVar(hlavni._iKodVarianty))
					{
						DialogResult answer = MessageBox.Show(StringResource.GetString("strAkceStavby"), StringResource.GetString("strASPE"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
						if (answer == DialogResult.Yes)
						{
							hlavni.AktivujJeZmena(true);
						}
						else
						{
							// Restoring the previous index raises this handler again. That inner
							// call takes the index ≥ 1 branch, flags a change and calls
							// zmenaTELDAREL_EU_Fondy itself, before this outer call does the same.
							this.cBFinancovanie.SelectedIndex = pouzivatEUFondy;
						}
					}
					else
					{
						hlavni.AktivujJeZmena(true);
					}
				}
			}
			else
			{
				hlavni.AktivujJeZmena(true);
			}

			// Runs on every path that is not loading, with whatever index the combo ends up on,
			// including a restored one.
			hlavni.zmenaTELDAREL_EU_Fondy(this.cBFinancovanie.SelectedIndex, false);
		}

        private void checkBoxPovoleniAltJazyka_CheckedChanged(object sender, EventArgs e)
		{
            // OsetriCheckJazyk runs before the value is stored. Unlike the variant settings,
            // alt_jazyk is written into the r_zakazky table of _dsUdajeSave and flagged through
            // AktivujJeZmena.
            this.OsetriCheckJazyk();

			// zapíšu do checkbox - potvrzujeme ho, protože já ho nevypisuju 
			this.hlavni._dsUdajeSave.Tables["r_zakazky"].Rows[0]["alt_jazyk"] = this.checkBoxPovoleniAltJazyka.Checked;
			
			hlavni.AktivujJeZmena(true);
		}

		/// <summary>
		/// The currency list is refilled each time the drop-down opens.
		/// </summary>
		private void comboBox1_DropDown(object sender, System.EventArgs e)
		{
			// volám metody pro naplnění comba s měnami
			naplnComboMeny();
		}

		private void cbSkupina_CheckedChanged(object sender, System.EventArgs e)
		{
			// v závislosti na zaškrtnutí povolení - můžu nebo nemužu vybírat v seznamku
			if (this.cbSkupina.Checked)
				this.comboBoxSkupinaPolozek.Enabled = true;
			else
				this.comboBoxSkupinaPolozek.Enabled = false;
		}

		/// <summary>
		/// Also raised when the aggregation handler sets cbStavDil.Checked, so those programmatic
		/// changes are stored and flagged too.
		/// </summary>
		private void cbStavDil_CheckedChanged(object sender, System.EventArgs e)
		{
			// Zaknihovávám a uplatňuji hodnotu při uložení
			hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["SK_SD_je_DZ"] = this.cbStavDil.Checked;
			// dám uživateli najevo že řádek byl modifikován aby se uložil
			hlavni.AktivujJeZmenaVar(true);
		}

		private void acbSkupinyZBV_CheckedChanged(object sender, EventArgs e)
		{
			// Ignored during loading, so filling the form neither deletes nor flags anything.
			if (NacitamData)
			{
				return;
			}
            object pouzivat_skupiny_dod = this.hlavni._var.VratVlastnost("pouzivat_skupiny_dod");
            bool pouzivat_skupiny_dod_bool = false;
            if (pouzivat_skupiny_dod != null)
            {
                Boolean.TryParse(pouzivat_skupiny_dod.ToString(), out pouzivat_skupiny_dod_bool);
            }

            if (!this.acbSkupinyZBV.Checked)
            {
                if (pouzivat_skupiny_dod_bool)
                {
                    // The returned code selects the case below: 0 deletes straight away, while 1,
                    // 2 and 3 each show their own warning before deleting. Any other code changes
                    // nothing, and the save row keeps its old value.
                    int pomocna = ModulASPESpravce.existujiNaStavbeSkupinyZBV(hlavni._iKodVarianty);

                    switch (pomocna)
                    {
                        case 0:
                            hlavni.AktivujJeZmenaVar(true);
                            ModulASPESpravce.SmazVsechnyZatrideniPolDoSkupinyZBVStavby(hlavni._iKodVarianty);
                            this.hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["pouzivat_skupiny_dod"] = this.acbSkupinyZBV.Checked;
                            break;
                        case 1:
                            DialogResult answer = MessageBox.Show(StringResource.GetString("strHlaskaDodOdstraneniPopisZBV"),
                                StringResource.GetString("strASPE"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                            if (answer == DialogResult.Yes)
                            {
                                hlavni.AktivujJeZmenaVar(true);
                                ModulASPESpravce.SmazVsechnyZatrideniPolDoSkupinyZBVStavby(hlavni._iKodVarianty);
                                this.hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["pouzivat_skupiny_dod"] = this.acbSkupinyZBV.Checked;
                            }
                            else
                            {
                                nebylaZmenaPouzivatSkupinyZBV = true;
                                this.acbSkupinyZBV.Checked = true;
                            }
                            break;
                        case 2:
                            answer = MessageBox.Show(StringResource.GetString("strHlaskaDodOdstraneniSkupinZBV"),
                                StringResource.GetString("strASPE"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                            if (answer == DialogResult.Yes)
                            {
                                hlavni.AktivujJeZmenaVar(true);
                                ModulASPESpravce.SmazVsechnyZatrideniPolDoSkupinyZBVStavby(hlavni._iKodVarianty);
                                this.hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["pouzivat_skupiny_dod"] = this.acbSkupinyZBV.Checked;
                            }
                            else
                            {
                                nebylaZmenaPouzivatSkupinyZBV = true;
                                this.acbSkupinyZBV.Checked = true;
                            }
                            break;
                        case 3:
                            answer = MessageBox.Show(StringResource.GetString("strHlaskaDodOdstraneniSkupinAPopisZBV"),
                                StringResource.GetString("strASPE"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                            if (answer == DialogResult.Yes)
                            {
                                hlavni.AktivujJeZmenaVar(true);
                                ModulASPESpravce.SmazVsechnyZatrideniPolDoSkupinyZBVStavby(hlavni._iKodVarianty);
                                this.hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["pouzivat_skupiny_dod"] = this.acbSkupinyZBV.Checked;
                            }
                            else
                            {
                                nebylaZmenaPouzivatSkupinyZBV = true;
                                this.acbSkupinyZBV.Checked = true;
                            }
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    this.hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["pouzivat_skupiny_dod"] = this.acbSkupinyZBV.Checked;
                }

                // Runs after the switch, so it sees the final state. If the user declined and the
                // box was re-checked, the group-rule check stays on and acbZBVProSZ stays
                // disabled.
                if (this.acbSkupinyZBV.Checked)
                {
                    // Setting acbKontrolaPravidelSkup.Checked raises its handler, which stores
                    // kontrola_pravidel_skupin_ZBV and flags a change.
                    this.acbKontrolaPravidelSkup.Checked = true;
                    this.acbKontrolaPravidelSkup.Enabled = true;

                    this.acbZBVProSZ.Enabled = false;
                }
                else
                {
                    this.acbKontrolaPravidelSkup.Checked = false;
                    this.acbKontrolaPravidelSkup.Enabled = false;

                    this.acbZBVProSZ.Enabled = true;

                }
            }
			else
			{
				// Skipped when this call only re-checks the box after a declined removal, so
				// NastavSouvisiSKladnymyZmeny with 1 runs only for a real switch-on.
				if (!nebylaZmenaPouzivatSkupinyZBV)
				{
					hlavni.AktivujJeZmenaVar(true);
					ModulASPESpravce.NastavSouvisiSKladnymyZmeny(hlavni._iKodVarianty, 1);
				}

				nebylaZmenaPouzivatSkupinyZBV = false;
				this.hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["pouzivat_skupiny_dod"] = this.acbSkupinyZBV.Checked;

				this.acbKontrolaPravidelSkup.Checked = true;
				this.acbKontrolaPravidelSkup.Enabled = true;
                this.acbZBVProSZ.Enabled = false;
            }
		}

		private void acbFinCEF_CheckedChanged(object sender, EventArgs e)
		{
            // The stored CEF setting decides whether activities may exist. A null value or
            // unparsable text counts as false.
            object financovani_cef = this.hlavni._var.VratVlastnost("financovani_cef");
            bool financovani_cef_bool = false;
            if (financovani_cef != null)
            {
                Boolean.TryParse(financovani_cef.ToString(), out financovani_cef_bool);
            }

			if (!this.acbFinCEF.Checked)
			{
                if (financovani_cef_bool)
                {
                    // When no activities exist on the items, the uncheck is stored and flagged
                    // without deleting anything.
                    if (ModulASPESpravce.existujiAktivityNaPolozkachVar(hlavni._iKodVarianty))
                    {
                        DialogResult answer = MessageBox.Show(StringResource.GetString("strHlaskaOdstraneniAktivit"),
                            StringResource.GetString("strASPE"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        if (answer == DialogResult.Yes)
                        {
                            hlavni.AktivujJeZmenaVar(true);
                            ModulASPESpravce.SmazVsechnyAktivityNaPolozkach(hlavni._iKodVarianty);
                            this.hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["financovani_cef"] = this.acbFinCEF.Checked;
                        }
                        else
                        {
                            nebylaZmenaFinancovaniCEF = true;
                            this.acbFinCEF.Checked = true;
                        }
                    }
                    else
                    {
                        hlavni.AktivujJeZmenaVar(true);
                        this.hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["financovani_cef"] = this.acbFinCEF.Checked;
                    }
                }
                else
                {
                    this.hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["financovani_cef"] = this.acbFinCEF.Checked;
                }
			}
			else
			{
				if (!nebylaZmenaFinancovaniCEF)
				{
					hlavni.AktivujJeZmenaVar(true);
				}

				nebylaZmenaFinancovaniCEF = false;
				this.hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["financovani_cef"] = this.acbFinCEF.Checked;
			}

			// The activity-count controls are shown only while CEF financing is on.
			if (this.acbFinCEF.Checked)
			{
				this.lPocetAktivit.Visible = true;
				this.nUDPocetAktivit.Visible = true;
			}
			else
			{
				this.lPocetAktivit.Visible = false;
				this.nUDPocetAktivit.Visible = false;
				// Setting the spinner to 1 can raise nUDPocetAktivit_ValueChanged, which may
				// return early. Writing 0 afterwards guarantees the count is cleared either way.
				this.nUDPocetAktivit.Value = 1m;
				this.hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["pocet_aktivit"] = 0;
			}
		}

		/// <summary>
		/// The save row holds the spinner value minus one. For example, 4 on the spinner is stored
		/// as pocet_aktivit 3, so the spinner range 1–6 maps to 0–5. The stored value must be a
		/// boxed int for the casts below.
		/// </summary>
		private void nUDPocetAktivit_ValueChanged(object sender, EventArgs e)
		{
			int pocetAktivit = 0;
		
			// Clamping raises this handler again with 6. The outer call stops if 5 is already
			// stored, and otherwise continues with the clamped value.
			if (this.nUDPocetAktivit.Value > 6)
			{
				this.nUDPocetAktivit.Value = 6;
				if ((int)hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["pocet_aktivit"] == 5)
				{
					return;
				}
			}

			if (this.nUDPocetAktivit.Value < 1)
			{
				this.nUDPocetAktivit.Value = 1;
				if ((int)hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["pocet_aktivit"] == 0)
				{
					return;
				}
			}
	
			// The decimal is converted through its text form, so a whole value such as 4 parses to
			// 4.
			int.TryParse(this.nUDPocetAktivit.Value.ToString(), out pocetAktivit);

			// This is the highest activity value already used on the variant, with -1 meaning none
			// is used.
			int vysledek = ModulASPESpravce.VratNejvyssiHodnotuAktivity(hlavni._iKodVarianty);
			if (vysledek != -1)
			{
				// The count cannot drop below an activity still in use. For example, with 3 stored
				// and 3 as the highest used activity, choosing 3 gives 2 < 3, so the spinner goes
				// back to 4, and that re-entrant call stores nothing new.
				if ((pocetAktivit - 1) < vysledek)
				{
					this.nUDPocetAktivit.Value = (int)hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["pocet_aktivit"] + 1;
					return;
				}
			}

			hlavni.AktivujJeZmenaVar(true);
			hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["pocet_aktivit"] = pocetAktivit - 1;
		}

		/// <summary>
		/// Also raised by acbSkupinyZBV_CheckedChanged when it changes this box, unless loading is
		/// in progress.
		/// </summary>
		private void acbKontrolaPravidelSkup_CheckedChanged(object sender, EventArgs e)
		{
			if (NacitamData)
			{
				return;
			}

			this.hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["kontrola_pravidel_skupin_ZBV"] = this.acbKontrolaPravidelSkup.Checked;
			this.hlavni.AktivujJeZmenaVar(true);
		}

		/// <summary>
		/// Turning FIDIC on enables its parameter group and selects the red variant as the default
		/// (typ_fidic 1). Turning it off stores 0.
		/// </summary>
		private void chBFidic_CheckedChanged(object sender, EventArgs e)
		{
			if (NacitamData)
			{
				return;
			}
			gbParamFidic.Enabled = this.chBFidic.Checked;
			if (this.chBFidic.Checked)
			{
				// Checking the red radio button can raise rbFIDICCerveny_CheckedChanged, which
				// writes the same 1.
				this.rbFIDICCerveny.Checked = true;
				this.hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["typ_fidic"] = 1;
			}
			else
			{
				this.hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["typ_fidic"] = 0;
			}
			this.hlavni.AktivujJeZmenaVar(true);
		}


		/// <summary>
		/// CheckedChanged fires when this button gains or loses its check. With FIDIC on, it stores
		/// 1 when the button is checked and 2 when it is not, and it stores 0 when FIDIC is off.
		/// </summary>
		private void rbFIDICCerveny_CheckedChanged(object sender, EventArgs e)
		{
			if (NacitamData)
			{
				return;
			}
			if (this.chBFidic.Checked)
			{
				if (this.rbFIDICCerveny.Checked)
				{
					this.hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["typ_fidic"] = 1;
				}
				else
				{
					this.hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["typ_fidic"] = 2;
				}
			}
			else
			{
				this.hlavni._dsUdajeSaveVar.Tables[0].Rows[0]["typ_fidic"] = 0;
			}
			this.hlavni.AktivujJeZmenaVar(true);
		}
		#endregion

	}
}
