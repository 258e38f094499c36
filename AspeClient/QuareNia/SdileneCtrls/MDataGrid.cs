using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace QuareNia.SdileneCtrls
{
    /// <summary>
    /// Mřížka (DataGrid) číselníku měrných jednotek (ucCisMJ): UserFormat ukáže jen vybrané sloupce
    /// svázané tabulky s danými nadpisy (sloupec se jménem končícím "-Image" jako obrázek);
    /// DisableDirectDelete zakáže mazání řádků klávesou Delete.
    /// </summary>
    public class MDataGrid : DataGrid
    {
        private const string PriponaObrazku = "-Image";
        private bool m_DisableDirectDelete;

        [DefaultValue(false)]
        public bool DisableDirectDelete
        {
            get { return this.m_DisableDirectDelete; }
            set { this.m_DisableDirectDelete = value; }
        }

        /// <summary>
        /// Sestaví styl tabulky pro svázanou tabulku: sloupce v pořadí columns s nadpisy captions.
        /// Sloupec, který tabulka nemá, vynechá.
        /// </summary>
        public void UserFormat(string[] columns, string[] captions)
        {
            DataTable dt = this.DataSource as DataTable;
            if (dt == null && this.DataSource is DataView)
                dt = ((DataView)this.DataSource).Table;
            if (dt == null)
                return;
            DataGridTableStyle styl = new DataGridTableStyle();
            styl.MappingName = dt.TableName;
            styl.RowHeadersVisible = this.RowHeadersVisible;
            for (int i = 0; i < columns.Length; i++)
            {
                bool obrazek = columns[i].EndsWith(PriponaObrazku);
                string sloupec = obrazek ? columns[i].Substring(0, columns[i].Length - PriponaObrazku.Length) : columns[i];
                if (!dt.Columns.Contains(sloupec))
                    continue;
                DataGridColumnStyle cs = obrazek ? (DataGridColumnStyle)new SloupecObrazku() : new DataGridTextBoxColumn();
                cs.MappingName = sloupec;
                cs.HeaderText = i < captions.Length ? captions[i] : sloupec;
                cs.Width = obrazek ? 40 : 100;
                styl.GridColumnStyles.Add(cs);
            }
            this.TableStyles.Clear();
            this.TableStyles.Add(styl);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (this.m_DisableDirectDelete && keyData == Keys.Delete)
                return true;
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Sloupec, který hodnotu (obrázek nebo jeho bajty) kreslí jako obrázek; needituje se.
        /// </summary>
        private class SloupecObrazku : DataGridColumnStyle
        {
            protected override void Abort(int rowNum) { }

            protected override bool Commit(CurrencyManager dataSource, int rowNum) { return true; }

            protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string displayText, bool cellIsVisible) { }

            protected override Size GetPreferredSize(Graphics g, object value) { return new Size(40, 20); }

            protected override int GetMinimumHeight() { return 20; }

            protected override int GetPreferredHeight(Graphics g, object value) { return 20; }

            protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum)
            {
                this.Paint(g, bounds, source, rowNum, false);
            }

            protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, bool alignToRight)
            {
                g.FillRectangle(SystemBrushes.Window, bounds);
                Image img = VratObrazek(this.GetColumnValueAtRow(source, rowNum));
                if (img != null)
                    g.DrawImage(img, bounds.X + 1, bounds.Y + 1, Math.Min(img.Width, bounds.Width - 2), Math.Min(img.Height, bounds.Height - 2));
            }

            private static Image VratObrazek(object hodnota)
            {
                if (hodnota is Image)
                    return (Image)hodnota;
                byte[] data = hodnota as byte[];
                if (data == null || data.Length == 0)
                    return null;
                try
                {
                    return Image.FromStream(new MemoryStream(data));
                }
                catch (ArgumentException)
                {
                    return null;
                }
            }
        }
    }
}
