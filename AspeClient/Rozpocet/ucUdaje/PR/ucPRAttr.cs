/*
 * Shows a budget item's attributes and their values in a C1FlexGrid bound to the
 * r_polozky_attributy table of the current item's DataSet (Aktualni.PolRozp.VetaDS). BindujUdaje
 * binds the grid, then applies a column layout loaded from Konfigurace by InitA or builds a
 * default layout and stores it. The toolbar deletes the selected row or replaces every attribute
 * with those picked in frmPrirazeniAtributu. A cell button in the value column opens a list of
 * allowed values. After binding and after each toolbar action, OnZmenaObsahu fires, but only when
 * the grid switches between empty and non-empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using AspeServer.Interface;
using C1.Win.C1FlexGrid;
using AspeClient.Tools;

using ToolBarButton = System.Windows.Forms.ToolBarButton;
namespace AspeClient.Rozpocet.ucUdaje.PR
{
	public class ucPRAttr : AspeBaseControl
	{
		private ImageList imageList1;
		private ToolBar toolBar1;
		private ToolBarButton tbbDelete;
		private C1.Win.C1FlexGrid.C1FlexGrid flex1;
		private ToolBarButton tbbVyber;
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// Bound to flex1. It is created on the first BindujUdaje call and reused after that, with
        /// only its Table swapped.
        /// </summary>
        private DataView dv;

        /// <summary>
        /// PrazdnaPlna is true when the grid has at least one row and false when it is empty.
        /// </summary>
        public delegate void ZmenaObsahu(object sender, bool PrazdnaPlna);
        public event ZmenaObsahu OnZmenaObsahu;

        /// <summary>
        /// Key under which the column layout is read and written through Konfigurace.
        /// </summary>
        private const string KlicKonfigurace = "ucAtributuFlex1";
        /// <summary>
        /// One saved column. Layouts are lists of these, kept in an ArrayList and passed to
        /// Konfigurace.
        /// </summary>
        [Serializable()]
        struct SloupecGridu
        {
            public string nazev_sloupce;
            public string id;
            public int iSirkaSloupce;
            public C1.Win.C1FlexGrid.TextAlignEnum TextAlign;
            public bool visible;
        }

        ArrayList sloupce;
        /// <summary>
        /// Becomes true only when a non-empty layout list was read. BindujUdaje uses it to choose
        /// between the stored layout and the built-in defaults.
        /// </summary>
        bool confReadSucc = false;

        public ucPRAttr()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucPRAttr));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.tbbVyber = new System.Windows.Forms.ToolBarButton();
			this.tbbDelete = new System.Windows.Forms.ToolBarButton();
			this.flex1 = new C1.Win.C1FlexGrid.C1FlexGrid();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.flex1)).BeginInit();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			// 
			// toolBar1
			// 
			resources.ApplyResources(this.toolBar1, "toolBar1");
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.tbbVyber,
            this.tbbDelete});
			this.toolBar1.ImageList = this.imageList1;
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// tbbVyber
			// 
			resources.ApplyResources(this.tbbVyber, "tbbVyber");
			this.tbbVyber.Name = "tbbVyber";
			this.tbbVyber.Tag = "vyb";
			// 
			// tbbDelete
			// 
			resources.ApplyResources(this.tbbDelete, "tbbDelete");
			this.tbbDelete.Name = "tbbDelete";
			this.tbbDelete.Tag = "del";
			// 
			// flex1
			// 
			this.flex1.AllowDelete = true;
			this.flex1.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.flex1, "flex1");
			this.flex1.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
			this.flex1.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Heavy;
			this.flex1.Name = "flex1";
			this.flex1.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.RowRange;
			this.flex1.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.WhenFocused;
			this.helpProvider.SetShowHelp(this.flex1, ((bool)(resources.GetObject("flex1.ShowHelp"))));
			this.flex1.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("flex1.Styles"));
			this.flex1.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.flex1_CellButtonClick);
			this.flex1.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.c1FlexGrid2_AfterResizeColumn);
			// 
			// ucPRAttr
			// 
			this.Controls.Add(this.flex1);
			this.Controls.Add(this.toolBar1);
			this.Name = "ucPRAttr";
			resources.ApplyResources(this, "$this");
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.flex1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

        /// <summary>
        /// Dispatches on the button Tag set in InitializeComponent, "del" or "vyb". Every path,
        /// including a cancelled dialog, falls through to VyvolejZmenuObsahu.
        /// </summary>
        private void toolBar1_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            switch (e.Button.Tag.ToString())
            {
                case "del":
                    {
                        // Row 0 is the header and -1 means no selection, so both leave nothing to
                        // delete.
                        if (flex1.Row <= 0) break;
                        // Converts the grid row to the DataView index. Deleting the DataRowView
                        // marks the row deleted, and the CurrentRows filter then hides it.
                        int DI = flex1.Rows[flex1.Row].DataIndex;
                        if (DI >= 0)
                            (flex1.DataSource as DataView)[DI].Delete();
                    } break;
                case "vyb":
                    {

                        // Item identity (znacka and dz) comes from the first row of the DataSet's
                        // first table. Single quotes are doubled so each value stays inside its
                        // SQL literal.
                        DataRow dr = Aktualni.PolRozp.VetaDS.Tables[0].Rows[0];

                        string sql = String.Format("exec usp_VratHodnotyAtributuProPRzDZ '{0}', '{1}', null",
                                                    dr["znacka"].ToString().Trim().Replace("'", "''"), dr["dz"].ToString().Trim().Replace("'", "''"));
                        DataSet ds = AktualniV.Varianta.IVar.ProvedPrikazVracejiciData(sql);
                        // The dialog opens only when both result tables have rows. Otherwise a
                        // "not in the database" message is shown.
                        if (ds.Tables[0].Rows.Count > 0 && ds.Tables[1].Rows.Count > 0)
                        {
                            // The second result table goes to the dialog under the name
                            // "atributi".
                            ds.Tables[1].TableName = "atributi";

                            frmPrirazeniAtributu fPA = new frmPrirazeniAtributu();
                            fPA.AutoSavePos = true;

                            DataTable dt = Aktualni.PolRozp.VetaDS.Tables["r_polozky_atributy"];
                            fPA.Init(ds);

                            if (fPA.ShowDialog() != DialogResult.OK)
                            {
                                break;
                            }

                            // Smazani stavajicich atributu
                            for (int i = dt.Rows.Count - 1; i >= 0; i--)
                                if (dt.Rows[i].RowState != DataRowState.Deleted)
                                    dt.Rows[i].Delete();
                            // Pridani nove vybranych atributu
                            foreach (DataRowView drv in fPA.VratVybrane())
                            {
                                // Only the two name columns are filled. The other columns keep
                                // their defaults.
                                DataRow drNew = dt.NewRow();
                                drNew["nazev_atribut"] = drv["nazev_atribut"];
                                drNew["nazev_hodnoty"] = drv["nazev_hodnoty"];
                                dt.Rows.Add(drNew);
                            }
                        }
                        else
                        {
                            MessageBox.Show(StringResource.GetString("strPolozkaNeniVDatoveZakladne"), "Aspe",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    } break;
            }
            VyvolejZmenuObsahu();
        }

        /// <summary>
        /// Last reported state, starting as "non-empty". So the first call raises the event only
        /// when the view is empty. Example: 0 rows gives false, which differs from true, so the
        /// event fires with false; 3 rows gives true, so nothing fires.
        /// </summary>
        bool _minule_prazdna_plna = true;
        private void VyvolejZmenuObsahu()
        {
            // Count reflects the CurrentRows filter, so rows marked deleted are not counted.
            bool BPlna = (flex1.DataSource as DataView).Count > 0;
            if (BPlna != _minule_prazdna_plna)
                if (OnZmenaObsahu != null)
                    OnZmenaObsahu(this, BPlna);
            _minule_prazdna_plna = BPlna;
        }

        /// <summary>
        /// Loads the stored layout into sloupce. A read error or an object that is not an ArrayList
        /// leaves confReadSucc false, and so does an empty list.
        /// </summary>
        public void InitA()
        {
            object o = null;

            try
            {
                o = Konfigurace.VratKonfiguraci(KlicKonfigurace, false);
            }
            catch (Exception)
            {
                o = null;
            }

            if (o != null)
            {
                try
                {
                    sloupce = (ArrayList)o;
                    if (sloupce.Count > 0)
                    {
                        confReadSucc = true;
                    }
                }
                catch (Exception)
                {
                    o = null;
                }
            }
        }

        /// <summary>
        /// Requires Aktualni.PolRozp to be set. Redraw stays off while columns are reconfigured and
        /// is turned back on at the end.
        /// </summary>
        public void BindujUdaje()
        {
            flex1.Redraw = false;
            
            DataSet ds = Aktualni.PolRozp.VetaDS;

            // Captions are taken before binding. The stored layout later applies them by position
            // rather than using its saved nazev_sloupce.
            string[] captions = new string[flex1.Cols.Count];
            
            for (int i = 0; i < flex1.Cols.Count; i++)
            {
                captions[i] = flex1.Cols[i].Caption;
            }

            // Vlastni binding dat do flex1
            if (dv == null)
            {
                dv = new DataView(ds.Tables["r_polozky_atributy"]);
                // Hides deleted rows from both the grid and the emptiness check.
                dv.RowStateFilter = DataViewRowState.CurrentRows;
                flex1.DataSource = dv;
            }
            else
                dv.Table = ds.Tables["r_polozky_atributy"];

            // InitA is retried on each call until a layout has been read.
            if (!confReadSucc)
            {
                InitA();
                if (!confReadSucc)
                {
                    #region nastaveni vlastnosti tabulky
                    // Key and code columns are hidden by setting their width to 0. The two name
                    // columns get localized captions, and only the value column keeps editing and
                    // gets the "..." cell button.
                    for (int j = flex1.Cols.Count-1; j >= 0; j--)
                    {
                        Column c = flex1.Cols[j];
                        switch (c.Name)
                        {
                            case "kod":
                            case "k_polozka":
                            case "znacka_atribut":
                            case "znacka_hodnota":
                                c.Width = 0;
                                break;
                            case "nazev_atribut":
                                c.Width = 200;
                                c.Caption = StringResource.GetString("strSeznamAtributu");
                                c.AllowEditing = false;
                                c.AllowSorting = false;
                                c.AllowDragging = false;
                                break;
                            case "nazev_hodnoty":
                                c.Width = 200;
                                c.Caption = StringResource.GetString("strHodnotyAtributu");
                                c.ComboList = "...";
                                c.AllowDragging = false;
                                break;
                        }
                    }
                    #endregion

                    // Stores this default layout. confReadSucc stays false, so the next call
                    // reloads it through InitA.
                    UlozKonfiguraci();
                }
            }
            
            if (confReadSucc)
            {
                int iChck = 0;
                // Each saved entry is looked up by column name. Its caption comes from captions at
                // the same position in the saved list.
                foreach (SloupecGridu sg in sloupce)
                {
                    flex1.Cols[sg.id].Name                  = sg.id;
                    flex1.Cols[sg.id].Width                 = sg.iSirkaSloupce;
                    flex1.Cols[sg.id].Caption               = captions[iChck];
                    flex1.Cols[sg.id].TextAlign             = sg.TextAlign;
                    flex1.Cols[sg.id].Visible               = sg.visible;
                    iChck++;
                }
                // Editing rules are reapplied after the stored layout because the layout does not
                // carry them.
                flex1.Cols["nazev_atribut"].AllowEditing    = false;
                flex1.Cols["nazev_atribut"].AllowDragging   = false;

                flex1.Cols["nazev_hodnoty"].AllowEditing    = true;
                flex1.Cols["nazev_hodnoty"].AllowDragging   = false;
                flex1.Cols["nazev_hodnoty"].ComboList       = "...";
            }

            flex1.Redraw = true;
            VyvolejZmenuObsahu();
        }

        /// <summary>
        /// Queries the values allowed for one attribute of the current item, using the same
        /// procedure as the "vyb" action but with the attribute name as the third argument. It
        /// returns the nazev_hodnoty of each result row, in order.
        /// </summary>
        private string[] VratHodnotyAtributu(int radek, string atribut)
        {

            DataRow dr = Aktualni.PolRozp.VetaDS.Tables[0].Rows[0];

            string sql = String.Format("exec usp_VratHodnotyAtributuProPRzDZ '{0}', '{1}', '{2}'",
                                        dr["znacka"].ToString().Trim().Replace("'", "''"), dr["dz"].ToString().Trim().Replace("'", "''"),
                                        atribut == null ? atribut : atribut.Replace("'", "''"));
            DataSet ds = AktualniV.Varianta.IVar.ProvedPrikazVracejiciData(sql);
            string[] s = new string[ds.Tables[0].Rows.Count];
            int i = 0;
            foreach (DataRow r in ds.Tables[0].Rows)
            {
                s[i] = r["nazev_hodnoty"].ToString();
                i++;
            }

            return s;
        }

		private void flex1_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
            // Only the value column's "..." button is handled. The attribute name is read from the
            // bound row behind the clicked grid row.
            if (flex1.Cols[e.Col].ComboList == "..." && flex1.Cols[e.Col].Name == "nazev_hodnoty")
            {
                string[] radky = VratHodnotyAtributu(e.Row, ((flex1.DataSource as DataView)[flex1.Rows[e.Row].DataIndex]["nazev_atribut"]).ToString().Trim());
                DropDownHodnotAtributu DDHA = new DropDownHodnotAtributu(flex1, e.Row, e.Col, radky, 10);
                DDHA.Show();
            }
		}

        /// <summary>
        /// Saves the grid's current columns, in grid order, under KlicKonfigurace and replaces
        /// sloupce. An empty snapshot is not written.
        /// </summary>
        public void UlozKonfiguraci()
        {
            sloupce = ZjistiAktualniKonfiguraciSloupcuFlexGridu();
            if (sloupce.Count > 0)
            {
                Konfigurace.ZapisKonfiguraci(KlicKonfigurace, sloupce, true);
            }
        }

        private ArrayList ZjistiAktualniKonfiguraciSloupcuFlexGridu()
        {
            #region prednastaveni hodnot u sloupcu

            ArrayList sl = new ArrayList();
            foreach (Column col in flex1.Cols)
            {
                SloupecGridu sg = new SloupecGridu();
                sg.nazev_sloupce = col.Caption;
                sg.id = col.Name;
                sg.visible = col.Visible;
                sg.iSirkaSloupce = col.Width;
                sg.TextAlign = col.TextAlign;
                sl.Add(sg);
            }
            return sl;

            #endregion
        }

        /// <summary>
        /// Every column resize persists the new layout immediately.
        /// </summary>
        private void c1FlexGrid2_AfterResizeColumn(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            UlozKonfiguraci();
        }
    }
}
