/*
 * Builds the assignment tables for an import form: investors, suppliers and organisational units
 * from the imported data set `ds` are matched against the local catalogues (`c_partneri`,
 * `c_utvary`), and the matches are shown in grids on tab pages. TabulkyPrirazeni fills the
 * DataSets and binds the grids, and it removes each tab that ends up with nothing to show. The
 * CellButtonClick handlers let the user replace a match by picking a record in a catalogue dialog,
 * writing the choice back into the same rows. The assignment DataSets are form fields, so whatever
 * reads the user's choices later sees these tables.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeClient.SdileneCtrls;
using System.Text;
using AspeClient.modulCiselniky;
using C1.Win.C1FlexGrid;
using AspeSdilene.Enums;
using AspeSdilene;

namespace AspeClient.modulRealizace.Controls.Export
{
	public partial class ImportZP8 : AspeBaseForm
	{
		#region metody
		
		private void TabulkyPrirazeni()
		{
			// The tab set is rebuilt from scratch on every call, so a page removed by an earlier
			// call comes back before the checks below decide again whether it stays.
			tabControl1.TabPages.Clear();
			tabControl1.TabPages.Add(tabPage1);
			tabControl1.TabPages.Add(tabPage2);
			tabControl1.TabPages.Add(tabPage3);
		    if ((typSdruzeni > 0) && (KodDodavatele < 1))
		    {
		        tabControl1.TabPages.Add(tabPage6);
		    }
			// Columns ending in 1 hold the partner as it appears in the imported data; columns
			// ending in 2 hold the matched local catalogue partner. The novy flag marks a row for
			// which no catalogue partner was found.
			dsPrirazeniPartneri = new DataSet();
			DataTable tabObjednavka = new DataTable("partneri");
			tabObjednavka.Columns.Add("kod1", typeof(int));
			tabObjednavka.Columns.Add("znacka1", typeof(string));
			tabObjednavka.Columns.Add("nazev1", typeof(string));
			tabObjednavka.Columns.Add("ico1", typeof(string));
			tabObjednavka.Columns.Add("kod2", typeof(int));
			tabObjednavka.Columns.Add("znacka2", typeof(string));
			tabObjednavka.Columns.Add("nazev2", typeof(string));
			tabObjednavka.Columns.Add("ico2", typeof(string));
			tabObjednavka.Columns.Add("kont_osoba", typeof(string));
			tabObjednavka.Columns.Add("pl_dph2", typeof(bool));
			tabObjednavka.Columns.Add("adresa_banky", typeof(string));
			tabObjednavka.Columns.Add("novy", typeof(bool));
			dsPrirazeniPartneri.Tables.Add(tabObjednavka);
			// The whole partner catalogue is loaded once, and every investor and supplier match
			// below filters this in-memory copy with Select.
			dsPartneri = _hlavni.varianta.ProvedPrikazVracejiciData("select * from c_partneri");
            // The supplier DataSet is only rebuilt under this condition. Otherwise the field keeps
            // whatever it held before, which is why the supplier tab check later tests it for
            // null.
            if ((typSdruzeni != 1) || (KodDodavatele > 0))
            {
                dsPrirazeniDodavatele = new DataSet();
                DataTable tabDodavatele = new DataTable("dodavatele");
                tabDodavatele.Columns.Add("kod1", typeof(int));
                tabDodavatele.Columns.Add("znacka1", typeof(string));
                tabDodavatele.Columns.Add("nazev1", typeof(string));
                tabDodavatele.Columns.Add("ico1", typeof(string));
                tabDodavatele.Columns.Add("kod2", typeof(int));
                tabDodavatele.Columns.Add("znacka2", typeof(string));
                tabDodavatele.Columns.Add("nazev2", typeof(string));
                tabDodavatele.Columns.Add("ico2", typeof(string));
                tabDodavatele.Columns.Add("kont_osoba", typeof(string));
                tabDodavatele.Columns.Add("pl_dph2", typeof(bool));
                tabDodavatele.Columns.Add("adresa_banky", typeof(string));
                tabDodavatele.Columns.Add("novy", typeof(bool));
                dsPrirazeniDodavatele.Tables.Add(tabDodavatele);
            }
            // Unit assignment rows keep the imported unit key and tag (kod1, znacka1) and its
            // level (uroven) next to the matched catalogue unit (kod2, znacka2).
            dsPrirazeniUtvary = new DataSet();
			DataTable tabUtvary = new DataTable("utvary");
			tabUtvary.Columns.Add("kod1", typeof(int));
			tabUtvary.Columns.Add("znacka1", typeof(string));
			tabUtvary.Columns.Add("uroven", typeof(int));
			tabUtvary.Columns.Add("kod2", typeof(int));
			tabUtvary.Columns.Add("adresa_banky", typeof(string));
			tabUtvary.Columns.Add("znacka2", typeof(string));
			dsPrirazeniUtvary.Tables.Add(tabUtvary);
			DataSet dsU = _hlavni.varianta.ProvedPrikazVracejiciData("select * from c_utvary");
			// Only rows with a k_provadi value reference a unit, in both the protocol table and
			// the valorisation protocol table; units referenced nowhere are not offered for
			// assignment.
			DataRow[] vs = ds.Tables["z_zjist_prot"].Select("k_provadi is not null");
			DataRow[] vsv = ds.Tables["z_valor_zjist_prot"].Select("k_provadi is not null");
			// tabPage3 was added a few lines above, so the page is dropped exactly when neither
			// table references any unit.
			if (vs.Length == 0 && vsv.Length == 0 && tabControl1.TabPages.Contains(tabPage3))
			{
				tabControl1.TabPages.Remove(tabPage3);
			}
			else
			{
				foreach(DataRow drz in vs)
				{
					// The kod1 lookup keeps one row per unit, so a unit referenced by many
					// protocol rows is assigned only once.
					if (dsPrirazeniUtvary.Tables["utvary"].Select("kod1=" + drz["k_provadi"]).Length == 0)
					{
						DataRow dr = dsPrirazeniUtvary.Tables["utvary"].NewRow();
						dr["kod1"] = drz["k_provadi"];
						dr["znacka1"] = drz["ID_provadi"];
						// The imported unit must exist in `ds.Tables["utvary"]`; if it does not,
						// indexing the empty Select result throws.
						DataRow drPU = ds.Tables["utvary"].Select("kod = " + drz["k_provadi"])[0];
						dr["uroven"] = drPU["k_uroven"];
						// A catalogue unit is a candidate only if both its tag and its level equal
						// the imported unit's.
						DataRow[] drsU = dsU.Tables[0].Select("znacka ='" + dr["znacka1"] + "' and k_uroven = " + dr["uroven"]);
						bool vhodnaUroven = true;
						// Exactly one candidate is required, and
						// SpolecneFunkceImportFaZP.PredchudciMajiProtejsek then gets the final
						// say, given the imported unit row, the imported unit table and the
						// catalogue table. With zero candidates, or with two units sharing tag and
						// level, no automatic match is made.
						if (drsU.Length == 1)
						{
							vhodnaUroven = SpolecneFunkceImportFaZP.PredchudciMajiProtejsek(drPU, ds.Tables["utvary"], dsU.Tables[0]);
						}
						else
							vhodnaUroven = false;
						// Both branches add the row, so every referenced unit appears in the grid;
						// only a confirmed match has kod2 and znacka2 filled, and the others are
						// left null for the user to pick.
						if (vhodnaUroven)
						{
							dr["kod2"] = drsU[0]["kod"];
							dr["znacka2"] = drsU[0]["znacka"];
							dsPrirazeniUtvary.Tables["utvary"].Rows.Add(dr);
						}
						else
							dsPrirazeniUtvary.Tables["utvary"].Rows.Add(dr);
					}
				}
				// Same matching for the valorisation protocols; units already added from the first
				// loop are skipped by the kod1 check.
				foreach(DataRow drz in vsv)
				{
					if (dsPrirazeniUtvary.Tables["utvary"].Select("kod1=" + drz["k_provadi"]).Length == 0)
					{
						DataRow dr = dsPrirazeniUtvary.Tables["utvary"].NewRow();
						dr["kod1"] = drz["k_provadi"];
						dr["znacka1"] = drz["ID_provadi"];
						DataRow drPU = ds.Tables["utvary"].Select("kod = " + drz["k_provadi"])[0];
						dr["uroven"] = drPU["k_uroven"];
						DataRow[] drsU = dsU.Tables[0].Select("znacka ='" + dr["znacka1"] + "' and k_uroven = " + dr["uroven"]);
						bool vhodnaUroven = true;
						if (drsU.Length == 1)
						{
							vhodnaUroven = SpolecneFunkceImportFaZP.PredchudciMajiProtejsek(drPU, ds.Tables["utvary"], dsU.Tables[0]);
						}
						else
							vhodnaUroven = false;
						if (vhodnaUroven)
						{
							dr["kod2"] = drsU[0]["kod"];
							dr["znacka2"] = drsU[0]["znacka"];
							dsPrirazeniUtvary.Tables["utvary"].Rows.Add(dr);
						}
						else
							dsPrirazeniUtvary.Tables["utvary"].Rows.Add(dr);
					}
				}

				// Automatic matches are copied onto the imported unit rows in `ds`, so that table
				// must have kod2 and znacka2 columns. Rows without a match are not touched here.
				DataRow[] drp = dsPrirazeniUtvary.Tables[0].Select("kod2 is not null");
				foreach (DataRow dr in drp)
				{
					DataRow drU = ds.Tables["utvary"].Select("kod = " + dr["kod1"])[0];
					drU["kod2"] = dr["kod2"];
					drU["znacka2"] = dr["znacka2"];
				}
				// The grid is configured and filled only after the assignment table and the `ds`
				// unit rows are complete.
				KonfGriduUtvary();
				Utvary_Fill();
			}

			// Every item in Investori is looked up in `ds` by its trimmed tag, and the first
			// partner row with that tag is used; a missing tag makes the indexing throw.
			foreach (Object ob in Investori)
			{
				DataRow dr = dsPrirazeniPartneri.Tables["partneri"].NewRow();
				DataRow drInvestora = ds.Tables["partneri"].Select("znacka = '" + ob.ToString().Trim()+ "'")[0];
				dr["znacka1"] = drInvestora["znacka"].ToString().Trim();
				dr["nazev1"] = drInvestora["nazev"].ToString().Trim();
				dr["ico1"] = drInvestora["ico"].ToString().Trim();
				// The row is added before the placeholder check, so the placeholder investor or
				// supervisor stays visible in the grid but is never matched.
				dsPrirazeniPartneri.Tables[0].Rows.Add(dr);
				if(dr["znacka1"].ToString().Trim() == StringResource.GetString("strNevypInv") || dr["znacka1"].ToString().Trim() == StringResource.GetString("strNEvypPartner"))
				{
					continue;
				}
				// Matching runs in stages: by ICO first, then by tag if ICO finds nothing, then by
				// ICO and tag together whenever the current stage finds several rows. Example: ICO
				// finds nothing and the tag finds two rows, so novy is set to false, then the
				// combined filter finds nothing because the ICO alone already did, and novy ends
				// as true.
				DataRow[] drsPartner = dsPartneri.Tables[0].Select(string.Format("ico = '{0}'", dr["ico1"].ToString().Trim()));
				if (drsPartner.Length == 1)
				{
					dr["kod2"] = drsPartner[0]["kod"];
					dr["znacka2"] = drsPartner[0]["znacka"];
					dr["nazev2"] = drsPartner[0]["nazev"];
					dr["ico2"] = drsPartner[0]["ico"];
					dr["pl_dph2"] = drsPartner[0]["pl_dph"];
                    // The contact person is the first row returned for the partner, written as
                    // first name and surname separated by a space. When the partner has no
                    // contact, kont_osoba stays null.
                    DataSet dsKont = _hlavni.varianta.ProvedPrikazVracejiciData("select jmeno, prijmeni from c_kont_osoby where k_partner = " + drsPartner[0]["kod"]);
                    if (dsKont != null && dsKont.Tables.Count > 0 && dsKont.Tables[0].Rows.Count > 0)
                        dr["kont_osoba"] = dsKont.Tables[0].Rows[0]["jmeno"].ToString().Trim() + " " + dsKont.Tables[0].Rows[0]["prijmeni"].ToString().Trim();
					dr["novy"] = false;
				}
				// This stage is reached only when the ICO search found nothing; if ICO found one
				// row, the row is already filled and both later stages are skipped.
				if (drsPartner.Length == 0)
				{
					drsPartner = dsPartneri.Tables[0].Select(string.Format("znacka = '{0}'", dr["znacka1"].ToString().Trim()));
					if (drsPartner.Length == 1)
					{
						dr["kod2"] = drsPartner[0]["kod"];
						dr["znacka2"] = drsPartner[0]["znacka"];
						dr["nazev2"] = drsPartner[0]["nazev"];
						dr["ico2"] = drsPartner[0]["ico"];
						dr["pl_dph2"] = drsPartner[0]["pl_dph"];
                        DataSet dsKont = _hlavni.varianta.ProvedPrikazVracejiciData("select jmeno, prijmeni from c_kont_osoby where k_partner = " + drsPartner[0]["kod"]);
                        if (dsKont != null && dsKont.Tables.Count > 0 && dsKont.Tables[0].Rows.Count > 0)
							dr["kont_osoba"] = dsKont.Tables[0].Rows[0]["jmeno"].ToString().Trim() + " " + dsKont.Tables[0].Rows[0]["prijmeni"].ToString().Trim();
						dr["novy"] = false;
					}
					else if (drsPartner.Length == 0)
					{
						dr["novy"] = true;
					}
					else if (drsPartner.Length > 1)
					{
						// Several tag matches are not resolved here; the combined ICO and tag
						// filter below runs next because drsPartner still holds more than one row.
						dr["novy"] = false; 
					}
				}
				// Reached when either the ICO search or the tag search returned several rows. A
				// single row matching both values wins; several leave the row unmatched but not
				// marked as new.
				if (drsPartner.Length > 1)
				{
					drsPartner = dsPartneri.Tables[0].Select(string.Format("ico = '{0}' and znacka = '{1}'", dr["ico1"].ToString().Trim(), dr["znacka1"].ToString().Trim()));
					if (drsPartner.Length == 1)
					{
						dr["kod2"] = drsPartner[0]["kod"];
						dr["znacka2"] = drsPartner[0]["znacka"];
						dr["nazev2"] = drsPartner[0]["nazev"];
						dr["ico2"] = drsPartner[0]["ico"];
						dr["pl_dph2"] = drsPartner[0]["pl_dph"];
                        DataSet dsKont = _hlavni.varianta.ProvedPrikazVracejiciData("select jmeno, prijmeni from c_kont_osoby where k_partner = " + drsPartner[0]["kod"]);
                        if (dsKont != null && dsKont.Tables.Count > 0 && dsKont.Tables[0].Rows.Count > 0)
							dr["kont_osoba"] = dsKont.Tables[0].Rows[0]["jmeno"].ToString().Trim() + " " + dsKont.Tables[0].Rows[0]["prijmeni"].ToString().Trim();
						dr["novy"] = false;
					}
					else if (drsPartner.Length == 0)
					{
						dr["novy"] = true;
					}
					else if (drsPartner.Length > 1)
					{
						dr["novy"] = false;
					}
				}
			}
            // Suppliers are matched only for a KOMPLET company and when typSdruzeni is not 1; the
            // outer condition only guards the DataSet created above.
            if ((typSdruzeni != 1) || (KodDodavatele > 0))
            {
                if ((RoleFirmy.TypFirmy() == TYP_FIRMY.KOMPLET) && (typSdruzeni != 1))
                {
                    foreach (Object ob in Dodavatele)
                    {
                        DataRow dr = dsPrirazeniDodavatele.Tables[0].NewRow();
                        DataRow drDodavatele = ds.Tables["partneri"].Select("znacka = '" + ob.ToString().Trim() + "'")[0];
                        dr["znacka1"] = drDodavatele["znacka"].ToString().Trim();
                        dr["nazev1"] = drDodavatele["nazev"].ToString().Trim();
                        dr["ico1"] = drDodavatele["ico"].ToString().Trim();
                        // Unlike investors, the excluded supplier tag is checked before the row is
                        // added, so that supplier never appears in the grid.
                        if (dr["znacka1"].ToString() == StringResource.GetString("strNEvypDod"))
                            continue;
                        dsPrirazeniDodavatele.Tables[0].Rows.Add(dr);
                        // Suppliers go through the same ICO, tag, then ICO-and-tag matching as
                        // investors, with the same outcomes for novy and kont_osoba.
                        DataRow[] drsPartner = dsPartneri.Tables[0].Select(string.Format("ico = '{0}'", dr["ico1"].ToString().Trim()));
                        if (drsPartner.Length == 1)
                        {
                            dr["kod2"] = drsPartner[0]["kod"];
                            dr["znacka2"] = drsPartner[0]["znacka"];
                            dr["nazev2"] = drsPartner[0]["nazev"];
                            dr["ico2"] = drsPartner[0]["ico"];
                            dr["pl_dph2"] = drsPartner[0]["pl_dph"];
                            DataSet dsKont = _hlavni.varianta.ProvedPrikazVracejiciData("select jmeno, prijmeni from c_kont_osoby where k_partner = " + drsPartner[0]["kod"]);
                            if (dsKont != null && dsKont.Tables.Count > 0 && dsKont.Tables[0].Rows.Count > 0)
                                dr["kont_osoba"] = dsKont.Tables[0].Rows[0]["jmeno"].ToString().Trim() + " " + dsKont.Tables[0].Rows[0]["prijmeni"].ToString().Trim();
                            dr["novy"] = false;
                        }
                        if (drsPartner.Length == 0)
                        {
                            drsPartner = dsPartneri.Tables[0].Select(string.Format("znacka = '{0}'", dr["znacka1"].ToString().Trim()));
                            if (drsPartner.Length == 1)
                            {
                                dr["kod2"] = drsPartner[0]["kod"];
                                dr["znacka2"] = drsPartner[0]["znacka"];
                                dr["nazev2"] = drsPartner[0]["nazev"];
                                dr["ico2"] = drsPartner[0]["ico"];
                                dr["pl_dph2"] = drsPartner[0]["pl_dph"];
                                DataSet dsKont = _hlavni.varianta.ProvedPrikazVracejiciData("select jmeno, prijmeni from c_kont_osoby where k_partner = " + drsPartner[0]["kod"]);
                                if (dsKont != null && dsKont.Tables.Count > 0 && dsKont.Tables[0].Rows.Count > 0)
                                    dr["kont_osoba"] = dsKont.Tables[0].Rows[0]["jmeno"].ToString().Trim() + " " + dsKont.Tables[0].Rows[0]["prijmeni"].ToString().Trim();
                                dr["novy"] = false;
                            }
                            else if (drsPartner.Length == 0)
                            {
                                dr["novy"] = true;
                            }
                            else if (drsPartner.Length > 1)
                            {
                                dr["novy"] = false;
                            }
                        }
                        if (drsPartner.Length > 1)
                        {
                            drsPartner = dsPartneri.Tables[0].Select(string.Format("ico = '{0}' and znacka = '{1}'", dr["ico1"].ToString().Trim(), dr["znacka1"].ToString().Trim()));
                            if (drsPartner.Length == 1)
                            {
                                dr["kod2"] = drsPartner[0]["kod"];
                                dr["znacka2"] = drsPartner[0]["znacka"];
                                dr["nazev2"] = drsPartner[0]["nazev"];
                                dr["ico2"] = drsPartner[0]["ico"];
                                dr["pl_dph2"] = drsPartner[0]["pl_dph"];
                                DataSet dsKont = _hlavni.varianta.ProvedPrikazVracejiciData("select jmeno, prijmeni from c_kont_osoby where k_partner = " + drsPartner[0]["kod"]);
                                if (dsKont != null && dsKont.Tables.Count > 0 && dsKont.Tables[0].Rows.Count > 0)
                                    dr["kont_osoba"] = dsKont.Tables[0].Rows[0]["jmeno"].ToString().Trim() + " " + dsKont.Tables[0].Rows[0]["prijmeni"].ToString().Trim();
                                dr["novy"] = false;
                            }
                            else if (drsPartner.Length == 0)
                            {
                                dr["novy"] = true;
                            }
                            else if (drsPartner.Length > 1)
                            {
                                dr["novy"] = false;
                            }
                        }
                    }
                }
            }
			// The investor tab is shown only if at least one investor row exists, placeholder rows
			// included.
			if (dsPrirazeniPartneri.Tables[0].Rows.Count == 0 && tabControl1.TabPages.Contains(tabPage1))
			{
				tabControl1.TabPages.Remove(tabPage1);
			}
			else
			{
                // All existing columns are removed before rebinding, so none from a previous call
                // remain next to the columns built from the new table.
                c1FGinvestori.Cols.RemoveRange(0, c1FGinvestori.Cols.Count);
				c1FGinvestori.DataSource = dsPrirazeniPartneri.Tables[0];
				NactiConfiguraciGridu(c1FGinvestori);

                // ConfigSucc is read right after NactiConfiguraciGridu; only when it is false are
                // the default captions and hidden columns applied, so a loaded grid layout is not
                // overridden.
                if (!ConfigSucc)
                {
                    c1FGinvestori.Cols["kod1"].Visible = false;
                    c1FGinvestori.Cols["kod2"].Visible = false;
                    c1FGinvestori.Cols[6].Caption = StringResource.GetString("strVytvorit");
                    c1FGinvestori.Cols["znacka1"].Caption = StringResource.GetString("strPartner");
                    c1FGinvestori.Cols["nazev1"].Caption = StringResource.GetString("strVelkyNazev");
                    c1FGinvestori.Cols["ico1"].Caption = StringResource.GetString("strICO");
                    c1FGinvestori.Cols["ico2"].Caption = StringResource.GetString("strICO");
                    c1FGinvestori.Cols["nazev2"].Caption = StringResource.GetString("strVelkyNazev");
                    c1FGinvestori.Cols["znacka2"].Caption = StringResource.GetString("strNovyPartner");
                    c1FGinvestori.Cols["kont_osoba"].Caption = "Kont.osoba";
                    c1FGinvestori.Cols[6].AllowEditing = false;
                    c1FGinvestori.Cols["pl_dph2"].Visible = false;
                    c1FGinvestori.Cols["adresa_banky"].Visible = false;
                    c1FGinvestori.Cols["novy"].Caption = StringResource.GetString("strNovy1");
                }
				// The ellipsis ComboList gives the ICO cell a button, which raises CellButtonClick
				// and lets the user pick the partner manually.
				c1FGinvestori.Cols["ico2"].ComboList = "...";

			}
            if ((RoleFirmy.TypFirmy() == TYP_FIRMY.KOMPLET) && (typSdruzeni != 1))
            {
                // The supplier tab is dropped when a single supplier is already fixed
                // (KodDodavatele > 0), when no supplier DataSet exists, or when it has no rows.
                if ((KodDodavatele > 0) || (dsPrirazeniDodavatele == null && tabControl1.TabPages.Contains(tabPage2)) || dsPrirazeniDodavatele != null && dsPrirazeniDodavatele.Tables[0].Rows.Count == 0 && tabControl1.TabPages.Contains(tabPage2))
            	{
            		tabControl1.TabPages.Remove(tabPage2);
            	}
            	else
            	{
                    c1FGDodavatele.Cols.RemoveRange(0, c1FGDodavatele.Cols.Count);
            		c1FGDodavatele.DataSource = dsPrirazeniDodavatele.Tables[0];
            		NactiConfiguraciGridu(c1FGDodavatele);

                    if (!ConfigSucc)
                    {
                        c1FGDodavatele.Cols["kod1"].Visible = false;
                        c1FGDodavatele.Cols["kod2"].Visible = false;
                        c1FGDodavatele.Cols[6].Caption = StringResource.GetString("strVytvorit");
                        c1FGDodavatele.Cols["znacka1"].Caption = StringResource.GetString("strPartner");
                        c1FGDodavatele.Cols["nazev1"].Caption = StringResource.GetString("strVelkyNazev");
                        c1FGDodavatele.Cols["ico1"].Caption = StringResource.GetString("strICO");
                        c1FGDodavatele.Cols["ico2"].Caption = StringResource.GetString("strICO");
                        c1FGDodavatele.Cols["nazev2"].Caption = StringResource.GetString("strVelkyNazev");
                        c1FGDodavatele.Cols["znacka2"].Caption = StringResource.GetString("strNovyPartner");
                        c1FGDodavatele.Cols["adresa_banky"].Visible = false;
                        c1FGDodavatele.Cols["kont_osoba"].Caption = "Kont.osoba";
                        c1FGDodavatele.Cols[6].AllowEditing = false;
                        c1FGDodavatele.Cols["pl_dph2"].Visible = false;
                        c1FGDodavatele.Cols["novy"].Caption = StringResource.GetString("strNovy1");
                    }
            		c1FGDodavatele.Cols["ico2"].ComboList = "...";
            	}
            }
            else
            {
                // Without a KOMPLET company, or with typSdruzeni equal to 1, suppliers are not
                // assigned at all.
                tabControl1.TabPages.Remove(tabPage2);
            }

			// The consortium grid binds the shared SpolecneFunkce.dsPrirazeniSdruzeni rather than
			// a table built here, so edits made in the grid land in that shared DataSet.
			// NastavGrid sets the default layout for the given consortium type when no saved
			// layout was loaded.
			if (typSdruzeni != 0 && KodDodavatele<1)
			{
				dsPrirazeniSdruzeni = SpolecneFunkce.dsPrirazeniSdruzeni;
				c1FGSdruzeni.DataSource = dsPrirazeniSdruzeni.Tables[0];
				NactiConfiguraciGridu(c1FGSdruzeni);
			    if (!ConfigSucc)
			    {
			        NastavGrid(typSdruzeni);
			    }
			}
			else
			{
			    if (tabControl1.TabPages.Contains(tabPage6))
				    tabControl1.TabPages.Remove(tabPage6);
			}
		}

		/// <summary>
		/// Lets the user override an investor match by choosing a partner in the partner catalogue
		/// dialog; only the ICO column's button is handled.
		/// </summary>
		private void c1FGinvestori_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			if(c1FGinvestori.Cols[e.Col].Name =="ico2")
			{
				frmCisPartneri cisPartneri = new frmCisPartneri();
				// An existing match preselects that partner in the dialog; a null kod2 opens the
				// dialog without a preselection.
				if (c1FGinvestori[e.Row,"kod2"] is int)
				{
					cisPartneri.pgsCisPartneri1.KodVety = (int)c1FGinvestori[e.Row,"kod2"];
				}
				if (cisPartneri.ShowDialog() == DialogResult.OK)
				{
					c1FGinvestori[e.Row,"kod2"] = cisPartneri.pgsCisPartneri1.KodVety;
					c1FGinvestori[e.Row,"znacka2"] = cisPartneri.pgsCisPartneri1.Veta["znacka"];
					c1FGinvestori[e.Row,"nazev2"] = cisPartneri.pgsCisPartneri1.Veta["nazev"];
					c1FGinvestori[e.Row,"ico2"] = cisPartneri.pgsCisPartneri1.Veta["ico"];
					// A catalogue pl_dph value that is not a bool, such as DBNull, is stored as
					// false.
					c1FGinvestori[e.Row,"pl_dph2"] = cisPartneri.pgsCisPartneri1.Veta["pl_dph"] is bool ? (bool)cisPartneri.pgsCisPartneri1.Veta["pl_dph"] : false;
                    // If the chosen partner has no contact person, the previous kont_osoba value
                    // remains in the row.
                    DataSet dsKont = _hlavni.varianta.ProvedPrikazVracejiciData("select jmeno, prijmeni from c_kont_osoby where k_partner = " + c1FGinvestori[e.Row, "kod2"]);
                    if (dsKont != null && dsKont.Tables.Count > 0 && dsKont.Tables[0].Rows.Count > 0)
                        c1FGinvestori[e.Row, "kont_osoba"] = dsKont.Tables[0].Rows[0]["jmeno"].ToString().Trim() + " " + dsKont.Tables[0].Rows[0]["prijmeni"].ToString().Trim();
					// The novy column is made editable only for the moment of writing it, so that
					// picking a partner clears the new flag while the user still cannot change it
					// directly.
					c1FGinvestori.Cols["novy"].AllowEditing = true;
					c1FGinvestori[e.Row, "novy"] = false;
					c1FGinvestori.Cols["novy"].AllowEditing = false;
				}
			}
		}

		/// <summary>
		/// Lets the user override a unit match; only the button in column 3 opens the unit
		/// catalogue dialog, preselected with the current kod2 when it is an int.
		/// </summary>
		private void c1FlGUtvaru_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			if (e.Col == 3)
			{
				frmCisUtvary cisUtvary = new frmCisUtvary();
				if (c1FlGUtvaru[e.Row,"kod2"] is int)
				{
					cisUtvary.pgsCisUtvary1.KodVety = (int)c1FlGUtvaru[e.Row,"kod2"];
				}
				if (cisUtvary.ShowDialog() == DialogResult.OK)
				{
					c1FlGUtvaru[e.Row,"kod2"] = cisUtvary.pgsCisUtvary1.KodVety;
					c1FlGUtvaru[e.Row,"znacka2"] = cisUtvary.pgsCisUtvary1.Veta["znacka"];
					
					// The unit grid row's kod identifies the assignment row through kod1. The
					// choice is written to both the grid and the assignment table, and an
					// assignment row must exist for that kod or the indexing throws.
					dsPrirazeniUtvary.Tables[0].Select("kod1 = " + c1FlGUtvaru[e.Row, "kod"])[0]["kod2"] = cisUtvary.pgsCisUtvary1.KodVety;
					dsPrirazeniUtvary.Tables[0].Select("kod1 = " + c1FlGUtvaru[e.Row, "kod"])[0]["znacka2"] = cisUtvary.pgsCisUtvary1.Veta["znacka"];
				}
			}
		}
		#endregion
		
		/// <summary>
		/// Keeps ImportSubd equal to the checkbox and saves the state under the key chBSubdodavky
		/// through Konfigurace.ZapisKonfiguraci, so it is written again on every change.
		/// </summary>
		private void chBSubdodavky_CheckedChanged(object sender, System.EventArgs e)
		{
			ImportSubd = chBSubdodavky.Checked;
			object value = chBSubdodavky.Checked;
			Konfigurace.ZapisKonfiguraci("chBSubdodavky", value, true);
		}
	}
}
