/*
 * Puts a toolbar of seven commands over a JRBUkategTabs child and passes each command on to it.
 * The _hlavni property must be set before _Prepni, because _Prepni hands that object to the tabs
 * and the create handler reads its variant. The create and delete commands are enabled from the
 * variant's state. Delete also depends on _JeUzavrenJRBU, which is checked again whenever the tabs
 * report a row change in their list grid.
 */
using C1.Win.C1Command;
using C1.Win.C1Input;
using AspeClient.modulAspe.Akce;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Text;
using AspeSdilene.Enums;
using AspeServer.Interface;

namespace AspeClient.modulAspe.Komponenty.JRBU
{
    public partial class JRBUkateg : UserControl
    {
        /// <summary>
        /// Filled only through _hlavni and null until then; used by _Prepni and the create handler.
        /// </summary>
        private modulAspe.UdajeZakazka hlavni;

        /// <summary>
        /// Write-only and kept out of designer serialization, so it has to be set in code.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public modulAspe.UdajeZakazka _hlavni
        {
            set
            {
                hlavni = value;
            }
        }

        public JRBUkateg()
        {
            InitializeComponent();
            c1CommandLinkPrvni.Text = c1CommandPrvni.Text = StringResource.GetString("strJRBUKategPrvni");
            c1CommandLinkDalsi.Text = c1CommandDalsi.Text = StringResource.GetString("strJRBUKategDalsi");
            c1CommandLinkPredchazejici.Text = c1CommandPredchazejici.Text = StringResource.GetString("strJRBUKategPredchazejici");
            c1CommandLinkPosledni.Text = c1CommandPosledni.Text = StringResource.GetString("strJRBUKategPosledni");
            c1CommandLinkZalozit.Text = c1CommandZalozit.Text = StringResource.GetString("strJRBUKategZalozit");
            c1CommandLinkUlozit.Text = c1CommandUlozit.Text = StringResource.GetString("strJRBUKategUlozit");
            c1CommandLinkOdstranit.Text = c1CommandOdstranit.Text = StringResource.GetString("strJRBUKategOdstranit");
            // Keeps the delete command in step with the row selected in the tabs.
            this.jrbUkategTabs1.OnZmenaRadkuGriduSeznam+=new JRBUkategTabs.ZmenaRadkuGriduSeznam(JRBUkateg_OnZmenaRadkuGriduSeznam);
        }

        /// <summary>
        /// Delete follows the create command unless _JeUzavrenJRBU returns true, so a variant that
        /// blocks creation also blocks deletion.
        /// </summary>
        private void JRBUkateg_OnZmenaRadkuGriduSeznam()
        {
            if (this.jrbUkategTabs1._JeUzavrenJRBU())
            {
                this.c1CommandOdstranit.Enabled = false;
            }
            else
            {
                this.c1CommandOdstranit.Enabled = this.c1CommandZalozit.Enabled;
            }
        }

        /// <summary>
        /// Passes -1 as kodJRBU, so the tabs get no particular record to show.
        /// </summary>
        public void _Prepni(int kodVar)
        {
            _Prepni(kodVar, -1);
        }

        public void _Prepni(int kodVar, int kodJRBU)
        {
            IVarianta v = null;
            // A negative kodVar skips the lookup, leaves v null and so disables create and delete
            // below.
            if (kodVar >= 0)
            {
                v = GlobalObj.modulAspeI.OtevriVariantu(kodVar);
            }

            // For example, a variant whose TypStav is Aktualni is shown with create and delete
            // off; any other state turns both on.
            if (v == null || v.TypStav == Zakazky_VAR_typ_stav.Aktualni)
            {
                c1CommandZalozit.Enabled = false;
                c1CommandOdstranit.Enabled = false;
            }
            else
            {
                c1CommandZalozit.Enabled = true;
                c1CommandOdstranit.Enabled = true;
            }

            // Must come before the tabs' _Prepni so they switch with the current main object.
            jrbUkategTabs1.NastavHlavni = hlavni;
            jrbUkategTabs1._Prepni(kodVar, kodJRBU);

        }
        
        private void c1CommandPrvni_Click(object sender, ClickEventArgs e)
        {
            this.jrbUkategTabs1._PozicePrvni();
        }

        private void c1CommandPredchazejici_Click(object sender, ClickEventArgs e)
        {
            this.jrbUkategTabs1._PozicePredchazejici();
        }

        private void c1CommandDalsi_Click(object sender, ClickEventArgs e)
        {
            this.jrbUkategTabs1._PoziceDalsi();
        }

        private void c1CommandPosledni_Click(object sender, ClickEventArgs e)
        {
            this.jrbUkategTabs1._PozicePosledni();
        }

        private void c1CommandZalozit_Click(object sender, ClickEventArgs e)
        {
            // Counts the variant's rows in r_jrbu with uzavren = 0; the query runs before the
            // write-permission check.
            DataSet d = hlavni._var.ProvedPrikazVracejiciData("SELECT COUNT(*) FROM r_jrbu WHERE uzavren = 0 AND k_varianta = " + hlavni._var.KodVety);
            if (!GlobalObj.PravoZapisu)
            {
                MessageBox.Show(GlobalObj.PravoHlaska, StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Any such row stops a new record from being created until the existing ones are
            // closed.
            if((int)d.Tables[0].Rows[0][0] > 0)
            {
                MessageBox.Show(StringResource.GetString("strJRBUKategUzavritJRBU"), StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else
            {
                frmTvorbaJRBUkateg f = new frmTvorbaJRBUkateg();
                f.Init(hlavni._var);
                f.ShowDialog();
                // -1 means the dialog returned no new record, so nothing is refreshed.
                if (f._KodzalozenehoJRBU != -1)
                {
                    // Switching first resets create and delete from the variant, then the delete
                    // state is corrected from _JeUzavrenJRBU.
                    _Prepni(hlavni._var.KodVety, f._KodzalozenehoJRBU);
                    jrbUkategTabs1._ZalozJRBU();
                    if (this.jrbUkategTabs1._JeUzavrenJRBU())
                    {
                        this.c1CommandOdstranit.Enabled = false;
                    }
                    else
                    {
                        this.c1CommandOdstranit.Enabled = true;
                    }
                }
            }

        }

        private void c1CommandUlozit_Click(object sender, ClickEventArgs e)
        {
            // Saves, reloads the record details, then recomputes the delete state from the
            // refreshed row.
            jrbUkategTabs1._DejSanciUlozit(true);
            jrbUkategTabs1._PrepniJRBUUdaje();
            JRBUkateg_OnZmenaRadkuGriduSeznam();
        }

        private void c1CommandOdstranit_Click(object sender, ClickEventArgs e)
        {
            // Deleting is left entirely to the tabs; the command states are not recomputed here.
            jrbUkategTabs1._OdstranJRBU();
        }
    }
}
