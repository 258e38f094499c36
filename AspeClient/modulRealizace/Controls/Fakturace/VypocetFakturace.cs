/*
 * A Windows Forms control, built on Tools.AspeBaseControl, that holds the input boxes, combo boxes
 * and check boxes of a billing calculation along with many decimal and flag fields for remembered
 * earlier values. The constructor only builds the designer controls, so Init must be called next:
 * it stores the IVarianta and attaches the key-up handler of zakladDane2. dcZaklad1 gives other
 * code a decimal view of c1TextBox12, and NastavVypocetSlevy sets one of the flags. Dispose
 * releases the designer container before handing off to the base class.
 */
using System;
using System.Windows.Forms;
using System.Data;
using AspeServer;
using AspeServer.Interface;
using AspeClient.modulRealizace;
using AspeClient.modulAspe;
using AspeClient.modulCiselniky;

namespace AspeClient.modulRealizace.Controls.Fakturace
{
    public partial class VypocetFakturace : Tools.AspeBaseControl
    {
        /// <summary>
        /// Stays null unless designer code creates it; Dispose only disposes it when it is not
        /// null.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private int vyskaExpanderu;

        private ProVypocetFA udaje;
        private ImodulRealizace modulRealizace;

        public bool changing = false;
        private DataRow row = null;
         
        private decimal oldZ1 = 0;
        private decimal oldZ2 = 0;
        private decimal oldZ3 = 0;
        //pro prepocet jednotlivych radku
        private STAV st_FA;
        private decimal OldZaklad;
        private decimal ProcentoZalohy = 0;
        private decimal OldcELKEM;
        private bool ZmenaZakladu = false;
        private bool ZmenaCelkem2 = false;
        private bool prepocteno = true;
        private bool ZmenaCelkem = true;
        private bool ValorFA = false;
        private byte prenes_DPH = 0;
        /// <summary>
        /// Defaults to false; in this class only NastavVypocetSlevy assigns it.
        /// </summary>
        private bool SlevaBezValor = false;
        //index valorizace
        private decimal Oldindex;
        //procentoZalohy
        private decimal OldprocentoZalohy;
        private DataRow gParamRow;

        private decimal oldProcSleva = 0;
        private decimal oldSleva = 0;
        private decimal oldZsDPH1 = 0;
        private decimal oldZsDPH2 = 0;
        private decimal oldZsDPH3 = 0;


        /// <summary>
        /// Reads and writes c1TextBox12 as a decimal so callers do not deal with the box's object
        /// Value; other code can also reach that box directly because the field is public.
        /// </summary>
        public decimal dcZaklad1
        {
            get
            {
                // GetService for IDesignerHost returns non-null only when the control is sited in
                // a design surface; in that case the getter returns zero without reading the text
                // box.
                if (GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
                {
                    // An empty box holds DBNull, which is turned into decimal.Zero here rather
                    // than passed to the converter, so a blank field reads as 0.
                    if (c1TextBox12.Value == DBNull.Value)
                        return decimal.Zero;
                    else
                        return GlobalObj.VratJakoDecimalIDBnull(c1TextBox12.Value);
                }
                else
                {
                    return decimal.Zero;
                }
            }
            set
            {
                // The setter has no designer check and does no conversion, so a value written here
                // is read back through the getter's DBNull test and conversion; for example,
                // setting 1500.50 reads back as 1500.50 while the box holds it.
                c1TextBox12.Value = value;
            }
        }


        private bool _typPozastavka = false; /// false je procenta , true je z realizovane celkem

        private decimal _sumaZdroju;
        decimal OldSklad = 0;
        decimal OldNaklad = 0;
        /// <summary>
        /// promenna resi rekurze pri zadani zaokrouhlovane hodnoty
        /// </summary>
        private int HlavniOkno = 1;
        private int pocet = 0;
        private decimal OldPozastavka = 0;
        private decimal OldPozastavka_p = 0;
        private bool Ruseni = false;
        private decimal _zakladDane2OldVal;

        private decimal _zakladDane3OldVal;

        /// <summary>
        /// The constructor only lays out the controls; varianta stays null and zakladDane2 has no
        /// key handler until Init runs.
        /// </summary>
        public VypocetFakturace()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Must be called once after construction and before the control is used, because it
        /// supplies the IVarianta that the rest of the control relies on.
        /// </summary>
        public void Init(IVarianta var)
        {
            varianta = var;
            // Subscribes to the inner box of zakladDane2 rather than to the wrapper control; each
            // call to Init adds another subscription, so calling it twice makes the handler run
            // twice for each key release.
            zakladDane2.box.KeyUp += new KeyEventHandler(zakladDane2_KeyUp);
        }


        /// <summary>
        /// Only records whether the discount is computed without valorisation; nothing is
        /// recalculated here, so the new setting takes effect the next time the calculation reads
        /// SlevaBezValor.
        /// </summary>
        public void NastavVypocetSlevy(bool _sleva_bez_valor)
        {
            SlevaBezValor = _sleva_bez_valor;
           
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Follows the standard dispose pattern: managed resources are released only when
            // disposing is true, and base.Dispose is called in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region kod z Windows Form Designer
        /// <summary>
        /// Controls created by the designer code; the ones declared public (for example
        /// c1TextBox12, cBSazba2, cBSazba3 and pbError) can be read or changed by code outside this
        /// control.
        /// </summary>
        private System.Windows.Forms.GroupBox hideGroupBox;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label16;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBox33;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBox34;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBox35;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1PozastavkaProcento;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1mezisoucet;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1celek;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1Pozastavka;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1castkaSplatka;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBox27;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBox26;
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1procSplatka;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1procentoValorizace;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1Sleva;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1ZakladpoValorZaklad2;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TBZAkladPoValorizaci;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1ZakladpoValorZaklad3;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1Zaklad;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1DPH2;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1DPH3;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1CerpanoPoSleveSDPH;
        /// <summary>
        /// Its inner box is the one given the KeyUp handler in Init.
        /// </summary>
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox zakladDane2;
        /// <summary>
        /// Backing box for dcZaklad1; writing to this box directly or through the property has the
        /// same effect.
        /// </summary>
        public AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBox12;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox zakladDane3;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBox8;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TextBox6;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TBValorizace;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1procentoSleva;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1cerpano;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Label label1;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox tb_dph_zaloha;
        public System.Windows.Forms.ComboBox cb_typ_sazby_zaloha;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1ZadrzneProcento;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1Zadrzne;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1soucetDPH;
        private System.Windows.Forms.Label lIP;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TBIP;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TBNaklad;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox c1TBBPSklad;
        private System.Windows.Forms.Label lBPNaklad;
        private System.Windows.Forms.Label lBPSklad;
        private System.Windows.Forms.CheckBox chBMixovani;
        public System.Windows.Forms.PictureBox pbError;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBVypocetSlevyBezValor;
        private AspeClient.SdileneCtrls.Expander.AspeExpander dropDownPanel1;
        private Panel panel1;
        private Label label9;
        private Label labelmezisoucet;
        private Label label7;
        public ComboBox cBSazba3;
        private Label label6;
        public ComboBox cBSazba2;
        private Label label5;

        private Label label12;
        private Label label11;
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Assigned only in Init, so it is null in any code that runs before Init.
        /// </summary>
        private IVarianta varianta;
        private AspeClient.SdileneCtrls.Expander.AspeExpander DDPZodpovOsoby;
        private Label label8;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox zaklad3;
        private AspeClient.SdileneCtrls.C1Ex.C1ExTextBox zaklad2;
        public AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chBNEzaokrouhlovatDPH;
        private CheckBox chbNeprepocitavat;
        private Panel panelTELDAREL;

        #endregion
    }
}
