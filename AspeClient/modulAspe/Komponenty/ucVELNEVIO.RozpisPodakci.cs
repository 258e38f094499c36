/*
 * Loads the first row of r_zakazky_dopln_udaje, with a few values from r_zakazky and
 * ds.Tables[13], into the sub-action controls. It binds text and value fields, fills the date
 * pickers so each from/to pair limits the other, and paints empty required fields red. If a stored
 * start date is later than its end date, a dialog asks for the dates and the corrected pair is
 * written back through varianta. It then fills the version combo and locks or unlocks editing,
 * depending on whether the check date in r_zakazky is on or after the row's version date.
 * panelVerzeIsVisible makes that same date comparison across all rows to decide whether the
 * version panel is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.SdileneCtrls.Forms;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.Tools;
using AspeClient.modulDMS;
using C1.Win.C1FlexGrid;
using C1.Win.C1Input;
using Aspose.Cells;
using Aspose.Cells.Rendering;
using Point = System.Drawing.Point;
using AspeClient.modulAspe.Akce;

namespace AspeClient.modulAspe.Komponenty
{
	public partial class ucVELNEVIO : AspeBaseControl
	{
		private void InitRozpisPodAkci()
		{
			// With no rows there is nothing to bind, so only the three price boxes are made
			// read-only, the loading flag is cleared and the method returns. Every later Rows[0]
			// access relies on this check.
			if (ds.Tables["r_zakazky_dopln_udaje"].Rows.Count <= 0)
			{
				cBoxAktCena.ReadOnly = (cBoxCenaSDPH.ReadOnly = (cBoxDPH.ReadOnly = true));
				nacitani = false;
				return;
			}
			// nacitani stays true while controls are filled and is set back to false at the end
			// and on the early return above.
			nacitani = true;
			if (BindingContext[ds, "r_zakazky_dopln_udaje"] != null)
			{
				cm = (CurrencyManager)BindingContext[ds, "r_zakazky_dopln_udaje"];
			}
			BindControl(tbOznaceniAkce.txtBox, "Text", ds, "r_zakazky_dopln_udaje.oznaceni_komunikace");
			BindControl(ddpStaniceni.txtBox, "Text", ds, "r_zakazky_dopln_udaje.staniceni");
			BindControl(DDPPopisPodakce.txtBox, "Text", ds, "r_zakazky_dopln_udaje.popis_podakce");
			BindControl(DDPObjizdneTrasy.txtBox, "Text", ds, "r_zakazky_dopln_udaje.objizdne_trasy");
			BindControl(tbExtID.txtBox, "Text", ds, "r_zakazky_dopln_udaje.id_externi");
			// The bounds are widened to their extremes before any value is assigned, so limits
			// left by an earlier call cannot get in the way of the values set below.
			dtpTerminRealDo.MinDate = DateTimePicker.MinimumDateTime;
			dtpTerminRealOd.MaxDate = DateTimePicker.MaximumDateTime;
			dtpDokonceniReal.MinDate = DateTimePicker.MinimumDateTime;
			dtpZahajeniReal.MaxDate = DateTimePicker.MaximumDateTime;
			// Each picker is given today's date and then DBNull, so it starts empty. The same
			// pattern is used for every picker in this method.
			dtpTerminRealDo.Value = DateTime.Today;
			dtpTerminRealDo.Value = DBNull.Value;
			dtpTerminRealOd.Value = DateTime.Today;
			dtpTerminRealOd.Value = DBNull.Value;
			dtpZahajeniReal.Value = DateTime.Today;
			dtpZahajeniReal.Value = DBNull.Value;
			dtpDokonceniReal.Value = DateTime.Today;
			dtpDokonceniReal.Value = DBNull.Value;
			// This runs only when both dates are present and the start is later than the end. The
			// dialog returns a replacement pair, which is stored in the row and saved. If either
			// date is missing, nothing is corrected.
			if (ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_real_od"] is DateTime && ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_real_do"] is DateTime && (DateTime)ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_real_od"] > (DateTime)ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_real_do"])
			{
				// The last argument is false here and true for the termin_sk_real pair below,
				// which is otherwise handled the same way.
				frmZmenaDatumuOdDo frmZmenaDatumuOdDo = new frmZmenaDatumuOdDo(varianta.VratZnackaNazevAktStavby(), ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_real_od"], ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_real_do"], false);
				frmZmenaDatumuOdDo.ShowDialog();
				ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_real_od"] = frmZmenaDatumuOdDo.Vrat_Od;
				ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_real_do"] = frmZmenaDatumuOdDo.Vrat_Do;
				// The saved text is built as year-month-day with a midnight time. Month and day
				// are not zero-padded, so single-digit values give one-digit fields. The casts
				// expect the dialog to return DateTime values in Vrat_Od and Vrat_Do.
				varianta.UpdateDatumDoplnUdajeVELNEVIO((int)ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["kod"], "termin_real_od", ((DateTime)frmZmenaDatumuOdDo.Vrat_Od).Year + "-" + ((DateTime)frmZmenaDatumuOdDo.Vrat_Od).Month + "-" + ((DateTime)frmZmenaDatumuOdDo.Vrat_Od).Day + " 00:00:00");
				varianta.UpdateDatumDoplnUdajeVELNEVIO((int)ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["kod"], "termin_real_do", ((DateTime)frmZmenaDatumuOdDo.Vrat_Do).Year + "-" + ((DateTime)frmZmenaDatumuOdDo.Vrat_Do).Month + "-" + ((DateTime)frmZmenaDatumuOdDo.Vrat_Do).Day + " 00:00:00");
			}
			if (ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_sk_real_od"] is DateTime && ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_sk_real_do"] is DateTime && (DateTime)ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_sk_real_od"] > (DateTime)ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_sk_real_do"])
			{
				frmZmenaDatumuOdDo frmZmenaDatumuOdDo2 = new frmZmenaDatumuOdDo(varianta.VratZnackaNazevAktStavby(), ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_sk_real_od"], ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_sk_real_do"], true);
				frmZmenaDatumuOdDo2.ShowDialog();
				ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_sk_real_od"] = frmZmenaDatumuOdDo2.Vrat_Od;
				ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_sk_real_do"] = frmZmenaDatumuOdDo2.Vrat_Do;
				varianta.UpdateDatumDoplnUdajeVELNEVIO((int)ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["kod"], "termin_sk_real_od", ((DateTime)frmZmenaDatumuOdDo2.Vrat_Od).Year + "-" + ((DateTime)frmZmenaDatumuOdDo2.Vrat_Od).Month + "-" + ((DateTime)frmZmenaDatumuOdDo2.Vrat_Od).Day + " 00:00:00");
				varianta.UpdateDatumDoplnUdajeVELNEVIO((int)ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["kod"], "termin_sk_real_do", ((DateTime)frmZmenaDatumuOdDo2.Vrat_Do).Year + "-" + ((DateTime)frmZmenaDatumuOdDo2.Vrat_Do).Month + "-" + ((DateTime)frmZmenaDatumuOdDo2.Vrat_Do).Day + " 00:00:00");
			}
			// A present start date becomes the lowest date the end picker allows, and its panel
			// turns grey. A missing start resets that bound and paints panel12 red as an empty
			// required field.
			if (ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_real_od"] is DateTime)
			{
				dtpTerminRealOd.Value = (DateTime)ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_real_od"];
				dtpTerminRealDo.MinDate = (DateTime)ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_real_od"];
				panel12.BackColor = Color.FromArgb(204, 204, 204);
			}
			else
			{
				dtpTerminRealDo.MinDate = DateTimePicker.MinimumDateTime;
				panel12.BackColor = Color.FromArgb(255, 100, 100);
			}
			// This mirrors the start date. The end date caps the start picker's MaxDate, and
			// panel13 turns red when the end date is missing.
			if (ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_real_do"] is DateTime)
			{
				dtpTerminRealDo.Value = (DateTime)ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_real_do"];
				dtpTerminRealOd.MaxDate = (DateTime)ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_real_do"];
				panel13.BackColor = Color.FromArgb(204, 204, 204);
			}
			else
			{
				dtpTerminRealOd.MaxDate = DateTimePicker.MaximumDateTime;
				panel13.BackColor = Color.FromArgb(255, 100, 100);
			}
			// This pair sets only the cross bounds. Unlike the dates above, no panel colour marks
			// a missing value.
			if (ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_sk_real_od"] is DateTime)
			{
				dtpZahajeniReal.Value = (DateTime)ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_sk_real_od"];
				dtpDokonceniReal.MinDate = (DateTime)ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_sk_real_od"];
			}
			else
			{
				dtpDokonceniReal.MinDate = DateTimePicker.MinimumDateTime;
			}
			if (ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_sk_real_do"] is DateTime)
			{
				dtpDokonceniReal.Value = (DateTime)ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_sk_real_do"];
				dtpZahajeniReal.MaxDate = (DateTime)ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["termin_sk_real_do"];
			}
			else
			{
				dtpZahajeniReal.MaxDate = DateTimePicker.MaximumDateTime;
			}
			if (ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["datum_zruseni_akce"] is DateTime)
			{
				dtpZrusitAkci.Value = (DateTime)ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["datum_zruseni_akce"];
			}
			else
			{
				dtpZrusitAkci.Value = DateTime.Today;
				dtpZrusitAkci.Value = DBNull.Value;
			}
			chbZrusitAkci.Enabled = true;
			// chbZrusitAkci.Checked is assigned only further down, so the visibility set here
			// follows the checkbox state from before this load.
			DDPDuvodZruseni.Visible = (dtpZrusitAkci.Visible = chbZrusitAkci.Checked);
			BindControl(DDPDuvodZruseni.txtBox, "Text", ds, "r_zakazky_dopln_udaje.duvod_zruseni_akce");
			BindControl(c1PredpokladanaVyseNakladu.box, "Value", ds, "r_zakazky_dopln_udaje.predpoklad_vyse_nakladu");
			BindControl(c1PredpokladVyseNakladuDPH.box, "Value", ds, "r_zakazky_dopln_udaje.predpoklad_vyse_nakladu_dph");
			BindControl(c1TbSkutecneFinancovani.box, "Value", ds, "r_zakazky_dopln_udaje.schvalena_hodnota_VELNEVIO");
			cbKodPodAkce.DataSource = ds.Tables["kod_podakce"];
			cbKodPodAkce.DisplayMember = "popis";
			// SelectedIndex is taken straight from the stored number. The stored value therefore
			// acts as a row position in kod_podakce: a stored 2 selects the third row.
			if (ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["kod_podakce"] != DBNull.Value)
			{
				panel10.BackColor = Color.FromArgb(204, 204, 204);
				cbKodPodAkce.SelectedIndex = (int)ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["kod_podakce"];
			}
			else
			{
				panel10.BackColor = Color.FromArgb(255, 100, 100);
				cbKodPodAkce.SelectedIndex = -1;
			}
			cbTypPodAkce.DataSource = ds.Tables["typ_podakce"];
			cbTypPodAkce.DisplayMember = "popis";
			if (ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["typ_podakce"] != DBNull.Value)
			{
				panel9.BackColor = Color.FromArgb(204, 204, 204);
				cbTypPodAkce.SelectedIndex = (int)ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["typ_podakce"];
			}
			else
			{
				panel9.BackColor = Color.FromArgb(255, 100, 100);
				cbTypPodAkce.SelectedIndex = -1;
			}
			// The selection is kept in puvodniHodnodaCbTypPodAkce, which holds -1 when no type is
			// stored.
			puvodniHodnodaCbTypPodAkce = cbTypPodAkce.SelectedIndex;
			// KodX receives the int when k_isprofond holds one, and otherwise the raw cell value,
			// such as DBNull. puvodniHodnotaIspofond uses -1 for the non-int case.
			ucAutoLookUpTextBox1.likeTextBox.KodX = ((ds.Tables[13].Rows[0]["k_isprofond"] is int) ? ((int)ds.Tables[13].Rows[0]["k_isprofond"]) : ds.Tables[13].Rows[0]["k_isprofond"]);
			if (ds.Tables[13].Rows[0]["k_isprofond"] is int)
			{
				puvodniHodnotaIspofond = (int)ds.Tables[13].Rows[0]["k_isprofond"];
			}
			else
			{
				puvodniHodnotaIspofond = -1;
			}
			BindControl(tbStrucnyPopis.txtBox, "Text", ds, "r_zakazky_dopln_udaje.strucny_popis");
			BindControl(tbCisloJednaci.txtBox, "Text", ds, "r_zakazky_dopln_udaje.cislo_jednaci");
			// The row-count test always passes here because of the early return. The int check
			// alone decides the branch.
			if (ds.Tables["r_zakazky_dopln_udaje"].Rows.Count > 0 && ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["typ_zpusob_ukonceni"] is int)
			{
				comboBox1.SelectedIndex = (int)ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["typ_zpusob_ukonceni"];
				// Index 0 is the only ending type that makes cislo jednaci a required field.
				if (comboBox1.SelectedIndex == 0)
				{
					tbCisloJednaci.PovinnePole = true;
				}
				else
				{
					tbCisloJednaci.PovinnePole = false;
				}
				// A filled ending type resets panel2 to the system control colour rather than the
				// grey used for the other panels.
				panel2.BackColor = SystemColors.Control;
			}
			else
			{
				comboBox1.SelectedIndex = -1;
				panel2.BackColor = Color.FromArgb(255, 100, 100);
			}
			// The raw cell goes to the picker, so DBNull leaves it empty. The border then turns
			// red for an empty value and grey for a set one.
			dtpZeDne.Value = ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["ukonceni_ze_dne"];
			if (ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["ukonceni_ze_dne"] == DBNull.Value || ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["ukonceni_ze_dne"] == null)
			{
				dtpZeDne.BorderColor = Color.FromArgb(255, 100, 100);
			}
			else
			{
				dtpZeDne.BorderColor = Color.FromArgb(204, 204, 204);
			}
			BindControl(tbSVysledkem.txtBox, "Text", ds, "r_zakazky_dopln_udaje.s_vysledkem");
			BindControl(tbProjektoveParam.txtBox, "Text", ds, "r_zakazky_dopln_udaje.projektovane_parametry");
			BindControl(tbSkutecnost.txtBox, "Text", ds, "r_zakazky_dopln_udaje.skutecnost");
			BindControl(ddpMimoradneSdeleni.txtBox, "Text", ds, "r_zakazky_dopln_udaje.mimoradne_sdeleni");
			BindControl(c1VlastniZdroje.box, "Value", ds, "r_zakazky_dopln_udaje.vlastni_zdroje");
			// The warranty-end picker is enabled only while its value is set, then disabled again,
			// so it only displays the value from r_zakazky.
			dtpKonecZaruky.Enabled = true;
			if (ds.Tables["r_zakazky"].Rows.Count > 0 && ds.Tables["r_zakazky"].Rows[0]["konec_zaruky"] is DateTime)
			{
				dtpKonecZaruky.Value = (DateTime)ds.Tables["r_zakazky"].Rows[0]["konec_zaruky"];
			}
			else
			{
				dtpKonecZaruky.Value = DBNull.Value;
			}
			dtpKonecZaruky.Enabled = false;
			// The cancel checkbox appears only when more than one version row exists. Showing it
			// makes panel1 20 pixels taller (253 against 233).
			if (ds.Tables["r_zakazky_dopln_udaje"].Rows.Count > 1)
			{
				chbZrusitAkci.Visible = true;
				chbZrusitAkci.Checked = (ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["akce_vyrazena"] is bool && (bool)ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["akce_vyrazena"]);
				panel1.Size = new Size(1200, 253);
			}
			else
			{
				chbZrusitAkci.Visible = false;
				chbZrusitAkci.Checked = false;
				panel1.Size = new Size(1200, 233);
			}
			// Editing is locked when r_zakazky has a check date on or after the first row's
			// version date and verzePodakceAktivni is false. For example, a check made after the
			// version date locks the tab. A missing date on either side leaves it editable.
			if (ds.Tables["r_zakazky"].Rows.Count > 0 && ds.Tables["r_zakazky"].Rows[0]["kontrola_datum"] is DateTime && ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["verze_datum"] is DateTime && (DateTime)ds.Tables["r_zakazky"].Rows[0]["kontrola_datum"] >= (DateTime)ds.Tables["r_zakazky_dopln_udaje"].Rows[0]["verze_datum"] && !verzePodakceAktivni)
			{
				EnableAllComponents(enable: false, tabPage7);
				dtpTerminRealOd.Enabled = false;
				dtpTerminRealDo.Enabled = false;
				dtpZahajeniReal.Enabled = false;
				dtpDokonceniReal.Enabled = false;
				chbZrusitAkci.Enabled = false;
				// The whole tab is disabled first, and then only panelVerze is enabled again, so
				// the version can still be switched while locked.
				EnableAllComponents(enable: true, panelVerze);
				panelVerze.Visible = panelVerzeIsVisible();
				if (!comboVerzeNeprenacitat)
				{
					// Field<DateTime> and Field<int> need a value in every row, so a row with a
					// null verze_datum or kod makes this throw. Both lists come from the same
					// rows, so their counts match.
					List<DateTime> list = ds.Tables["r_zakazky_dopln_udaje"].Rows.OfType<DataRow>().Select((DataRow dr) => dr.Field<DateTime>("verze_datum")).ToList();
					List<int> list2 = ds.Tables["r_zakazky_dopln_udaje"].Rows.OfType<DataRow>().Select((DataRow dr) => dr.Field<int>("kod")).ToList();
					List<Verze> list3 = new List<Verze>();
					if (list.Count == list2.Count)
					{
						for (int i = 0; i < list.Count; i++)
						{
							Verze item = default(Verze);
							item.Kod = list2[i];
							// Entries are labelled with DateTime.ToString(), so the text follows
							// the current culture.
							item.VerzeDatum = list[i].ToString();
							list3.Add(item);
						}
					}
					cmbVerze.DataSource = list3;
					cmbVerze.DisplayMember = "VerzeDatum";
					cmbVerze.ValueMember = "Kod";
				}
				// The chained assignment sets every listed control to false in one statement.
				comboTypVR.Enabled = (asPanelOsloveniDodavatele.Enabled = (dtpUkonceniVRPredpoklad.Enabled = (dtpUkonceniVRSkutecne.Enabled = (dtpZrusitAkci.Enabled = (c1FGRMS_SmluvniVztahy.AllowEditing = (button1.Enabled = (button4.Enabled = (buttonNew.Enabled = (buttonNewSmluvniVztahy.Enabled = false)))))))));
				DDPPoznamka.txtBox.ReadOnly = (DDPNeprovedeno.txtBox.ReadOnly = (DDPDodatecnaPrace.txtBox.ReadOnly = (DDPZpusobOstatni.txtBox.ReadOnly = true)));
				// In the locked state every profit-grid column except zdroj becomes read-only.
				// zdroj keeps its current setting.
				for (int j = 0; j < c1FGRMS_Vyzisk.Cols.Count; j++)
				{
					if (j != c1FGRMS_Vyzisk.Cols["zdroj"].Index)
					{
						c1FGRMS_Vyzisk.Cols[j].AllowEditing = false;
					}
				}
				ucVelnevioInvoices1.EnableAll(enable: false);
				// nelzeEditovat records the locked state for the rest of the control.
				nelzeEditovat = true;
			}
			else
			{
				EnableAllComponents(enable: true, tabPage7);
				panelVerze.Visible = panelVerzeIsVisible();
				dtpTerminRealOd.Enabled = (dtpTerminRealDo.Enabled = (dtpZahajeniReal.Enabled = (dtpDokonceniReal.Enabled = (chbZrusitAkci.Enabled = true))));
				if (!comboVerzeNeprenacitat)
				{
					// With a single row the combo gets one "Aktuální podverze" entry whose Kod is
					// -1, not the row's own kod.
					if (ds.Tables["r_zakazky_dopln_udaje"].Rows.Count == 1)
					{
						List<Verze> list4 = new List<Verze>();
						Verze item2 = default(Verze);
						item2.Kod = -1;
						item2.VerzeDatum = "Aktuální podverze";
						list4.Add(item2);
						cmbVerze.DataSource = list4;
						cmbVerze.DisplayMember = "VerzeDatum";
						cmbVerze.ValueMember = "Kod";
					}
					else
					{
						List<DateTime> list5 = ds.Tables["r_zakazky_dopln_udaje"].Rows.OfType<DataRow>().Select((DataRow dr) => dr.Field<DateTime>("verze_datum")).ToList();
						List<int> list6 = ds.Tables["r_zakazky_dopln_udaje"].Rows.OfType<DataRow>().Select((DataRow dr) => dr.Field<int>("kod")).ToList();
						List<Verze> list7 = new List<Verze>();
						if (list5.Count == list6.Count)
						{
							for (int k = 0; k < list5.Count; k++)
							{
								Verze item3 = default(Verze);
								item3.Kod = list6[k];
								// Row 0 is treated as the current version throughout this method,
								// so it gets the current label, and later rows show their version
								// date.
								if (k == 0)
								{
									item3.VerzeDatum = "Aktuální podverze";
								}
								else
								{
									item3.VerzeDatum = list5[k].ToString();
								}
								list7.Add(item3);
							}
						}
						cmbVerze.DataSource = list7;
						cmbVerze.DisplayMember = "VerzeDatum";
						cmbVerze.ValueMember = "Kod";
					}
				}
				comboTypVR.Enabled = (asPanelOsloveniDodavatele.Enabled = (dtpUkonceniVRPredpoklad.Enabled = (dtpUkonceniVRSkutecne.Enabled = (dtpZrusitAkci.Enabled = (c1FGRMS_SmluvniVztahy.AllowEditing = (button1.Enabled = (button4.Enabled = (buttonNew.Enabled = (buttonNewSmluvniVztahy.Enabled = true)))))))));
				// The combo position indexes combo_typ_vr directly, so both must be in the same
				// order. A hodnota of 6 disables both VR end-date pickers even in the editable
				// state.
				if (comboTypVR.SelectedIndex > -1 && Convert.ToInt32(ds.Tables["combo_typ_vr"].Rows[comboTypVR.SelectedIndex]["hodnota"]) == 6)
				{
					dtpUkonceniVRPredpoklad.Enabled = (dtpUkonceniVRSkutecne.Enabled = false);
				}
				DDPPoznamka.txtBox.ReadOnly = (DDPNeprovedeno.txtBox.ReadOnly = (DDPDodatecnaPrace.txtBox.ReadOnly = (DDPZpusobOstatni.txtBox.ReadOnly = false)));
				for (int l = 0; l < c1FGRMS_Vyzisk.Cols.Count; l++)
				{
					// zdroj, castka_velnevio and znacka are never made editable here. The code only
					// sets AllowEditing to true, so these three columns keep whatever setting they
					// already had.
					if (l != c1FGRMS_Vyzisk.Cols["zdroj"].Index && l != c1FGRMS_Vyzisk.Cols["castka_velnevio"].Index && l != c1FGRMS_Vyzisk.Cols["znacka"].Index)
					{
						c1FGRMS_Vyzisk.Cols[l].AllowEditing = true;
					}
				}
				ucVelnevioInvoices1.EnableAll(enable: true);
				nelzeEditovat = false;
			}
			// kontrola_stav 1 or 2 disables the sub-action code combo in either branch. This
			// method only disables it and never sets Enabled back to true.
			if (ds.Tables["r_zakazky"].Rows[0]["kontrola_stav"] is int && ((int)ds.Tables["r_zakazky"].Rows[0]["kontrola_stav"] == 1 || (int)ds.Tables["r_zakazky"].Rows[0]["kontrola_stav"] == 2))
			{
				cbKodPodAkce.Enabled = false;
			}
			// Both exits leave the price boxes read-only before clearing the loading flag.
			cBoxAktCena.ReadOnly = (cBoxCenaSDPH.ReadOnly = (cBoxDPH.ReadOnly = true));
			nacitani = false;
		}

		/// <summary>
		/// Returns true only when r_zakazky has a check date and every dopln_udaje row has a kod.
		/// Also, no row may have a version date later than the check date, unless
		/// verzePodakceAktivni is true, which skips the date test. An empty row set yields true
		/// once a check date exists.
		/// </summary>
		private bool panelVerzeIsVisible()
		{
			if (ds.Tables["r_zakazky"].Rows.Count > 0 && ds.Tables["r_zakazky"].Rows[0]["kontrola_datum"] is DateTime)
			{
				foreach (DataRow row in ds.Tables["r_zakazky_dopln_udaje"].Rows)
				{
					// One row without a kod hides the panel, whatever the other rows hold.
					if (row["kod"] == DBNull.Value || row["kod"] == null)
					{
						return false;
					}
					if (row["verze_datum"] is DateTime && (DateTime)ds.Tables["r_zakazky"].Rows[0]["kontrola_datum"] < (DateTime)row["verze_datum"] && !verzePodakceAktivni)
					{
						return false;
					}
				}
				return true;
			}
			return false;
		}
	}
}
