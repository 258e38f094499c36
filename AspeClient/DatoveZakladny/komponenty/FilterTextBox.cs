using System;
using System.Windows.Forms;

namespace AspeClient.DatoveZakladny.komponenty
{
    /// <summary>
    /// Pole filtru číselného atributu hmoty (CiselnikDZ, FormDZ): tlačítko vlevo přepíná
    /// porovnání (=, &gt;=, &lt;=), vpravo je text hodnoty (TextBox).
    /// </summary>
    public class FilterTextBox : UserControl
    {
        public enum FilterStates
        {
            Equals,
            GreaterThenOrEquals,
            LessThenOrEquals
        }

        private readonly Button btnStav;
        private readonly TextBox textBox;
        private FilterStates filterState = FilterStates.Equals;

        public FilterTextBox()
        {
            this.btnStav = new Button();
            this.textBox = new TextBox();
            this.btnStav.Dock = DockStyle.Left;
            this.btnStav.Width = 28;
            this.btnStav.Click += new EventHandler(this.btnStav_Click);
            this.textBox.Dock = DockStyle.Fill;
            this.Controls.Add(this.textBox);
            this.Controls.Add(this.btnStav);
            this.ZobrazStav();
        }

        public TextBox TextBox
        {
            get { return this.textBox; }
        }

        /// <summary>Porovnání hodnoty atributu s textem; změna mění i popis tlačítka.</summary>
        public FilterStates FilterState
        {
            get { return this.filterState; }
            set
            {
                this.filterState = value;
                this.ZobrazStav();
            }
        }

        /// <summary>Další porovnání v pořadí =, &gt;=, &lt;=, pak zase =.</summary>
        private void btnStav_Click(object sender, EventArgs e)
        {
            this.FilterState = (FilterStates)(((int)this.filterState + 1) % 3);
            this.textBox.Focus();
        }

        private void ZobrazStav()
        {
            this.btnStav.Text = this.filterState == FilterStates.Equals ? "=" : (this.filterState == FilterStates.GreaterThenOrEquals ? ">=" : "<=");
        }
    }
}
