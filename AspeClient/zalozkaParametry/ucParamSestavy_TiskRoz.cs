/*
 * Collects the print options for a budget report, turns them into a single-row parameter table and
 * shows a report number that tracks the chosen combination. The constructor finds the variant
 * above the given tree node and reads its properties, and MyInit puts a fresh addenda grid into
 * panel1. The host then calls InitDodatky with the stage list, which fills kodObj and dodatky, and
 * later calls DejParametry, which reads every control at that moment through NaplnTabulku. Check
 * box and radio button handlers keep the options consistent with each other, and most of them end
 * by calling NastavCisloSestavy to rewrite the number label. VratVybrane and OznacVybrane save and
 * restore the grid selection as a pair, and button1 switches the split container between two fixed
 * layouts.
 */
using System;
using System.Collections.Generic;
using Spr=AspeClient.SdileneCtrls;
using System.Text;
using System.Windows.Forms;
using System.Data;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient;
using AspeClient.Tools;
using System.Linq;
using AspeSdilene;
namespace AspeClient.zalozkaParametry
{
    using System.Drawing;

    using AspeClient.ZalozkaVolitelne;
    using AspeClient.SdileneCtrls.Expander;

    using AspeServer.Interface;

    [Modify("JD", "16.11.2004", TypUpravy.Nova, Popis = "pridani moznosti Jazyky a Phare")]
    public class ucParamSestavy_TiskRoz : UserControl, IParametrySestavy, IParametrySestavyNastaveni
    {
        /// <summary>
        /// Addenda grid, created anew in MyInit and docked into panel1. Tick changes, the closed
        /// and checked filters, and the selection read by VratDodatky and VratVybrane all go
        /// through it.
        /// </summary>
        private ucObecnyGridDodatky gridDod;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelNadpisy;
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox textBox2;
        public AspeClient.SdileneCtrls.TextBoxs.AspeTextBox textBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton5;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton4;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton3;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelTisknout;
        public AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton2;
        public AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton1;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelTrideni;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton6;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton7;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton8;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton10;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton9;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelRozpocet;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelDvojJazyk;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton11;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton12;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton13;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox1;
        private System.Windows.Forms.Panel panel1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox2;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelZhotNaKRL;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton14;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton15;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton16;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton17;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelZhotVZahl;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton18;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton19;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton radioButton20;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox5;
        /// <summary>
        /// Tree node given to the constructor. Several methods walk up its Parent chain from here
        /// to reach the variant.
        /// </summary>
        private IPrvek prvek;
        /// <summary>
        /// Stage table last passed to InitDodatky. Null means a variant-level print, and it chooses
        /// both the "varianta" value and the branch taken in VratDodatky.
        /// </summary>
        private DataTable dt;
        /// <summary>
        /// Record codes (KodVety) of the printed stages, or of the variant alone, written to the
        /// "kod" column. For several stages, the index matches the row index in dt.
        /// </summary>
        private int[] kodObj;
        /// <summary>
        /// Addendum codes for each stage, in kodObj order. NactiDodatky fills it for several
        /// stages, and VratDodatky rebuilds it from the grid when there is one stage.
        /// </summary>
        private int[][] dodatky;
        /// <summary>
        /// Selection saved by VratVybrane. Null when there is nothing left to restore.
        /// </summary>
        private int[] vybrane;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBTiskBezNAvPolozek;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelTypSestavy;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ComboBox comboBox1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chbPouzePrekontrolovane;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBZatrideniObj;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBKategDod;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBoxDateTime;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chbPouzeUzavrene;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBCenSoustava;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox6;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox cbAtribut;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBoxCisPart;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBoxMena;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBox4;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBoxPKV;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBoxDodatky;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBoxNaklCena;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox checkBoxVykaz;
        public AspeClient.SdileneCtrls.Expander.AspePanel groupBox1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label cislo_sestavy;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBPoznamkanaPolozce;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton aspeRadioButton1;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBFinancovaniCEF;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chbTiskZN;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBTisknoutPopis;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Copied from the variant property vyssi_agregace. While it is true, the category sort
        /// (radioButton8) cannot be chosen.
        /// </summary>
        private bool VyssiAgregace;

        /// <summary>
        /// Moves the title, contractor, sorting and language panels and two check boxes onto the
        /// optional tab at fixed positions.
        /// </summary>
        public Control GetOptionalTab()
        {
            // The Volitelne instance receives panels and check boxes taken from this control. Its
            // own combo box is given a fixed size first.
            var dov = new Volitelne { comboBox1 = { Size = new System.Drawing.Size(180, 21) } };

            dov.pridejControl(asPanelNadpisy, new System.Drawing.Point(16, 16));
            // comboBox1 and label1 here are reached through dov, so they are the Volitelne
            // control's own members, not this control's fields of the same name.
            dov.comboBox1.Location = new System.Drawing.Point(433, 294);
            dov.label1.Location = new System.Drawing.Point(433, 277);
            dov.pridejControl(asPanelZhotNaKRL, new System.Drawing.Point(228, 254));
            dov.pridejControl(asPanelTrideni, new System.Drawing.Point(433, 17));
            dov.pridejControl(asPanelDvojJazyk, new System.Drawing.Point(433, 159));
            dov.pridejControl(asPanelZhotVZahl, new System.Drawing.Point(16, 254));
            dov.pridejControl(checkBoxMena, new System.Drawing.Point(445, 344));
            dov.pridejControl(checkBoxDateTime, new System.Drawing.Point(445, 324));
            return dov;
        }
        #region - cislo sestavy -
        private void NastavCisloSestavy()
        {
            string strNastaveni = "";
            if (checkBox1.Checked)
            {
                // radioButton9 branches never look at checkBoxDodatky, because aktualniRozpocet
                // clears and disables addenda when radioButton10 is cleared.
                if (radioButton9.Checked)
                {
                    if (!checkBoxVykaz.Checked)
                    {
                        if (radioButton2.Checked)
                            strNastaveni = ".11";
                        else
                            strNastaveni = ".12";
                    }
                    else
                    {
                        if (radioButton2.Checked)
                            strNastaveni = ".13";
                        else
                            strNastaveni = ".14";
                    }
                }
                else
                {
                    // With addenda selected, radioButton2 is not consulted, so only two suffixes
                    // exist here (.19/.20, and .9/.10 below).
                    if (!checkBoxDodatky.Checked)
                    {
                        if (!checkBoxVykaz.Checked)
                        {
                            if (radioButton2.Checked)
                                strNastaveni = ".15";
                            else
                                strNastaveni = ".16";
                        }
                        else
                        {
                            if (radioButton2.Checked)
                                strNastaveni = ".17";
                            else
                                strNastaveni = ".18";
                        }
                    }
                    else
                    {
                        if (!checkBoxVykaz.Checked)
                            strNastaveni = ".19";
                        else
                            strNastaveni = ".20";
                    }
                }
            }
            else if (checkBox2.Checked)
            {
                if (radioButton9.Checked)
                {
                    if (!checkBoxVykaz.Checked)
                    {
                        if (radioButton2.Checked)
                            strNastaveni = ".21";
                        else
                            strNastaveni = ".22";
                    }
                    else
                    {
                        if (radioButton2.Checked)
                            strNastaveni = ".23";
                        else
                            strNastaveni = ".24";
                    }
                }
                else
                {
                    // The Cd branch never looks at checkBoxDodatky, because ticking Cd unchecks
                    // and disables it.
                    if (!checkBoxVykaz.Checked)
                    {
                        if (radioButton2.Checked)
                            strNastaveni = ".25";
                        else
                            strNastaveni = ".26";
                    }
                    else
                    {
                        if (radioButton2.Checked)
                            strNastaveni = ".27";
                        else
                            strNastaveni = ".28";
                    }
                }
            }
            else
            {
                if (radioButton9.Checked)
                {
                    if (!checkBoxVykaz.Checked)
                    {
                        if (radioButton2.Checked)
                            strNastaveni = ".1";
                        else
                            strNastaveni = ".2";
                    }
                    else
                    {
                        if (radioButton2.Checked)
                            strNastaveni = ".3";
                        else
                            strNastaveni = ".4";
                    }
                }
                else
                {
                    if (!checkBoxDodatky.Checked)
                    {
                        if (!checkBoxVykaz.Checked)
                        {
                            if (radioButton2.Checked)
                                strNastaveni = ".5";
                            else
                                strNastaveni = ".6";
                        }
                        else
                        {
                            if (radioButton2.Checked)
                                strNastaveni = ".7";
                            else
                                strNastaveni = ".8";
                        }
                    }
                    else
                    {
                        if (!checkBoxVykaz.Checked)
                            strNastaveni = ".9";
                        else
                            strNastaveni = ".10";
                    }
                }
            }
            // The category suffix overrides anything chosen above, but only for a variant that
            // uses addendum categories. A tick left over from another variant has no effect.
            if (chBKategDod.Checked && KategDod)
            {
                strNastaveni = ".29";//tisk kategorii dodatku
            }

            // The fixed prefix is shared by every combination. Only the suffix varies, from ".1"
            // to ".29".
            cislo_sestavy.Text = "3.6.1" + strNastaveni;
        }
        #endregion
        /// <summary>
        /// Applies the higher-aggregation limit on sorting and refreshes the report number.
        /// </summary>
        public void NastavDefaultTisk()
        {
            // Under higher aggregation, the sort is forced back to radioButton6 whatever was
            // chosen, not only when radioButton8 was the selection.
            if (VyssiAgregace)
            {
                radioButton8.Enabled = false;
                radioButton6.Checked = true;
            }
            NastavCisloSestavy();
        }
        /// <summary>
        /// A single tooltip instance is reused. button1_Click clears it with RemoveAll before
        /// setting the text for the new state.
        /// </summary>
        private ToolTip tp = new ToolTip();
        /// <summary>
        /// Public state for the host, true to match the collapsed right pane set in the
        /// constructor. button1_Click flips it before raising ONZmenaObjektu.
        /// </summary>
        public bool ShowingObjectTree = true;
        /// <summary>
        /// Gate read by splitContainer1_SplitterMoving. button1_Click clears it while it moves the
        /// splitter and sets it again afterwards.
        /// </summary>
        private bool CCC = true;
        /// <summary>
        /// Read from pouzivat_kateg_dod in the constructor. It only decides whether the closed and
        /// checked filter boxes start enabled.
        /// </summary>
        private bool kategoriiPolozek;
        /// <summary>
        /// Read from financovani_cef. It must be true together with cerpat_zapocitatelne for the
        /// CEF box to show and for "CEF" to be true.
        /// </summary>
        private bool financoaniCEF;
        /// <summary>
        /// Read from cerp_zapocitatelne. It shows chbTiskZN and is required for "TiskZapocit" and
        /// "CEF".
        /// </summary>
        private bool cerpat_zapocitatelne;
        /// <summary>
        /// Activity count already incremented by one, written unchanged to the "aktivity" column.
        /// </summary>
        private int pocet_aktivit;
        /// <summary>
        /// prvek must have a Varianta among its ancestors. The upward walk stops only there, and a
        /// missing one ends in a null Parent.
        /// </summary>
        public ucParamSestavy_TiskRoz(IPrvek prvek)
        {
            // Every control used below is created here, so this call has to come before MyInit and
            // before any state is set.
            InitializeComponent();
            this.prvek = prvek;
            // Data access runs only at run time. In the designer no host service is null, so only
            // the empty layout is built.
            if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                MyInit(prvek);
                IPrvek uzel = prvek;
                while (uzel.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Varianta)
                    uzel = uzel.Parent;
                // isnull turns database NULLs into 0. A value that still is not Boolean (e.g.
                // DBNull for vyssi_agregace) reads as false below.
                DataSet tabVlastnosti = ((IVarianta)uzel).VratVlastnosti("vyssi_agregace", "pouzivat_kateg_dod", "isnull(cerp_zapocitatelne, 0) as cerp_zapocitatelne", "isnull(financovani_cef, 0) as financovani_cef", "isnull(pocet_aktivit, 0) as pocet_aktivit");
                // If the query returns nothing or no rows, all five fields keep their defaults of
                // false and 0.
                if (tabVlastnosti != null && tabVlastnosti.Tables.Count > 0 && tabVlastnosti.Tables[0].Rows.Count > 0)
                {
                    VyssiAgregace = tabVlastnosti.Tables[0].Rows[0]["vyssi_agregace"] is Boolean ? Convert.ToBoolean(tabVlastnosti.Tables[0].Rows[0]["vyssi_agregace"]) : false;
                    kategoriiPolozek = tabVlastnosti.Tables[0].Rows[0]["pouzivat_kateg_dod"] is Boolean ? Convert.ToBoolean(tabVlastnosti.Tables[0].Rows[0]["pouzivat_kateg_dod"]) : false;
                    financoaniCEF = tabVlastnosti.Tables[0].Rows[0]["financovani_cef"] is Boolean ? Convert.ToBoolean(tabVlastnosti.Tables[0].Rows[0]["financovani_cef"]) : false;
                    cerpat_zapocitatelne = tabVlastnosti.Tables[0].Rows[0]["cerp_zapocitatelne"] is Boolean ? Convert.ToBoolean(tabVlastnosti.Tables[0].Rows[0]["cerp_zapocitatelne"]) : false;
                    // The stored count is passed on plus one: 3 in the database becomes 4, and a
                    // stored 0 becomes 1. The value 0 here only means the row was missing or the
                    // column was not an Int32.
                    pocet_aktivit = tabVlastnosti.Tables[0].Rows[0]["pocet_aktivit"] is Int32 ? Convert.ToInt32(tabVlastnosti.Tables[0].Rows[0]["pocet_aktivit"]) + 1 : 0;
                }
                // Overrides the layout default, where aspeRadioButton1 is the checked sort. A
                // fresh control therefore sends "Trideni" = "1" unless the user changes it.
                radioButton6.Checked = true;
                // The CEF option shows only when the variant has both the CEF financing flag and
                // the cerp_zapocitatelne flag.
                chBFinancovaniCEF.Visible = financoaniCEF && cerpat_zapocitatelne;
                chbTiskZN.Visible = cerpat_zapocitatelne;
                // Same condition that NaplnTabulku uses for TiskZapocit. Keep the two in step.
                chbTiskZN.Enabled = radioButton9.Checked || (radioButton10.Checked && checkBoxDodatky.Checked);
                // radioButton6 was just checked, so disabling the category sort here needs no
                // selection change.
                if (VyssiAgregace)
                {
                    radioButton8.Enabled = false;
                }
                // Index 0 is preselected so that "zatrideni_obj" gets a valid index as soon as
                // chBZatrideniObj is ticked. The combo's enabled state follows that box.
                comboBox1.SelectedIndex = 0;
                if (chBZatrideniObj.Checked)
                {
                    comboBox1.Enabled = true;
                }
                else
                {
                    comboBox1.Enabled = false;
                }

                new ToolTip();

                // This text matches the collapsed layout set next. button1_Click sets the same
                // text when it returns to that layout.
                tp.SetToolTip(button1, "Strom objektů");
                // Collapses the right pane to the width of the toggle button plus a 14 px margin.
                // button1_Click and splitContainer1_SizeChanged use the same formula.
                this.splitContainer1.SplitterDistance = this.Width - this.button1.Width - 14;

                // Runs after MyInit, so for a variant without addendum categories this overrides
                // the Enabled = true set there.
                chbPouzeUzavrene.Enabled = kategoriiPolozek;
                chbPouzePrekontrolovane.Enabled = kategoriiPolozek;
                // Overhead cost and currency printing exclude each other.
                // checkBoxNaklCena_CheckedChanged keeps this rule later on.
                if (checkBoxNaklCena.Checked)
                {
                    checkBoxMena.Checked = false;
                    checkBoxMena.Enabled = false;
                }
                else
                {
                    checkBoxMena.Enabled = true;
                }
                // Called last, so the label reflects every state set above, including MyInit's
                // defaults.
                NastavCisloSestavy();
            }
        }
        /// <summary>
        /// Returns the node given to the constructor, unchanged.
        /// </summary>
        public AspeServer.Interface.IPrvek VratPrvek { get { return prvek; } }
        /// <summary>
        /// Raised by button1_Click after each layout toggle. The delegate has no arguments, so
        /// handlers read ShowingObjectTree.
        /// </summary>
        public event ZmenaObjektu ONZmenaObjektu;
        /// <summary>
        /// Puts a fresh addenda grid into panel1 and sets the initial enabled and visible state
        /// from the firm type, licence modules and the variant's category flag.
        /// </summary>
        private void MyInit(IPrvek prvek)
        {

            // The title boxes are editable only for custom titles (radioButton5). radioButton3 is
            // checked below, and its handler keeps them disabled.
            this.textBox1.Enabled = false;
            this.textBox2.Enabled = false;
            // Only the constructor calls MyInit, so exactly one grid exists for the life of the
            // control.
            gridDod = new ucObecnyGridDodatky();
            Control grid = gridDod;
            // Designer content is dropped so the grid is the only child of panel1.
            this.panel1.Controls.Clear();
            if (grid != null)
            {
                this.panel1.Controls.Add(grid);
                grid.Location = new System.Drawing.Point(0, 0);
                grid.Dock = DockStyle.Fill;
            }
            gridDod.Enablovani(true);
            // Checking this fires radioButton3_CheckedChanged and then ZmenyPopisu, which fill
            // both title boxes for the language selected at that point (radioButton11 by default).
            this.radioButton3.Checked = true;
            // Currency printing starts ticked. The constructor then applies the rule that it
            // excludes overhead cost.
            this.checkBoxMena.Checked = true;
            // Single-variant firms get no contractor choice. NaplnTabulku then writes fixed values
            // for both contractor fields.
            if (RoleFirmy.TypFirmy() == AspeSdilene.Enums.TYP_FIRMY.JEDNOVARIANTNI)
            {
                this.asPanelZhotNaKRL.Visible = false;
                this.asPanelZhotVZahl.Visible = false;
            }
            else
            {
                this.asPanelZhotNaKRL.Visible = true;
                this.asPanelZhotVZahl.Visible = true;
            }

            #region GARROLIX
            // Under the TORLADOR module, four captions come from alternative resource keys. The
            // check boxes themselves behave the same either way.
            if (SdileneObjekty.ModulASPESpravce.TORLADOR)
            {
                this.checkBoxDodatky.Text = StringResource.GetString("strTiskZmenyST");
                this.chBKategDod.Text = StringResource.GetString("strTiskKategZBV");
                this.chbPouzeUzavrene.Text = StringResource.GetString("strTiskPouzeUzavrenychTorlador");
                this.chbPouzePrekontrolovane.Text = StringResource.GetString("strTiskPouzePrekontrolovanTorlador");
            }
            else
            {
                this.checkBoxDodatky.Text = StringResource.GetString("strTiskDod");
                this.chBKategDod.Text = StringResource.GetString("strTiskKategDod");
                this.chbPouzeUzavrene.Text = StringResource.GetString("strTiskPouzeUzavrenych");
                this.chbPouzePrekontrolovane.Text = StringResource.GetString("strTiskPouzePrekontrolovan");
            }

            // checkBox5 (four decimal places) is shown only under the GARROLIX module.
            // NaplnTabulku applies the same module test before reading it.
            if (SdileneObjekty.ModulASPESpravce.GARROLIX)
            {
                this.checkBox5.Visible = true;
            }
            else
            {
                this.checkBox5.Visible = false;
            }
            #endregion
            // Same rule as checkBox2_CheckedChanged: with Cd ticked, the option for printing
            // without linked items is locked.
            if (this.checkBox2.Checked) this.chBTiskBezNAvPolozek.Enabled = false;
            else this.chBTiskBezNAvPolozek.Enabled = true;

            IPrvek uzel = prvek;
            while (uzel.TypPrvku != AspeSdilene.Enums.TYP_UZLU.Varianta)
                uzel = uzel.Parent;
            // Reads the same property as the constructor's kategoriiPolozek, but one value at a
            // time through VratVlastnost. The result drives all later category checks through
            // KategDod.
            object o = ((IVarianta)uzel).VratVlastnost("pouzivat_kateg_dod");
            KategDod = o is Boolean ? Convert.ToBoolean(o) : false;
            // With categories in use, the category box is offered only while addenda are selected
            // and Phare is off.
            if (KategDod)
            {
                if (checkBoxDodatky.Checked)
                {
                    // With Phare ticked, chBKategDod keeps whatever enabled state it has, since
                    // Phare printing does not offer categories.
                    if (!checkBox1.Checked) chBKategDod.Enabled = true;
                }
                else
                {
                    chBKategDod.Checked = false;
                    chBKategDod.Enabled = false;
                }
            }
            else
            {
                chBKategDod.Checked = false;
                chBKategDod.Visible = false;
                chbPouzeUzavrene.Enabled = true;
                chbPouzePrekontrolovane.Enabled = true;
            }

            // The grid can be used only while addenda printing is ticked.
            // checkBoxDodatky_CheckedChanged and aktualniRozpocet keep this rule later on.
            panel1.Enabled = checkBoxDodatky.Checked;
        }
        /// <summary>
        /// dt lists r_strom codes in column 0. Null means the whole variant, exactly one row means
        /// one stage whose addenda the user picks in the grid, and more rows (or none) load the
        /// addenda without the grid.
        /// </summary>
        public void InitDodatky(DataTable dt)
        {
            // Kept for NaplnTabulku, which sets "varianta" from whether it is null, and for
            // VratDodatky.
            this.dt = dt;
            if (dt != null && dt.Rows.Count == 1)
            {
                // For one stage, dodatky is not filled here. VratDodatky reads the grid's ticks
                // when the parameters are requested.
                kodObj = new int[1];
                // When the selected node is that same stage it is used directly. Otherwise the
                // stage is found through its parent code (k_predch).
                if (prvek.TypPrvku == AspeSdilene.Enums.TYP_UZLU.Etapa
                    && ((IRstrom)((IEtapa)prvek)).KodRStrom == (Int32)dt.Rows[0][0])
                {
                    gridDod.NaplnDodatky(prvek, false);
                    kodObj[0] = ((IRstrom)((IEtapa)prvek)).KodVety;
                }
                else
                {
                    IPrvek pp = prvek;
                    while (!(pp is IVarianta))
                        pp = pp.Parent;
                    IVarianta varianta = (IVarianta)pp;
                    DataRow[] r = varianta.ProvedPrikazVracejiciData("select k_predch from r_strom where kod = " + Convert.ToInt32(dt.Rows[0][0]).ToString()).Tables[0].Select();
                    // If the code is not found, kodObj[0] stays 0 and the grid stays empty.
                    if (r.Length > 0)
                    {
                        // VratEtapu needs both the stage's own code and its parent code (k_predch)
                        // from the query above.
                        IEtapa etapa = varianta.VratEtapu((int)dt.Rows[0][0], (int)r[0][0]);
                        gridDod.NaplnDodatky(etapa, false);
                        kodObj[0] = ((IRstrom)etapa).KodVety;
                    }
                }
            }
            else
            {
                // The grid is emptied for variant-level and multi-stage prints, because in those
                // cases addenda come from NactiDodatky or not at all.
                gridDod.VycistiGrid();
                if (dt != null)
                    NactiDodatky();
                else
                {
                    // Variant-level print: the only code is the variant's own record, matching
                    // "varianta" = 1 in the parameter table.
                    kodObj = new int[1];
                    IPrvek pp = prvek;
                    while (!(pp is IVarianta))
                        pp = pp.Parent;
                    IVarianta varianta = (IVarianta)pp;
                    kodObj[0] = ((IRstrom)varianta).KodVety;
                }
            }
        }
        /// <summary>
        /// For every stage in dt, records its code and the codes of its addenda of type 2. A stage
        /// whose code is not found leaves 0 in kodObj and null in dodatky at that index.
        /// </summary>
        private void NactiDodatky()
        {
            IPrvek pp = prvek;
            while (!(pp is IVarianta))
                pp = pp.Parent;
            IVarianta varianta = (IVarianta)pp;
            // Both arrays are sized to dt's row count, so a table with no rows gives empty arrays,
            // and "kod" and "chci_dodatky" then list nothing.
            kodObj = new int[dt.Rows.Count];
            dodatky = new int[dt.Rows.Count][];
            for (var I = 0; I < dt.Rows.Count; I++)
            {
                // The query returns k_predch and k_vety, but only column 0 (k_predch) is read
                // below.
                DataRow[] r = varianta.ProvedPrikazVracejiciData("select k_predch, k_vety from r_strom where kod = " + Convert.ToInt32(dt.Rows[I][0]).ToString()).Tables[0].Select();
                if (r.Length > 0)
                {
                    IEtapa etapa = varianta.VratEtapu((int)dt.Rows[I][0], (int)r[0][0]);
                    kodObj[I] = ((IRstrom)etapa).KodVety;
                    // The closure filter follows the grid's remembered flags. Both set gives
                    // "typ_dodatku = 2 AND (uzavren = 1 OR (uzavren2 = 1 AND uzavren = 0))". Only
                    // _PametUzavren gives "... AND (uzavren = 1)". Only _PametUzavren2 gives "...
                    // AND uzavren2 = 1 AND uzavren = 0". Neither gives just "typ_dodatku = 2".
                    DataRow[] rr = etapa.VratDodatky().Tables[1].Select("typ_dodatku = 2" + (gridDod._PametUzavren ? " AND (uzavren = 1" + (gridDod._PametUzavren2 ? " OR (uzavren2 = 1 AND uzavren = 0))" : ")") : gridDod._PametUzavren2 ? " AND uzavren2 = 1 AND uzavren = 0" : ""));
                    int[] o = new int[rr.Length];
                    for (var i = 0; i < rr.Length; i++)
                        o[i] = (Int32)rr[i]["kod"];
                    dodatky[I] = o;
                }
            }
        }
        /// <summary>
        /// Null dt yields an empty array. One stage takes the addenda ticked in the grid, and
        /// several stages take the list built by NactiDodatky.
        /// </summary>
        private int[][] VratDodatky()
        {
            if (dt == null) return new int[0][];
            if (dt.Rows.Count == 1)
            {
                // Rebuilt on every call from the grid's own parameter row, so ticks changed in the
                // grid after InitDodatky are picked up.
                dodatky = new int[1][];
                dodatky[0] = (Int32[])gridDod.DejParametry().Rows[0]["chci_dodatky"];
            }
            return dodatky;
        }
        public DataTable DejParametry()
        {
            // A new table is built on every call, so the result reflects the controls at the time
            // of the call, not at construction.
            return NaplnTabulku();
        }
        /// <summary>
        /// Builds the single-row table the report engine reads. Most flags are the strings
        /// "true"/"false", while some are bool or int. Each column's type must stay as declared
        /// here.
        /// </summary>
        private DataTable NaplnTabulku()
        {
            // Column names and types form the contract with the report side. Renaming a column or
            // changing its type changes what the report reads.
            DataTable tabPar = new DataTable("Parametry");
            tabPar.Columns.Add("TisknoutCeny", typeof(string));
            tabPar.Columns.Add("NazevKryciList", typeof(string));
            tabPar.Columns.Add("NazevPolozky", typeof(string));
            tabPar.Columns.Add("Trideni", typeof(string));
            tabPar.Columns.Add("TiskMena", typeof(string));
            tabPar.Columns.Add("TiskPKV", typeof(string));
            tabPar.Columns.Add("TiskNaklCena", typeof(string));
            tabPar.Columns.Add("TiskCislaPartneru", typeof(string));
            tabPar.Columns.Add("TiskSDodatky", typeof(string));
            tabPar.Columns.Add("TiskSVykazem", typeof(string));
            tabPar.Columns.Add("TiskVyberDodatku", typeof(string));
            // Jagged array with one inner array of addendum codes per stage, in the same order as
            // "kod".
            tabPar.Columns.Add("chci_dodatky", typeof(Int32[][]));
            tabPar.Columns.Add("Jazyk", typeof(Int32));
            tabPar.Columns.Add("Phare", typeof(string));
            tabPar.Columns.Add("Cd", typeof(string));
            tabPar.Columns.Add("tisk_zhotovitele", typeof(string));
            tabPar.Columns.Add("tisk_zhotovitele_zahlavi", typeof(string));
            tabPar.Columns.Add("tisk_specifikace", typeof(string));
            tabPar.Columns.Add("zhotovitel", typeof(string));
            tabPar.Columns.Add("tisk_datetime_zahlavi", typeof(string));
            tabPar.Columns.Add("TiskAtribPol", typeof(string));
            tabPar.Columns.Add("Tisk4mista", typeof(bool));
            tabPar.Columns.Add("kod", typeof(int[]));
            tabPar.Columns.Add("varianta", typeof(int));
            tabPar.Columns.Add("zvyraznit_hl_polozky", typeof(bool));
            tabPar.Columns.Add("bezNavPolozek", typeof(bool));
            tabPar.Columns.Add("tiskCenSoust", typeof(bool));
            tabPar.Columns.Add("kategdod", typeof(bool));
            tabPar.Columns.Add("zatrideni_obj", typeof(int));
            tabPar.Columns.Add("Poznamka", typeof(bool));
            tabPar.Columns.Add("CEF", typeof(bool));
            tabPar.Columns.Add("aktivity", typeof(int));
            tabPar.Columns.Add("TiskZapocit", typeof(bool));
            tabPar.Columns.Add("TiskPopis", typeof(bool));

            DataRow dr = tabPar.NewRow();
            // Passed as the raw check state, with no dependency on other options.
            dr["TiskPopis"] = chBTisknoutPopis.Checked;
            // Print only while chbTiskZN is enabled by the same condition, i.e. radioButton9, or
            // radioButton10 with addenda selected.
            dr["TiskZapocit"] = cerpat_zapocitatelne && chbTiskZN.Checked && ((radioButton10.Checked && checkBoxDodatky.Checked) || radioButton9.Checked);
            dr["CEF"] = financoaniCEF && cerpat_zapocitatelne && chBFinancovaniCEF.Checked;
            // Already holds the stored count plus one. Example: 2 in the database arrives here as
            // 3.
            dr["aktivity"] = pocet_aktivit;

            // -1 means no object classification. Otherwise the combo index 0..2 is passed.
            if (chBZatrideniObj.Checked) dr["zatrideni_obj"] = comboBox1.SelectedIndex;
            else dr["zatrideni_obj"] = -1;
            //kód etapy nebo varianty
            dr["kod"] = kodObj;
            // 1 marks a variant-level print (no stage list), 0 a stage-level one.
            if (dt == null) dr["varianta"] = 1;//varianta
            else dr["varianta"] = 0; //etapa
            //kódy dodatků
            dr["chci_dodatky"] = VratDodatky();
            // Passed as the raw check state of the price-system box.
            dr["tiskCenSoust"] = this.chBCenSoustava.Checked;
            // The chain tests radioButton6, 7 and 8 in order. aspeRadioButton1, and the case where
            // no sort is checked, both fall through to "4".
            if (radioButton6.Checked)
                dr["Trideni"] = "1";   //číslo položky
            else if (radioButton7.Checked)
                dr["Trideni"] = "2";   //název položky
            else if (radioButton8.Checked)
                dr["Trideni"] = "3";   //podle kategorie
            else                       //pořadí dílů
                dr["Trideni"] = "4";
            // Passed even when the box is disabled under Cd, so a tick made before Cd was chosen
            // still reaches the table.
            dr["bezNavPolozek"] = this.chBTiskBezNAvPolozek.Checked;
            //jazyk
            if (radioButton11.Checked)
                dr["Jazyk"] = 0;
            else if (radioButton12.Checked)
                dr["Jazyk"] = 1;
            else
                dr["Jazyk"] = 2;

            // Both titles are sent whether or not the boxes are enabled. ZmenyPopisu keeps them
            // filled for the standard title choices as well.
            dr["NazevKryciList"] = textBox1.Text;//nazev kryciho listu
            dr["NazevPolozky"] = textBox2.Text;//nazev polozky
            // The Phare and Cd handlers clear each other, so at most one of these two columns is
            // "true".
            dr["Phare"] = checkBox1.Checked ? "true" : "false";//tisk na zaklade Phare
            dr["Cd"] = checkBox2.Checked ? "true" : "false"; ;//tisk polozek se speciální CD

            // radioButton1 and radioButton2 form one group, so "false" here means radioButton2 was
            // the choice.
            dr["TisknoutCeny"] = radioButton1.Checked ? "true" : "false";//tisk cen
            dr["TiskMena"] = checkBoxMena.Checked ? "true" : "false";//tisk měny
            dr["TiskPKV"] = checkBoxPKV.Checked ? "true" : "false";
            dr["TiskNaklCena"] = checkBoxNaklCena.Checked ? "true" : "false";//tisk nakladove ceny
            dr["TiskCislaPartneru"] = checkBoxCisPart.Checked ? "true" : "false";//tisk cislal partnera
            // Inverted: radioButton9 gives "false", radioButton10 gives "true".
            dr["TiskSDodatky"] = radioButton9.Checked ? "false" : "true";//tisk dodatku
            // Reads the tick directly, including while chBKategDod has disabled the box.
            dr["TiskSVykazem"] = checkBoxVykaz.Checked ? "true" : "false";//tisk s vykazem vymer
            dr["TiskVyberDodatku"] = checkBoxDodatky.Checked ? "true" : "false";//tisk vyberu dodatku
            // Requires both the tick and the variant's category flag. This is the same pair that
            // gives the ".29" report suffix.
            dr["kategdod"] = this.chBKategDod.Checked && KategDod;//chci tisk kategorii dodatků
            dr["tisk_specifikace"] = checkBox4.Checked ? "true" : "false";
            // Single-variant firms hide both contractor panels in MyInit, so fixed values replace
            // the radio choices.
            if (RoleFirmy.TypFirmy() == AspeSdilene.Enums.TYP_FIRMY.JEDNOVARIANTNI)
            {
                dr["tisk_zhotovitele"] = "objekt";
                dr["tisk_zhotovitele_zahlavi"] = "utvar";
            }
            else
            {
                // If none of radioButton14-17 is checked, tisk_zhotovitele stays DBNull. The same
                // applies to radioButton18-20 below.
                if (radioButton14.Checked) dr["tisk_zhotovitele"] = "false";
                else if (radioButton15.Checked) dr["tisk_zhotovitele"] = "utvar";
                else if (radioButton16.Checked) dr["tisk_zhotovitele"] = "stavba";
                else if (radioButton17.Checked) dr["tisk_zhotovitele"] = "objekt";
                if (radioButton18.Checked) dr["tisk_zhotovitele_zahlavi"] = "false";
                else if (radioButton19.Checked) dr["tisk_zhotovitele_zahlavi"] = "utvar";
                else if (radioButton20.Checked) dr["tisk_zhotovitele_zahlavi"] = "stavba";
            }
            // Always an empty string. No control on this panel supplies a contractor.
            dr["zhotovitel"] = "";
            dr["tisk_datetime_zahlavi"] = checkBoxDateTime.Checked ? "true" : "false";
            dr["TiskAtribPol"] = cbAtribut.Checked ? "true" : "false";
            // Four decimal places only under the GARROLIX module and only when neither Phare nor
            // Cd is ticked, since both of those switch checkBox5 off.
            if (SdileneObjekty.ModulASPESpravce.GARROLIX && !checkBox1.Checked && !checkBox2.Checked == true)
                dr["Tisk4mista"] = checkBox5.Checked;
            else
                dr["Tisk4mista"] = false;

            // Phare and Cd disable checkBox6 without clearing it, so its tick is ignored while
            // disabled.
            if (this.checkBox6.Enabled)
                dr["zvyraznit_hl_polozky"] = this.checkBox6.Checked;
            else
                dr["zvyraznit_hl_polozky"] = false;

            // Passed as the raw check state of the item note box.
            dr["Poznamka"] = chBPoznamkanaPolozce.Checked;

            // The table always has exactly one row.
            tabPar.Rows.Add(dr);
            return tabPar;
        }

        /// <summary>
        /// This panel never blocks printing.
        /// </summary>
        public bool PovolTisk()
        {
            // Because this always returns true, TextChyby describes a state this panel never
            // reports.
            return true;
        }

        public string TextChyby
        {
            get { return "strNejsouParametry"; }
        }

        /// <summary>
        /// components owns imageList1, which was created with it. The other controls are released
        /// through base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Builds every control, restores captions and positions from resources, and wires the
        /// handlers. The defaults set here matter later: radioButton10, radioButton1,
        /// radioButton11, radioButton15, radioButton19 and aspeRadioButton1 start checked, as do
        /// chbTiskZN, chBFinancovaniCEF and checkBoxDateTime.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucParamSestavy_TiskRoz));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.chbTiskZN = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBFinancovaniCEF = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBPoznamkanaPolozce = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.chbPouzePrekontrolovane = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBZatrideniObj = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBKategDod = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.checkBoxDateTime = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chbPouzeUzavrene = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBCenSoustava = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox6 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.cbAtribut = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBoxCisPart = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBoxMena = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.asPanelTypSestavy = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.checkBox2 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox4 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.asPanelRozpocet = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.radioButton10 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton9 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.checkBoxPKV = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBoxDodatky = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBoxNaklCena = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.asPanelTisknout = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.radioButton2 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.checkBoxVykaz = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.chBTiskBezNAvPolozek = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.checkBox5 = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.groupBox1 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.asPanelNadpisy = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.textBox2 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.textBox1 = new AspeClient.SdileneCtrls.TextBoxs.AspeTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.radioButton5 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton4 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton3 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanelTrideni = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.aspeRadioButton1 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton8 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton7 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton6 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanelDvojJazyk = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.radioButton13 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton12 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton11 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanelZhotNaKRL = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.radioButton17 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton16 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton15 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton14 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.asPanelZhotVZahl = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.radioButton20 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton19 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.radioButton18 = new AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton();
            this.chBTisknoutPopis = new AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.asPanelTypSestavy.SuspendLayout();
            this.asPanelRozpocet.SuspendLayout();
            this.asPanelTisknout.SuspendLayout();
            this.asPanelNadpisy.SuspendLayout();
            this.asPanelTrideni.SuspendLayout();
            this.asPanelDvojJazyk.SuspendLayout();
            this.asPanelZhotNaKRL.SuspendLayout();
            this.asPanelZhotVZahl.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.chBTisknoutPopis);
            this.splitContainer1.Panel1.Controls.Add(this.chbTiskZN);
            this.splitContainer1.Panel1.Controls.Add(this.chBFinancovaniCEF);
            this.splitContainer1.Panel1.Controls.Add(this.chBPoznamkanaPolozce);
            this.splitContainer1.Panel1.Controls.Add(this.cislo_sestavy);
            this.splitContainer1.Panel1.Controls.Add(this.comboBox1);
            this.splitContainer1.Panel1.Controls.Add(this.chbPouzePrekontrolovane);
            this.splitContainer1.Panel1.Controls.Add(this.chBZatrideniObj);
            this.splitContainer1.Panel1.Controls.Add(this.chBKategDod);
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            this.splitContainer1.Panel1.Controls.Add(this.checkBoxDateTime);
            this.splitContainer1.Panel1.Controls.Add(this.chbPouzeUzavrene);
            this.splitContainer1.Panel1.Controls.Add(this.chBCenSoustava);
            this.splitContainer1.Panel1.Controls.Add(this.checkBox6);
            this.splitContainer1.Panel1.Controls.Add(this.cbAtribut);
            this.splitContainer1.Panel1.Controls.Add(this.checkBoxCisPart);
            this.splitContainer1.Panel1.Controls.Add(this.checkBoxMena);
            this.splitContainer1.Panel1.Controls.Add(this.asPanelTypSestavy);
            this.splitContainer1.Panel1.Controls.Add(this.checkBox4);
            this.splitContainer1.Panel1.Controls.Add(this.asPanelRozpocet);
            this.splitContainer1.Panel1.Controls.Add(this.checkBoxPKV);
            this.splitContainer1.Panel1.Controls.Add(this.checkBoxDodatky);
            this.splitContainer1.Panel1.Controls.Add(this.checkBoxNaklCena);
            this.splitContainer1.Panel1.Controls.Add(this.asPanelTisknout);
            this.splitContainer1.Panel1.Controls.Add(this.checkBoxVykaz);
            this.splitContainer1.Panel1.Controls.Add(this.chBTiskBezNAvPolozek);
            this.splitContainer1.Panel1.Controls.Add(this.checkBox5);
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.button1);
            this.splitContainer1.Panel2.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.SplitterMoving += new System.Windows.Forms.SplitterCancelEventHandler(this.splitContainer1_SplitterMoving);
            this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
            this.splitContainer1.SizeChanged += new System.EventHandler(this.splitContainer1_SizeChanged);
            // 
            // chbTiskZN
            // 
            this.chbTiskZN.Checked = true;
            this.chbTiskZN.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chbTiskZN, "chbTiskZN");
            this.chbTiskZN.Name = "chbTiskZN";
            // 
            // chBFinancovaniCEF
            // 
            resources.ApplyResources(this.chBFinancovaniCEF, "chBFinancovaniCEF");
            this.chBFinancovaniCEF.Checked = true;
            this.chBFinancovaniCEF.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chBFinancovaniCEF.Name = "chBFinancovaniCEF";
            // 
            // chBPoznamkanaPolozce
            // 
            resources.ApplyResources(this.chBPoznamkanaPolozce, "chBPoznamkanaPolozce");
            this.chBPoznamkanaPolozce.Name = "chBPoznamkanaPolozce";
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.Red;
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            resources.GetString("comboBox1.Items"),
            resources.GetString("comboBox1.Items1"),
            resources.GetString("comboBox1.Items2")});
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Name = "comboBox1";
            // 
            // chbPouzePrekontrolovane
            // 
            resources.ApplyResources(this.chbPouzePrekontrolovane, "chbPouzePrekontrolovane");
            this.chbPouzePrekontrolovane.Name = "chbPouzePrekontrolovane";
            this.chbPouzePrekontrolovane.UseVisualStyleBackColor = true;
            this.chbPouzePrekontrolovane.CheckedChanged += new System.EventHandler(this.chbPouzePrekontrolovane_CheckedChanged);
            // 
            // chBZatrideniObj
            // 
            resources.ApplyResources(this.chBZatrideniObj, "chBZatrideniObj");
            this.chBZatrideniObj.Name = "chBZatrideniObj";
            this.chBZatrideniObj.UseVisualStyleBackColor = true;
            this.chBZatrideniObj.CheckedChanged += new System.EventHandler(this.chBZatrideniObj_CheckedChanged);
            // 
            // chBKategDod
            // 
            resources.ApplyResources(this.chBKategDod, "chBKategDod");
            this.chBKategDod.Name = "chBKategDod";
            this.chBKategDod.UseVisualStyleBackColor = true;
            this.chBKategDod.CheckedChanged += new System.EventHandler(this.chBKategDod_CheckedChanged);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // checkBoxDateTime
            // 
            resources.ApplyResources(this.checkBoxDateTime, "checkBoxDateTime");
            this.checkBoxDateTime.Checked = true;
            this.checkBoxDateTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxDateTime.Name = "checkBoxDateTime";
            // 
            // chbPouzeUzavrene
            // 
            resources.ApplyResources(this.chbPouzeUzavrene, "chbPouzeUzavrene");
            this.chbPouzeUzavrene.Name = "chbPouzeUzavrene";
            this.chbPouzeUzavrene.UseVisualStyleBackColor = true;
            this.chbPouzeUzavrene.CheckedChanged += new System.EventHandler(this.chbPouzeUzavrene_CheckedChanged);
            // 
            // chBCenSoustava
            // 
            resources.ApplyResources(this.chBCenSoustava, "chBCenSoustava");
            this.chBCenSoustava.Name = "chBCenSoustava";
            this.chBCenSoustava.UseVisualStyleBackColor = true;
            // 
            // checkBox6
            // 
            resources.ApplyResources(this.checkBox6, "checkBox6");
            this.checkBox6.Name = "checkBox6";
            this.checkBox6.UseVisualStyleBackColor = true;
            // 
            // cbAtribut
            // 
            resources.ApplyResources(this.cbAtribut, "cbAtribut");
            this.cbAtribut.Name = "cbAtribut";
            // 
            // checkBoxCisPart
            // 
            resources.ApplyResources(this.checkBoxCisPart, "checkBoxCisPart");
            this.checkBoxCisPart.Name = "checkBoxCisPart";
            // 
            // checkBoxMena
            // 
            resources.ApplyResources(this.checkBoxMena, "checkBoxMena");
            this.checkBoxMena.Name = "checkBoxMena";
            // 
            // asPanelTypSestavy
            // 
            this.asPanelTypSestavy.BackColor = System.Drawing.Color.White;
            this.asPanelTypSestavy.Controls.Add(this.checkBox2);
            this.asPanelTypSestavy.Controls.Add(this.checkBox1);
            resources.ApplyResources(this.asPanelTypSestavy, "asPanelTypSestavy");
            this.asPanelTypSestavy.HeaderHeight = 24;
            this.asPanelTypSestavy.HomeLocation = new System.Drawing.Point(310, 12);
            this.asPanelTypSestavy.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelTypSestavy.Name = "asPanelTypSestavy";
            // 
            // checkBox2
            // 
            resources.ApplyResources(this.checkBox2, "checkBox2");
            this.checkBox2.BackColor = System.Drawing.Color.White;
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.UseVisualStyleBackColor = false;
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.BackColor = System.Drawing.Color.White;
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = false;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // checkBox4
            // 
            resources.ApplyResources(this.checkBox4, "checkBox4");
            this.checkBox4.Name = "checkBox4";
            // 
            // asPanelRozpocet
            // 
            this.asPanelRozpocet.BackColor = System.Drawing.Color.White;
            this.asPanelRozpocet.Controls.Add(this.radioButton10);
            this.asPanelRozpocet.Controls.Add(this.radioButton9);
            resources.ApplyResources(this.asPanelRozpocet, "asPanelRozpocet");
            this.asPanelRozpocet.HeaderHeight = 24;
            this.asPanelRozpocet.HomeLocation = new System.Drawing.Point(12, 12);
            this.asPanelRozpocet.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelRozpocet.Name = "asPanelRozpocet";
            // 
            // radioButton10
            // 
            resources.ApplyResources(this.radioButton10, "radioButton10");
            this.radioButton10.Checked = true;
            this.radioButton10.Name = "radioButton10";
            this.radioButton10.TabStop = true;
            this.radioButton10.CheckedChanged += new System.EventHandler(this.aktualniRozpocet);
            // 
            // radioButton9
            // 
            resources.ApplyResources(this.radioButton9, "radioButton9");
            this.radioButton9.Name = "radioButton9";
            this.radioButton9.CheckedChanged += new System.EventHandler(this.radioButton9_CheckedChanged);
            // 
            // checkBoxPKV
            // 
            resources.ApplyResources(this.checkBoxPKV, "checkBoxPKV");
            this.checkBoxPKV.Name = "checkBoxPKV";
            // 
            // checkBoxDodatky
            // 
            resources.ApplyResources(this.checkBoxDodatky, "checkBoxDodatky");
            this.checkBoxDodatky.Name = "checkBoxDodatky";
            this.checkBoxDodatky.CheckedChanged += new System.EventHandler(this.checkBoxDodatky_CheckedChanged);
            // 
            // checkBoxNaklCena
            // 
            resources.ApplyResources(this.checkBoxNaklCena, "checkBoxNaklCena");
            this.checkBoxNaklCena.Name = "checkBoxNaklCena";
            this.checkBoxNaklCena.CheckedChanged += new System.EventHandler(this.checkBoxNaklCena_CheckedChanged);
            // 
            // asPanelTisknout
            // 
            this.asPanelTisknout.BackColor = System.Drawing.Color.White;
            this.asPanelTisknout.Controls.Add(this.radioButton2);
            this.asPanelTisknout.Controls.Add(this.radioButton1);
            resources.ApplyResources(this.asPanelTisknout, "asPanelTisknout");
            this.asPanelTisknout.HeaderHeight = 24;
            this.asPanelTisknout.HomeLocation = new System.Drawing.Point(159, 12);
            this.asPanelTisknout.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelTisknout.Name = "asPanelTisknout";
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Checked = true;
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.TabStop = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // checkBoxVykaz
            // 
            resources.ApplyResources(this.checkBoxVykaz, "checkBoxVykaz");
            this.checkBoxVykaz.Name = "checkBoxVykaz";
            this.checkBoxVykaz.CheckedChanged += new System.EventHandler(this.checkBoxVykaz_CheckedChanged);
            // 
            // chBTiskBezNAvPolozek
            // 
            resources.ApplyResources(this.chBTiskBezNAvPolozek, "chBTiskBezNAvPolozek");
            this.chBTiskBezNAvPolozek.Name = "chBTiskBezNAvPolozek";
            this.chBTiskBezNAvPolozek.UseVisualStyleBackColor = true;
            // 
            // checkBox5
            // 
            resources.ApplyResources(this.checkBox5, "checkBox5");
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.ImageList = this.imageList1;
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.button1.MouseHover += new System.EventHandler(this.button1_MouseHover);
            this.button1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button1_MouseMove);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "aspe-ikony_05.png");
            this.imageList1.Images.SetKeyName(1, "aspe-ikony_07.png");
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.HeaderHeight = 24;
            this.groupBox1.HomeLocation = new System.Drawing.Point(30, 6);
            this.groupBox1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.groupBox1.Name = "groupBox1";
            // 
            // asPanelNadpisy
            // 
            this.asPanelNadpisy.BackColor = System.Drawing.Color.White;
            this.asPanelNadpisy.Controls.Add(this.textBox2);
            this.asPanelNadpisy.Controls.Add(this.textBox1);
            this.asPanelNadpisy.Controls.Add(this.label2);
            this.asPanelNadpisy.Controls.Add(this.label1);
            this.asPanelNadpisy.Controls.Add(this.radioButton5);
            this.asPanelNadpisy.Controls.Add(this.radioButton4);
            this.asPanelNadpisy.Controls.Add(this.radioButton3);
            resources.ApplyResources(this.asPanelNadpisy, "asPanelNadpisy");
            this.asPanelNadpisy.HeaderHeight = 24;
            this.asPanelNadpisy.HomeLocation = new System.Drawing.Point(675, 15);
            this.asPanelNadpisy.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelNadpisy.Name = "asPanelNadpisy";
            this.asPanelNadpisy.Paint += new System.Windows.Forms.PaintEventHandler(this.asPanelNadpisy_Paint);
            // 
            // textBox2
            // 
            this.textBox2.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.textBox2.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.textBox2.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox2.EmptyORFull = true;
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox2.MaxLength = 32767;
            this.textBox2.Multiline = false;
            this.textBox2.Name = "textBox2";
            this.textBox2.PasswordChar = '\0';
            this.textBox2.PovinnePole = false;
            this.textBox2.ReadOnly = false;
            this.textBox2.SelectionStart = 0;
            this.textBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox2.TextBoxColor = System.Drawing.SystemColors.Window;
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.textBox1.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.textBox1.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox1.EmptyORFull = true;
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox1.MaxLength = 32767;
            this.textBox1.Multiline = false;
            this.textBox1.Name = "textBox1";
            this.textBox1.PasswordChar = '\0';
            this.textBox1.PovinnePole = false;
            this.textBox1.ReadOnly = false;
            this.textBox1.SelectionStart = 0;
            this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox1.TextBoxColor = System.Drawing.SystemColors.Window;
            this.textBox1.Validated += new System.EventHandler(this.textBox1_Validated);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // radioButton5
            // 
            resources.ApplyResources(this.radioButton5, "radioButton5");
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.CheckedChanged += new System.EventHandler(this.radioButton5_CheckedChanged);
            // 
            // radioButton4
            // 
            resources.ApplyResources(this.radioButton4, "radioButton4");
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.CheckedChanged += new System.EventHandler(this.radioButton4_CheckedChanged);
            // 
            // radioButton3
            // 
            resources.ApplyResources(this.radioButton3, "radioButton3");
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
            // 
            // asPanelTrideni
            // 
            this.asPanelTrideni.BackColor = System.Drawing.Color.White;
            this.asPanelTrideni.Controls.Add(this.aspeRadioButton1);
            this.asPanelTrideni.Controls.Add(this.radioButton8);
            this.asPanelTrideni.Controls.Add(this.radioButton7);
            this.asPanelTrideni.Controls.Add(this.radioButton6);
            resources.ApplyResources(this.asPanelTrideni, "asPanelTrideni");
            this.asPanelTrideni.HeaderHeight = 24;
            this.asPanelTrideni.HomeLocation = new System.Drawing.Point(1109, 192);
            this.asPanelTrideni.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelTrideni.Name = "asPanelTrideni";
            // 
            // aspeRadioButton1
            // 
            resources.ApplyResources(this.aspeRadioButton1, "aspeRadioButton1");
            this.aspeRadioButton1.Checked = true;
            this.aspeRadioButton1.Name = "aspeRadioButton1";
            this.aspeRadioButton1.TabStop = true;
            this.aspeRadioButton1.Tag = "";
            this.aspeRadioButton1.CheckedChanged += new System.EventHandler(this.aspeRadioButton1_CheckedChanged);
            // 
            // radioButton8
            // 
            resources.ApplyResources(this.radioButton8, "radioButton8");
            this.radioButton8.Name = "radioButton8";
            this.radioButton8.Tag = "";
            this.radioButton8.CheckedChanged += new System.EventHandler(this.radioButton8_CheckedChanged);
            // 
            // radioButton7
            // 
            resources.ApplyResources(this.radioButton7, "radioButton7");
            this.radioButton7.Name = "radioButton7";
            this.radioButton7.Tag = "";
            // 
            // radioButton6
            // 
            resources.ApplyResources(this.radioButton6, "radioButton6");
            this.radioButton6.Name = "radioButton6";
            this.radioButton6.Tag = "";
            // 
            // asPanelDvojJazyk
            // 
            this.asPanelDvojJazyk.BackColor = System.Drawing.Color.White;
            this.asPanelDvojJazyk.Controls.Add(this.radioButton13);
            this.asPanelDvojJazyk.Controls.Add(this.radioButton12);
            this.asPanelDvojJazyk.Controls.Add(this.radioButton11);
            resources.ApplyResources(this.asPanelDvojJazyk, "asPanelDvojJazyk");
            this.asPanelDvojJazyk.HeaderHeight = 24;
            this.asPanelDvojJazyk.HomeLocation = new System.Drawing.Point(882, 249);
            this.asPanelDvojJazyk.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelDvojJazyk.Name = "asPanelDvojJazyk";
            // 
            // radioButton13
            // 
            resources.ApplyResources(this.radioButton13, "radioButton13");
            this.radioButton13.Name = "radioButton13";
            this.radioButton13.CheckedChanged += new System.EventHandler(this.ZmenyPopisu);
            // 
            // radioButton12
            // 
            resources.ApplyResources(this.radioButton12, "radioButton12");
            this.radioButton12.Name = "radioButton12";
            this.radioButton12.CheckedChanged += new System.EventHandler(this.ZmenyPopisu);
            // 
            // radioButton11
            // 
            resources.ApplyResources(this.radioButton11, "radioButton11");
            this.radioButton11.Checked = true;
            this.radioButton11.Name = "radioButton11";
            this.radioButton11.TabStop = true;
            this.radioButton11.CheckedChanged += new System.EventHandler(this.ZmenyPopisu);
            // 
            // asPanelZhotNaKRL
            // 
            this.asPanelZhotNaKRL.BackColor = System.Drawing.Color.White;
            this.asPanelZhotNaKRL.Controls.Add(this.radioButton17);
            this.asPanelZhotNaKRL.Controls.Add(this.radioButton16);
            this.asPanelZhotNaKRL.Controls.Add(this.radioButton15);
            this.asPanelZhotNaKRL.Controls.Add(this.radioButton14);
            resources.ApplyResources(this.asPanelZhotNaKRL, "asPanelZhotNaKRL");
            this.asPanelZhotNaKRL.HeaderHeight = 24;
            this.asPanelZhotNaKRL.HomeLocation = new System.Drawing.Point(675, 247);
            this.asPanelZhotNaKRL.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelZhotNaKRL.Name = "asPanelZhotNaKRL";
            // 
            // radioButton17
            // 
            resources.ApplyResources(this.radioButton17, "radioButton17");
            this.radioButton17.Name = "radioButton17";
            // 
            // radioButton16
            // 
            resources.ApplyResources(this.radioButton16, "radioButton16");
            this.radioButton16.Name = "radioButton16";
            // 
            // radioButton15
            // 
            resources.ApplyResources(this.radioButton15, "radioButton15");
            this.radioButton15.Checked = true;
            this.radioButton15.Name = "radioButton15";
            this.radioButton15.TabStop = true;
            // 
            // radioButton14
            // 
            resources.ApplyResources(this.radioButton14, "radioButton14");
            this.radioButton14.Name = "radioButton14";
            // 
            // asPanelZhotVZahl
            // 
            this.asPanelZhotVZahl.BackColor = System.Drawing.Color.White;
            this.asPanelZhotVZahl.Controls.Add(this.radioButton20);
            this.asPanelZhotVZahl.Controls.Add(this.radioButton19);
            this.asPanelZhotVZahl.Controls.Add(this.radioButton18);
            resources.ApplyResources(this.asPanelZhotVZahl, "asPanelZhotVZahl");
            this.asPanelZhotVZahl.HeaderHeight = 24;
            this.asPanelZhotVZahl.HomeLocation = new System.Drawing.Point(1109, 45);
            this.asPanelZhotVZahl.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.None;
            this.asPanelZhotVZahl.Name = "asPanelZhotVZahl";
            // 
            // radioButton20
            // 
            resources.ApplyResources(this.radioButton20, "radioButton20");
            this.radioButton20.Name = "radioButton20";
            // 
            // radioButton19
            // 
            resources.ApplyResources(this.radioButton19, "radioButton19");
            this.radioButton19.Checked = true;
            this.radioButton19.Name = "radioButton19";
            this.radioButton19.TabStop = true;
            // 
            // radioButton18
            // 
            resources.ApplyResources(this.radioButton18, "radioButton18");
            this.radioButton18.Name = "radioButton18";
            // 
            // chBTisknoutPopis
            // 
            resources.ApplyResources(this.chBTisknoutPopis, "chBTisknoutPopis");
            this.chBTisknoutPopis.Name = "chBTisknoutPopis";
            this.chBTisknoutPopis.UseVisualStyleBackColor = true;
            // 
            // ucParamSestavy_TiskRoz
            // 
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.asPanelZhotVZahl);
            this.Controls.Add(this.asPanelZhotNaKRL);
            this.Controls.Add(this.asPanelDvojJazyk);
            this.Controls.Add(this.asPanelTrideni);
            this.Controls.Add(this.asPanelNadpisy);
            this.Name = "ucParamSestavy_TiskRoz";
            resources.ApplyResources(this, "$this");
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.asPanelTypSestavy.ResumeLayout(false);
            this.asPanelTypSestavy.PerformLayout();
            this.asPanelRozpocet.ResumeLayout(false);
            this.asPanelRozpocet.PerformLayout();
            this.asPanelTisknout.ResumeLayout(false);
            this.asPanelTisknout.PerformLayout();
            this.asPanelNadpisy.ResumeLayout(false);
            this.asPanelNadpisy.PerformLayout();
            this.asPanelTrideni.ResumeLayout(false);
            this.asPanelTrideni.PerformLayout();
            this.asPanelDvojJazyk.ResumeLayout(false);
            this.asPanelDvojJazyk.PerformLayout();
            this.asPanelZhotNaKRL.ResumeLayout(false);
            this.asPanelZhotNaKRL.PerformLayout();
            this.asPanelZhotVZahl.ResumeLayout(false);
            this.asPanelZhotVZahl.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private void checkBoxMena_CheckedChanged(object sender, EventArgs e)
        {
            if (!checkBox1.Checked) checkBoxNaklCena.Enabled = !checkBoxMena.Checked;
            if (checkBoxMena.Checked) checkBoxNaklCena.Checked = false;
        }
        /// <summary>
        /// Standard title choice. The boxes are locked, and ZmenyPopisu refills them from resources
        /// for the current language.
        /// </summary>
        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            this.textBox1.Enabled = false;
            this.textBox2.Enabled = false;
            ZmenyPopisu(sender, e);
        }

        /// <summary>
        /// Same as radioButton3_CheckedChanged, for the other standard title. ZmenyPopisu picks the
        /// text from whichever of radioButton3 or radioButton4 is now checked.
        /// </summary>
        private void radioButton4_CheckedChanged(object sender, EventArgs e)
        {
            this.textBox1.Enabled = false;
            this.textBox2.Enabled = false;
            ZmenyPopisu(sender, e);
        }
        /// <summary>
        /// Unchecking needs no action here, because radioButton3 or radioButton4 becoming checked
        /// disables the boxes.
        /// </summary>
        private void radioButton5_CheckedChanged(object sender, EventArgs e)
        {
            // Custom titles unlock both boxes. ZmenyPopisu then loads any titles saved earlier for
            // the current language.
            if (radioButton5.Checked)
            {
                this.textBox1.Enabled = true;
                this.textBox2.Enabled = true;
            }
            ZmenyPopisu(sender, e);
        }

        /// <summary>
        /// Runs whenever radioButton10 is checked or cleared. Addenda can be chosen only for
        /// radioButton10 without Cd. Switching to radioButton9 drops the addenda but keeps
        /// chbTiskZN available.
        /// </summary>
        private void aktualniRozpocet(object sender, System.EventArgs e)
        {
            // Addenda can be chosen only with radioButton10 and without Cd. This matches the
            // Enabled = false set when Cd is ticked.
            checkBoxDodatky.Enabled = radioButton10.Checked && !checkBox2.Checked;
            if (radioButton10.Checked)
            {
                if (checkBoxDodatky.Checked)
                {
                    panel1.Enabled = true;
                    chbTiskZN.Enabled = true;
                }
                else
                    chbTiskZN.Enabled = false;
            } else
            {
                // Clearing the box fires checkBoxDodatky_CheckedChanged, which disables chbTiskZN.
                // The line after it re-enables the box, so these two steps must stay in this
                // order.
                checkBoxDodatky.Checked = false;
                panel1.Enabled = false;
                chbTiskZN.Enabled = true;
            }
        }

        /// <summary>
        /// Ticking selects every addendum. Unticking deselects them all and clears the
        /// closed/checked filters, so stale filters never reach the next selection.
        /// </summary>
        private void checkBoxDodatky_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking addenda also opens chbTiskZN, which matches the enable condition used in the
            // constructor and in NaplnTabulku.
            if (checkBoxDodatky.Checked)
            {
                panel1.Enabled = true;
                chbTiskZN.Enabled = true;
                // Starts with every addendum selected, so the user only has to untick the ones to
                // leave out.
                OznacVse();
                if (!checkBox1.Checked && KategDod)
                    chBKategDod.Enabled = true;
                // With categories printed, the closed/checked filters do not apply, so they are
                // locked.
                if (chBKategDod.Checked && KategDod)
                {
                    chbPouzeUzavrene.Enabled = false;
                    chbPouzePrekontrolovane.Enabled = false;
                }
            }
            else
            {
                panel1.Enabled = false;
                gridDod.OdznacitVse();
                if (KategDod)
                {
                    chBKategDod.Checked = false;
                    chBKategDod.Enabled = false;
                }
                chbPouzeUzavrene.Enabled = true;
                chbPouzePrekontrolovane.Enabled = true;
                // Clearing the filter boxes fires their handlers, which re-enable the grid and
                // pass both flags as false to oznacovaniRadku.
                chbPouzeUzavrene.Checked = false;
                chbPouzePrekontrolovane.Checked = false;
                chbTiskZN.Enabled = false;
            }
            // The addenda choice changes the suffix in every branch that does not use
            // radioButton9, so the number is refreshed here.
            NastavCisloSestavy();
        }

        /// <summary>
        /// Phare and Cd exclude each other. checkBox2 is cleared first, and its handler then
        /// re-enables radioButton12/13, checkBox5 and checkBox6. The lines below run after that and
        /// disable them again, so this order must be kept.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBox1.Checked)
            {
                checkBox2.Checked = false;
                // The Czech-only language is not offered for Phare, so the selection moves to
                // radioButton12. That change also fires ZmenyPopisu and rewrites the titles.
                if (this.radioButton11.Checked)
                {
                    this.radioButton12.Checked = true;
                }
                // Czech-only language stays locked for as long as Phare is ticked. Unticking Phare
                // unlocks it again in the else branch.
                this.radioButton11.Enabled = false;
                this.checkBoxPKV.Enabled = false;
                // Overhead cost is cleared and locked under Phare, whatever the currency box
                // shows.
                this.checkBoxNaklCena.Enabled = false;
                this.checkBoxNaklCena.Checked = false;
                this.checkBox5.Checked = false;
                this.checkBox5.Enabled = false;
                this.checkBox6.Enabled = false;
                // Only an enabled category box is reset. A box already disabled because no addenda
                // are selected is left as it is.
                if (chBKategDod.Enabled && KategDod)
                {
                    chBKategDod.Checked = false;
                    chBKategDod.Enabled = false;
                }
            }
            else
            {
                this.radioButton11.Enabled = true;
                this.checkBoxPKV.Enabled = true;
                // Overhead cost returns only when currency is off, to keep the rule that the two
                // exclude each other.
                if (!checkBoxMena.Checked)
                    this.checkBoxNaklCena.Enabled = true;
                this.checkBox5.Enabled = true;
                this.checkBox6.Enabled = true;
                if (checkBoxDodatky.Checked && KategDod)
                {
                    // The category box is offered again only if addenda are still ticked and the
                    // variant uses categories, as MyInit requires.
                    chBKategDod.Enabled = true;
                }
            }
            NastavCisloSestavy();
        }

        /// <summary>
        /// Mirror of checkBox1_CheckedChanged. Clearing checkBox1 first runs its else branch, which
        /// re-enables checkBox5, checkBox6 and possibly chBKategDod. The lines below then switch
        /// those off again.
        /// </summary>
        private void checkBox2_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBox2.Checked)
            {
                checkBox1.Checked = false;
                checkBoxDodatky.Enabled = false;
                // Clearing this runs checkBoxDodatky_CheckedChanged, which deselects every
                // addendum in the grid and disables chBKategDod.
                checkBoxDodatky.Checked = false;
                // Cd allows only the Czech-only language. Checking radioButton11 fires ZmenyPopisu
                // and rewrites the titles.
                this.radioButton11.Checked = true;
                this.radioButton12.Enabled = false;
                this.radioButton13.Enabled = false;
                this.checkBox5.Checked = false;
                this.checkBox5.Enabled = false;
                this.checkBox6.Enabled = false;
                // Same lock that MyInit applies when Cd is already ticked at start.
                chBTiskBezNAvPolozek.Enabled = false;
            }
            else
            {
                // Addenda are re-enabled even if radioButton9 is selected. aktualniRozpocet
                // applies its own rule on the next budget change.
                checkBoxDodatky.Enabled = true;
                this.radioButton12.Enabled = true;
                this.radioButton13.Enabled = true;
                this.checkBox5.Enabled = true;
                this.checkBox6.Enabled = true;
                chBTiskBezNAvPolozek.Enabled = true;
            }
            NastavCisloSestavy();
        }
        /// <summary>
        /// Ticking overhead cost clears and locks currency. Unticking only unlocks currency and
        /// does not restore its tick.
        /// </summary>
        private void checkBoxNaklCena_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxNaklCena.Checked)
            {
                checkBoxMena.Checked = false;
                checkBoxMena.Enabled = false;
            }
            else
            {
                checkBoxMena.Enabled = true;
            }
        }

        /// <summary>
        /// With higher aggregation the category sort is not offered. A selection there moves back
        /// to sorting by item number.
        /// </summary>
        private void radioButton8_CheckedChanged(object sender, EventArgs e)
        {
            // Also runs when radioButton8 is cleared. That case only repeats the disable, since
            // Checked is false then.
            if (VyssiAgregace)
            {
                if (radioButton8.Checked)
                    radioButton6.Checked = true;
                radioButton8.Enabled = false;
            }
        }

        private void chBKategDod_CheckedChanged(object sender, EventArgs e)
        {
            //Nesmi se povolit vykaz vymer pokud je kategorie dodatku pri tisku kategorii vymer nepoustime.
            //povoli se nebo zakaze vykaz.
            if (chBKategDod.Checked)
            {
                // Quantities are locked but keep their tick. With categories on, the report number
                // becomes ".29" regardless.
                checkBoxVykaz.Enabled = false;
                // The filters are locked only while addenda are ticked. Without addenda,
                // checkBoxDodatky_CheckedChanged has already reset them.
                if (checkBoxDodatky.Checked)
                {
                    chbPouzeUzavrene.Enabled = false;
                    chbPouzePrekontrolovane.Enabled = false;
                }
            }
            else
            {
                checkBoxVykaz.Enabled = true;
                chbPouzeUzavrene.Enabled = true;
                chbPouzePrekontrolovane.Enabled = true;
                // Clearing both filters runs their handlers, which re-enable the grid and reset
                // row marking.
                chbPouzeUzavrene.Checked = false;
                chbPouzePrekontrolovane.Checked = false;
            }
            NastavCisloSestavy();
        }

        /// <summary>
        /// The combo is usable only while object classification is ticked. NaplnTabulku sends -1
        /// otherwise, so the combo value is ignored then.
        /// </summary>
        private void chBZatrideniObj_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chBZatrideniObj.Checked)
            {
                comboBox1.Enabled = true;
            }
            else
            {
                comboBox1.Enabled = false;
            }

        }

        /// <summary>
        /// The grid locks while either filter is ticked and unlocks only when both are off.
        /// Example: closed on and checked off locks the grid and calls oznacovaniRadku(true,
        /// false).
        /// </summary>
        private void chbPouzeUzavrene_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chbPouzeUzavrene.Checked)
            {
                gridDod.Enabled = false;
            }
            else
            {
                if (!chbPouzePrekontrolovane.Checked)
                    gridDod.Enabled = true;
            }

            //nastaveni, co se ma zaznacit uzavrene
            gridDod.oznacovaniRadku(this.chbPouzeUzavrene.Checked, this.chbPouzePrekontrolovane.Checked);
        }

        /// <summary>
        /// Mirror of chbPouzeUzavrene_CheckedChanged with the roles of the two boxes swapped. Both
        /// handlers pass the same two flags in the same order.
        /// </summary>
        private void chbPouzePrekontrolovane_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chbPouzePrekontrolovane.Checked)
            {
                gridDod.Enabled = false;
            }
            else
            {
                if (!chbPouzeUzavrene.Checked)
                    gridDod.Enabled = true;
            }

            //nastaveni, co se ma zaznacit uzavrene
            gridDod.oznacovaniRadku(this.chbPouzeUzavrene.Checked, this.chbPouzePrekontrolovane.Checked);
        }

        private void asPanelNadpisy_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Toggles the right pane between a narrow strip and a 40 px left pane, updating the icon,
        /// the tooltip and ShowingObjectTree. CCC is false only during this toggle.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            CCC = false;
            // Example with the control 900 px wide and button1 30 px wide: if Panel2 is wider than
            // 450, the splitter moves to 900 - 30 - 14 = 856. Otherwise the left pane shrinks to
            // 40 px and Panel2 takes the rest.
            if (splitContainer1.Panel2.Width > this.Width / 2)
            {
                this.splitContainer1.SplitterDistance = this.Width - this.button1.Width - 14;
                this.button1.ImageIndex = 0;
                tp.RemoveAll();
                tp.SetToolTip(button1, "Strom objektů");
                ShowingObjectTree = true;
                ONZmenaObjektu();
            }
            else
            {
                this.splitContainer1.SplitterDistance = 40;
                this.button1.ImageIndex = 1;
                tp.RemoveAll();
                tp.SetToolTip(button1, "Parametry tisku");
                ShowingObjectTree = false;
                ONZmenaObjektu();
            }
            CCC = true;

        }

        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {


        }

        /// <summary>
        /// Signature of ONZmenaObjektu. It carries no data, so the new state must be read from
        /// ShowingObjectTree.
        /// </summary>
        public delegate void ZmenaObjektu();
        /// <summary>
        /// While CCC is true every splitter drag is cancelled, so the pane width changes only
        /// through button1.
        /// </summary>
        private void splitContainer1_SplitterMoving(object sender, SplitterCancelEventArgs e)
        {
            if (CCC) e.Cancel = true;
        }

        private void button1_MouseHover(object sender, EventArgs e)
        {
        }

        private void button1_MouseMove(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Any resize snaps back to the narrow right pane.
        /// </summary>
        private void splitContainer1_SizeChanged(object sender, EventArgs e)
        {
            // Uses the same formula as the constructor and button1_Click. Example: 1000 px control
            // and 30 px button give 956. Any resize therefore also undoes a layout chosen with
            // button1.
            this.splitContainer1.SplitterDistance = this.Width - this.button1.Width - 14;
        }

        /// <summary>
        /// This also fires when radioButton9 is cleared by choosing radioButton10. That keeps the
        /// number current, since aktualniRozpocet does not refresh it.
        /// </summary>
        private void radioButton9_CheckedChanged(object sender, EventArgs e)
        {
            NastavCisloSestavy();
        }

        /// <summary>
        /// radioButton2 has no handler of its own. This one also fires when radioButton1 is
        /// cleared, so the number is refreshed for either choice.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            NastavCisloSestavy();
        }

        private void checkBoxVykaz_CheckedChanged(object sender, EventArgs e)
        {
            // Quantities take part in every branch of NastavCisloSestavy except the categories
            // override, so every change refreshes the number.
            NastavCisloSestavy();
        }

        /// <summary>
        /// textBox2 is stored here as well, since it has no Validated handler of its own. Each
        /// language keeps its own pair of keys, which must match the keys read in ZmenyPopisu.
        /// </summary>
        private void textBox1_Validated(object sender, EventArgs e)
        {
            // Titles are stored only for custom titles. The language radio buttons exclude each
            // other, so at most one pair of keys is written per call.
            if (this.radioButton11.Checked && this.radioButton5.Checked)
            {
                Tools.Konfigurace.ZapisKonfiguraci("TB1Cestina", textBox1.Text, false);
                Tools.Konfigurace.ZapisKonfiguraci("TB2Cestina", textBox2.Text, false);
            }
            if (this.radioButton12.Checked && this.radioButton5.Checked)
            {
                Tools.Konfigurace.ZapisKonfiguraci("TB1EngCestina", textBox1.Text, false);
                Tools.Konfigurace.ZapisKonfiguraci("TB2EngCestina", textBox2.Text, false);
            }
            if (this.radioButton13.Checked && this.radioButton5.Checked)
            {
                Tools.Konfigurace.ZapisKonfiguraci("TB1CestinaEng", textBox1.Text, false);
                Tools.Konfigurace.ZapisKonfiguraci("TB2CestinaEng", textBox2.Text, false);
            }
        }

        /// <summary>
        /// Handles radioButton11-13 and is called from radioButton3-5. It also fires for the button
        /// being cleared, but it reads only the current state, so the second call gives the same
        /// result.
        /// </summary>
        private void ZmenyPopisu(object sender, EventArgs e)
        {
            // Each language block first rewrites the captions of radioButton3 and radioButton4,
            // then fills the boxes from whichever title choice is checked.
            if (radioButton11.Checked)
            {
                radioButton3.Text = StringResource.GetString("strSoupisPraci");//"Soupis prací";
                radioButton4.Text = StringResource.GetString("strNabidkovyRozp");//"Nabídkový rozpočet";
                if (radioButton3.Checked)
                {
                    textBox1.Text = StringResource.GetString("strSoupisPraci");//"Soupis prací";
                    textBox2.Text = StringResource.GetString("strPolozkySP");//"Položky soupisu prací";
                }
                if (radioButton4.Checked)
                {
                    textBox1.Text = StringResource.GetString("strNabidkovyRozp");//"Nabídkový rozpočet";
                    textBox2.Text = StringResource.GetString("strPolozkyRozpoctu");//"Položky rozpočtu";
                }
                if (radioButton5.Checked)
                {
                    // A missing stored title leaves the current text unchanged.
                    var r1CZ = Tools.Konfigurace.VratKonfiguraci("TB1Cestina", false);
                    if (r1CZ != null)
                        textBox1.Text = r1CZ.ToString();

                    var r2CZ = Tools.Konfigurace.VratKonfiguraci("TB2Cestina", false);
                    if (r2CZ != null)
                        textBox2.Text = r2CZ.ToString();

                }
            }
            if (radioButton12.Checked)
            {
                // English variants join a fixed English prefix to the localized resource text.
                // Example: radioButton12 with radioButton3 makes textBox1 "BILL OF QUANTITIES / "
                // followed by the strSoupisPraci text.
                radioButton3.Text = "BILL OF QUANTITIES / " + StringResource.GetString("strSoupisPraci");//"Soupis prací";
                radioButton4.Text = "CAPITAL EXPENDITURES / " + StringResource.GetString("strNabidkovyRozp");//"Nabídkový rozpočet";
                if (radioButton3.Checked)
                {
                    // textBox1 copies the caption set two lines above, so caption and title stay
                    // identical.
                    textBox1.Text = radioButton3.Text;
                    textBox2.Text = "BILL OF QUANTITIES / " + StringResource.GetString("strPolozkySP");//"Položky soupisu prací";
                }
                if (radioButton4.Checked)
                {
                    textBox1.Text = radioButton4.Text;
                    textBox2.Text = "BILL OF QUANTITIES / " + StringResource.GetString("strPolozkyRozpoctu");//"Položky rozpočtu";
                }
                if (radioButton5.Checked)
                {
                    var r1Eng = Tools.Konfigurace.VratKonfiguraci("TB1EngCestina", false);
                    if (r1Eng != null)
                        textBox1.Text = r1Eng.ToString();

                    var r2Eng = Tools.Konfigurace.VratKonfiguraci("TB2EngCestina", false);
                    if (r2Eng != null)
                        textBox2.Text = r2Eng.ToString();
                }
            }
            if (radioButton13.Checked)
            {
                // Mirror of the radioButton12 block with the English part moved to the end, after
                // the localized text.
                radioButton3.Text = StringResource.GetString("strSoupisPraci") + " / BILL OF QUANTITIES";//"Soupis prací";
                radioButton4.Text = StringResource.GetString("strNabidkovyRozp") + " / CAPITAL EXPENDITURES";//"Nabídkový rozpočet";
                if (radioButton3.Checked)
                {
                    textBox1.Text = radioButton3.Text;
                    textBox2.Text = StringResource.GetString("strPolozkySP") + " / BILL OF QUANTITIES";//"Položky soupisu prací";
                }
                if (radioButton4.Checked)
                {
                    textBox1.Text = radioButton4.Text;
                    textBox2.Text = StringResource.GetString("strPolozkyRozpoctu") + " / BILL OF QUANTITIES";//"Položky rozpočtu";
                }
                if (radioButton5.Checked)
                {
                    // Uses the keys that textBox1_Validated writes when radioButton13 and
                    // radioButton5 are checked.
                    var r1CZEng = Tools.Konfigurace.VratKonfiguraci("TB1CestinaEng", false);
                    if (r1CZEng != null)
                        textBox1.Text = r1CZEng.ToString();

                    var r2CZEng = Tools.Konfigurace.VratKonfiguraci("TB2CestinaEng", false);
                    if (r2CZEng != null)
                        textBox2.Text = r2CZEng.ToString();
                }
            }
        }

        /// <summary>
        /// Tisk s dodatky je zaškrtnut (mřížka dodatků je v provozu): PrintForm pak při změně oblasti tisku
        /// dodatky hned znovu načte. Napsáno podle PrintForm.
        /// </summary>
        public bool Dod
        {
            get { return checkBoxDodatky.Checked; }
        }

        /// <summary>
        /// Saves the grid's current selection so that OznacVybrane can restore it. Returns the flag
        /// the grid sets through z.
        /// </summary>
        public bool VratVybrane()
        {
            // z starts true, and the grid may change it through the ref argument. The returned
            // array replaces any selection saved before.
            var z = true;
            this.vybrane = gridDod.VyberDodatky(ref z);
            return z;
        }

        /// <summary>
        /// Restores the saved selection once, then forgets it, so a second call does nothing.
        /// </summary>
        public void OznacVybrane()
        {
            if (this.vybrane != null)
            {
                gridDod.OznacVybrane(this.vybrane);
                this.vybrane = null;
            }
        }

        /// <summary>
        /// Also called by checkBoxDodatky_CheckedChanged, so ticking addenda and a call from the
        /// host have the same effect on the grid.
        /// </summary>
        public void OznacVse()
        {
            gridDod.OznacitVse();
        }

        private void aspeRadioButton1_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Set in MyInit from pouzivat_kateg_dod, and false until then.
        /// </summary>
        private bool KategDod = false;
    }
}
