/*
 * Handles partner selection in the grid of approached suppliers, rebuilds grid columns from an XML
 * configuration, and tracks edits in three detail sections. After a partner is picked in a dialog,
 * the click handler checks the partner against the supplier table and writes its code into the
 * table row and its ico, znacka and nazev into the grid. Each section has a register/unregister
 * pair that attaches one shared handler to its controls. That handler sets the section's change
 * flag only while the shared nacitani field is false. The Init methods raise nacitani while
 * binding text boxes to r_zakazky_dopln_udaje, so the values loaded by binding do not mark the
 * section changed.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AspeClient.modulCiselniky;
using AspeClient.modulCiselniky.pgs;
using System.Xml;
using AspeClient.Tools;
using AspeClient.SdileneCtrls.MR;

namespace AspeClient.modulAspe.Komponenty
{
    public partial class ucVELNEVIO : AspeClient.Tools.AspeBaseControl
    {
        /// <summary>
        /// Grid row e.Row maps to table row e.Row - 1, as the final else shows, which implies one
        /// header row. Example with 3 table rows: grid row 2 writes table row 1, grid row 3 (equal
        /// to Count) writes table row 2, and grid row 4 (Count + 1) also writes table row 2.
        /// </summary>
        private void c1FGRMS_OsloveniDodavatele_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            if (e != null)
            {
                // The grid scroll offset is saved here and restored after the cells are written,
                // so filling the row does not leave the view scrolled elsewhere. The early return
                // on a duplicate skips the restore.
                Point scrollPos = c1FGRMS_OsloveniDodavatele.ScrollPosition;
                using (frmCisPartneri _frmCisPartneri = new frmCisPartneri())
                {
                    if (_frmCisPartneri.ShowDialog() == DialogResult.OK)
                    {
                        // Only the first row of the dialog's dataset is read. Its ico must be
                        // non-null, non-DBNull and not blank; otherwise the error at the else
                        // branch is shown and nothing is written.
                        if (_frmCisPartneri.pgsCisPartneri1.VetaDS.Tables[0].Rows[0]["ico"] != null &&
                            _frmCisPartneri.pgsCisPartneri1.VetaDS.Tables[0].Rows[0]["ico"] != DBNull.Value &&
                            _frmCisPartneri.pgsCisPartneri1.VetaDS.Tables[0].Rows[0]["ico"].ToString().Trim() != "")
                        {
                            // kodPartn is assigned before the row-count check, so it keeps the
                            // chosen code even when the table is empty and nothing else happens.
                            kodPartn = _frmCisPartneri.pgsCisPartneri1.KodVety;
                            if (ds.Tables["r_zakazky_oslov_dod"].Rows.Count != 0)
                            {
                                // The duplicate check runs on a copy with the last row removed.
                                // That last row's current partner therefore never counts as a
                                // duplicate, and the live table is left untouched.
                                DataSet dsOslovTest = new DataSet();
                                dsOslovTest.Tables.Add(ds.Tables["r_zakazky_oslov_dod"].Copy());
                                dsOslovTest.Tables["r_zakazky_oslov_dod"].Rows.RemoveAt(dsOslovTest.Tables["r_zakazky_oslov_dod"].Rows.Count - 1);
                                // Rejects the choice when any other row already holds the same
                                // k_dodavatel. The Field<int> read expects that column to hold an
                                // integer in every remaining row.
                                if (dsOslovTest.Tables["r_zakazky_oslov_dod"].AsEnumerable().Where(c => c.Field<int>("k_dodavatel").Equals(kodPartn)).Count() > 0)
                                {
                                    MessageBox.Show("Zvolený dodavatel se již na seznamu oslovených dodavatelů nachází.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }

                                //přidání záznamu při stlačení buttonu na nově přidaném novém šedém řádku
                                if (e.Row == ds.Tables["r_zakazky_oslov_dod"].Rows.Count)
                                {
                                    //nastavení kódu partnera z dialogu tabulky
                                    ds.Tables["r_zakazky_oslov_dod"].Rows[ds.Tables["r_zakazky_oslov_dod"].Rows.Count - 1]["k_dodavatel"] = kodPartn;

                                    // The button column must be directly followed by the znacka
                                    // and nazev columns, because the three values go to e.Col,
                                    // e.Col + 1 and e.Col + 2.
                                    c1FGRMS_OsloveniDodavatele[e.Row, e.Col] = _frmCisPartneri.pgsCisPartneri1.Veta["ico"];
                                    c1FGRMS_OsloveniDodavatele[e.Row, e.Col + 1] = _frmCisPartneri.pgsCisPartneri1.Veta["znacka"];
                                    c1FGRMS_OsloveniDodavatele[e.Row, e.Col + 2] = _frmCisPartneri.pgsCisPartneri1.Veta["nazev"];
                                } 
                                else if (e.Row == ds.Tables["r_zakazky_oslov_dod"].Rows.Count + 1)
                                {
                                    // Poslední šedý řádek gridu
                                    ds.Tables["r_zakazky_oslov_dod"].Rows[ds.Tables["r_zakazky_oslov_dod"].Rows.Count - 1]["k_dodavatel"] = kodPartn;
                                                                        
                                    // This is the same fill as the branch above; here the clicked
                                    // grid row lies one past the last table row.
                                    c1FGRMS_OsloveniDodavatele[e.Row, e.Col] = _frmCisPartneri.pgsCisPartneri1.Veta["ico"];
                                    c1FGRMS_OsloveniDodavatele[e.Row, e.Col + 1] = _frmCisPartneri.pgsCisPartneri1.Veta["znacka"];
                                    c1FGRMS_OsloveniDodavatele[e.Row, e.Col + 2] = _frmCisPartneri.pgsCisPartneri1.Veta["nazev"];
                                }
                                else
                                {
                                    // An existing row is edited in place by writing its partner
                                    // code, and the grid cells are updated to match.
                                    ds.Tables["r_zakazky_oslov_dod"].Rows[e.Row - 1]["k_dodavatel"] = kodPartn;

                                    c1FGRMS_OsloveniDodavatele[e.Row, e.Col] = _frmCisPartneri.pgsCisPartneri1.Veta["ico"];
                                    c1FGRMS_OsloveniDodavatele[e.Row, e.Col + 1] = _frmCisPartneri.pgsCisPartneri1.Veta["znacka"];
                                    c1FGRMS_OsloveniDodavatele[e.Row, e.Col + 2] = _frmCisPartneri.pgsCisPartneri1.Veta["nazev"];
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show("Vybraný dodavatel nemá vyplněné IČO. Upravte záznam v číselníku Partneři.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                        c1FGRMS_OsloveniDodavatele.ScrollPosition = scrollPos;
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Columns are rebuilt only when the configuration yields at least one column; otherwise
        /// the grid is left as it was. Konfiguruju stays true while the method runs.
        /// </summary>
        private void nactiKonfiguraci(C1.Win.C1FlexGrid.C1FlexGrid grid, string konfig)
        {
            object Konfig = null;
            ArrayList sloupce = new ArrayList();
            Konfiguruju = true;
            try
            {
                // Any exception while reading the configuration is treated the same as having no
                // configuration.
                Konfig = Konfigurace.VratKonfiguraci(konfig, true);
            }
            catch (Exception)
            {
                Konfig = null;
            }

            Boolean UzivatelskaKonfigurace = false;

            if (Konfig != null)
            {
                // xmlDocConfig is a shared field and is overwritten on every call.
                xmlDocConfig.LoadXml(Konfig.ToString());
                XmlNodeList gridNodes = xmlDocConfig.DocumentElement.GetElementsByTagName("grid");

                if (gridNodes != null && gridNodes.Count > 0)
                {
                    // Only the first grid element is used, and each of its child elements
                    // describes one column. The attributes name, typ, width, align and AllowEdit
                    // are read without a presence check; index and visible are optional.
                    foreach (XmlElement childNode in gridNodes.Item(0).ChildNodes)
                    {
                        SloupecGridu sloupec = new SloupecGridu();
                        sloupec.id = childNode.Attributes["name"].Value;
                        sloupec.DataType = childNode.Attributes["typ"].Value;
                        sloupec.iSirkaSloupce = Convert.ToInt32(childNode.Attributes["width"].Value);
                        // Enum.Parse here is case-sensitive, so align must match a TextAlignEnum
                        // member name exactly.
                        sloupec.TextAlign = ((C1.Win.C1FlexGrid.TextAlignEnum)Enum.Parse(typeof(C1.Win.C1FlexGrid.TextAlignEnum), (childNode.Attributes["align"].Value)));
                        sloupec.nazev_sloupce = string.Format(XGrid.GetLocalizedColumnCaption(childNode.InnerText));
                        sloupec.edit = childNode.Attributes["AllowEdit"].Value;
                        if (childNode.HasAttribute("index"))
                        {
                            sloupec.index_sloupce = Convert.ToInt32(childNode.Attributes["index"].Value);
                            // Any column that carries an index switches the whole grid to the
                            // reordering pass below.
                            UzivatelskaKonfigurace = true;
                        }
                        if (childNode.HasAttribute("visible"))
                        {
                            sloupec.visible = Convert.ToBoolean(childNode.Attributes["visible"].Value);
                        }
                        sloupce.Add(sloupec);
                    }
                }
            }

            if (sloupce.Count > 0)
            {
                //odeber stare sloupce
                grid.Cols.RemoveRange(0, grid.Cols.Count);
                grid.Clear();

                //pridej nove sloupce
                foreach (SloupecGridu sloupec in sloupce)
                {
                    C1.Win.C1FlexGrid.Column cSloupec = grid.Cols.Add();
                    cSloupec.Name = sloupec.id;
                    cSloupec.Caption = sloupec.nazev_sloupce;
                    cSloupec.TextAlign = sloupec.TextAlign;
                    cSloupec.Width = sloupec.iSirkaSloupce;
                    cSloupec.Visible = sloupec.visible;
                    // typ must be a name that Type.GetType can resolve, for example
                    // System.Decimal; a name it cannot resolve gives a null DataType.
                    cSloupec.DataType = Type.GetType(sloupec.DataType);
                    if (Type.GetType(sloupec.DataType) == typeof(decimal))
                    {
                        // Decimal columns are formatted with the control's FormatZ.
                        cSloupec.Format = FormatZ;
                    }
                    // Only the exact string yes enables editing; any other value, including Yes,
                    // makes the column read-only.
                    if (sloupec.edit == "yes")
                    {
                        cSloupec.AllowEditing = true;
                    }
                    else
                    {
                        cSloupec.AllowEditing = false;
                    }
                    // The parsed column description is kept in UserData so it can be read back
                    // from the column later.
                    cSloupec.UserData = sloupec;
                }
                // Columns are moved one at a time, in configuration order, so a later move can
                // shift a column placed earlier. Example: A, B and C with indexes 2, 0 and 1 start
                // as A B C; moving A to 2 gives B C A, and the moves of B to 0 and C to 1 leave B
                // C A, which matches every index.
                if (UzivatelskaKonfigurace)
                {
                    foreach (SloupecGridu uzivateluvKonf in sloupce)
                    {
                        foreach (C1.Win.C1FlexGrid.Column sloupec in grid.Cols)
                        {
                            if (uzivateluvKonf.id == sloupec.Name)
                            {
                                grid.Cols.Move(sloupec.Index, uzivateluvKonf.index_sloupce);
                                break;
                            }
                        }
                    }
                }
            }
            // This line is reached only if no exception escapes above, for example from LoadXml or
            // from the attribute parsing.
            Konfiguruju = false;
        }

        //Detail vyberoveho rizeni
        private void registrujTextBoxyZadaniStavby()
        {
            // One handler covers the two date pickers, the note box and the type combo. Calling
            // this twice attaches the handler twice, and each unregister call removes only one of
            // them.
            dtpUkonceniVRPredpoklad.box.ValueChanged += new System.EventHandler(box_ValueChanged_Zadani_stavby);
            dtpUkonceniVRSkutecne.box.ValueChanged += new System.EventHandler(box_ValueChanged_Zadani_stavby);
            DDPPoznamka.txtBox.TextChanged += new System.EventHandler(box_ValueChanged_Zadani_stavby);
            comboTypVR.SelectedIndexChanged += new System.EventHandler(box_ValueChanged_Zadani_stavby);
        }

        /// <summary>
        /// Changes made while nacitani is true, such as values pushed in by data binding, are not
        /// counted as user edits.
        /// </summary>
        private void box_ValueChanged_Zadani_stavby(object sender, EventArgs e)
        {
            if (!nacitani)
            {
                tabZadaniStavbyChanged = true;
            }
        }

        private void odregistrujTextBoxyZadaniStavby()
        {
            // The -= calls work with freshly created delegates because delegates with the same
            // target and method compare equal.
            dtpUkonceniVRPredpoklad.box.ValueChanged -= new System.EventHandler(box_ValueChanged_Zadani_stavby);
            dtpUkonceniVRSkutecne.box.ValueChanged -= new System.EventHandler(box_ValueChanged_Zadani_stavby);
            DDPPoznamka.txtBox.TextChanged -= new System.EventHandler(box_ValueChanged_Zadani_stavby);
            comboTypVR.SelectedIndexChanged -= new System.EventHandler(box_ValueChanged_Zadani_stavby);
        }

        //Detail mimorádných sdělení
        private void InitMimoradneSdeleni()
        {
            // Nothing is bound when r_zakazky_dopln_udaje has no rows, so these boxes stay unbound
            // until the next call finds a row.
            if (ds.Tables["r_zakazky_dopln_udaje"].Rows.Count > 0)
            {
                // nacitani is raised so that TextChanged events fired by binding do not set
                // tabMimoradneSdeleniChanged. It is cleared only if the binding calls complete.
                nacitani = true;
                if (BindingContext[ds, "r_zakazky_dopln_udaje"] != null)
                {
                    cm = (CurrencyManager)BindingContext[ds, "r_zakazky_dopln_udaje"];
                }
                // The three text boxes are bound to the first, current row's columns through the
                // shared BindControl helper.
                BindControl(this.DDPDodatecnaPrace.txtBox, "Text", ds, "r_zakazky_dopln_udaje.dodatecne_prace");
                BindControl(this.DDPNeprovedeno.txtBox, "Text", ds, "r_zakazky_dopln_udaje.neprovedene_prace");
                BindControl(this.DDPZpusobOstatni.txtBox, "Text", ds, "r_zakazky_dopln_udaje.mimoradne_sdeleni_ostatni");
                nacitani = false;
            }
        }

        private void registrujTextBoxyMimoradneSdeleni()
        {
            // These registrations should follow InitMimoradneSdeleni, or be guarded by nacitani,
            // so that loaded values are not reported as edits.
            DDPDodatecnaPrace.txtBox.TextChanged += new System.EventHandler(this.txtBox_TextChanged_Mimoradne_sdeleni);
            DDPNeprovedeno.txtBox.TextChanged += new System.EventHandler(this.txtBox_TextChanged_Mimoradne_sdeleni);
            DDPZpusobOstatni.txtBox.TextChanged += new System.EventHandler(this.txtBox_TextChanged_Mimoradne_sdeleni);
        }

        private void odregistrujTextBoxyMimoradneSdeleni()
        {
            DDPDodatecnaPrace.txtBox.TextChanged -= new System.EventHandler(this.txtBox_TextChanged_Mimoradne_sdeleni);
            DDPNeprovedeno.txtBox.TextChanged -= new System.EventHandler(this.txtBox_TextChanged_Mimoradne_sdeleni);
            DDPZpusobOstatni.txtBox.TextChanged -= new System.EventHandler(this.txtBox_TextChanged_Mimoradne_sdeleni);
        }

        /// <summary>
        /// Sets the change flag for the three extraordinary-notice text boxes.
        /// </summary>
        private void txtBox_TextChanged_Mimoradne_sdeleni(object sender, EventArgs e)
        {
            if (!nacitani)
            {
                tabMimoradneSdeleniChanged = true;
            }
        }

        //Detail podakcí
        private void InitDetailyPodAkci()
        {
            // Uses the same pattern as InitMimoradneSdeleni, applied to six fields of the same
            // table row, including IRR and NPV.
            if (ds.Tables["r_zakazky_dopln_udaje"].Rows.Count > 0)
            {
                nacitani = true;
                if (BindingContext[ds, "r_zakazky_dopln_udaje"] != null)
                {
                    cm = (CurrencyManager)BindingContext[ds, "r_zakazky_dopln_udaje"];
                }
                // IRR and NPV are bound through the Text property, so their values appear as text.
                BindControl(this.tbIRR.txtBox, "Text", ds, "r_zakazky_dopln_udaje.IRR");
                BindControl(this.tbNPV.txtBox, "Text", ds, "r_zakazky_dopln_udaje.NPV");
                BindControl(this.DDPopisSoucStavu.txtBox, "Text", ds, "r_zakazky_dopln_udaje.popis_soucas_stav");
                BindControl(this.DDPPozadavky.txtBox, "Text", ds, "r_zakazky_dopln_udaje.pozadavky");
                BindControl(this.DDPZduvodneni.txtBox, "Text", ds, "r_zakazky_dopln_udaje.zduvodneni");
                BindControl(this.DDPHodnoceni.txtBox, "Text", ds, "r_zakazky_dopln_udaje.hodnoceni");

                nacitani = false;
            }
        }

        private void registrujTextBoxyDetailyPodakci()
        {
            // One handler covers all six boxes bound in InitDetailyPodAkci.
            tbIRR.txtBox.TextChanged += new System.EventHandler(this.txtBox_TextChanged_detail_podakci);
            tbNPV.txtBox.TextChanged += new System.EventHandler(this.txtBox_TextChanged_detail_podakci);
            DDPopisSoucStavu.txtBox.TextChanged += new System.EventHandler(this.txtBox_TextChanged_detail_podakci);
            DDPPozadavky.txtBox.TextChanged += new System.EventHandler(this.txtBox_TextChanged_detail_podakci);
            DDPZduvodneni.txtBox.TextChanged += new System.EventHandler(this.txtBox_TextChanged_detail_podakci);
            DDPHodnoceni.txtBox.TextChanged += new System.EventHandler(this.txtBox_TextChanged_detail_podakci);
        }

        private void odregistrujTextBoxyDetailyPodakci()
        {
            tbIRR.txtBox.TextChanged -= new System.EventHandler(this.txtBox_TextChanged_detail_podakci);
            tbNPV.txtBox.TextChanged -= new System.EventHandler(this.txtBox_TextChanged_detail_podakci);
            DDPopisSoucStavu.txtBox.TextChanged -= new System.EventHandler(this.txtBox_TextChanged_detail_podakci);
            DDPPozadavky.txtBox.TextChanged -= new System.EventHandler(this.txtBox_TextChanged_detail_podakci);
            DDPZduvodneni.txtBox.TextChanged -= new System.EventHandler(this.txtBox_TextChanged_detail_podakci);
            DDPHodnoceni.txtBox.TextChanged -= new System.EventHandler(this.txtBox_TextChanged_detail_podakci);
        }

        /// <summary>
        /// Marks the sub-action details section as changed unless binding is in progress.
        /// </summary>
        private void txtBox_TextChanged_detail_podakci(object sender, EventArgs e)
        {
            if (!nacitani)
            {
                tabDetailyPodAkceChanged = true;
            }
        }
    }
}
