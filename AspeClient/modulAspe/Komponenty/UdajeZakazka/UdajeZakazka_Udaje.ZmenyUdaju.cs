/*
 * Event handlers and helpers of the order-details control that copy what the user edits into the
 * shared data sets held by `hlavni` and raise its change flags. Order-level fields go to row 0 of
 * the `r_zakazky` table in `_dsUdajeSave` and call `AktivujJeZmena`. Variant-level fields go to
 * row 0 of `_dsUdajeSaveVar` table 0 and call `AktivujJeZmenaVar`. Several handlers do nothing
 * while `hlavni._boolProbihaInicializace` or `_boolBlok` is set, so loading values into the
 * controls is not recorded as a user edit. Changing the price type re-filters the formula lookups,
 * loads default formulas and recalculates prices. Changing the exchange rate forces a save and
 * rolls back if that save is refused.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using ToolBarButton = AspeClient.Tools.ToolBarButton;
using AspeServer.Interface;
using C1.Win.C1Input;
using AspeSdilene;
using AspeClient.Tools;
using Crownwood.Magic.Menus;
using AspeSdilene.Enums;
using AspeShared;
using GlobalObj = AspeClient.modulAspe.GlobalObj;
using Enums = AspeSdilene.Enums;
using Vypocet_KVSR = AspeShared.Vypocet_KVSR;

namespace AspeClient.modulAspe.Komponenty.UdajeZakazka
{
  /// <summary>
  /// Summary description for UdajeZakazka_Udaje.
  /// </summary>
  public partial class UdajeZakazka_Udaje : AspeBaseControl
  {
    /// <summary>
    /// Fixes the price box display at two decimal places, outside the designer only.
    /// </summary>
    private void c1Box_Cena_CultureInfoSetup(object sender, CultureInfoSetupEventArgs e)
		{
			CultureInfo ci = e.CultureInfo;
			if(System.ComponentModel.LicenseManager.UsageMode != System.ComponentModel.LicenseUsageMode.Designtime)    // tento If generuje výjimku pøi zobrazování v designeru (Visual studio System.ComponentModel.LicenseManager.UsageMode zkolabuje)
			{
				ci.NumberFormat.NumberDecimalDigits = 2;
			}
		}

		/// <summary>
		/// Takes the decimal-place count from the sender's `Tag`. If the sender is not a
		/// `C1TextBox` or `Tag` is null, a NullReferenceException is thrown; a `Tag` that is not a
		/// boxed int throws InvalidCastException. Both are swallowed, so the culture's own digit
		/// count stays in force.
		/// </summary>
		private void c1Box_DesMista_CultureInfoSetup(object sender, CultureInfoSetupEventArgs e)
		{
			CultureInfo ci = e.CultureInfo;

			try
			{
				ci.NumberFormat.NumberDecimalDigits = (int)(sender as C1TextBox).Tag; // tento Try se zkusí nastavit zobrazení desetinných míst a ozve se v pøípadì že není v složce nastaveném command PropertyDialog textové napø. moc dlouhe èíslo
			}
			catch (NullReferenceException)
			{}
			catch (InvalidCastException)
			{}
		}

		/// <summary>
		/// The four text handlers below only mark the order as changed. The text itself is not
		/// copied here.
		/// </summary>
		private void textBoxZnackaZakazka_TextChanged(object sender, EventArgs e)
		{
			hlavni.AktivujJeZmena(true);
		}

		private void textBoxNazevZakazky_TextChanged(object sender, EventArgs e)
		{
			hlavni.AktivujJeZmena(true);
		}

		private void textBoxAnglickyNazev_TextChanged(object sender, EventArgs e)
		{
			hlavni.AktivujJeZmena(true);
		}

		private void textBoxEviCisloRenvevo_TextChanged(object sender, EventArgs e)
		{
			hlavni.AktivujJeZmena(true);
		}

		private void buttonVyberZastupceDodavatele_Click(object sender, EventArgs e)
		{
			// Opens the personnel picker for the supplier's representative (`k_zast_dod`),
			// preselected with the stored code and defaulting to the supplier's unit.
			using (AspeClient.modulCiselniky.frmCisPracovnici f = new global::AspeClient.modulCiselniky.frmCisPracovnici())
			{
				object oKodPracovnika = null;
				int iKodPracovnika = -1;
				int iKodPracovnikaStare = -1;
				oKodPracovnika = hlavni._dsUdajeSave.Tables[ModulKonst.TABLE_r_zakazky].Rows[0]["k_zast_dod"];
				// DBNull means no representative is stored. The -1 sentinel then stays and nothing
				// is preselected.
				if (oKodPracovnika != DBNull.Value)
				{
					iKodPracovnikaStare = (int)oKodPracovnika;
					iKodPracovnika = iKodPracovnikaStare;
					f.pgsCisPrac1.KodVety = iKodPracovnika;
				}
				f.pgsCisPrac1.KodUtvaruDefault = hlavni._iKodDodavatele;
				if (f.ShowDialog() == DialogResult.OK)
				{
					iKodPracovnika = f.pgsCisPrac1.KodVety;
					// Writes only when the user confirmed, the code changed and a person was
					// picked (not -1). Closing the picker without a choice therefore never clears
					// an existing representative.
					if ((iKodPracovnikaStare != iKodPracovnika) && (iKodPracovnika != -1))
					{
						hlavni._dsUdajeSave.Tables[ModulKonst.TABLE_r_zakazky].Rows[0]["k_zast_dod"] = iKodPracovnika;
						hlavni.AktivujJeZmena(true);
					}
				}
			}
		}

    /// <summary>
    /// Nastaví zastupce projektanta
    /// </summary>
    /// <param name="iKodZastupceProjektant"></param>
		public void NastavZastupceProjektant(int iKodZastupceProjektant)
		{
			// Builds the investor-side designer representative's display name from title before,
			// first name, surname and title after, read from `c_kont_osoby` for the given row
			// code.
			int iKodRadku = iKodZastupceProjektant;
			string[] sSloupce = new string[] { ModulKonst.COLUMN_ck_osoby_titulpred, ModulKonst.COLUMN_ck_osoby_jmeno, ModulKonst.COLUMN_ck_osoby_prijmeni, ModulKonst.COLUMN_ck_osoby_titulza };
			string sText;
			object oPomHodnota = null;

			// Cleared up front so that a code of -1 leaves the box empty.
			ucAutoLookUpTextBox2.likeTextBox.Text = "";

			if (iKodRadku != -1)
			{
				foreach (DataRow drZast in GlobalObj.modulAspeI.VratVlastnostiZTabulky(ModulKonst.TABLE_c_kont_osoby, iKodRadku, sSloupce).Tables[0].Rows)
				{
					// The box is cleared again for every returned row, so if several rows come
					// back only the last one's name remains.
					ucAutoLookUpTextBox2.likeTextBox.Text = "";
					oPomHodnota = drZast[ModulKonst.COLUMN_ck_osoby_titulpred];
					if (oPomHodnota != DBNull.Value)
					{
						// Trailing spaces are trimmed, and a single separator space is appended
						// only to a non-empty part. For example, "Ing.  ", "Jan", "Novak", null
						// gives "Ing. Jan Novak ", with a trailing space after the surname.
						sText = ((string)oPomHodnota).ToString().TrimEnd(' ');
						if (sText != "")
						{
							sText += " ";
						}
						ucAutoLookUpTextBox2.likeTextBox.Text += sText;
					}
					oPomHodnota = drZast[ModulKonst.COLUMN_ck_osoby_jmeno];
					if (oPomHodnota != DBNull.Value)
					{
						sText = ((string)oPomHodnota).ToString().TrimEnd(' ');
						if (sText != "")
						{
							sText += " ";
						}
						ucAutoLookUpTextBox2.likeTextBox.Text += sText;
					}
					oPomHodnota = drZast[ModulKonst.COLUMN_ck_osoby_prijmeni];
					if (oPomHodnota != DBNull.Value)
					{
						sText = ((string)oPomHodnota).ToString().TrimEnd(' ');
						if (sText != "")
						{
							sText += " ";
						}
						ucAutoLookUpTextBox2.likeTextBox.Text += sText;
					}
					oPomHodnota = drZast[ModulKonst.COLUMN_ck_osoby_titulza];
					if (oPomHodnota != DBNull.Value)
					{
						// The title after the name gets no separator because it is the last part.
						sText = ((string)oPomHodnota).ToString().TrimEnd(' ');
						ucAutoLookUpTextBox2.likeTextBox.Text += sText;
					}
				}
			}
		}

    /// <summary>
    /// Nastaví zastupce investora
    /// </summary>
    /// <param name="iKodZastupceInvestora"></param>
		public void NastavZastupceInvestora(int iKodZastupceInvestora)
		{
			// Same name composition as `NastavZastupceProjektant`, but written into
			// `ucAutoLookUpTextBox1`.
			int iKodRadku = iKodZastupceInvestora;
			string[] sSloupce = new string[] { ModulKonst.COLUMN_ck_osoby_titulpred, ModulKonst.COLUMN_ck_osoby_jmeno, ModulKonst.COLUMN_ck_osoby_prijmeni, ModulKonst.COLUMN_ck_osoby_titulza };
			string sText;
			object oPomHodnota = null;

			ucAutoLookUpTextBox1.likeTextBox.Text = "";

			if (iKodRadku != -1)
			{
				foreach (DataRow drZast in GlobalObj.modulAspeI.VratVlastnostiZTabulky(ModulKonst.TABLE_c_kont_osoby, iKodRadku, sSloupce).Tables[0].Rows)
				{
					ucAutoLookUpTextBox1.likeTextBox.Text = "";
					oPomHodnota = drZast[ModulKonst.COLUMN_ck_osoby_titulpred];
					if (oPomHodnota != DBNull.Value)
					{
						sText = ((string)oPomHodnota).ToString().TrimEnd(' ');
						if (sText != "")
						{
							sText += " ";
						}
						ucAutoLookUpTextBox1.likeTextBox.Text += sText;
					}
					oPomHodnota = drZast[ModulKonst.COLUMN_ck_osoby_jmeno];
					if (oPomHodnota != DBNull.Value)
					{
						sText = ((string)oPomHodnota).ToString().TrimEnd(' ');
						if (sText != "")
						{
							sText += " ";
						}
						ucAutoLookUpTextBox1.likeTextBox.Text += sText;
					}
					oPomHodnota = drZast[ModulKonst.COLUMN_ck_osoby_prijmeni];
					if (oPomHodnota != DBNull.Value)
					{
						sText = ((string)oPomHodnota).ToString().TrimEnd(' ');
						if (sText != "")
						{
							sText += " ";
						}
						ucAutoLookUpTextBox1.likeTextBox.Text += sText;
					}
					oPomHodnota = drZast[ModulKonst.COLUMN_ck_osoby_titulza];
					if (oPomHodnota != DBNull.Value)
					{
						sText = ((string)oPomHodnota).ToString().TrimEnd(' ');
						ucAutoLookUpTextBox1.likeTextBox.Text += sText;
					}
				}
			}
		}

		/// <summary>
		/// Nastaví menu
		/// </summary>
		public void NastavMenu()
		{
			// The variant currency text comes from row 0 of table 2 of `hlavni.dsUdaje`, and that
			// table must have a row. `label61` instead shows the global `mena` parameter.
			string strMona_jedn = hlavni.dsUdaje.Tables[2].Rows[0]["txt_mena"].ToString();
			label29.Text = strMona_jedn;
			label61.Text = SdileneObjekty.ModulASPESpravce.VratGParam().Tables[0].Rows[0]["mena"].ToString();

			label59.Text = strMona_jedn;
			label63.Text = strMona_jedn;
		}

		private void textBoxZnackaVarianta_TextChanged(object sender, EventArgs e)
		{
			hlavni.AktivujJeZmenaVar(true);
		}

		private void textBoxNazevVarianta_TextChanged(object sender, EventArgs e)
		{
			hlavni.AktivujJeZmenaVar(true);
		}

		private void dateTimePickerZahajeniVarianta_ValueChanged(object sender, EventArgs e)
		{
			if (hlavni._boolProbihaInicializace == false)
			{
				// Skipped during initialization, so loading the stored date into the picker does
				// not mark the variant as changed.
				hlavni._dsUdajeSaveVar.Tables[0].Rows[0][ModulKonst.COLUMN_rzv_zahajeni] = c1dateTimePickerZahajeniVarianta.Value;
				hlavni.AktivujJeZmenaVar(true);
			};
		}

		private void dateTimePickerDokonceniVarianta_ValueChanged(object sender, EventArgs e)
		{
			if (hlavni._boolProbihaInicializace == false)
			{
				hlavni._dsUdajeSaveVar.Tables[0].Rows[0][ModulKonst.COLUMN_rzv_dokonceni] = c1dateTimePickerDokonceniVarianta.Value;
				hlavni.AktivujJeZmenaVar(true);
			}
		}

		private void comboBoxTypVarProVP_SelectedIndexChanged(object sender, EventArgs e)
		{
			hlavni.AktivujJeZmenaVar(true);
		}

		private void comboBoxTypVarProVP_skutecnost_SelectedIndexChanged(object sender, EventArgs e)
		{
			hlavni.AktivujJeZmenaVar(true);
		}

		private void comboBoxTypCeny_SelectedIndexChanged(object sender, EventArgs e)
		{
            // `_boolBlok` suppresses the reaction while the combo is filled programmatically.
            if (_boolBlok)
            {
                return;
            }

			TypCeny_Varianta NewTypCeny = (TypCeny_Varianta)comboBoxTypCeny.SelectedValue;
			// The stored price type is read with `Convert.ToInt32` and recorded in `old_typ_ceny`
			// on every call, even when nothing changes.
			int iTypCenyStare = Convert.ToInt32(hlavni._dsUdajeSaveVar.Tables[0].Rows[0][ModulKonst.COLUMN_rzv_typ_ceny]);
			int iTypCeny = (int)NewTypCeny;
			old_typ_ceny = iTypCenyStare;
			if (iTypCenyStare != iTypCeny)
			{
				// The new type is written to `hlavni` and the variant row before
				// `ZmenaTypuCenyVarianty` runs. That method then rebuilds filters, default
				// formulas and prices for the new type.
				hlavni._typCenyVar = NewTypCeny;
				hlavni._dsUdajeSaveVar.Tables[0].Rows[0][ModulKonst.COLUMN_rzv_typ_ceny] = (int)NewTypCeny;
				ZmenaTypuCenyVarianty(hlavni._typCenyVar);

				hlavni.AktivujJeZmenaVar(true);
			}
		}

		private void c1TextBoxOC_Mena_ValueChanged(object sender, EventArgs e)
		{
			hlavni.AktivujJeZmenaVar(true);
		}

		private void ucAutoLookSR_Dodavatel_OnKodXChanged(object zdroj)
		{
			// DBNull in the lookup maps to -1, which `ZmenaDodavatele` stores as the new supplier
			// code.
			int iNovyKodDodavatele = -1;
			if (ucAutoLookSR_Dodavatel.likeTextBox.KodX != DBNull.Value)
			{
				iNovyKodDodavatele = (int)ucAutoLookSR_Dodavatel.likeTextBox.KodX;
			}

			ZmenaDodavatele(iNovyKodDodavatele);
		}
		
		/// <summary>
		/// Does nothing when the code is unchanged. Otherwise it stores the supplier in `k_provadi`
		/// and clears the supplier representative in both the lookup and `k_zast_provadi`, because
		/// the old person belongs to the previous supplier.
		/// </summary>
		public void ZmenaDodavatele(int iNovyKod)
		{
			if (hlavni._iKodDodavatele != iNovyKod)
			{
				hlavni._iKodDodavatele = iNovyKod;
				hlavni._dsUdajeSave.Tables[ModulKonst.TABLE_r_zakazky].Rows[0]["k_provadi"] = iNovyKod;
				ucAutoLookUp_ZastupceDodavatele.likeTextBox.KodX = DBNull.Value;
				hlavni._dsUdajeSave.Tables[ModulKonst.TABLE_r_zakazky].Rows[0]["k_zast_provadi"] = DBNull.Value;
				ucAutoLookUp_ZastupceDodavatele.ResetText();
				// Restricts the representative lookup to people of the new unit. For example, code
				// 42 gives the filter "k_utvar = 42", and -1 gives "k_utvar = -1".
				ucAutoLookUp_ZastupceDodavatele.ExpressionFilter = string.Format("k_utvar = {0}", iNovyKod.ToString());
				hlavni.AktivujJeZmena(true);
			}
		}

		private void ucAutoLookUp_ZastupceDodavatele_OnKodXChanged(object zdroj)
		{
			object objKodZastupceDod = null;
			// Compares the stored representative with the lookup's code, mapping DBNull on both
			// sides to -1. A real difference is then written back, with -1 stored as DBNull.
			objKodZastupceDod = hlavni._dsUdajeSave.Tables[ModulKonst.TABLE_r_zakazky].Rows[0]["k_zast_provadi"];
			int iKodZastupceDodavatele = -1;
			int iNovyKodZastupceDod = -1;

			if (objKodZastupceDod != DBNull.Value)
			{
				iKodZastupceDodavatele = (int)objKodZastupceDod;
			}

			if (ucAutoLookUp_ZastupceDodavatele.likeTextBox.KodX != DBNull.Value)
			{
				iNovyKodZastupceDod = (int)ucAutoLookUp_ZastupceDodavatele.likeTextBox.KodX;
			}

			if (iKodZastupceDodavatele != iNovyKodZastupceDod)
			{
				if (iNovyKodZastupceDod != -1)
				{
					hlavni._dsUdajeSave.Tables[ModulKonst.TABLE_r_zakazky].Rows[0]["k_zast_provadi"] = iNovyKodZastupceDod;
				}
				else
				{
					hlavni._dsUdajeSave.Tables[ModulKonst.TABLE_r_zakazky].Rows[0]["k_zast_provadi"] = DBNull.Value;
				}
				hlavni.AktivujJeZmena(true);
			}
		}

		private void ucAutoLookUp_Investor_OnKodXChanged(object zdroj)
		{
			object objKodInvestor = null;
			// The same lookup edits a different column depending on the own company's role. A
			// supplier company edits `rz_k_dodavatel`, and any other role edits `rz_k_investor`.
			if (RoleFirmy.TypFirmy() == Enums.TYP_FIRMY.DODAVATEL)
			{
				objKodInvestor =
					hlavni._dsUdajeSave.Tables[ModulKonst.TABLE_r_zakazky].Rows[0][ModulKonst.COLUMN_rz_k_dodavatel];
			}
			else
			{
				objKodInvestor =
					hlavni._dsUdajeSave.Tables[ModulKonst.TABLE_r_zakazky].Rows[0][ModulKonst.COLUMN_rz_k_investor];
			}
			int iKodInvestor = -1;
			int iNovyKodInvestor = -1;

			if (objKodInvestor != DBNull.Value)
			{
				iKodInvestor = (int) objKodInvestor;
			}

			if (ucAutoLookUp_Investor.likeTextBox.KodX != DBNull.Value)
			{
			    iNovyKodInvestor = (int) ucAutoLookUp_Investor.likeTextBox.KodX;
			}

            // Storing happens only on a real change. The stored value and the lookup value are
            // both normalised to -1 for DBNull before comparing.
            if (iKodInvestor != iNovyKodInvestor)
			{
				if (iNovyKodInvestor != -1)
				{
					if (RoleFirmy.TypFirmy() == Enums.TYP_FIRMY.DODAVATEL)
					{
						hlavni._dsUdajeSave.Tables[ModulKonst.TABLE_r_zakazky].Rows[0][ModulKonst.COLUMN_rz_k_dodavatel] =
							iNovyKodInvestor;
					}
					else
					{
						hlavni._dsUdajeSave.Tables[ModulKonst.TABLE_r_zakazky].Rows[0][ModulKonst.COLUMN_rz_k_investor] =
							iNovyKodInvestor;
					}
				}
				else
				{
					if (RoleFirmy.TypFirmy() == Enums.TYP_FIRMY.DODAVATEL)
					{
						hlavni._dsUdajeSave.Tables[ModulKonst.TABLE_r_zakazky].Rows[0][ModulKonst.COLUMN_rz_k_dodavatel] = DBNull.Value;
					}
					else
					{
						hlavni._dsUdajeSave.Tables[ModulKonst.TABLE_r_zakazky].Rows[0][ModulKonst.COLUMN_rz_k_investor] = DBNull.Value;
					}
				}
				// A new counterparty invalidates its representative. The representative column
				// (`k_zast_dod` or `k_zast_inv`) is cleared by the same role rule.
				if (RoleFirmy.TypFirmy() == Enums.TYP_FIRMY.DODAVATEL)
				{
					hlavni._dsUdajeSave.Tables[ModulKonst.TABLE_r_zakazky].Rows[0]["k_zast_dod"] = DBNull.Value;
				}
				else
				{
					hlavni._dsUdajeSave.Tables[ModulKonst.TABLE_r_zakazky].Rows[0]["k_zast_inv"] = DBNull.Value;
				}
				hlavni.AktivujJeZmena(true);
			}
		}

		private void ucAutoLookUp_GenProj_OnKodXChanged(object zdroj)
		{
			// Same change detection for the general designer. Any change also clears the
			// designer's representative (`rz_k_zast_projektant`).
			object objKodProj = hlavni._dsUdajeSave.Tables[ModulKonst.TABLE_r_zakazky].Rows[0][ModulKonst.COLUMN_rz_k_projektant];
			int iKodProj = -1;
			int iNovyKodProj = -1;

			if (objKodProj != DBNull.Value)
			{
				iKodProj = (int)objKodProj;
			}

			if (ucAutoLookUp_GenProj.likeTextBox.KodX != DBNull.Value)
			{
				iNovyKodProj = (int)ucAutoLookUp_GenProj.likeTextBox.KodX;
			}

			if (iKodProj != iNovyKodProj)
			{
				if (iNovyKodProj != -1)
				{
					hlavni._dsUdajeSave.Tables[ModulKonst.TABLE_r_zakazky].Rows[0][ModulKonst.COLUMN_rz_k_projektant] = iNovyKodProj;
				}
				else
				{
					hlavni._dsUdajeSave.Tables[ModulKonst.TABLE_r_zakazky].Rows[0][ModulKonst.COLUMN_rz_k_projektant] = DBNull.Value;
				}
				hlavni._dsUdajeSave.Tables[ModulKonst.TABLE_r_zakazky].Rows[0][ModulKonst.COLUMN_rz_k_zast_projektant] = DBNull.Value;
				hlavni.AktivujJeZmena(true);
			}
		}

		private void c1NumericEditKoef_CultureInfoSetup(object sender, CultureInfoSetupEventArgs e)
		{
			CultureInfo ci = e.CultureInfo;
			// Coefficient input shows two decimal places, outside the designer only.
			if(System.ComponentModel.LicenseManager.UsageMode != System.ComponentModel.LicenseUsageMode.Designtime)    // tento If generuje výjimku pøi zobrazování v designeru (Visual studio System.ComponentModel.LicenseManager.UsageMode zkolabuje)
			{
				ci.NumberFormat.NumberDecimalDigits = 2;
			}
		}

		private void c1NumericEditKoef_ValueChanged(object sender, EventArgs e)
		{
			hlavni.AktivujJeZmenaVar(true);
		}


		/// <summary>
		/// Order matters here. First come the lookup filters and calculation modes. Next, the
		/// default KV and SR formula codes for the type are stored in the variant row and loaded
		/// into both formula controls. Then the flags for deleting the previous formulas are set.
		/// Finally subcontracts are refreshed, prices recalculated and read-only states applied.
		/// </summary>
		public void ZmenaTypuCenyVarianty(TypCeny_Varianta NovyTypCeny)
		{
			ZmenaFiltruCiselnikuMatric(NovyTypCeny);
            // Both default formula codes are fetched per price type from `modulAspeI` and cast to
            // int.
            int iKodKV = (int)GlobalObj.modulAspeI.VratKodImplicitnihoKalkVzorce((int)NovyTypCeny);
            int iKodSR = (int)GlobalObj.modulAspeI.VratKodImplicitnihoVzorceSR((int)NovyTypCeny);
            
			hlavni._dsUdajeSaveVar.Tables[0].Rows[0][ModulKonst.COLUMN_rzv_k_kv] = iKodKV;
			hlavni._dsUdajeSaveVar.Tables[0].Rows[0][ModulKonst.COLUMN_rzv_k_sr] = iKodSR;
			hlavni.udajeZakazka_KalkulacniVzorec21.AktualizujProVybranyKodKVZeSeznamu(iKodKV, true);
			hlavni._boolMazatStaryVzorecKV = true;
			hlavni.udajeZakazka_SouhrnnyRozpocet21.AktualizujProVybranyKodSRZeSeznamu(iKodSR, true);
			hlavni._boolMazatStaryVzorecSR = true;
			hlavni.ucDodavatele1.udajeZakazka_Subdodavky1.ZobrazAktualniData();
			hlavni.NastavCeny();
			NastavReadOnlyDleTypuCeny(NovyTypCeny);
		}

		public void ZmenaFiltruCiselnikuMatric(TypCeny_Varianta TypCeny)
		{
			// Maps the price type to the lookup filters. No price and own products use KV 1 / SR
			// 1, supplier prices use KV 1 / SR 0, and services use KV 0 / SR 0.
			string strFilterCelkemKV = "";
			string strFilterCelkemSR = "";
			switch (TypCeny)
			{
				case TypCeny_Varianta.BezCeny:
				case TypCeny_Varianta.ProduktyVlastni:
					{
                        strFilterCelkemSR = string.Format("typ_sr = {0}", 1);
                        strFilterCelkemKV = string.Format("typ_kv = {0}", 1);
						break;
					}
				case TypCeny_Varianta.Dodavatelske:
					{
                        strFilterCelkemSR = string.Format("typ_sr = {0}", 0);
						strFilterCelkemKV = string.Format("typ_kv = {0}", 1);
						break;
					}
				case TypCeny_Varianta.Sluzby:
					{
                        strFilterCelkemSR = string.Format("typ_sr = {0}", 0);
						strFilterCelkemKV = string.Format("typ_kv = {0}", 0);
						break;
					}
				default:
					{
						// Any other type returns early, leaving the filters and
						// `_zpusobVypoctuKV`/`_zpusobVypoctuSR` as they were.
						return;
					}
			}

			hlavni.udajeZakazka_KalkulacniVzorec21.ucAutoLookUp_MatriceKV.ExpressionFilter = strFilterCelkemKV;
			hlavni.udajeZakazka_SouhrnnyRozpocet21.ucAutoLookUp_MatriceSR.ExpressionFilter = strFilterCelkemSR;

			Vypocet_KVSR.ZpusobVypoctu zpusobVypoctuSR;
			Vypocet_KVSR.ZpusobVypoctu zpusobVypoctuKV;
			// The KV and SR calculation modes for the type come from `modulAspeI` and are cached
			// on `hlavni`.
			GlobalObj.modulAspeI.VratZpusobyVypoctuKVSR(TypCeny,out zpusobVypoctuKV, out zpusobVypoctuSR);

			hlavni._zpusobVypoctuKV = zpusobVypoctuKV;
			hlavni._zpusobVypoctuSR = zpusobVypoctuSR;
		}

		public void NastavReadOnlyKurzMenaKoef()
		{
		}

		public void NastavReadOnlyDleTypuCeny(TypCeny_Varianta NovyTypCeny)
		{
			// Only "no price" leaves `c1TextBoxOC` and `cBoxAktCena` editable. Services and
			// supplier prices switch on `_boolPiicaSupportEnabled` in the KV grid, while no price
			// and own products switch it off.
			switch (NovyTypCeny)
			{
                case TypCeny_Varianta.BezCeny: //Samovýsvìlenı ceny bez pouití jednotkové ceny 0
					{
						c1TextBoxOC.ReadOnly = false;
                        cBoxAktCena.ReadOnly = false;
						hlavni.udajeZakazka_KalkulacniVzorec21.kV_Control1.FlexGrid1._boolPiicaSupportEnabled = false;
						break;
					}
				case TypCeny_Varianta.Sluzby:
					{
						c1TextBoxOC.ReadOnly = true;
                        cBoxAktCena.ReadOnly = true;
						hlavni.udajeZakazka_KalkulacniVzorec21.kV_Control1.FlexGrid1._boolPiicaSupportEnabled = true;
						break;
					}
				case TypCeny_Varianta.ProduktyVlastni: //Samovýsvìlenı ceny za nás vlastní produkty   1
					{
						c1TextBoxOC.ReadOnly = true;
                        cBoxAktCena.ReadOnly = true;
						hlavni.udajeZakazka_KalkulacniVzorec21.kV_Control1.FlexGrid1._boolPiicaSupportEnabled = false;
						break;
					}
				case TypCeny_Varianta.Dodavatelske:
					{
						c1TextBoxOC.ReadOnly = true;
                        cBoxAktCena.ReadOnly = true;
						hlavni.udajeZakazka_KalkulacniVzorec21.kV_Control1.FlexGrid1._boolPiicaSupportEnabled = true;
						break;
					}
				default:
					{
						// An unlisted type makes both price boxes read-only and leaves the grid
						// flag unchanged.
						c1TextBoxOC.ReadOnly = true;
                        cBoxAktCena.ReadOnly = true;
						break;
					}
			}
		}

		private void ucAutoLookSR_Dodavatel_OnBeforeSelectRow(object sender, modulCiselniky.BeforeSelectRowArgs e)
		{
			// Passes the code of the last unit type returned by `VratVsechnyTypyUtvaru` as the
			// lookup's first parameter. The array must have at least one element.
			ITypUtvaru[] iTypyUtvaru = GlobalObj.modulAspeI.VratVsechnyTypyUtvaru();
			int iKodProdejce = iTypyUtvaru[iTypyUtvaru.GetUpperBound(0)].KodVety;
			e.Param1 = iKodProdejce;
			e.Param2 = null;
		}

		private void c1dateTimeZarukaDo_ValueChanged(object sender, EventArgs e)
		{
      // Loading values during initialization is not treated as a user edit.
      if (hlavni._boolProbihaInicializace)
      {
          return;
      }

      // A set `blokniPropojene` makes exactly one handler call skip the recalculation, and the
      // flag is reset so the next change is handled normally.
      if (blokniPropojene)
      {
        blokniPropojene = false;
        return;
      }

			// Recalculates the warranty length shown in the linked field from the new end date,
			// then marks the order as changed.
			aktualizujPocetZaruky();
			hlavni.AktivujJeZmena(true);
      blokniPropojene = false;
		}

		private void c1dateTimeDatumPredani_ValueChanged(object sender, EventArgs e)
		{
			// Without a handover date, the warranty end is cleared and disabled and the warranty
			// length box is emptied. A date re-enables both.
			if (c1dateTimeDatumPredani.Value == null)
			{
				c1dateTimeZarukaDo.Value = null;
				c1dateTimeZarukaDo.MinDate = c1dateTimeDatumPredani.MinDate;
				c1dateTimeZarukaDo.Enabled = false;
				aspeTextBox1.Text = "";
				aspeTextBox1.Enabled = false;
			}
			else
			{
				c1dateTimeZarukaDo.Enabled = true;
				aspeTextBox1.Enabled = true;
			}

			// When both dates are filled, a warranty end before the handover date is moved up to
			// the handover date.
			if (!c1dateTimeZarukaDo.ValueIsDbNull && !c1dateTimeDatumPredani.ValueIsDbNull)     //pokud jsou obì hodnoty naplnìny, zaruka do nesmí být menší než datum pøedání
			{
				if (!c1dateTimeDatumPredani.ValueIsDbNull && (DateTime)c1dateTimeZarukaDo.Value < (DateTime)c1dateTimeDatumPredani.Value)
				{
					c1dateTimeZarukaDo.Value = c1dateTimeDatumPredani.Value;
				}
			}

			// The order is marked as changed even when the recalculation below is skipped.
			hlavni.AktivujJeZmena(true);

      if (hlavni._boolProbihaInicializace)
      {
          return;
      }

      // Same one-shot `blokniPropojene` suppression as in the warranty-end handler.
      if (blokniPropojene)
      {
        blokniPropojene = false;
        return;
      }

			aktualizujPocetZaruky();
			hlavni.AktivujJeZmena(true);
      blokniPropojene = false;
		}

		private void aspeTextBox1_Leave(object sender, EventArgs e)
		{
		}

		private void c1dateTimeDatumPredani_Enter(object sender, EventArgs e)
		{
			if (hlavni._boolProbihaInicializace == false)
			{
				// On entry, handover cannot precede the variant's completion date. An empty
				// handover is prefilled with that date.
				if (!c1dateTimePickerDokonceniVarianta.ValueIsDbNull)
				{
					c1dateTimeDatumPredani.MinDate = (DateTime)c1dateTimePickerDokonceniVarianta.Value;
					if (c1dateTimeDatumPredani.ValueIsDbNull)
					{
						c1dateTimeDatumPredani.Value = (DateTime)c1dateTimePickerDokonceniVarianta.Value;
					}
				}
			}
		}

		

		private void c1dateTimeZarukaDo_Enter(object sender, EventArgs e)
		{
			if (hlavni._boolProbihaInicializace == false)
			{
				// `disableZaruka` runs before the dates are adjusted, and only outside
				// initialization.
				disableZaruka();

				if (!c1dateTimeDatumPredani.ValueIsDbNull)
				{
					// The warranty end may not precede handover. An empty warranty end is
					// prefilled with the handover date.
					c1dateTimeZarukaDo.MinDate = (DateTime)c1dateTimeDatumPredani.Value;
					 
					if (c1dateTimeZarukaDo.ValueIsDbNull)
					{
						c1dateTimeZarukaDo.Value = (DateTime)c1dateTimeDatumPredani.Value;
					}
				}
			}
		}

		private void c1NumericEditKurz_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter commits the rate immediately, and leaving the box does the same.
			if (e.KeyCode == Keys.Enter)
			{
				TestNaZmenuAOsetreniZmenyKurzu();
			}
		}

		public bool TestNaZmenuAOsetreniZmenyKurzu()
		{
			// A zero currency quantity is replaced by 1 so the division below cannot be by zero.
			if (hlavni._decMnozstviMena == 0)
				hlavni._decMnozstviMena = 1;

			// A zero or negative rate is rejected with a message, and nothing is stored.
			if (((decimal)c1NumericEditKurz.Value == 0) || ((decimal)c1NumericEditKurz.Value < 0))
			{
				MessageBox.Show(StringResource.GetString("strNoSaveDataValue"));
				return false;
			}
			else 
			{
				// The entered value is the rate per currency quantity. For example, 2550 with a
				// quantity of 100 stores a unit rate of 25.5.
				hlavni._decKurz = (decimal)c1NumericEditKurz.Value / hlavni._decMnozstviMena;
				hlavni._dsUdajeSaveVar.Tables[0].Rows[0][ModulKonst.COLUMN_rzv_kurz] = hlavni._decKurz;

				// The variant change flag and the recalculation-on-load setting are saved so they
				// can be restored if the save is refused.
				bool zmena = hlavni._boolJeZmenaVar;
				hlavni.AktivujJeZmenaVar(true);
				bool precalcStare = hlavni._boolProvestPriNacteniSavePrepoctu;

				//Fix pro OS_1008293
				hlavni._boolProvestPriNacteniSavePrepoctu = true;
				hlavni._boolIsZmenaKurz = true;				 

				// A rate change is saved at once with recalculation forced. Any answer other than
				// Yes restores the stored rate from `_dsUdajeVar`, redisplays it multiplied by the
				// quantity (25.5 × 100 shows 2550 again), and restores both saved flags.
				if (DialogResult.Yes != hlavni.SaveUdaje(true))
				{
					hlavni._dsUdajeSaveVar.Tables[0].Rows[0][ModulKonst.COLUMN_rzv_kurz] = hlavni._dsUdajeVar.Tables[0].Rows[0][ModulKonst.COLUMN_rzv_kurz];
					c1NumericEditKurz.Value = (decimal)hlavni._dsUdajeSaveVar.Tables[0].Rows[0][ModulKonst.COLUMN_rzv_kurz] * hlavni._decMnozstviMena;
					hlavni._decKurz = (decimal)c1NumericEditKurz.Value / hlavni._decMnozstviMena;
					hlavni.AktivujJeZmenaVar(zmena);
					hlavni._boolProvestPriNacteniSavePrepoctu = precalcStare;
					return false;
				}

                // Provedl se SAVE, takze default je, ze neni zmena
                hlavni.AktivujJeZmenaVar(false);
                return true;
			}
		}

		private void c1NumericEditKurz_Leave(object sender, EventArgs e)
		{
            // `_boolBlok` suppresses the commit on leave.
            if (_boolBlok)
            {
                return;
            }

			TestNaZmenuAOsetreniZmenyKurzu();
		}

		private void c1NumericEditKurz_CultureInfoSetup(object sender, CultureInfoSetupEventArgs e)
		{
			CultureInfo ci = e.CultureInfo;
			if(System.ComponentModel.LicenseManager.UsageMode != System.ComponentModel.LicenseUsageMode.Designtime)    // tento If generuje výjimku pøi zobrazování v designeru (Visual studio System.ComponentModel.LicenseManager.UsageMode zkolabuje)
			{
				// The exchange rate is shown with eight decimal places, outside the designer only.
				ci.NumberFormat.NumberDecimalDigits = 8;
			}
		}

		private void ucAutoLookUp_ZastupceDodavatele_OnBeforeSelectRow(object sender, modulCiselniky.BeforeSelectRowArgs e)
		{
			// Passes the currently selected supplier code, possibly DBNull, to the representative
			// lookup before a row is chosen.
			e.Param1 = ucAutoLookSR_Dodavatel.likeTextBox.KodX;
			e.Param2 = null;
		}

		private void c1dateTimePickerZahajeniVarianta_ValueChanged(object sender, EventArgs e)
		{

		}

		private void c1dateTimePickerDokonceniVarianta_ValueChanged(object sender, EventArgs e)
		{
			// The handover minimum follows the completion date, with the time part dropped. It is
			// set only when both dates are filled.
			if (!c1dateTimeDatumPredani.ValueIsDbNull && !c1dateTimePickerDokonceniVarianta.ValueIsDbNull)     //minimum pro pedání je datum dokonèení
			{
			    DateTime dt = (DateTime) c1dateTimePickerDokonceniVarianta.Value;
			    c1dateTimeDatumPredani.MinDate = dt.Date;
			}
		}

		private void c1DateEditTA_ValueChanged(object sender, EventArgs e)
		{
			hlavni.AktivujJeZmenaVar(true);
		}

		private void EnablujGBPrav()
		{
			// Without a loaded variant (`_var` null), nothing is changed.
			if (hlavni._var != null)
			{
				int iKodZakazky = hlavni._var.KodVety;
				int iKodAktUzivatele = SdileneObjekty.ModulASPESpravce.KodAktualnihoUzivatele;
				// Loads the variant's administrator. With no administrator row, `jeSpravcem` stays
				// true, so the panel is enabled for everyone.
				_dsSpravce = SdileneObjekty.ModulASPESpravce.VratSpravce(iKodZakazky, TYP_UZLU.r_variantyZakazek);
				bool bylNacten = false;
				bool jeSpravcem = true;
				textBoxJmenoUzivatele.Text = "";
				if (_dsSpravce != null && _dsSpravce.Tables.Count > 0 && _dsSpravce.Tables[0].Rows.Count > 0)
				{
					textBoxJmenoUzivatele.Text = _dsSpravce.Tables[0].Rows[0]["jmeno"].ToString().Trim();
					jeSpravcem = SdileneObjekty.ModulASPESpravce.JeUzivakSpravce(iKodAktUzivatele, iKodZakazky, TYP_UZLU.r_variantyZakazek);
					bylNacten = true;
				}
				// A user without read rights gets the whole control hidden. When an administrator
				// is known, New/Ins/Del are disabled and a message naming the administrator is
				// shown on the data tab.
				if (!hlavni._var.PravoAktualnihoUzivaka_Cteni)
				{
					hlavni.Visible = false;
					if (bylNacten)
					{
						SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.New, false);
						SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Ins, false);
						SdileneObjekty.AppToolBar.EnableToolBarButton(ToolBarButton.Del, false);
						string strText = StringResource.GetString("strYouHaventReadAccess") + "\n" +
							_dsSpravce.Tables[0].Rows[0]["jmeno"].ToString().Trim();
						// The message label is added to the tab only if it has no parent yet, so
						// repeated calls do not add it twice.
						if(GlobalObj.hlavniAspeControl.label1.Parent == null)
						GlobalObj.hlavniAspeControl.tabPageUdaje.Controls.Add(GlobalObj.hlavniAspeControl.label1);
						GlobalObj.hlavniAspeControl.label1.Text = strText;
					}
				}
				else
				{
					hlavni.Visible = true;
					// With read rights, only an administrator may use the rights panel.
					panelSpravce.Enabled = jeSpravcem;
				}
			}
		}




		#region Definice udalostí

		private void button1_Click(object sender, System.EventArgs e)
		{
			bool pridaniDlouhodobyPlan = false;
			// Rights can be edited only for a saved variant. Otherwise a "save first" message is
			// shown.
			if (hlavni._var != null)
			{
				_dsSpravce = SdileneObjekty.ModulASPESpravce.VratSpravce(
					hlavni._var.KodVety, TYP_UZLU.r_variantyZakazek);
				// If the variant has no administrator yet, the current user is made administrator
				// first. The dialog is then told this is a fresh assignment via
				// `pridaniDlouhodobyPlan`.
				if (_dsSpravce == null || _dsSpravce.Tables.Count == 0 || _dsSpravce.Tables[0].Rows.Count == 0)
				{
					SdileneObjekty.ModulASPESpravce.NastavSpravce(
						hlavni._var.KodVety, TYP_UZLU.r_variantyZakazek,
						SdileneObjekty.ModulASPESpravce.KodAktualnihoUzivatele);
					_dsSpravce = SdileneObjekty.ModulASPESpravce.VratSpravce(
						hlavni._var.KodVety, TYP_UZLU.r_variantyZakazek);
					pridaniDlouhodobyPlan = true;
				}
				var prava = new AspeClient.SdileneCtrls.PS.Prava.UpravaPrav(
					hlavni._var.KodVety, TYP_UZLU.r_variantyZakazek, 
					_dsSpravce, pridaniDlouhodobyPlan);
				prava.ShowDialog(this);
				// Permissions and panel state are refreshed only when the dialog reports a new
				// administrator.
				if (prava.NovySpravce)
				{
					EnablujGBPrav();
				}
			}
			else
			{
				System.Windows.Forms.MessageBox.Show(this, StringResource.GetString("strSaveRequired"), StringResource.GetString("strASPE"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
			}
		}

		private void UdajeZakazka_Udaje_Load(object sender, EventArgs e)
		{
			if (DesignMode == false)
			{
				// At runtime the rights button is disabled in single-user mode. `disableZaruka`
				// runs in every mode.
				if (SdileneObjekty.ModulASPESpravce.JeToSingl)
				{
					button1.Enabled = false;
				}
			}
			disableZaruka();
		}

    #endregion

    public void zobraz()
    {
      // Loads the order note into `DDPPoznamka` only while `count` is below 1, then increments it.
      // Later calls keep the user's text, and `puvodniPozn` keeps the value that was loaded.
      if (count < 1)
      {
        // `VratJakoTextIDBnull` turns the note column's value, including DBNull, into text before
        // it is shown.
        puvodniPozn = GlobalObj.VratJakoTextIDBnull(hlavni._dsUdajeSave.Tables[ModulKonst.TABLE_r_zakazky].Rows[0][ModulKonst.COLUMN_rz_poznamka]);
        DDPPoznamka.Text = puvodniPozn;
        count++;
      }
    }
  }
}
