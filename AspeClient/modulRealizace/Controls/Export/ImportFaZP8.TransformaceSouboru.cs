/*
 * Prepares an imported invoice file, lets the user choose which invoices to import, and rewrites
 * the loaded invoice dataset before it is saved. TransformujSoubor reads the chosen file and wraps
 * plain XML into a ZIP if needed. It then hands the bytes to the server-side importer and unpacks
 * the returned XML into a timestamped isolated-storage file that the NazevSouboru field then
 * points to. Hotovo deletes that file again, both when transformation fails and when the form
 * closes. The grid buttons and the date interval set the vyber flag on rows of fg. NahradHodnoty
 * then drops unselected invoices, assigns the variant, copies remapped keys into the real key
 * columns and strips the helper columns from dsFaktury.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.IO.IsolatedStorage;
using C1.Win.C1FlexGrid;
using AspeSdilene.Enums;
using AspeServer.Interface;
using AspeClient.Tools;
using AspeClient.modulAspe;
using AspeClient.modulCiselniky;
using AspeClient.SdileneCtrls.DoubleCalendar;
using AspeClient.SdileneCtrls.TabControls;
using AspeClient.SdileneCtrls.TextBoxs;
using ICSharpCode.SharpZipLib.Zip;
using Aldemex.Dms.Shared.Enums;

namespace AspeClient.modulRealizace.Controls.Export
{
    public partial class ImportFaZP8 : AspeBaseForm
    {
        /// <summary>
        /// Nahradi ID faktur, polozek faktury a variant
        /// </summary>
        private void NahradHodnoty()
        {
            DataSet dsTmpFakt = dsFaktury.Clone();
            // Invoice codes to drop are only collected here and deleted after the loop over dvFA
            // has finished.
            ArrayList ExceptFakt = new ArrayList();
            ArrayList ExceptZP = new ArrayList();

            for (int i = 0; i < dvFA.Count; i++)
            {
                DataRowView Faktura = dvFA[i];

                // In joint mode a joint invoice (fa_sdruzeni true) carries its child invoices with
                // it: children whose k_fa_sdruzeni equals the parent's kod get the same variant,
                // or are dropped together with the parent.
                if (ImportSeSdruzenymyZP)
                {
                    // Here a vyber that is DBNull or not a bool counts as unselected, so the
                    // invoice lands in ExceptFakt.
                    if (Faktura["vyber"] is bool && Convert.ToBoolean(Faktura["vyber"]) == true)
                    {
                        Faktura["k_varianta"] = varianta.KodVety;
                        if (Convert.ToBoolean(Faktura["fa_sdruzeni"]))
                        {
                            // The filter is built by concatenation, so a parent with kod 15 gives
                            // the filter "k_fa_sdruzeni =15".
                            DataRow[] Childs = dsFaktury.Tables["f_faktury"].Select("k_fa_sdruzeni =" + Faktura["kod"]);
                            foreach (DataRow Ch in Childs)
                            {
                                Ch["vyber"] = true;
                                Ch["k_varianta"] = varianta.KodVety;
                            }
                        }
                    }
                    else
                    {
                        ExceptFakt.Add(Faktura["kod"]);
                        if (Convert.ToBoolean(Faktura["fa_sdruzeni"]))
                        {
                            DataRow[] Childs = dsFaktury.Tables["f_faktury"].Select("k_fa_sdruzeni =" + Faktura["kod"]);
                            foreach (DataRow Ch in Childs)
                            {
                                ExceptFakt.Add(Ch["kod"]);
                            }
                        }
                    }
                }
                else
                {
                    if (Convert.ToBoolean(Faktura["vyber"]) == true)
                    {
                        Faktura["k_varianta"] = varianta.KodVety;
                    }
                    else
                    {
                        ExceptFakt.Add(Faktura["kod"]);
                    }
                }

                // This block does not read the current invoice. It copies each parent protocol's
                // (typ_zp 2) vyber onto the child protocols whose k_zp_sdruzeni equals the
                // parent's kod, and the outcome is the same on every pass.
                if (ImportSeSdruzenymyZP)
                {
                    foreach (DataRow dr in dsFaktury.Tables["z_zjist_prot"].Rows)
                    {
                        if (Convert.ToInt32(dr["typ_zp"]) == 2)  //mateřský ZP
                        {
                            DataRow[] Childs = dsFaktury.Tables["z_zjist_prot"].Select("k_zp_sdruzeni =" + dr["kod"]);
                            foreach (DataRow ChZP in Childs)
                            {
                                ChZP["vyber"] = dr["vyber"];
                            }
                        }
                    }
                }

            }

            // Select is repeated until no row with that kod is left, so duplicate rows sharing a
            // kod are all removed. AcceptChanges runs on the whole dataset, so it also commits the
            // k_varianta and vyber edits made above, leaving no row marked Modified or Deleted.
            for (int i = 0; i < ExceptFakt.Count; i++)
            {
                DataRow[] Factures = dsFaktury.Tables["f_faktury"].Select("kod=" + ExceptFakt[i]);
                while (Factures.Length != 0)
                {
                    Factures[0].Delete();
                    dsFaktury.AcceptChanges();
                    Factures = dsFaktury.Tables["f_faktury"].Select("kod=" + ExceptFakt[i]);
                }
            }

            // Each row of dsPrirazeniUtvary maps an old k_provadi (kod1) to a new one (kod2) in
            // both protocol tables; with kod1 7 and kod2 42, every k_provadi 7 becomes 42.
            // Mappings are applied in table order, so if a later row maps 42 to 50, those rows end
            // up as 50.
            foreach (DataRow dr in dsPrirazeniUtvary.Tables[0].Rows)
            {
                string venic = "k_provadi =" + dr["kod1"].ToString().Trim();
                DataRow[] dd = dsFaktury.Tables["z_zjist_prot"].Select(venic);
                foreach (DataRow d in dd)
                {
                    d["k_provadi"] = dr["kod2"];
                }

                dd = dsFaktury.Tables["z_valor_zjist_prot"].Select(venic);
                foreach (DataRow d in dd)
                {
                    d["k_provadi"] = dr["kod2"];
                }

            }

            // The prepared replacement keys are copied into the real key columns: k_etapa from
            // k_etapa2 here and in z_objekty_valor and f_faktury_polozky, and k_polozka from
            // k_polozky2 in z_polozky.
            foreach (DataRow dr in dsFaktury.Tables["z_zjist_prot"].Rows)
            {
                dr["k_etapa"] = dr["k_etapa2"];
            }

            foreach (DataRow dr in dsFaktury.Tables["z_polozky"].Rows)
            {
                dr["k_polozka"] = dr["k_polozky2"];
            }

            foreach (DataRow dr in dsFaktury.Tables["z_objekty_valor"].Rows)
            {
                dr["k_etapa"] = dr["k_etapa2"];
            }

            foreach (DataRow dr in dsFaktury.Tables["f_faktury_polozky"].Rows)
            {
                dr["k_etapa"] = dr["k_etapa2"];
            }

            // All four grids are unbound before the columns they may show are removed from the
            // tables.
            fg.DataSource = null;
            fg_polozky.DataSource = null;
            fg_sub.DataSource = null;
            FGrozpisInv.DataSource = null;

            // Columns.Remove throws ArgumentException when a column is absent, so this method runs
            // only once per loaded dataset. Afterwards f_faktury has no vyber column, and the
            // selection code in this class no longer works on it.
            dsFaktury.Tables["f_faktury"].Columns.Remove("vyber");
            dsFaktury.Tables["f_faktury"].Columns.Remove("investor");
            dsFaktury.Tables["f_faktury"].Columns.Remove("investor_ico");
            dsFaktury.Tables["f_faktury"].Columns.Remove("investor_nahrada");
            dsFaktury.Tables["f_faktury"].Columns.Remove("dodavatel");
            dsFaktury.Tables["f_faktury"].Columns.Remove("dodavatel_ico");
            dsFaktury.Tables["f_faktury"].Columns.Remove("dodavatel_nahrada");
            dsFaktury.Tables["f_faktury"].Columns.Remove("id_ucet_obj2");
            dsFaktury.Tables["f_faktury"].Columns.Remove("dod_pl");
            dsFaktury.Tables["f_faktury"].Columns.Remove("inv_pl");
            dsFaktury.Tables["f_faktury"].Columns.Remove("id_ucet_obj2_nahrada");
            dsFaktury.Tables["f_faktury"].Columns.Remove("id_partner_vlastnik_cd");
            dsFaktury.Tables["f_faktury"].Columns.Remove("id_partner_vlastnik_cd_ico");
            dsFaktury.Tables["f_faktury"].Columns.Remove("id_partner_vlastnik_cd_nahrada");
            dsFaktury.Tables["f_faktury_polozky"].Columns.Remove("id_objekt");
            dsFaktury.Tables["f_faktury_polozky"].Columns.Remove("id_objekt_nahrada");
            dsFaktury.Tables["f_faktury_polozky"].Columns.Remove("id_psr");
            dsFaktury.Tables["f_faktury_polozky"].Columns.Remove("id_psr_nahrada");
            dsFaktury.Tables["f_faktury_subd"].Columns.Remove("id_dodavatel");
            dsFaktury.Tables["f_faktury_subd"].Columns.Remove("id_dodavatel_ico");
            dsFaktury.Tables["f_faktury_subd"].Columns.Remove("id_dodavatel_nahrada");
            dsFaktury.Tables["f_faktury_subd"].Columns.Remove("id_pkv");
            dsFaktury.Tables["f_faktury_subd"].Columns.Remove("id_pkv_nahrada");
            dsFaktury.Tables["f_faktury_subd"].Columns.Remove("int_ext");
            // k_etapa2 is dropped only from f_faktury_polozky; z_zjist_prot and z_objekty_valor
            // keep their copy, and z_polozky keeps k_polozky2.
            dsFaktury.Tables["f_faktury_polozky"].Columns.Remove("k_etapa2");

            // z_zjist_prot also loses ID_provadi_nahrada and id_ing_st_nahrada, which the
            // z_valor_zjist_prot block below leaves in place.
            dsFaktury.Tables["z_zjist_prot"].Columns.Remove("ID_investor");
            dsFaktury.Tables["z_zjist_prot"].Columns.Remove("ID_dodavatel");
            dsFaktury.Tables["z_zjist_prot"].Columns.Remove("id_ing_st");
            dsFaktury.Tables["z_zjist_prot"].Columns.Remove("ID_provadi");

            dsFaktury.Tables["z_zjist_prot"].Columns.Remove("ID_provadi_nahrada");
            dsFaktury.Tables["z_zjist_prot"].Columns.Remove("ID_dodavatel_nahrada");
            dsFaktury.Tables["z_zjist_prot"].Columns.Remove("dodavatel_ico");
            dsFaktury.Tables["z_zjist_prot"].Columns.Remove("ID_investor_nahrada");
            dsFaktury.Tables["z_zjist_prot"].Columns.Remove("investor_ico");
            dsFaktury.Tables["z_zjist_prot"].Columns.Remove("id_ing_st_nahrada");

            dsFaktury.Tables["z_valor_zjist_prot"].Columns.Remove("ID_investor");
            dsFaktury.Tables["z_valor_zjist_prot"].Columns.Remove("ID_dodavatel");
            dsFaktury.Tables["z_valor_zjist_prot"].Columns.Remove("id_ing_st");
            dsFaktury.Tables["z_valor_zjist_prot"].Columns.Remove("ID_provadi");

            dsFaktury.Tables["z_valor_zjist_prot"].Columns.Remove("ID_dodavatel_nahrada");
            dsFaktury.Tables["z_valor_zjist_prot"].Columns.Remove("dodavatel_ico");
            dsFaktury.Tables["z_valor_zjist_prot"].Columns.Remove("ID_investor_nahrada");
            dsFaktury.Tables["z_valor_zjist_prot"].Columns.Remove("investor_ico");

        }

        /// <summary>
        /// Any non-empty text enables the tab control and the invoice grid, whether or not it names
        /// an existing file; empty text disables both.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            if (ucAutoLookSoubor.likeTextBox.Text == String.Empty)
            {
                tabControl1.Enabled = false;
                fg.Enabled = false;


            }
            else
            {
                tabControl1.Enabled = true;
                fg.Enabled = true;
            }
        }
        /// <summary>
        /// Hotovo deletes the isolated-storage temp file if one exists and otherwise does nothing.
        /// </summary>
        private void ImportF8_Closing(object sender, CancelEventArgs e)
        {
            if (ucAutoLookSoubor.likeTextBox.Text != String.Empty && wizardControl1.SelectedIndex == 1)
            {
            }
            else
            {
            }
            if (transformace != Transformace.C4WebServiceTransformace) Hotovo();    // je inicializováno přímo v c4 servisu, kterým se nenačítá soubor
        }
        /// <summary>
        /// Reads the kod of the variant's r_strom node of type 11; Rows[0] throws when the variant
        /// has no such node. typSdruzeni comes from the parent's typ_sdruzeni property and decides
        /// which first wizard page is shown.
        /// </summary>
        private void wizardControl1_Load(object sender, EventArgs e)
        {
            int k_var = _hlavni.kodVarianty;
            Varianta_kod_R_Strom = (int)varianta.ProvedPrikazVracejiciData(
                             "select * from r_strom where k_vety = " + k_var +
                             " and k_typ_uzlu = 11").Tables[0].Rows[0]["kod"];
            typSdruzeni = GlobalObj.VratJakoIntIDBnull(varianta.Parent.VratVlastnosti("typ_sdruzeni").Tables[0].Rows[0]["typ_sdruzeni"]);

            SpolecneFunkce = new SpolecneFunkceImportFaZP();
            SpolecneFunkce.SpolecneFunkceImportFaZPParam(XC4, TELDAREL, XDC);
            SpolecneFunkce._varianta = varianta;

            if ((typ_F == TYP_FIRMY.DODAVATEL) && !(typSdruzeni == 1))
            {
                panel3.Location = new Point(0, 198);
                panel3.Visible = false;
                groupBox3.Visible = true;
                NactiCombo();

                // typSdruzeni 1 is excluded by the outer condition, so only value 2 hides the
                // supplier lookup here.
                if (typSdruzeni == 1 || typSdruzeni == 2)
                {
                    ucAutoLookDodavatel.Visible = false;
                }
                else
                {
                    ucAutoLookDodavatel.Visible = true;
                }

                // The supplier combo and the lookup's select button are usable only while
                // radioButton7 is checked.
                if (radioButton7.Checked == false)
                {
                    comboBox1.Enabled = false;
                    ucAutoLookDodavatel.buttonVyber.Enabled = false;
                }
                else
                {
                    comboBox1.Enabled = true;
                    ucAutoLookDodavatel.buttonVyber.Enabled = true;
                }


                wizardControl1.ShowNextButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
                wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
                wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
            }
            else
            {
                if (typSdruzeni == 1 && (typ_F == TYP_FIRMY.INVESTOR || typ_F == TYP_FIRMY.SPRAVCE))
                {
                    groupBox3.Visible = false;
                    panel3.Location = new Point(0, 0);
                    panel3.Visible = true;
                    // nacitase stays true while rbSeSpolecneFA is set from configuration;
                    // c1FlexGrid1_AfterRowColChange cancels row changes while it is set.
                    nacitase = true;

                    // The setting is stored per variant under "FAAASdruzeniIZP" plus the variant
                    // code, and defaults to true.
                    rbSeSpolecneFA.Checked = Convert.ToBoolean(Konfigurace.VratKonfiguraci("FAAASdruzeniIZP" + varianta.KodVety, true));
                    nacitase = false;

                    wizardControl1.ShowNextButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
                    wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
                    wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
                }
                else
                {
                    comboBox2.Visible = false;
                    label8.Visible = false;
                    // Neither panel applies to this role, so the first wizard page is skipped.
                    wizardControl1.SelectedIndex++;
                }
                wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.No;
                if ((RoleFirmy.TypFirmy() == TYP_FIRMY.DODAVATEL && typSdruzeni == 1) || (RoleFirmy.TypFirmy() != TYP_FIRMY.DODAVATEL && typSdruzeni != 1 && (RoleFirmy.TypFirmy() != TYP_FIRMY.INVESTOR || RoleFirmy.TypFirmy() != TYP_FIRMY.SPRAVCE)))
                    button1_Click(null, null);
            }
        }
        /// <summary>
        /// Fills comboBox1 with "znacka - nazev" for each supplier of the variant, in table order,
        /// so item index i matches row i of dsDodavatele.Tables[0].
        /// </summary>
        private void NactiCombo()
        {
            dsDodavatele = _hlavni.modulRealizace.VratDodavateleStavby(_hlavni.kodVarianty);
            comboBox1.Text = "";

            comboBox1.Items.Clear();
            foreach (DataRow dr in dsDodavatele.Tables[0].Rows)
            {
                comboBox1.Items.Add(dr["znacka"].ToString().Trim() + " - " + dr["nazev"].ToString().Trim());
            }

        }
        /// <summary>
        /// Row 0 is the header. Choosing a data row shows the f_inv_rozpis rows whose k_splatka
        /// equals that row's kod; choosing the header, or any row while loading, cancels the
        /// change.
        /// </summary>
        private void c1FlexGrid1_AfterRowColChange(object sender, RangeEventArgs e)
        {
            if (nacitase == false && e.NewRange.TopRow >= 1)
            {
                int k_splatka = Convert.ToInt32(c1FlexGrid1[e.NewRange.TopRow, "kod"]);
                DataView dv = new DataView(dsFaktury.Tables["f_inv_rozpis"], "k_splatka = " + k_splatka, "", DataViewRowState.CurrentRows);
                FGrozpisInv.DataSource = dv;
                UpravaGridu();
            }
            else e.Cancel = true;
        }

        /// <summary>
        /// Unchecking cbInterval first disables the calendar panel through its CheckedChanged
        /// handler, so the manual selection is not overwritten by the date interval.
        /// </summary>
        private void btnVse_Click(object sender, System.EventArgs e)
        {
            if (cbInterval.Checked)
                cbInterval.Checked = false;

            for (int i = 1; i < fg.Rows.Count; i++)
            {
                // In TELDAREL mode, rows marked with UserData 1 cannot be selected.
                if (TELDAREL && Equals(fg.Rows[i].UserData, 1))
                {
                    continue;
                }

                // An invoice with any item whose k_etapa2 is null is left unselected; with one
                // such item on invoice kod 5, that invoice stays unchecked.
                if (dsFaktury.Tables["f_faktury_polozky"].Select("k_faktura=" + fg[i, "kod"] + " and k_etapa2 is null").Length > 0)
                {
                    continue;
                }

                fg[i, "vyber"] = true;
            }
        }

        /// <summary>
        /// Unlike the other buttons, this clears every row, including rows locked in TELDAREL mode.
        /// </summary>
        private void btnNic_Click(object sender, System.EventArgs e)
        {
            if (cbInterval.Checked)
                cbInterval.Checked = false;

            for (int i = 1; i < fg.Rows.Count; i++)
            {
                fg[i, "vyber"] = false;
            }
        }

        /// <summary>
        /// Locked TELDAREL rows keep their value. Selected rows are always cleared, while
        /// unselected rows are set only if none of their items has a null k_etapa2. A null cell
        /// converts to false and counts as unselected.
        /// </summary>
        private void btnInv_Click(object sender, System.EventArgs e)
        {
            if (cbInterval.Checked)
                cbInterval.Checked = false;

            for (int i = 1; i < fg.Rows.Count; i++)
            {
                if (TELDAREL && Equals(fg.Rows[i].UserData, 1))
                {
                    continue;
                }

                if (Convert.ToBoolean(fg[i, "vyber"]) == false)
                {
                    if (dsFaktury.Tables["f_faktury_polozky"].Select("k_faktura=" + fg[i, "kod"] + " and k_etapa2 is null").Length > 0)
                    {
                        continue;
                    }
                    fg[i, "vyber"] = !Convert.ToBoolean(fg[i, "vyber"]);
                }
                else
                {
                    fg[i, "vyber"] = !Convert.ToBoolean(fg[i, "vyber"]);
                }
            }
        }

        /// <summary>
        /// Returns false after recording strChybaTransfXC4 and deleting any temp file when any step
        /// throws; importA8.Hotovo runs in every case. On success the NazevSouboru field names the
        /// temp file that holds the transformed XML.
        /// </summary>
        private bool TransformujSoubor(string NazevSouboru)
        {
            IImportovacRozpA8 importA8;
            importA8 = GlobalObj.modulAspeI.VratImportovacRozpA8;
            string xml_string = string.Empty;
            byte[] buffer = null;
            bool ict = false;
            try
            {
                FileInfo file = null;
                // FileShare.None keeps other processes from opening the file while it is read.
                using (FileStream fs_xml = new FileStream(NazevSouboru, FileMode.Open, FileAccess.Read, FileShare.None))
                {

                    file = new FileInfo(NazevSouboru);

                    // A file that already starts with a ZIP header is passed on unchanged;
                    // anything else is packed into a one-entry ZIP named tmpXML.xml.
                    if (TestZip(fs_xml))
                    {
                        buffer = new byte[(int)(file.Length)];
                        fs_xml.Seek(0, SeekOrigin.Begin);
                        fs_xml.Read(buffer, 0, buffer.Length);
                        fs_xml.Close();
                        ict = true;
                    }
                    else
                    {
                        using (MemoryStream fs = this.zazipuj(fs_xml, "tmpXML"))
                        {
                            buffer = new byte[(int)(fs.Length)];
                            fs.Seek(0, SeekOrigin.Begin);
                            fs.Read(buffer, 0, buffer.Length);
                            fs_xml.Close();
                            fs.Close();
                            ict = true;
                        }
                    }
                }


                // Every path that reaches this point has set ict and buffer, so the block always
                // runs.
                if (ict == true && buffer != null)
                {
                    importA8 = GlobalObj.modulAspeI.VratImportovacRozpA8;
                    importA8.Init(buffer);
                    // The importer converts the data with TypExportu.Mistni and the current
                    // transformace, then returns the result as zipped XML.
                    importA8.TransformaceDoXML(TypExportu.Mistni, transformace);

                    byte[] Xml_buffer = importA8.VratZipovanyXML();

                    jmenoDocasSouboru = "importF " + DateTime.Now.ToString("yyyy-MM-dd_hh.mm.ss.ffff") + ".xml";
                    TmpFile = System.IO.IsolatedStorage.IsolatedStorageFile.GetUserStoreForDomain();

                    using (FileStream fs = new System.IO.IsolatedStorage.IsolatedStorageFileStream(jmenoDocasSouboru, System.IO.FileMode.Create, TmpFile))
                    {
                        // When the importer returns nothing, the temp file is still created empty
                        // and the form is pointed at it.
                        if (Xml_buffer != null && Xml_buffer.Length != 0)
                        {
                            this.zipDekomprimuj(Xml_buffer, fs);
                        }
                    }
                    // this.NazevSouboru is the form's field, not the parameter of the same name,
                    // which still holds the source path.
                    this.NazevSouboru = jmenoDocasSouboru;
                }
            }
            catch
            {
                ChybyCteni.Add(StringResource.GetString("strChybaTransfXC4"));
                Hotovo();
                return false;
            }
            finally
            {
                importA8.Hotovo();
            }
            return true;
        }
        /// <summary>
        /// Deletes the temp file and clears TmpFile and jmenoDocasSouboru, so a second call finds
        /// TmpFile null and does nothing.
        /// </summary>
        void Hotovo()
        {
            if (TmpFile != null && jmenoDocasSouboru.Length > 0)
            {
                TmpFile.DeleteFile(jmenoDocasSouboru);
                TmpFile = null;
                jmenoDocasSouboru = string.Empty;
            }
        }


        /// <summary>
        /// Copies the whole input, from its start, in 2048-byte chunks into a single entry at
        /// compression level 5. Finish writes the ZIP directory and leaves the MemoryStream open at
        /// its end, so callers must seek to 0 before reading it, as TransformujSoubor does.
        /// </summary>
        MemoryStream zazipuj(Stream ms1, string nazev)
        {
            string jmenoSouboruVZipu = "file1.xml";
            if (nazev != null || nazev != "")
            {
                jmenoSouboruVZipu = nazev + ".xml";
            }
            int sourceBytes;
            const int size = 2048;
            byte[] data = new byte[size];
            ms1.Seek(0, SeekOrigin.Begin);
            MemoryStream ms = new MemoryStream();
            ZipOutputStream zipStream = new ZipOutputStream(ms);
            ZipEntry entry = new ZipEntry(jmenoSouboruVZipu);
            zipStream.PutNextEntry(entry);
            zipStream.SetLevel(5);
            do
            {
                sourceBytes = ms1.Read(data, 0, data.Length);
                if (sourceBytes > 0)
                {
                    zipStream.Write(data, 0, sourceBytes);
                }
                else break;
            } while (true);
            zipStream.Finish();
            return ms;
        }

        /// <summary>
        /// Unpacks an already zipped XML buffer into a new isolated-storage file with the prefix
        /// importZ and points NazevSouboru at it; a null or empty buffer leaves an empty file.
        /// </summary>
        void srXML(byte[] zip_buff)
        {
            jmenoDocasSouboru = "importZ" + DateTime.Now.ToString("yyyy-MM-dd_hh.mm.ss.ffff") + ".xml";
            TmpFile = System.IO.IsolatedStorage.IsolatedStorageFile.GetUserStoreForDomain();

            using (FileStream fs = new System.IO.IsolatedStorage.IsolatedStorageFileStream(jmenoDocasSouboru, System.IO.FileMode.Create, TmpFile))
            {
                if (zip_buff != null && zip_buff.Length != 0)
                {
                    this.zipDekomprimuj(zip_buff, fs);
                    fs.Close();
                    zip_buff = null;
                }
            }
            NazevSouboru = jmenoDocasSouboru;
        }

        /// <summary>
        /// Only the first entry is unpacked: GetNextEntry positions the stream on it, and Read
        /// returns 0 at that entry's end. The output is written at ms2's current position, and ms2
        /// is left open for the caller to close.
        /// </summary>
        void zipDekomprimuj(byte[] buff, FileStream ms2)
        {
            MemoryStream ms1 = new MemoryStream(buff);
            ms1.Seek(0, SeekOrigin.Begin);
            using (ZipInputStream zipStream = new ZipInputStream(ms1))
            {
                int size = 2048;
                byte[] data = new byte[2048];
                ZipEntry entry = zipStream.GetNextEntry();
                while (true)
                {
                    size = zipStream.Read(data, 0, data.Length);
                    if (size > 0)
                    {
                        ms2.Write(data, 0, size);
                    }
                    else break;
                }
            }
        }


        bool TestZip(FileStream fs)
        {
            bool cistop = false;
            byte[] signatura = new byte[5];
            fs.Seek(0, SeekOrigin.Begin);
            // A file shorter than 5 bytes is treated as not zipped.
            if (5 == fs.Read(signatura, 0, 5))

            {

                // A ZIP local file header starts with the bytes 'P', 'K', 3, 4; the fifth byte
                // (version needed) may hold any value.
                if (signatura[0] == 0x50 &&

                  signatura[1] == 0x4B &&

                  signatura[2] == 0x03 &&

                  signatura[3] == 0x04)
                {

                    cistop = true;

                }

            }

            // The stream is rewound so the caller reads or zips the file from its first byte.
            fs.Seek(0, SeekOrigin.Begin);
            return cistop;
        }

        /// <summary>
        /// Compares only year and month, inclusively, and ignores days; a range from month 11 of
        /// one year to month 2 of the next selects rows with months 11, 12, 1 and 2. Every row is
        /// overwritten, and rows without mesic or rok become unselected. Rows locked in TELDAREL
        /// mode and invoices with a null k_etapa2 are not skipped here.
        /// </summary>
        void setSelectionByInterval(DateTime from, DateTime to)
        {
            int from_mesic = from.Month;
            int from_rok = from.Year;
            int to_mesic = to.Month;
            int to_rok = to.Year;
            bool selected;
            int mesic, rok;
            for (int i = 1; i < fg.Rows.Count; i++)
            {
                selected = false;
                if (fg[i, "mesic"] != null && fg[i, "rok"] != null)
                {
                    mesic = Convert.ToInt32(fg[i, "mesic"].ToString());
                    rok = Convert.ToInt32(fg[i, "rok"].ToString());

                    selected =
                    ((rok > from_rok || ((rok == from_rok) && (mesic >= from_mesic))) &&
                    (rok < to_rok || ((rok == to_rok) && (mesic <= to_mesic))));


                }
                fg[i, "vyber"] = selected;
            }
        }

        private void cbInterval_CheckedChanged(object sender, System.EventArgs e)
        {
            // Checking the box applies the interval at once; unchecking it only disables the
            // calendar and keeps the current selection.
            doubleCalendarPanel1.Enabled = cbInterval.Checked;
            if (cbInterval.Checked)
                setSelectionByInterval((DateTime)doubleCalendarPanel1.dateTimeOd.Value, (DateTime)doubleCalendarPanel1.dateTimeDo.Value);
        }

        /// <summary>
        /// The interval is reapplied whenever either date changes while interval selection is on.
        /// </summary>
        private void dtp_ValueChanged(object sender, System.EventArgs e)
        {
            if (cbInterval.Checked)
                setSelectionByInterval((DateTime)doubleCalendarPanel1.dateTimeOd.Value, (DateTime)doubleCalendarPanel1.dateTimeDo.Value);
        }

        private void chBOdpocitatDane_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// prepisDPH is 1 while chBOdpocitatDane is checked and 0 otherwise.
        /// </summary>
        private void chBOdpocitatDane_CheckedChanged_1(object sender, EventArgs e)
        {
            if (chBOdpocitatDane.Checked)
            {
                prepisDPH = 1;
            }
            else
            {
                prepisDPH = 0;
            }
        }
    }
}
