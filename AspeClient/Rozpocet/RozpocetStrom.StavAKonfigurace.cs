/*
 * Keeps the budget tree in step with the database and the user's view. Before a node is edited,
 * ZadnaZmena compares the node's stored razitko with the one held by the current details control,
 * held in ucBaseStrongRef, and reloads or removes the node when they differ or the record is gone.
 * NactiDataDoStromu fills a node's children on demand by node type, using DataSets from
 * AktualniV.Varianta.IVar that KontrolujDataSetProtiStromu merges into the tree. Other members
 * edit the variant calendar, validate a budget item before saving, owner-draw the nodes, and save
 * and restore expanded nodes through StromKonfiguraceR, which needs Sestav or ReadSettingsFromDB
 * before any call that reads its configuration.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Aldemex.Dms.Shared.DataTransferObjects;
using AspeClient.Rozpocet.Properties;
using AspeClient.Rozpocet.ucUdaje;
using AspeClient.Rozpocet.ucUdaje.PR;
using AspeClient.SdileneCtrls.Harmonogramy;
using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using AspeClient.modulAspe;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer.Interface;
using KeyNotFoundException = System.Collections.Generic.KeyNotFoundException;

namespace AspeClient.Rozpocet
{
    public partial class RozpocetStrom : QuareNia.SdileneCtrls.Harmonogramy.TreeViewACasOsa
    {
        /// <summary>
        /// Static, so one value is shared by every RozpocetStrom and can be read without an
        /// instance; it starts as true.
        /// </summary>
        public static bool radit_podle_por_cisel = true;

        #region Správa stavu větve stromu

        /// <summary>
        /// Returns true when the node may be worked on. Nodes with Kod of zero or less are never
        /// checked and always pass. With jen_mazani set, only the record's existence is checked;
        /// otherwise its razitko is also compared with the open details control.
        /// </summary>
        public bool ZadnaZmena(TreeNode tn, Uzel u, bool jen_mazani)
        {
            if (u.Kod > 0)
            {
                // The table name is read from c_typy_uzlu by the node type's integer code, and a
                // dynamic select then reads razitko from that table for the node's Kod.
                string comText = " declare @t varchar(20) "
                                + " select @t = tabulka from c_typy_uzlu where kod = " + (int)u.TypUzlu
                                + " exec ('select razitko from '+@t+' where kod = " + u.Kod + " ') ";

                // A null result or an empty first table both go to the else branch, so either one
                // is treated as a deleted record.
                DataSet dvat = AktualniV.Varianta.IVar.ProvedPrikazVracejiciData(comText);

                // Stays empty unless the full comparison below runs.
                byte[] razitko1 = new byte[] { };
                if (dvat != null && dvat.Tables[0].Rows.Count > 0)
                {
                    if (!jen_mazani)
                    {
                        razitko1 = (byte[])dvat.Tables[0].Rows[0]["razitko"];

                        // A UdajeZakazka control keeps its row in _dsUdajeVar, while other
                        // ucUdajeBase controls keep it in VetaDT. Any other control type skips the
                        // comparison and the method returns true.
                        if (ucBaseStrongRef is UdajeZakazka)
                        {
                            byte[] razitko2 = (byte[])(ucBaseStrongRef as UdajeZakazka)._dsUdajeVar.Tables[0].Rows[0]["razitko"];
                            // On a mismatch the user is told, the control reloads all its data,
                            // and false stops the caller's action.
                            if (!KontrolujRazitka(razitko1, razitko2))
                            {
                                MessageBox.Show(StringResource.GetString("strNekdoZmenil"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                (ucBaseStrongRef as UdajeZakazka).RefreshVsechnaData();
                                return false;
                            }
                        }
                        else if (ucBaseStrongRef is ucUdajeBase)
                        {
                            // Only the first row of VetaDT is compared, so the control is expected
                            // to hold exactly the record of this node.
                            byte[] razitko2 = (byte[])(ucBaseStrongRef as ucUdajeBase).VetaDT.Rows[0]["razitko"];

                            if (!KontrolujRazitka(razitko1, razitko2))
                            {
                                MessageBox.Show(StringResource.GetString("strNekdoZmenil"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                (ucBaseStrongRef as ucUdajeBase).NactiZnovu(SelectedNode);
                                // The label is rebuilt after the reload so the tree text matches
                                // the freshly read data.
                                SelectedNode.Text = (ucBaseStrongRef as ucUdajeBase).VratPopisPolozkyDoStromu();
                                return false;
                            }
                        }
                    }
                }
                else
                {
                    // No row means the record no longer exists, so the node is removed from the
                    // tree and false is returned.
                    UzToNekdoSmazal(tn);
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Returns true only when both arrays are non-null, have equal length and match byte by
        /// byte. For example, {0,1} and {0,2} fail at index 1, a null on either side fails, and two
        /// empty arrays match.
        /// </summary>
        private bool KontrolujRazitka(byte[] raz1, byte[] raz2)
        {
            if (raz1 != null && raz2 != null)
                if (raz1.Length == raz2.Length)
                {
                    for (int i = 0; i < raz1.Length; i++)
                    {
                        // Convert.ToByte on a byte gives the same value, so this is a plain byte
                        // comparison.
                        if (Convert.ToByte(raz1[i]) != Convert.ToByte(raz2[i]))
                            return false;
                    }
                    return true;
                }
                else
                    return false;
            else
                return false;
        }
        /// <summary>
        /// Informs the user and removes the node. Pending edits in the open control are marked as
        /// no longer changed, so they are not treated as unsaved work.
        /// </summary>
        public void UzToNekdoSmazal(TreeNode tn)
        {
            MessageBox.Show(StringResource.GetString("strNekdoSmazal"), "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);

            // For a Zakazka node both change flags of UdajeZakazka are cleared together, and the
            // node is removed without moving the selection.
            if (((Uzel)tn.Tag).TypUzlu == TYP_UZLU.Zakazka)
            {
                if (ucBaseStrongRef is UdajeZakazka)
                    (ucBaseStrongRef as UdajeZakazka)._boolJeZmena = (ucBaseStrongRef as UdajeZakazka)._boolJeZmenaVar = false;
                tn.Remove();
            }
            else
            {
                // AcceptChanges commits the row states of VetaDS, so the edits made in the control
                // stop showing as changes.
                if (ucBaseStrongRef is ucUdajeBase)
                {
                    (ucBaseStrongRef as ucUdajeBase).VetaDS.AcceptChanges();
                }

                // The selection moves to the parent, or to the first root node, before removal, so
                // the selection does not stay on the removed node.
                if (tn.Parent != null)
                    SelectedNode = (TreeNode)tn.Parent;
                else
                    SelectedNode = (TreeNode)Nodes[0];

                tn.Remove();
            }
        }
        /// <summary>
        /// donacitej false loads a node's children for the first time. donacitej true refreshes
        /// children that are already loaded. The result is whatever KontrolujDataSetProtiStromu
        /// reports for the type's successor DataSet, and node types not handled in the switch give
        /// false.
        /// </summary>
        private bool NactiDataDoStromu(TreeNode tn, bool donacitej)
        {
            bool bNabyto = false;

            Uzel u = (Uzel)tn.Tag;
            if (u != null)
            {
                // A node waiting for its children has exactly one child with text "×". A first
                // load needs that marker. A refresh needs no children, or a first child that is
                // not the marker. Any other state returns false without touching the node.
                if ((!donacitej && tn.Nodes.Count == 1 && tn.Nodes[0].Text == "×") ||
                    (donacitej && (tn.Nodes.Count == 0 || (tn.Nodes.Count >= 1 && tn.Nodes[0].Text != "×"))))
                {
                    // The marker is removed only on a first load, so the merge starts from an
                    // empty child list.
                    if (!donacitej)
                        tn.Nodes.Clear();
                }
                else
                    return false;

                #region Načítání
                switch (u.TypUzlu)
                {
                    //PŘÍDÁNÍ NÁSLEDNÍKŮ
                    case TYP_UZLU.Zakazka:

                        // For a Zakazka node the variant itself is the IRstrom whose successors
                        // become Objekt children.
                        IRstrom iz = (IRstrom)AktualniV.Varianta.IVar;
                        // During a refresh the variant's r_strom row is looked up first. If that
                        // row is gone, the node is removed through UzToNekdoSmazal, and the
                        // loading below still runs. A null DataSet skips this check.
                        if (donacitej)
                        {
                            //kvuli souběžné práci - kontrola existence natahované
                            int iKodVarianty = iz.KodRStrom;
                            DataSet dsvar = AktualniV.Varianta.IVar.ProvedPrikazVracejiciData("select * from r_strom where kod =" + iKodVarianty);
                            if (dsvar != null)
                                if (dsvar.Tables[0].Rows.Count == 0)
                                    UzToNekdoSmazal(tn);
                        }

                        DataSet dsdata1 = iz.VratDSNasledniku();
                        bNabyto = KontrolujDataSetProtiStromu(dsdata1, donacitej, tn, TYP_UZLU.Objekt);
                        break;

                    case TYP_UZLU.Objekt:

                        // Decides whether an Objekt node's children are further Objekt rows or
                        // content below it.
                        bool bJeValidniData = false;
                        IEtapa et = AktualniV.Varianta.IVar.VratEtapu(u.KodRStrom, u.KodPredchudceRStrom);

                        //#1. Pri vyberu objektu kontrolu, zda muze mit objekt stavebni dily
                        DataSet dsOb = ((IRstrom)et).VratDSNasledniku(TYP_UZLU.Objekt);
                        // The data is valid only when successor rows exist and at least one of
                        // them has k_typ_uzlu equal to 12. In that case the rows are merged as
                        // Objekt children.
                        bJeValidniData = dsOb.Tables[0].Rows.Count > 0;
                        if (bJeValidniData)
                            bJeValidniData = dsOb.Tables[0].Select("k_typ_uzlu = 12").Length > 0;

                        if (bJeValidniData)
                        {
                            bNabyto = KontrolujDataSetProtiStromu(dsOb, donacitej, tn, TYP_UZLU.Objekt);
                        }
                        else
                        {
                            // Without such rows, _ZobrazeniBezSD decides the children. When it is
                            // true, the rows from VratDSNaslednikuEtHgm are added directly as
                            // PolozkaRozpoctu nodes. When it is false, StavebniObjekt successors
                            // are added.
                            if (_ZobrazeniBezSD)
                            {
                                DataSet d7 = et.VratDSNaslednikuEtHgm();
                                bNabyto = KontrolujDataSetProtiStromu(d7, donacitej, tn, TYP_UZLU.PolozkaRozpoctu);
                            }
                            else
                            {
                                DataSet ds5 = ((IRstrom)et).VratDSNasledniku(TYP_UZLU.StavebniObjekt);
                                bNabyto = KontrolujDataSetProtiStromu(ds5, donacitej, tn, TYP_UZLU.StavebniObjekt);
                            }
                        }
                        break;


                    // A StavebniObjekt node's successors always become PolozkaRozpoctu children.
                    case TYP_UZLU.StavebniObjekt:

                        IStavebniDil sd = AktualniV.Varianta.IVar.VratStavebniDil(u.KodRStrom, u.KodPredchudceRStrom);
                        DataSet ds6 = ((IRstrom)sd).VratDSNasledniku();
                        bNabyto = KontrolujDataSetProtiStromu(ds6, donacitej, tn, TYP_UZLU.PolozkaRozpoctu);
                        break;

                    // Budget items can nest, so an item's successors are again PolozkaRozpoctu
                    // nodes.
                    case TYP_UZLU.PolozkaRozpoctu:
                        IPolozkaRozpoctu iro = AktualniV.Varianta.IVar.VratPolozkuRozpoctu(u.KodRStrom, u.KodPredchudceRStrom);
                        DataSet ds7 = ((IRstrom)iro).VratDSNasledniku(TYP_UZLU.PolozkaRozpoctu);
                        bNabyto = KontrolujDataSetProtiStromu(ds7, donacitej, tn, TYP_UZLU.PolozkaRozpoctu);

                        // If the merge left only the "×" marker, it is dropped, so an item without
                        // sub-items shows no plus/minus sign in RozpocetStrom_DrawNode.
                        if (tn.Nodes.Count == 1 && tn.Nodes[0].Text == "×")
                            tn.Nodes.Clear();
                        break;

                }
                #endregion
            }

            return bNabyto;
        }

        #endregion

        #region Aplikační funkce
        /// <summary>
        /// Shows the calendar dialog for the current variant. On OK, it splits the result into new
        /// rows and existing variant rows that were not returned, sends both to ZmenyVKalendari,
        /// then reloads the calendar and the harmonogram.
        /// </summary>
        private void OtevriKalendar()
        {
            #region vytahnutí kalendáře
            int kodVarianty = ((IRstrom)AktualniV.Varianta.IVar).KodVety;

            string sqlcom = "select * from r_kalendar where k_varianta = " + kodVarianty;
            DataSet dk = AktualniV.Varianta.IVar.ProvedPrikazVracejiciData(sqlcom);

            //dataset svatky

            DataSet d6 = AktualniV.Varianta.IVar.ProvedPrikazVracejiciData("select * from c_svatky");

            // A separate copy of the loaded rows is taken before the dialog, and the result is
            // compared against this copy.
            DataTable dtkalendar = dk.Tables[0].Copy();

            frmKalendar fk = new frmKalendar(dk.Tables[0], d6.Tables[0]);

            DialogResult dr = fk.ShowDialog(this);
            #endregion
            if (dr == DialogResult.OK)
            {
                try
                {
                    //data nastavene v kalendari
                    DataTable dtnova = fk.VratData();

                    // Clone copies only the schema, so both tables start empty with the calendar's
                    // columns.
                    DataTable dtzmenene = dtkalendar.Clone();
                    DataTable dtnove = dtkalendar.Clone();

                    // Example: the copy holds days d1 and d2 of one typ_dne, and the dialog
                    // returns d2 and d3 of that type. d2 matches and is deleted from the copy. d3
                    // gets the variant's code and goes to dtnove. d1 is left over and ends up in
                    // dtzmenene.
                    foreach (DataRow drow in dtnova.Rows)
                    {
                        bool bNovy = true;
                        DateTime dat_novy = (DateTime)drow["datum"];
                        // Only variant-specific rows (k_varianta > 0) of the same typ_dne are
                        // candidates. Rows shared by all variants never match here, so a returned
                        // shared day is treated as new.
                        foreach (DataRow dplatny in dtkalendar.Select("k_varianta > 0 AND typ_dne = " + drow["typ_dne"]))
                        {
                            if ((DateTime)dplatny["datum"] == dat_novy)
                            {
                                bNovy = false;
                                dplatny.Delete();
                                break;
                            }
                        }


                        // An unmatched returned row is stamped with this variant's code before
                        // import, so it is stored for this variant.
                        if (bNovy)
                        {
                            drow["k_varianta"] = kodVarianty;
                            dtnove.ImportRow(drow);
                        }

                    }

                    // Commits the Delete calls and physically removes the matched rows. Reading a
                    // deleted but uncommitted row would throw, and the loop below must see only
                    // unmatched rows.
                    dtkalendar.AcceptChanges();

                    // Rows with a null or non-positive k_varianta are skipped, so dtzmenene holds
                    // only this variant's days that were absent from the dialog result.
                    foreach (DataRow dplatny in dtkalendar.Rows)
                    {
                        if (dplatny["k_varianta"] != System.DBNull.Value)
                            if ((int)dplatny["k_varianta"] > 0)
                            {
                                dtzmenene.ImportRow(dplatny);
                            }

                    }


                    // The server call comes first, then the calendar is reloaded from the database
                    // and the harmonogram redrawn with the stored data.
                    GlobalObj.modulAspeI.ZmenyVKalendari(dtzmenene, dtnove);
                    NastavDoKalendareDatumy(kodVarianty);
                    _modulRozpocetControlRef.RefreshHarmonogramu();
                }
                catch (Exception e1)
                {
                    MessageBox.Show(e1.ToString());
                }
            }
        }

        /// <summary>
        /// Loads the variant's calendar rows into the Kalendar singleton and into the variant.
        /// </summary>
        private void NastavDoKalendareDatumy(int kod)
        {
            bool vratDataZBitmapy = false;


            string sqlQuery = " select * from r_kalendar where k_varianta = " + kod.ToString();
            DataSet ds = AktualniV.Varianta.IVar.ProvedPrikazVracejiciData(sqlQuery);

            // The variant's own rows are used when any exist.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                vratDataZBitmapy = true;
            else
            {
                // Otherwise, rows with k_varianta 0 or null are used as the shared calendar.
                sqlQuery = " select * from r_kalendar where k_varianta = 0 OR k_varianta is null ";
                ds = AktualniV.Varianta.IVar.ProvedPrikazVracejiciData(sqlQuery);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    vratDataZBitmapy = true;
            }



            // When both queries give nothing, null is passed on to both calls below.
            DataTable dt = null;
            if (vratDataZBitmapy)
                dt = ds.Tables[0];

            Kalendar.Instance.NastavSvatkyVikendy(dt, true);

            AktualniV.Varianta.IVar.NastavDatumyDoInstanceKalendare(dt);


        }


        #endregion

        /// <summary>
        /// OwnerDrawAll leaves all node painting, including the plus/minus signs, to
        /// RozpocetStrom_DrawNode.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // RozpocetStrom
            // 
            AllowDrop = true;
            DrawMode = TreeViewDrawMode.OwnerDrawAll;
            LineColor = Color.Black;
            ShowNodeToolTips = true;
            ResumeLayout(false);

        }



        
        /// <summary>
        /// Returns true when the open ucPRUdaje item may be saved. An error in the quantity
        /// calculation only produces a warning. Saving without changes needs a Yes from the user.
        /// The category checks and the overdraw check can each return false.
        /// </summary>
        public bool KontrolaDatPolozky()
        {
            //kontrola na chybu vo výkaze výmier

            if (((ucPRUdaje)ucBaseStrongRef).jeChybaVeVykazuVymer())
            {
                MessageBox.Show(StringResource.GetString("strVypocetVVObsahujeChybu"), StringResource.GetString("strUpozorneni"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            //kontrola na zmenu 
            //--nema co byt ulozene;

            if (ucBaseStrongRef is ucPRUdaje && !(ucBaseStrongRef as ucPRUdaje).Changed())
            {
                // Answering No returns false, so nothing is saved.
                if (MessageBox.Show(StringResource.GetString("strSaveWithoutChanges"), StringResource.GetString("strInfo"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return false;
                }
            }


            //ZBV - kontrola kateg
            if (ModulASPESpravce.ZBVskupiny)
            {
                // A failed category check blocks saving only if kategorizacePolozekDodatku also
                // returns false for the variant. The quantity-category check below follows the
                // same rule.
                if (ucBaseStrongRef is ucPRUdaje && ((ucPRUdaje)ucBaseStrongRef)._KontrolaRDS_k_kategorie() == false)
                {
                    if (ModulASPESpravce.kategorizacePolozekDodatku(AktualniV.Varianta.KodVety) == false)
                    {

                        MessageBox.Show(StringResource.GetString("strNotSaveTORLADORKategorie"), StringResource.GetString("strUpozorneni"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                }

                if (ucBaseStrongRef is ucPRUdaje && ((ucPRUdaje)ucBaseStrongRef)._KontrolaRDS_k_kategorie_Mnozsvi() == false)
                {
                    if (ModulASPESpravce.kategorizacePolozekDodatku(AktualniV.Varianta.KodVety) == false)
                    {

                        MessageBox.Show(StringResource.GetString("strNotSaveTORLADORKategorieMnozsvi"), StringResource.GetString("strUpozorneni"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                }
            }

            //prerocovat stat. veličiny, abychom nedávali data do kontroly staré

            if (ucBaseStrongRef is ucPRUdaje && !((ucPRUdaje)ucBaseStrongRef)._KontrolaPrecerpani())
                return false;


            return true;
        }

        /// <summary>
        /// Saves the current node with DialogResult.Yes only after KontrolaDatPolozky passes, and
        /// returns whether the save was started.
        /// </summary>
        private bool KontrolaPredUlozenimPR()
        {
            if (KontrolaDatPolozky())
            {
                UlozeniAktUzlu(DialogResult.Yes);
                return true;
            }

            return false;
        }
        #region MouseClick

        /// <summary>
        /// A right click builds the context actions at the click position, relative to the tree.
        /// </summary>
        private void RozpocetStrom_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                _modulRozpocetControlRef.generujContextAkci(this, e.Location, 0);
            }
        }


        #endregion

        #region varianta "Zvýraznění barvy aktuální úrovně pro první 4 úrovně
        /// <summary>
        /// Paints each node with a background colour, a bottom separator line, an optional icon, a
        /// plus/minus sign and bold text. Nodes that are not tagged with a Uzel are left unpainted
        /// here.
        /// </summary>
        private void RozpocetStrom_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            //PopUp Je vykreslen jinak
            if (e.Node.Tag is Uzel)
            {
                // Nodes with an image, and all budget items, use the item colour. ImageIndex 1 to
                // 3 selects ikony[0] to ikony[2]; for example, index 2 draws ikony[1]. Larger
                // indexes get no icon.
                if (e.Node.ImageIndex > 0 || ((Uzel)e.Node.Tag).TypUzlu == TYP_UZLU.PolozkaRozpoctu)
                {
                    //inicializace barvičky

                    Color setColor = AspeColors.PolozkaRozpoctu.BackColor;
                    // A selected node always uses this fixed colour instead of its type colour.
                    if (e.Node.IsSelected)
                        setColor = Color.FromArgb(255, 209, 232, 255);

                    //Výplň vybraného nodu
                    e.Graphics.FillRectangle(new SolidBrush(setColor), e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);

                    //Vykreslenie čiary
                    e.Graphics.DrawLine(new Pen(Color.FromArgb(169, 169, 169)), 0, e.Bounds.Y + e.Bounds.Height - 1, e.Bounds.Right, e.Bounds.Y + e.Bounds.Height - 1);

                    if (e.Node.ImageIndex == 1)
                        e.Graphics.DrawImage(ikony[0], e.Node.Bounds.X - 14, e.Node.Bounds.Y + 7);
                    else if (e.Node.ImageIndex == 2)
                        e.Graphics.DrawImage(ikony[1], e.Node.Bounds.X - 14, e.Node.Bounds.Y + 7);
                    else if (e.Node.ImageIndex == 3)
                        e.Graphics.DrawImage(ikony[2], e.Node.Bounds.X - 14, e.Node.Bounds.Y + 7);

                    //Plusko Minusko
                    if (e.Node.Nodes.Count > 0)
                    {
                        // The 9×9 sign sits 14 px left of the text, in the same place as the icon.
                        Rectangle rctemp = new Rectangle(e.Node.Bounds.X - 14, e.Node.Bounds.Y + 8, 9, 9);

                        if (e.Node.IsExpanded)
                            e.Graphics.DrawImage(Resources.minus, rctemp);
                        else
                            e.Graphics.DrawImage(Resources.plus, rctemp);

                    }

                    // The text is drawn in the node's own bounds with a bold copy of the tree
                    // font.
                    Font tnFBold = new Font(e.Node.TreeView.Font, FontStyle.Bold);
                    TextRenderer.DrawText(e.Graphics, e.Node.Text, tnFBold, e.Node.Bounds, e.Node.ForeColor);
                    return;
                }

                // Other nodes are coloured by type. Types not listed in the switch keep the item
                // colour.
                Color strSetColor = AspeColors.PolozkaRozpoctu.BackColor;
                switch (((Uzel)e.Node.Tag).TypUzlu)
                {
                    case TYP_UZLU.Zakazka:
                        strSetColor = AspeColors.Varinata.BackColor;
                        break;
                    case TYP_UZLU.Objekt:
                        strSetColor = AspeColors.Objekt.BackColor;
                        break;
                    case TYP_UZLU.StavebniObjekt:
                        strSetColor = AspeColors.StavebniDil.BackColor;
                        break;
                }

                if (e.Node.IsSelected)
                    strSetColor = Color.FromArgb(255, 209, 232, 255);

                e.Graphics.FillRectangle(new SolidBrush(strSetColor), e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);


                //Vykreslenie čiary
                e.Graphics.DrawLine(new Pen(Color.FromArgb(169, 169, 169)), 0, e.Bounds.Y + e.Bounds.Height - 1, e.Bounds.Right, e.Bounds.Y + e.Bounds.Height - 1);

                if (e.Node.Nodes.Count > 0)
                {
                    // For these nodes the sign sits 12 px left of the text.
                    Rectangle rctemp = new Rectangle(e.Node.Bounds.X - 12, e.Node.Bounds.Y + 8, 9, 9);

                    if (e.Node.IsExpanded)
                        e.Graphics.DrawImage(Resources.minus, rctemp);
                    else
                        e.Graphics.DrawImage(Resources.plus, rctemp);
                }

                // The text is shifted 2 px right of the node bounds.
                Rectangle rc = new Rectangle(e.Node.Bounds.X + 2, e.Node.Bounds.Y, e.Node.Bounds.Width, e.Node.Bounds.Height);
                Font tnF = new Font(e.Node.TreeView.Font, FontStyle.Bold);
                TextRenderer.DrawText(e.Graphics, e.Node.Text, tnF, rc, e.Node.ForeColor);
            }
        }
        #endregion

        #region generovanie PopUp Menu

        /// <summary>
        /// Holds a source node and the Uzel read from its Tag at construction, together with the
        /// node type to create and two flags. The two-argument constructor sets both flags to
        /// false.
        /// </summary>
        struct TagMenu
        {
            readonly TYP_UZLU _zakladanyTypUzlu;
            readonly Uzel _zdrojovyUzel;
            TreeNode _zdrojovyNode;
            bool _dodatkem;
            bool _Default;

            public TagMenu(TreeNode tn, TYP_UZLU tu)
            {
                _zdrojovyNode = tn;
                _zdrojovyUzel = (Uzel)tn.Tag;
                _zakladanyTypUzlu = tu;
                _dodatkem = false;
                _Default = false;
            }

            public TagMenu(TreeNode tn, TYP_UZLU tu, bool zalozaDod, bool Default)
            {
                _zdrojovyNode = tn;
                _zdrojovyUzel = (Uzel)tn.Tag;
                _zakladanyTypUzlu = tu;
                _dodatkem = zalozaDod;
                _Default = Default;
            }

            public TreeNode zdrojovyNode
            {
                get
                {
                    return _zdrojovyNode;
                }
            }

            public Uzel zdrojovyUzel
            {
                get
                {
                    return _zdrojovyUzel;
                }
            }
            public TYP_UZLU zakladanyTypUzlu
            {
                get
                {
                    return _zakladanyTypUzlu;
                }
            }

            public bool dodatkem
            {
                get
                {
                    return _dodatkem;
                }
            }

            public bool Default
            {
                get
                {
                    return _Default;
                }
            }
        }

        public enum CoVytvarimZaMenu
        {
            AKCE, POPUP_STROMU, TOOLBAR
        }


        /// <summary>
        /// Win32 SendMessage from user32, used below to send a horizontal scroll message to the
        /// tree's window handle.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int SendMessage(IntPtr hWnd, int wMsg, int wParam, int lParam);

        /// <summary>
        /// Captures which nodes are expanded and which node is selected, stores this through
        /// Konfigurace under a name, and later re-expands and reselects from it.
        /// </summary>
        public class StromKonfiguraceR
        {

            /// <summary>
            /// A value type, so until Sestav or ReadSettingsFromDB assigns it, its four lists are
            /// null and any lookup in them throws.
            /// </summary>
            KonfiguraceVarianty confg;
            /// <summary>
            /// Set whenever ExpandujUzel expands a node. ExpandujStrom repeats passes until one
            /// pass expands nothing.
            /// </summary>
            private bool boolBylaExpandZmena;

            /// <summary>
            /// Uloží aktuální stav stromu
            /// </summary>
            public void Sestav(RozpocetStrom strom)
            {
                // A fresh configuration with empty lists replaces any earlier one, so only the
                // current state is saved.
                confg = new KonfiguraceVarianty();

                confg.ExpVarianty = new ArrayList();
                confg.ExpObjekty = new ArrayList();
                confg.ExpStavDily = new ArrayList();
                confg.ExpPolozky = new ArrayList();

                // Both codes are stored because NajdiAVyberNaposledyVybranouPolozku matches a node
                // on the pair.
                if (strom.SelectedNode != null)
                {
                    Uzel u = (Uzel)strom.SelectedNode.Tag;
                    confg.KodRStromPredchudceVybrane = u.KodPredchudceRStrom;
                    confg.KodRStromVybrane = u.KodRStrom;

                }
                try
                {

                    // The walk starts at the first root. An AspeException goes to ZpracujChybu,
                    // and the codes already collected stay in confg.
                    PridejExpUzly(strom.Nodes[0]);
                }
                catch (AspeException e)
                {
                    modulRozpocetControl.ZpracujChybu(this, new ThreadExceptionEventArgs(e));
                }

            }

            /// <summary>
            /// Expanduje všechny uzly dle uložené konfigurace
            /// </summary>
            public void ExpandujStrom(RozpocetStrom strom)
            {
                try
                {

                    // UpdateJinde and BeginUpdate hold back redrawing while many nodes expand. The
                    // finally block resets both even when an exception leaves the method.
                    strom.UpdateJinde = true;

                    strom.BeginUpdate();
                    TreeNode tn = strom.Nodes[0];

                    #region expanduj rekurzivně

                    boolBylaExpandZmena = true;

                    while (boolBylaExpandZmena)
                    {
                        boolBylaExpandZmena = false;
                        ExpandujUzel(tn);
                    }
                    return;

                    #endregion
                }
                catch (AspeException)
                {
                    return;
                }
                finally
                {
                    strom.EndUpdate();
                    strom.UpdateJinde = false;
                }
            }

            /// <summary>
            /// //metod je vylepsenou funkec EnsureVisible, ktory pri expanzi uzlu nenechava strom odscrollovany doprava
            /// </summary>
            private void EnsureVisibleWithoutRightScrolling(TreeNode node)
            {

                // EnsureVisible can scroll the tree horizontally. WM_HSCROLL with SB_LEFT then
                // scrolls it back to the left edge.
                node.EnsureVisible();
                //treeView has got scroll down, so it is scrolled horizontally to the right
                const int WM_HSCROLL = 0x114;
                const int SB_LEFT = 6;
                SendMessage(node.TreeView.Handle, WM_HSCROLL, SB_LEFT, 0);


            }


            /// <summary>
            /// Najde a označí naposledy vybranou položku
            /// </summary>
            public bool NajdiAVyberNaposledyVybranouPolozku(RozpocetStrom strom)
            {
                // Walks the visible nodes in display order, starting at the first root, and looks
                // for the node whose KodRStrom and KodPredchudceRStrom both match the stored pair.
                TreeNode tn = strom.Nodes[0];

                if (tn == null)
                    return false;
                do
                {
                    Uzel u = (Uzel)tn.Tag;
                    if (u.KodRStrom == confg.KodRStromVybrane && u.KodPredchudceRStrom == confg.KodRStromPredchudceVybrane)
                    {
                        tn.EnsureVisible();
                        strom.SelectedNode = tn;
                        return true;
                    }
                    tn = tn.NextVisibleNode;

                }
                while (tn != null);

                // If no visible node matches, the first root is selected instead and the method
                // still returns true.
                if (strom.Nodes[0] != null)
                {
                    strom.SelectedNode = strom.Nodes[0];
                    return true;
                }

                return false;

            }

            /// <summary>
            /// A node counts as loaded when it has no children or its first child is not the "×"
            /// marker.
            /// </summary>
            bool boolNacteno(TreeNode tn)
            {
                bool bCiRacist = true;
                if (tn.Nodes.Count > 0)
                    bCiRacist = tn.Nodes[0].Text != "×";

                return bCiRacist;
            }

            #region Metody pro expanzi uzlu, expanze vetvi

            /// <summary>
            /// Expanduje jednotlivé uzly dle uložené konfigurace
            /// </summary>
            public void ExpandujUzel(TreeNode tn)
            {
                // Only nodes that are not expanded and still carry the marker are handled. An
                // already expanded or loaded node is skipped together with its subtree.
                Uzel u = (Uzel)tn.Tag;
                // The node is expanded when its Kod is in the list for its type. Kategorie and
                // unknown types stop here without visiting children.
                if (!tn.IsExpanded && (!boolNacteno(tn)))
                {
                    switch (u.TypUzlu)
                    {
                        //pokud je verze expandovana dostanem se do metody
                        case TYP_UZLU.Zakazka:
                            if (confg.ExpVarianty.Contains(u.Kod))
                            {
                                tn.Expand();
                                boolBylaExpandZmena = true;
                            }
                            break;
                        //varianta je expandovana - muzu expandovat objekt - omezeni kontrola jestli objekt se nachazi ve variante
                        case TYP_UZLU.Objekt:
                            if (confg.ExpObjekty.Contains(u.Kod))
                            {
                                tn.Expand();
                                boolBylaExpandZmena = true;
                            }
                            break;
                        //objekt je expandovan - mu2u expandova stavebni dil 
                        case TYP_UZLU.StavebniObjekt:
                            if (confg.ExpStavDily.Contains(u.Kod))
                            {
                                tn.Expand();
                                boolBylaExpandZmena = true;
                            }
                            break;
                        case TYP_UZLU.PolozkaRozpoctu:
                            if (confg.ExpPolozky.Contains(u.Kod))
                            {
                                tn.Expand();
                                boolBylaExpandZmena = true;
                            }
                            break;
                        case TYP_UZLU.Kategorie:
                            return;
                        default:
                            return;
                    }
                    // Children are visited whether or not this node was expanded.
                    foreach (TreeNode tn1 in tn.Nodes)
                    {
                        ExpandujUzel(tn1);
                    }
                }
            }


            /// <summary>
            /// Pokud je uzel expandovy pridá ho do úlozky expadovaných uzlů
            /// </summary>
            public void PridejExpUzly(TreeNode tn)
            {
                // Only expanded nodes are recorded, and the walk goes down only through expanded
                // nodes. For example, an expanded root with one expanded child records the root's
                // Kod in ExpVarianty and the child's Kod in the list for its type.
                if (!tn.IsExpanded)
                    return;

                Uzel u = (Uzel)tn.Tag;
                switch (u.TypUzlu)
                {
                    case TYP_UZLU.Zakazka:
                        confg.ExpVarianty.Add(u.Kod);
                        break;
                    case TYP_UZLU.Objekt:
                        confg.ExpObjekty.Add(u.Kod);
                        break;
                    case TYP_UZLU.StavebniObjekt:
                        confg.ExpStavDily.Add(u.Kod);
                        break;
                    case TYP_UZLU.PolozkaRozpoctu:
                        confg.ExpPolozky.Add(u.Kod);
                        break;
                    case TYP_UZLU.Kategorie:
                        return;
                    default:
                        return;
                }
                foreach (TreeNode tn1 in tn.Nodes)
                {
                    PridejExpUzly(tn1);
                }

            }
            #endregion

            #region Zápis a načítání konfigurace stromu ze sader
            /// <summary>
            /// Uloží konfiguraci stromu
            /// </summary>
            public Boolean WriteSettingsToDB(string stromName)
            {
                // Any exception while writing is swallowed, and the result is then false.
                Boolean uloz = false;

                try
                {
                    Konfigurace.ZapisKonfiguraci(stromName, (object)confg, true);
                    uloz = true;
                }
                catch (Exception)
                {
                }

                return uloz;
            }

            public Boolean ReadSettingsFromDB(string stromName)
            {
                Boolean cist = false;
                try
                {
                    // Only InvalidCastException is caught; it gives false and leaves the previous
                    // confg in place. A null result fails unboxing to the struct with a
                    // NullReferenceException, which is not caught.
                    confg = (KonfiguraceVarianty)Konfigurace.VratKonfiguraci(stromName);
                    cist = true;
                }
                catch (InvalidCastException)
                {
                }

                return cist;
            }
            #endregion
        }

        /// <summary>
        /// Selected-node codes plus one list of Kod values per node type. The lists are filled by
        /// PridejExpUzly and read by ExpandujUzel.
        /// </summary>
        [Serializable]
        public struct KonfiguraceVarianty
        {
            public int KodRStromVybrane;
            public int KodRStromPredchudceVybrane;
            public ArrayList ExpVarianty;
            public ArrayList ExpObjekty;
            public ArrayList ExpStavDily;
            public ArrayList ExpPolozky;
        }
        #endregion

        #region Delegáty a události
        /// <summary>
        /// Callback and event signatures for the tree's actions. The zdroj argument carries the
        /// calling object.
        /// </summary>
        public delegate void AktualizaceDZ(object zdroj);
        public delegate void AktualizujGridCallBack(object zdroj, ArrayList nodes);
        public delegate void ImportXLSRozpad(object zdroj);
        public delegate void ImportExcel(object zdroj);
        public delegate void ImportExcelSELDARO20(object zdroj);
        public delegate void ExportExcel(object zdroj);
        public delegate void ExportRozpoctu7(object zdroj);
        /// <summary>
        /// The flags choose the export format and whether prices are left out, and the
        /// transformation is passed along.
        /// </summary>
        public delegate void ExportRozpoctu8(object zdroj, bool jako_xc, bool jako_teldarel, bool jako_xdc,
            Transformace transf, bool bez_cen);
        public delegate void ExportNabidky7(object zdroj);
        public delegate void ExportNabidky8(object zdroj, bool jako_teldarel, bool jako_xdc, Transformace transf);
        public delegate void ExportOHL(object zdroj);
        public delegate void HromadnaZmenaPR(object zdroj);
        public delegate void HromadnaZmenaObjektu(object zdroj);
        public delegate void HromadnaZmenaDodatku(object zdroj);
        public delegate void AktualizujZmenuVybraneCallBack(object zdroj, int i);
        public delegate void BeforeZalozeniNoveCallBack(object zdroj, EventArgs e);

        #endregion
    }
}
