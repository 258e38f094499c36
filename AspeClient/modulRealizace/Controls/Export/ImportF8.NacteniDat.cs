/*
 * Lets the user pick an invoice import file, detects whether it needs converting, reads it into a
 * set of invoice, item, sub-delivery, instalment and partner tables, filters the rows and binds
 * them to the preview grids. button1_Click stores the path in NazevSouboru and calls
 * nactiDataProZobrazeni. That method asks JesteJednaKontrola which conversion the file needs, has
 * TransformujSoubor write any converted copy, and streams the XML through the SpolecneFunkce
 * loaders. It then removes rows that may not be imported and sets up the grids. When VELNEVIO is
 * set, KontrolaZnacek renames clashing invoice IDs. The form fields, chiefly transformace,
 * NazevSouboru and the data tables, carry state between these calls, and Hotovo clears a
 * conversion before a new file is loaded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using AspeClient.SdileneCtrls.Expander;
using AspeClient.SdileneCtrls.Buttons;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeSdilene;
using C1.Win.C1FlexGrid;
using System.Xml;
using AspeClient.modulRealizace.Controls.Export;
using System.Drawing.Imaging;
using AspeSdilene.Enums;
using AspeServer.Interface;
using System.Runtime.Remoting;
using System.IO.IsolatedStorage;
using AspeClient.Tools;


namespace AspeClient.modulRealizace.Controls.Export
{
    public partial class ImportF8 : AspeClient.Tools.AspeBaseForm
    {
        /// <summary>
        /// Opens the file dialog and, on OK, loads the chosen file for preview. On cancel the form
        /// closes only if no file is chosen yet (empty lookup text), so the form never stays open
        /// without a file. The loader also calls this with nulls to let the user choose again after
        /// a failed load.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // transformace still holds the conversion of the previous file, so its temporary
                // output is removed before the new file replaces it.
                if (transformace != Transformace.Nic)
                    Hotovo();//Smazeme predchozi transformace

                this.NazevSouboru = openFileDialog1.FileName;
                ucAutoLookSoubor.AspeTextBox.Text = openFileDialog1.FileName;
                this.JinyFormatDatumu = false;
                nactiDataProZobrazeni();
            }
            else if (this.ucAutoLookSoubor.Text == String.Empty)
                this.Close();
        }

        /// <summary>
        /// Returns the conversion the chosen file needs, judged by the first matching element name
        /// compared in upper case: TELDAREL gives Z4_do_XC4, XDC gives X8_do_XC4, and XC4 gives the
        /// default value after its VERZE element is checked. A read error is shown in a message box
        /// and the value found so far is returned. The reader is closed in every case.
        /// </summary>
        private Transformace JesteJednaKontrola()
        {
            Transformace _transformace = Transformace.Nic;
            XmlTextReader reader = null;
            reader = new XmlTextReader(this.NazevSouboru);
            try
            {
                // iterate from the Root Element
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                        switch (reader.LocalName.ToUpper())
                        {
                            // The first TELDAREL, XDC or XC4 element decides the conversion. Scanning
                            // stops as soon as a conversion other than Nic has been chosen.
                            case "TELDAREL":
                                _transformace = Transformace.Z4_do_XC4;
                                break;
                            case "XDC":
                                _transformace = Transformace.X8_do_XC4;
                                break;
                            case "XC4":
                                _transformace = default(Transformace);
                                // Inside an XC4 file, reading goes on to the first VERZE element.
                                // Its trimmed text is passed to kontrolaVerzeImportZPXC4, and a
                                // non-null result is only reported in an information message; the
                                // import goes on.
                                while (reader.Read())
                                {
                                    if (reader.NodeType == XmlNodeType.Element && reader.LocalName.ToUpper() == "VERZE")
                                    {
                                        string vyssi_verze = _hlavni.modulRealizace.kontrolaVerzeImportZPXC4(reader.ReadString().Trim());
                                        if (vyssi_verze != null)
                                        {
                                            MessageBox.Show(String.Format(StringResource.GetString("strImportVyssiVerzeXC4"), vyssi_verze), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        }
                                        break;
                                    }
                                }
                                break;
                        }
                    if (_transformace != Transformace.Nic)
                        break;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            finally
            {
                // reader is created before the try, so it is not null here.
                reader.Close();
            }
            return _transformace;



        }

        /// <summary>
        /// Resets the state for one file, builds empty tables with VytvorTabulkyProZobrazeni, reads
        /// the current variant's settings, applies any conversion and then streams the XML into the
        /// tables. After that it filters rows and binds the grids. Any exception while reading
        /// clears all data and reopens the file dialog. nacitase stays true on every early return,
        /// and only a completed load sets it back to false.
        /// </summary>
        private void nactiDataProZobrazeni()
        {
            nacitase = true;
            akt_Zeme_DPH = -1;
            akt_Zeme = String.Empty;
            BylaZeme = false;
            BylaZapocitatelnost = false;
            dsFaktury = new DataSet();
            dsFaktury = SpolecneFunkce.VytvorTabulkyProZobrazeni(false, true, _hlavni.varianta);
            dsPolozky = dsFaktury.Tables["f_faktury_polozky"];
            dsSub = dsFaktury.Tables["f_faktury_subd"];
            dsRozpisFa = dsFaktury.Tables["f_inv_rozpis"];
            dsRozpisSplatek = dsFaktury.Tables["f_inv_splatky"];
            dtPartneri = dsFaktury.Tables["partneri"];
            dt_akt_Varianta = dsFaktury.Tables["akt_varianta"];
            // All variant settings come from the first row of akt_varianta, so that table must
            // hold at least one row.
            akt_pozastavka = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(dt_akt_Varianta.Rows[0]["typ_pozastavka"]);
            akt_zapocitat = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(dt_akt_Varianta.Rows[0]["cerp_zapocitatelne"]);
            akt_Zeme_DPH = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(dt_akt_Varianta.Rows[0]["k_zeme"]);
            // akt_Zeme is filled only when the variant has a country code above zero. It is used
            // later in the country question asked after reading.
            if (akt_Zeme_DPH > 0) akt_Zeme = dt_akt_Varianta.Rows[0]["akt_zeme"].ToString().Trim();
            typ_valorizace = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(dt_akt_Varianta.Rows[0]["typ_valorizace"]);
            typ_obdobi_valorizace = AspeClient.modulAspe.GlobalObj.VratJakoIntIDBnull(dt_akt_Varianta.Rows[0]["typ_obdobi_valorizace"]);
            Platce_DPH = AspeClient.Tools.RoleFirmy.PlatceDPH();
            // The box is ticked whenever typ_F differs from the default TYP_FIRMY value.
            chBOdpocitatDane.Checked = typ_F != default(TYP_FIRMY);
            TELDAREL_EU_Fondy = Convert.ToBoolean(dt_akt_Varianta.Rows[0]["TELDAREL_EU_Fondy"]);
            dat_uzaverky = Convert.ToDateTime(dt_akt_Varianta.Rows[0]["dat_uzaverky_fa"]).Date;
            uzavirat_cerpani = Convert.ToBoolean(dt_akt_Varianta.Rows[0]["uzavirat_cerpani"]);

            // The conversion is detected again for every load, so a file that needs none clears a
            // conversion left over from an earlier file.
            Transformace _transformace = JesteJednaKontrola();
            if (transformace != _transformace)
            {
                transformace = _transformace;
            }
            // TransformujSoubor writes the converted copy, and the reader then opens it from
            // isolated storage under the same name. A file that needs no conversion is read
            // straight from disk.
            if (transformace != AspeSdilene.Enums.Transformace.Nic)
                TransformujSoubor(this.NazevSouboru);

            if (transformace != AspeSdilene.Enums.Transformace.Nic)
            {
                IsolatedStorageFileStream isoStream = new IsolatedStorageFileStream(this.NazevSouboru, FileMode.Open, TmpFile);
                reader = new XmlTextReader(isoStream);
            }
            else
            {
                reader = new XmlTextReader(this.NazevSouboru);
            }

            dsVsechnyObjekty = this.modulRealizace.VratObjektovuStrukturuVarianty(Varianta_kod_R_Strom);
            // The object structure is set on SpolecneFunkce before any of its loaders are called
            // below.
            SpolecneFunkce._dsVsechnyObjekty = dsVsechnyObjekty;
            int pocet_zaznamu = 0;
            bool export_objektu = false;
            bool kontrolni_komponenta = false;
            string aspe_build = string.Empty;
            string ver_export = string.Empty;
            try
            {
                reader.Read();
                int depth = reader.Depth;
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                        switch (reader.LocalName)
                        {
                            // For these two flags the extra Read moves onto the element's text. A
                            // value of "True" for zjistovaci_protokoly, or "False" for faktury,
                            // stops the load with a message. These returns still run the finally
                            // block, which closes the reader and removes the conversion.
                            case "zjistovaci_protokoly":
                                {
                                    reader.Read();
                                    if (reader.Value == "True")
                                    {
                                        MessageBox.Show(StringResource.GetString("StrNweniImpFa"), StringResource.GetString("strASPE"), MessageBoxButtons.OK);
                                        return;
                                    }
                                    break;
                                }
                            case "faktury":
                                {
                                    reader.Read();
                                    if (reader.Value == "False")
                                    {
                                        MessageBox.Show(StringResource.GetString("StrNweniImpFa"), StringResource.GetString("strASPE"), MessageBoxButtons.OK);
                                        return;
                                    }
                                    break;
                                }
                            // The loaders take the reader and move it through the element
                            // themselves, so continue goes straight on to the next Read. Empty
                            // Stavba and Partneri elements are skipped, so those loaders only get
                            // elements that have content.
                            case "Realizace":
                                if (dsFaktury != null)
                                    dsFaktury = SpolecneFunkce.NactiRealizaci(reader, dsFaktury);
                                continue;
                            case "Stavba":
                                if (!reader.IsEmptyElement)
                                {
                                    dsFaktury = SpolecneFunkce.NactiStavbu(reader, dsFaktury, ImportSeSdruzenymyFA);
                                }
                                continue;
                            case "Partneri":
                                if (!reader.IsEmptyElement)
                                {
                                    dtPartneri = SpolecneFunkce.NactiPartneri(reader, dtPartneri);
                                }
                                continue;
                        }
                }

            }
            catch (Exception)
            {
                // Any exception, including one thrown by a loader, ends up here. The temporary
                // conversion is removed, the tables and the grid are cleared, and button1_Click
                // reopens the dialog; if the user then cancels, the empty lookup text makes the
                // form close.
                MessageBox.Show(StringResource.GetString("strChybnaStrXML"), StringResource.GetString("strASPE"));
                if (transformace != AspeSdilene.Enums.Transformace.Nic)
                    Hotovo();//Smazeme predchozi transformace
                this.ucAutoLookSoubor.AspeTextBox.Text = String.Empty;
                dsFaktury = null;
                dtPartneri = null;
                dsPolozky = null;
                dsRozpisFa = null;
                dsSub = null;
                dsUtvary = null;
                NazevSouboru = String.Empty;
                fg.DataSource = null;
                button1_Click(null, null);
                return;
            }
            finally
            {
                // This runs for the early returns inside the loop as well as after a full read.
                reader.Close();

                if (transformace != AspeSdilene.Enums.Transformace.Nic)
                    Hotovo();//Smazeme predchozi transformace
            }

            // A loader that returned null leaves nothing to show.
            if (dsFaktury == null) { return; }

            // BylaZeme was reset at the start, so only data from this file can set it. The
            // question is asked only when the variant has a country, and answering No cancels and
            // closes the form.
            if (BylaZeme)
            {
                if (akt_Zeme_DPH > 0)
                    if (MessageBox.Show(String.Format(StringResource.GetString("strZemeDPHVImpDAtech"), StringResource.GetString("strNespecif"), akt_Zeme), StringResource.GetString("strASPE"), MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        reader.Close();
                        this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                        this.Close();
                        return;
                    }
            }
            // When SpolecneFunkce._NactiValorizaci is false, rows with valorizacni_f = 1 are
            // removed one at a time. Select returns a fixed array, so the query is run again after
            // each removal until it finds none.
            if(!SpolecneFunkce._NactiValorizaci)
            {
                DataRow[] rows = dsFaktury.Tables["f_faktury"].Select("valorizacni_f=1");
                while (rows.Length > 0)
                 {
                     dsFaktury.Tables[0].Rows.Remove(rows[0]);
                     dsFaktury.AcceptChanges();
                     rows = dsFaktury.Tables[0].Select("valorizacni_f=1");
                 }
            }

            // When the variant closes drawing, invoices issued on or before dat_uzaverky are
            // deleted after a single warning. The date goes into the filter as its default string
            // form. Delete followed by AcceptChanges removes the row outright, so the next Select
            // no longer finds it.
            if (uzavirat_cerpani)
            {
                DataRow[] rows = dsFaktury.Tables["f_faktury"].Select("vystaveni<='" + dat_uzaverky + "'");
                if (rows.Length > 0)
                    MessageBox.Show(StringResource.GetString("strUzavrObd"), StringResource.GetString("strASPE"), MessageBoxButtons.OK);
                while (rows.Length > 0)
                {
                    rows[0].Delete();
                    dsFaktury.AcceptChanges();
                    rows = dsFaktury.Tables["f_faktury"].Select("vystaveni<='" + dat_uzaverky + "'");
                }

            }

            // A joint-invoice import needs at least one invoice with a negative k_fa_sdruzeni, and
            // isnull makes a missing value count as 0, which fails the test. Without such an
            // invoice everything is cleared and the dialog is reopened. Because of the else chain,
            // nothing else runs after this branch.
            if (ImportSeSdruzenymyFA && dsFaktury.Tables["f_faktury"].Select("isnull(k_fa_sdruzeni,0)<0").Length == 0)
            {
                MessageBox.Show("Vybraný soubor neobsahuje společné FA od vedoucího sdružení", StringResource.GetString("strASPE"));
                this.ucAutoLookSoubor.AspeTextBox.Text = String.Empty;
                dsFaktury = null;
                dtPartneri = null;
                dsPolozky = null;
                dsRozpisFa = null;
                dsSub = null;
                dsUtvary = null;
                fg.DataSource = null;
                fg_polozky.DataSource = null;
                fg_sub.DataSource = null;
                FGrozpisInv.DataSource = null;
                NazevSouboru = String.Empty;
                button1_Click(null, null);
            }
            else if (dsFaktury.Tables["f_faktury"].Rows.Count == 0)
            {
                MessageBox.Show(StringResource.GetString("strSouborNeobs"), StringResource.GetString("strASPE"));
                this.ucAutoLookSoubor.AspeTextBox.Text = String.Empty;
                dsFaktury = null;
                dtPartneri = null;
                dsPolozky = null;
                dsRozpisFa = null;
                dsSub = null;
                dsUtvary = null;
                fg.DataSource = null;
                fg_polozky.DataSource = null;
                fg_sub.DataSource = null;
                FGrozpisInv.DataSource = null;
                NazevSouboru = String.Empty;
                button1_Click(null, null);
                return;
            }
            else
            {
                // These unit and partner lookups are loaded only when the file has invoices to
                // show.
                dsUtvary = varianta.VratVlastnostiZTabulky("c_utvary", new string[] { "kod", "znacka", "nazev" }, "kod > 0");

                dsVsechnyPartneri = varianta.VratVlastnostiZTabulky("c_partneri", new string[] { "kod", "znacka", "nazev", "ico", "pl_dph" }, "kod>0");
                dsVsechnyPartneriBU = varianta.VratVlastnostiZTabulky("c_partneri_bu", new string[] { "kod", "znacka", "nazev" }, "kod>0");
                if (dsFaktury.Tables["f_faktury"].Rows.Count > 0)
                {
   					if (ImportSeSdruzenymyFA)
                    {
                        // trid is a sort key made of two parts, each padded to 20 characters. A
                        // joint invoice gets only its own kod, while a member invoice gets its
                        // k_fa_sdruzeni followed by its own kod. Example: joint kod -5 gives "-5"
                        // plus 18 spaces, and a member with k_fa_sdruzeni -5 and kod -7 shares
                        // those first 20 characters, then adds "-7" padded. The shorter key sorts
                        // first, so every member follows its joint invoice.
                        foreach (DataRow dr in dsFaktury.Tables["f_faktury"].Rows)
                        {
                           dr["trid"] = (Convert.ToBoolean(dr["fa_sdruzeni"]) 
                                ? dr["kod"].ToString().PadRight(20,' ')
                                : dr["k_fa_sdruzeni"].ToString().PadRight(20, ' '))
                                +
                                (!Convert.ToBoolean(dr["fa_sdruzeni"])
                                ? dr["kod"].ToString().PadRight(20, ' ')
                                : "");
                        }
                    }
                    // With VELNEVIO, a new_znacka column is inserted right after znacka to hold
                    // the replacement ID that KontrolaZnacek fills in. The panel header is set to
                    // match.
                    if (VELNEVIO)
                    {
                        asPanelCisla.HeaderText = "U faktury se stejným ID jako stávající";
                        dsFaktury.Tables["f_faktury"].Columns.Add("new_znacka", typeof(string));
                        dsFaktury.Tables["f_faktury"].Columns["new_znacka"].SetOrdinal(dsFaktury.Tables["f_faktury"].Columns["znacka"].Ordinal + 1);

                    }
                    else
                        asPanelCisla.HeaderText = "U faktur se stejným číslem jako stávající";

                    // Only rows with kod below zero are listed, ordered by trid and then znacka.
                    // Grid sorting is switched off so that this order is kept.
                    dvFA = new DataView(dsFaktury.Tables["f_faktury"], "kod<0", "trid, znacka", DataViewRowState.CurrentRows);
                    this.fg.DataSource = dvFA;

                    fg.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
                    // The first data row is selected, and its kod filters the items and
                    // instalments by k_faktura.
                    fg.Select(1, 2);
                    kod_faktury = Convert.ToInt32(fg[1, "kod"]);


                    DataView dva = new DataView(dsFaktury.Tables["f_faktury_polozky"], "k_faktura = " + kod_faktury.ToString().Trim(), "kod", DataViewRowState.CurrentRows);
                    fg_polozky.DataSource = dva;
                    

                    DataView dv_MS = new DataView(dsFaktury.Tables["f_inv_splatky"], "k_faktura = " + kod_faktury, "", DataViewRowState.CurrentRows);
                    c1FlexGrid1.DataSource = dv_MS;

                    // When there are no items, a filter on kod 0 still binds the sub-delivery grid
                    // to the right table and columns, with no rows. The instalment split below is
                    // handled the same way.
                    if (dva.Count != 0)
                    {
                        fg_polozky.Select(1, 0);
                        kod_polozky = Convert.ToInt32(fg_polozky[1, "kod"]);
                        DataView dva0 = new DataView(dsFaktury.Tables["f_faktury_subd"], "k_faktura_polozka = " + kod_polozky, "", DataViewRowState.CurrentRows);
                        fg_sub.DataSource = dva0;
                    }
                    else
                    {
                        kod_polozky = 0;
                        DataView dva0 = new DataView(dsFaktury.Tables["f_faktury_subd"], "k_faktura_polozka = " + kod_polozky, "", DataViewRowState.CurrentRows);
                        fg_sub.DataSource = dva0;
                    }
                    if (dv_MS.Count != 0)
                    {
                        c1FlexGrid1.Select(1, 0);
                        // kod_polozky is reused here for the selected instalment's kod, so after
                        // this block it holds the instalment key whenever instalments exist.
                        kod_polozky = Convert.ToInt32(c1FlexGrid1[1, "kod"]);
                        DataView dvb = new DataView(dsFaktury.Tables["f_inv_rozpis"], "k_splatka = " + kod_polozky, "", DataViewRowState.CurrentRows);
                        FGrozpisInv.DataSource = dvb;
                    }
                    else
                    {
                        kod_polozky = 0;
                        DataView dvb = new DataView(dsFaktury.Tables["f_inv_rozpis"], "k_splatka = " + kod_polozky, "", DataViewRowState.CurrentRows);
                        FGrozpisInv.DataSource = dvb;
                    }
                    
                }
                // Pairing and grid layout run only after every grid has been bound.
                ParovaniSubdodavekAInvestorskehoRozpisu();
                ParovaniPartneru();
                UpravaGridu();
                hlaseni = "";
                if(VELNEVIO)
                    KontrolaZnacek(true);
                if (TELDAREL)
                {
                    DataSet dsKontrolaID = varianta.KontrolaID_TELDAREL(dsFaktury.Tables["f_faktury"]);
                    if (dsKontrolaID != null && dsKontrolaID.Tables.Count > 0 && dsKontrolaID.Tables[0].Rows.Count > 0)
                    {
                        // The result's first table is keyed by ID, so Rows.Find can look up each
                        // grid row's ID.
                        dsKontrolaID.Tables[0].PrimaryKey = new DataColumn[] { dsKontrolaID.Tables[0].Columns["ID"] };
                        // When TELDAREL is set, invoices whose ID already exists are greyed out and
                        // deselected. UserData 1 marks them, and their IDs are collected in
                        // hlaseni.
                        foreach (Row row in fg.Rows)
                        {
                            // Row 0 is the grid's header row.
                            if (row.Index == 0)
                                continue;

                            DataRow dr = dsKontrolaID.Tables[0].Rows.Find(fg[row.Index, "ID"]);
                            if (dr != null)
                            {
                                if (hlaseni == String.Empty)
                                {
                                    hlaseni = fg[row.Index, "ID"].ToString().Trim();
                                }
                                else
                                {
                                    hlaseni = hlaseni + ", " + fg[row.Index, "ID"].ToString().Trim();
                                }
                                fg.Rows[row.Index].StyleNew.ForeColor = System.Drawing.Color.Gray;
                                fg.Rows[row.Index].StyleNew.BackColor = System.Drawing.Color.LightYellow;
                                row.UserData = 1;
                                fg[row.Index, "vyber"] = false;

                            }
                        }
                    }

                }
                // Only a completed load gets this far.
                nacitase = false;
            }
        }

        /// <summary>
        /// Makes sure each selected imported invoice has a new_znacka that no other dsZnacky row
        /// shares. On the first load it fetches the existing IDs from KontrolaZnacky_ImportFA, adds
        /// every imported invoice by kod and znacka, and copies znacka into new_znacka. Each
        /// selected invoice (vyber true) with a clash then gets _2, _3 and so on until its ID is
        /// unique. Returns false and lists every replacement in a message when any ID changed, and
        /// true otherwise.
        /// </summary>
        private bool KontrolaZnacek(bool PrvniNacteni)
        {
            string message=string.Empty;
            if (PrvniNacteni)
            {
                fg.Cols["new_znacka"].Caption = "nové ID faktury";
                dsZnacky = varianta.KontrolaZnacky_ImportFA();
                foreach (DataRow dr in dsFaktury.Tables["f_faktury"].Rows)
                {
                    DataRow new_row = dsZnacky.Tables[0].NewRow();
                    new_row["kod"] = dr["kod"];
                    new_row["znacka"] = dr["znacka"];
                    dsZnacky.Tables[0].Rows.Add(new_row);
                    dr["new_znacka"] = dr["znacka"];

                }
            }
            foreach (DataRow drFA in dsFaktury.Tables["f_faktury"].Rows)
            {
                if (drFA["vyber"] is bool && Convert.ToBoolean(drFA["vyber"]))
                {
                    // The invoice's own row is excluded by kod. With radioButton2 checked, only
                    // rows with kod below zero count as clashes. Quotes are doubled so the ID
                    // stays a valid filter literal.
                    DataRow[] rows = dsZnacky.Tables[0].Select("znacka = '" + drFA["new_znacka"].ToString().Replace("'", "''") + "' and  kod<>" + drFA["kod"] + (radioButton2.Checked ? " and kod<0" : ""));
                    if (rows.Length > 0)
                    {
                        // The suffix is always added to ori_znacka, so "A" becomes "A_2" and then
                        // "A_3", never "A_2_3". Example: two imported "A" invoices. The first
                        // clashes with the second and becomes "A_2"; the second then finds no
                        // other "A" and keeps its ID.
                        int index=2;
                        string ori_znacka = drFA["new_znacka"].ToString();
                        while (rows.Length>0)
                        {
                            drFA["new_znacka"] = ori_znacka+"_"+index;
                            // The invoice's own dsZnacky row is updated so that later invoices see
                            // its new ID. Indexing [0] relies on that row having been added by an
                            // earlier KontrolaZnacek(true) call.
                            dsZnacky.Tables[0].Select("kod =" + drFA["kod"])[0]["znacka"] = drFA["new_znacka"];
                            rows = dsZnacky.Tables[0].Select("znacka = '" + drFA["new_znacka"].ToString().Replace("'", "''") + "' and  kod<>" + drFA["kod"] + (radioButton2.Checked ? " and kod<0" : ""));
                            index++;
                        }
                        if (message == string.Empty)
                        {
                            message = "Původní ID faktury: " + drFA["znacka"].ToString().Trim() + " nové ID faktury: " + drFA["new_znacka"].ToString().Trim();
                        }
                        else
                        {
                            message = message + "\nPůvodní ID faktury: " + drFA["znacka"].ToString().Trim() + " nové ID faktury: " + drFA["new_znacka"].ToString().Trim();
                        }
                    }
                }
            }
            if (message != string.Empty)
            {
                MessageBox.Show("Na stavbě se nachází faktura se stejným ID jako v importu.\nID importované faktury bylo systémově nahrazeno:\n" + message, "Aspe", MessageBoxButtons.OK);
                return false;
            }
            return true;
        }
    }
}
