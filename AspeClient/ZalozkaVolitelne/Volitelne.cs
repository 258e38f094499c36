using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.Tools;
using System.Data.SqlClient;
namespace AspeClient.ZalozkaVolitelne
{
    /// <summary>
    /// Slouží jako uživatelský Control do záložky PARAMETRY v konstruktéru sestav
    /// </summary>
    public partial class Volitelne : UserControl
    {
        private bool menitJazyky=false;
        private bool nacitam = false;
        /// <summary>
        /// Hodnota udává, zda sestava bude dohledávat jazykové klíče z databáze.  Pokud je hodnota true, radio buttony 2 a 3 jsou definovány pro preklady
        /// </summary>
        public bool MenitJazyky
        {
            get { return menitJazyky; }
            set { menitJazyky = value; }
        }
        public RadioButton MonolingualOption { set; get; }
        public RadioButton BilingualOption { set; get; }
        public RadioButton ReverseBilingualOption { set; get; }
        public Volitelne(bool _menimJazyk)
        {
           
            this.MenitJazyky = _menimJazyk;
            InitializeComponent();
            this.naplnJazyky(); //  naplní hodnoty v comboBox1 podle dat z tabulky JAZYKY
            // Only the exact culture name en-GB switches the caption. Other cultures keep the
            // designer text.
            if (Tools.SdileneObjekty.VratAktualniCulture() == "en-GB")
                this.label1.Text = "Language of report";
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(CB_ZmenaJazyk);
        }

        /// <summary>
        /// Leaves MenitJazyky false, so changing the language relabels nothing until it is set.
        /// </summary>
        public Volitelne()
        {
            InitializeComponent();
            this.naplnJazyky(); //  naplní hodnoty v comboBox1 podle dat z tabulky JAZYKY
            if (Tools.SdileneObjekty.VratAktualniCulture() == "en-GB")
                this.label1.Text = "Language of report";
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(CB_ZmenaJazyk);
        }

        private void CB_ZmenaJazyk(object sender, EventArgs e)
        {
            if (MenitJazyky)
             this.PrepisJazyk(comboBox1.SelectedIndex);
        }
        /// <summary>
        /// umí přepsat texty v radiobuttonech z parametrů sestavy s jazykovým otevíráním
        /// </summary>
        /// <param name="jazyk"></param>
        public void PrepisJazyk(int jazyk)
        {
            // When MenitJazyky is true, all three option properties must be assigned first or this
            // throws NullReferenceException. Index 3 gives the German labels. Every other index,
            // including -1 with nothing selected, gives the Czech and English labels.
            if (MenitJazyky)
            {
                if (jazyk == 3)
                {
                    MonolingualOption.Text = "Německy";
                    BilingualOption.Text = "Česko-Německy";
                    ReverseBilingualOption.Text = "Německo-Česky";
                }
                else
                {
                    MonolingualOption.Text = "Česky";
                    BilingualOption.Text = "Anglicko-Česky";
                    ReverseBilingualOption.Text = "Česko-Anglicky";
                }
            }
        }
        /// <summary>
        /// naplní comboBox1 daty z tabulky JAZYKY
        /// </summary>
        public void naplnJazyky()
        {
            nacitam = true;
            // Items are appended without clearing, so a second call lists every language twice.
            // Table 0 must exist, and a DBNull in nazev fails the string cast.
            DataSet dsJaz = AspeClient.Tools.SdileneObjekty.AspeServer.SeznamJazyku();
            if (dsJaz.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow r in dsJaz.Tables[0].Rows)
                    comboBox1.Items.Add(((string)r["nazev"]));
            }
            nacitam = false;
        }

        /// <summary>
        /// Umožňuje Dalším programátorům zadat Control do tohoto volitelného controlu pro další celkové využití v sestavách
        /// s dynamickými urovnami a podmínkami
        /// </summary>
        /// <param name="co"></param>
        /// <param name="kam"></param>
        public void pridejControl(Control co, System.Drawing.Point kam)
        {
            // The point is in this control's client coordinates. The added control is disposed
            // together with this one.
            co.Location = kam;
            this.Controls.Add(co);
            
        }

    }
}
