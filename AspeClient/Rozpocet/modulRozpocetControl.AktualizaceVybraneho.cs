/*
 * Refreshes the right-hand views after the selected budget element changes, choosing what to
 * reload by the active main tab and, on the data tab, by the visible sub-tab of ucPR. The current
 * IPrvek is fetched once and the menu buttons are switched off first. Then only the visible view
 * is redrawn: the documents list, the detail data (with layout suspended), a grid row selection or
 * a grid refresh. The buttons are set again at the end.
 */
using System.Windows.Forms;

using System.Data;


using System.Data.Sql;
using Excel = Microsoft.Office.Interop.Excel;
using AspeClient;
using AspeClient.Tools;
using AspeClient.modulAspe;
using AspeClient.DatoveZakladny;


using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.MR;
using AspeClient.Rozpocet.ucUdaje;
using AspeClient.Rozpocet.ucUdaje.PR;
using AspeClient.SdileneCtrls.MR.xgrid;
using AspeServer.Interface;
using AspeClient.SdileneCtrls.Dokumenty;

namespace AspeClient.Rozpocet
{
    public partial class modulRozpocetControl
    {
        private void OnAktualizujZmenuVybrane(object zdroj, int IndexRadku)
        {
            //nacteni IPrvek
            AspeServer.Interface.IPrvek _IP = Aktualni_IPrvek();

            //nastaveni stavu menubuttonu
            NastavMenuButtony(false);

            //podle tabpagu okna se da udelat zmena
            if (TabControlHlavni.SelectedTab == tpDokumenty)
            {
                // The cast assumes the tree has a selected node whose Tag is a Uzel; its code and
                // node type choose which documents are loaded.
                int _kod = (int)((Uzel)tvRozpocet.SelectedNode.Tag).Kod;
                int _typUzlu = (int)((Uzel)tvRozpocet.SelectedNode.Tag).TypUzlu;
                ctrlDokumenty1.RefreshDokumenty(_kod, _typUzlu);
            }

            if (TabControlHlavni.SelectedTab == tpRozpocetUdaje)
            {
                // Without ucPR, the else branch shows the data the same way as the basic sub-tab
                // does.
                if (ucPR != null)
                {
                    if (ucPR.tcPR.SelectedTab == ucPR.tpZakladni)
                    {
                        tcPravy.SuspendLayout();
                        tpRozpocetUdaje.SuspendLayout();
                        ZobrazUdaje();
                        tpRozpocetUdaje.ResumeLayout();
                        tcPravy.ResumeLayout();
                    }
                    if (ucPR.tcPR.SelectedTab == ucPR.tpKalkulace)
                    {
                        tpRozpocetUdaje.SuspendLayout();
                        ZobrazUdaje();
                        tpRozpocetUdaje.ResumeLayout();

                        // The calculation is reloaded only when the first control on that tab is a
                        // ucKalkulace.
                        if (ucPR.tpKalkulace.Controls.Count > 0 && ucPR.tpKalkulace.Controls[0] is ucKalkulace)
                        {
                            // The calculation applies only to the LS price type. Any other type
                            // switches to the basic sub-tab and reruns the whole refresh. The
                            // return stops this call from going on and setting the buttons a
                            // second time, because the recursive call already does that.
                            if (ucPR.TypCenyPR_Aktualni == AspeSdilene.Enums.TypCeny_PR.LS)
                                ucPR.ucKalkulace1.ZobrazPrvek(_IP);
                            else
                            {
                                ucPR.tcPR.SelectedTab = ucPR.tpZakladni;
                                OnAktualizujZmenuVybrane(zdroj, IndexRadku);
                                return;
                            }
                        }
                    }

                    if (ucPR.tcPR.SelectedTab == ucPR.tpTELDAREL)
                    {
                        tpRozpocetUdaje.SuspendLayout();
                        ZobrazUdaje();
                        tpRozpocetUdaje.ResumeLayout();
                    }

                    if (ucPR.tcPR.SelectedTab == ucPR.tpRC)
                    {
                        tpRozpocetUdaje.SuspendLayout();
                        ZobrazUdaje();
                        tpRozpocetUdaje.ResumeLayout();

                        ucPR.ucRozpisCinnosti1.SetmodulRozpocetControlRef(this);

                        // A null data set leaves the activity breakdown with its previous content.
                        DataSet ds = VratDataProRozpisCinnosti(_IP);
                        if (ds != null)
                            ucPR.ucRozpisCinnosti1.Init(ds);
                    }
                    
                    if (ucPR.tcPR.SelectedTab == ucPR.tpRealizace)
                    {
                        ucPR.tpRealizace.SuspendLayout();
                        ucPR.ucPRRealizace.SetmodulRozpocetControlRef(this);
                        ZobrazUdaje();

                        // The realization control gets its back-reference and the data before it
                        // is placed on its tab.
                        ucPR.tpRealizace.Controls.Add(ucPR.ucPRRealizace);
                        ucPR.tpRealizace.ResumeLayout();
                    }
                }
                else
                {
                    tcPravy.SuspendLayout();
                    tpRozpocetUdaje.SuspendLayout();
                    ZobrazUdaje();
                    tpRozpocetUdaje.ResumeLayout();
                    tcPravy.ResumeLayout();
                }
            }

            // The bounds check ignores stale indexes: with 3 rows, IndexRadku -1 or 3 selects
            // nothing.
            if (TabControlHlavni.SelectedTab == tpRozpocetSeznam)
                if (IndexRadku >= 0 && dgRozpocet.Rows.Count > IndexRadku)
                    dgRozpocet.Rows[IndexRadku].Selected = true;

            if (TabControlHlavni.SelectedTab == tpSeleSeznam)
                GridRefresh();
            NastavMenuButtony();
        }
    }
}
