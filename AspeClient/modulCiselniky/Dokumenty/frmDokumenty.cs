/*
 * Builds the catalogue dialog for documents from three layers. The form hosts a single page; the
 * page connects to the server's document catalogue module and its grid; the user control shows one
 * record's fields bound to the current table. StartModul obtains the module before the base start
 * and the grid setup, and StopModul releases it after the base stop, so the module is held only
 * between these two calls. SetXGridDS attaches the grid to the named XGrid source, narrowed by
 * GridWhere when one is set.
 */
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeClient.modulCiselniky.pgs;
using static AspeClient.Tools.SdileneObjekty;

namespace AspeClient.modulCiselniky.Dokumenty
{
    /// <summary>Dialog číselníku „Dokumenty“ (stránka pgsCisDokumenty), z menu číselníků hlavního okna.</summary>
    public class frmDokumenty : frmCisBase
    {
        public pgsCisDokumenty pgsCisDokumenty1;

        public frmDokumenty()
        {
            this.pgsCisDokumenty1 = new pgsCisDokumenty();
            VlozStranku(this.pgsCisDokumenty1, "pgsCisDokumenty1", "Dokumenty");
            this.CloseOnClick = false;
            this.Name = "frmDokumenty";
        }
    }

    /// <summary>
    /// Stránka číselníku dokumentů (c_doc, modul CiselnikDokumenty): seznam dokumentů a údaje věty.
    /// </summary>
    public class pgsCisDokumenty : pgsCisBs
    {
        private ucCisDokumenty ucCisDokumenty1;

        public pgsCisDokumenty()
        {
            this.ucCisDokumenty1 = new ucCisDokumenty();
            this.ucCisDokumenty1.Dock = DockStyle.Fill;
            this.ucCisDokumenty1.Name = "ucCisDokumenty1";
            this.tabPageUdaje.Controls.Add(this.ucCisDokumenty1);
            // The control is registered as _ucBase only at run time; inside the designer a host
            // service is present and the assignment is skipped.
            if (this.GetService(typeof(IDesignerHost)) == null)
                _ucBase = this.ucCisDokumenty1;
        }

        public override void StartModul()
        {
            modulCiselnik = ModulASPESpravce.VratModulCiselnikDokumenty();
            base.StartModul();
            PridejXGrid();
            // Marks soubor and nazev as the columns that identify a record.
            identifikaceVety = new string[] { "soubor", "nazev" };
        }

        public override void StopModul()
        {
            base.StopModul();
            ModulASPESpravce.UvolniModulCiselnikDokumenty();
        }

        protected override void SetXGridDS()
        {
            CisXGrid = modulCiselnik.VratICisXGrid("CiselnikDokumentyXGrid");
            // A null or empty GridWhere leaves the XGrid's own condition unchanged.
            if (GridWhere != null && GridWhere != "")
                CisXGrid.GridWhere = GridWhere;
            xGrid.NastavArgumenty(CisXGrid, "CiselnikDokumentyXGrid");
        }
    }

    /// <summary>
    /// Údaje dokumentu (c_doc): soubor, název a popis se upravují; datum, velikost a typ zapsal
    /// server při založení dokumentu, jsou jen ke čtení.
    /// </summary>
    public class ucCisDokumenty : AspeClient.modulCiselniky.ucCis.ucCisBase
    {
        /// <summary>
        /// Sloupce and Popisky are parallel arrays: index i gives a column, its label and the text
        /// box pole[i].
        /// </summary>
        private static readonly string[] Sloupce = { "soubor", "nazev", "popis", "datum", "velikost", "typ" };
        private static readonly string[] Popisky = { "Soubor", "Název", "Popis", "Datum", "Velikost", "Typ" };
        private readonly TextBox[] pole = new TextBox[Sloupce.Length];

        public ucCisDokumenty()
        {
            this.SuspendLayout();
            for (int i = 0; i < Sloupce.Length; i++)
            {
                Label l = new Label();
                l.AutoSize = true;
                // Rows are spaced 26 pixels apart. For i = 2 (popis) the label sits at y 67 and
                // the box at y 64, and that box is 360 wide instead of 240.
                l.Location = new Point(8, 15 + i * 26);
                l.Text = Popisky[i];
                TextBox t = new TextBox();
                t.Location = new Point(90, 12 + i * 26);
                t.Size = new Size(i == 2 ? 360 : 240, 20);
                t.Name = "edit" + Sloupce[i];
                // Indexes 3 to 5 (datum, velikost, typ) are read-only.
                t.ReadOnly = i >= 3;
                t.TabIndex = i;
                this.pole[i] = t;
                this.Controls.Add(l);
                this.Controls.Add(t);
            }
            this.Name = "ucCisDokumenty";
            this.Size = new Size(459, 351);
            this.ResumeLayout(false);
        }

        public override void DoDatabindings(DataTable dt)
        {
            for (int i = 0; i < Sloupce.Length; i++)
            {
                // Binds only the columns this table has. A missing column clears that box's
                // bindings, so no binding is left pointing at an earlier table.
                if (dt.Columns.Contains(Sloupce[i]))
                    this.BindThis(this.pole[i], "Text", dt, Sloupce[i]);
                else
                    this.pole[i].DataBindings.Clear();
            }
            base.DoDatabindings(dt);
        }
    }
}
