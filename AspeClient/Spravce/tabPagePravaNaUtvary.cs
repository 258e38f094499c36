/*
 * Shows a unit tree in a C1FlexGrid with read and write checkboxes for one user, loads that user's
 * existing rights from the shared admin module and writes them back. Init loads unit type icons
 * into the image list. NaplnUtvary fills the grid depth-first from the root unit and clears the
 * change flag. Edits go through fgPrava_AfterEdit and provedZaskrtani, which keep parents and
 * children consistent, set the flag and raise OnDataChanged. SaveData sends rights for every
 * non-header row only while the flag is set. Column 0 holds the tree text, column 1 read, column 2
 * write, and each row's UserData holds the unit's KodVety.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using C1.Win.C1FlexGrid;
using AspeClient.Tools;
using AspeSdilene.Enums;
using AspeServer.Interface;

namespace AspeClient.Spravce
{
	/// <summary>
	/// Summary description for tabPagePravaNaUtvary.
	/// </summary>
	public class tabPagePravaNaUtvary : TabPage
	{
    /// <summary>
    /// form has been changed
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void DataChanged(object sender, EventArgs e);

    private IContainer components;
    private Label lblJmenoPrac;
    private C1FlexGrid fgPrava;
    private int kodUziv;
    private ImageList imageList1;
    /// <summary>
    /// Set by grid edits and NastavPravaNaUtvar, cleared after a fill or a save; exposed as
    /// SaveNeeded.
    /// </summary>
    private bool _dataChanged;

    /// <summary>
    /// form was changed
    /// </summary>
    public event DataChanged OnDataChanged;

    /// <summary>
    /// Enabled flexgrid
    /// </summary>
    public bool FGEnabled
    {
      get { return fgPrava.Enabled; }
      set { fgPrava.Enabled = value; }
    }

    /// <summary>
    /// Kod uzivatele (pracovnika)
    /// </summary>
    public int KodUziv
    {
      get { return kodUziv; }
      set { kodUziv = value; }
    }

    /// <summary>
    /// je nutne ulozit prava na utvary
    /// </summary>
    public bool SaveNeeded
    {
      get { return _dataChanged; }
      set { _dataChanged = value; }
    }

		#region "Constructors"

    public tabPagePravaNaUtvary(IContainer container)
    {
      // Registering with the container lets the container dispose this page along with its other
      // components.
      container.Add(this);
      InitializeComponent();
    }

		public tabPagePravaNaUtvary()
		{
			InitializeComponent();
		}

		#endregion

		#region Component Designer generated code

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }
		#endregion

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(tabPagePravaNaUtvary));
      this.lblJmenoPrac = new System.Windows.Forms.Label();
      this.fgPrava = new C1.Win.C1FlexGrid.C1FlexGrid();
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.fgPrava)).BeginInit();
      this.SuspendLayout();
      // 
      // lblJmenoPrac
      // 
      resources.ApplyResources(this.lblJmenoPrac, "lblJmenoPrac");
      this.lblJmenoPrac.ForeColor = System.Drawing.SystemColors.WindowText;
      this.lblJmenoPrac.Name = "lblJmenoPrac";
      // 
      // fgPrava
      // 
      this.fgPrava.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
      this.fgPrava.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
      this.fgPrava.BackColor = System.Drawing.SystemColors.Window;
      resources.ApplyResources(this.fgPrava, "fgPrava");
      this.fgPrava.Name = "fgPrava";
      this.fgPrava.Rows.Count = 1;
      this.fgPrava.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("fgPrava.Styles"));
      this.fgPrava.Tree.Column = 0;
      this.fgPrava.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.fgPrava_AfterEdit);
      // 
      // imageList1
      // 
      this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
      resources.ApplyResources(this.imageList1, "imageList1");
      this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // tabPagePravaNaUtvary
      // 
      this.Controls.Add(this.fgPrava);
      this.Controls.Add(this.lblJmenoPrac);
      resources.ApplyResources(this, "$this");
      ((System.ComponentModel.ISupportInitialize)(this.fgPrava)).EndInit();
      this.ResumeLayout(false);

    }


    /// <summary>
    /// Provede inicializaci controlu
    /// </summary>
    public void Init()
    {
      // nacteme ikony a pridame je do imagelistu
      ITypUtvaru[] typyUtvaru = SdileneObjekty.ModulASPESpravce.VratModulAspe().VratVsechnyTypyUtvaru();
      // The module obtained by VratModulAspe is released right after the one call, the same
      // pairing NaplnUtvary uses.
      SdileneObjekty.ModulASPESpravce.UvolniModulAspe();
      if (typyUtvaru != null)
      {
        // Images are appended in the order the unit types are returned.
        for (int index = 0; index < typyUtvaru.GetLength(0); index++)
        {
          Image obr = SdileneObjekty.VratImage(typyUtvaru[index].KodIkony());
          if (obr == null)
          {
            // A blank 16x16 bitmap still occupies a slot, so later icons keep their positions when
            // one icon is missing.
            obr = new Bitmap(16, 16); // prazdnou
          }
          imageList1.Images.Add(obr);
        }
      }
    }

    public void NaplnUtvary(int kodUzivatele, int kodPracovnika)
    {
      // Resolves the worker's name through the ISecurity cast, then delegates to the string
      // overload.
      NaplnUtvary(kodUzivatele, (SdileneObjekty.ModulASPESpravce as ISecurity).JmenoPracovnika(kodPracovnika));
    }

    public void NaplnUtvary(int kodUzivatele, string jmenoPracovnika)
    {
      kodUziv = kodUzivatele;
      lblJmenoPrac.Text = jmenoPracovnika;
      // A user code of -1 still builds the tree but leaves the grid disabled.
      fgPrava.Enabled = !(kodUziv == -1);
      // Removes every row except header row 0; with only the header present the count is zero and
      // nothing is removed.
      fgPrava.Rows.RemoveRange(1, fgPrava.Rows.Count - 1);

      IUtvar rootUtvar = SdileneObjekty.ModulASPESpravce.VratModulAspe().VratRootUtvar();
      SdileneObjekty.ModulASPESpravce.UvolniModulAspe();

      // The root goes in at level 0 and descendants follow in pre-order, so each row's Node parent
      // and child links match the unit tree.
      vlozNovyRadek(rootUtvar, 0);
      vlozPodUtvary(rootUtvar, 0);
      // Rights just loaded from the module count as unchanged.
      _dataChanged = false;
    }


    /// <summary>
    /// provede ulozeni prav
    /// </summary>
    public void SaveData()
    {
      if (_dataChanged)
      {
        foreach (Row r in fgPrava.Rows)
        {
          if (r.Index != 0)
          {
            // Only leaf rows save their checkboxes: read plus write sends both values, read alone
            // sends cteni, and no read sends a one-element array holding the default
            // PRAVA_VARIANTY value.
            if (r.Node.Children == 0)
            {
              bool cteni = Convert.ToBoolean(fgPrava[r.Index, 1]);
              bool zapis = Convert.ToBoolean(fgPrava[r.Index, 2]);

              PRAVA_VARIANTY[] prava;
              if (cteni)
              {
                prava = zapis ? new[] {PRAVA_VARIANTY.cteni, PRAVA_VARIANTY.zapis} : new[] {PRAVA_VARIANTY.cteni};
              }
              else
              {
                prava = new PRAVA_VARIANTY[1];
              }
              SdileneObjekty.ModulASPESpravce.NastavPracovnikoviPrava(
                Convert.ToInt32(fgPrava.Rows[r.Index].UserData),
                TYP_UZLU.UCV_ktere_ma_prava_na_vetve,
                kodUziv,
                prava
                );
            }
            else
            {
              // Rows with children get the same one-element default array whatever their
              // checkboxes show.
              SdileneObjekty.ModulASPESpravce.NastavPracovnikoviPrava(
                Convert.ToInt32(fgPrava.Rows[r.Index].UserData),
                TYP_UZLU.UCV_ktere_ma_prava_na_vetve,
                kodUziv,
                new PRAVA_VARIANTY[1]
                );
            }
          }
        }
        _dataChanged = false;
      }
    }


    public void NastavPravaNaUtvar(int kodUtv)
    {
      foreach (Row r in fgPrava.Rows)
      {
        if (r.Index != 0 && Convert.ToInt32(r.UserData) == kodUtv)
        {
          // Grants read and write on the first row whose UserData matches kodUtv, then pushes
          // write (and so read) down to its descendants.
          fgPrava[r.Index, 1] = true;
          fgPrava[r.Index, 2] = true;
          provedZaskrtani(r.Index, 2);
          break;
        }
      }
      // Set even when no row matched kodUtv.
      _dataChanged = true;
    }

    /// <summary>
    /// vlozi vsechny podrizene utvary pro parentUtvar
    /// </summary>
    /// <param name="parentUtvar"></param>
    private void vlozPodUtvary(IUtvar parentUtvar, int level)
    {
      // A null result is treated as a unit with no subunits.
      IUtvar[] utvaryUtvaru = parentUtvar.VratVsechnyPodUtvary();
      if (utvaryUtvaru != null)
      {
        foreach (IUtvar utvar in utvaryUtvaru)
        {
          vlozNovyRadek(utvar, level + 1);
          vlozPodUtvary(utvar, level + 1);
        }
      }
    }

    /// <summary>
    /// vlozi novy radek do flex gridu
    /// </summary>
    /// <param name="utvar"></param>
    /// <param name="level"></param>
    private void vlozNovyRadek(IUtvar utvar, int level)
    {
      // The count taken before Add is the index the new row receives.
      int newRowIndex = fgPrava.Rows.Count;
      fgPrava.Rows.Add();
      fgPrava[newRowIndex, 0] = utvar.VratPopisDoStromu();
      bool zapis = false;
      bool cteni = false;
      PRAVA_VARIANTY[] prava = SdileneObjekty.ModulASPESpravce.VratPravaPracovnika(
        utvar.KodVety,
        TYP_UZLU.UCV_ktere_ma_prava_na_vetve,
        kodUziv,
        true
        );
      // Values other than cteni and zapis are ignored for display.
      foreach (PRAVA_VARIANTY p in prava)
      {
        if (p == PRAVA_VARIANTY.cteni) cteni = true;
        if (p == PRAVA_VARIANTY.zapis) zapis = true;
      }
      fgPrava[newRowIndex, 1] = cteni;
      fgPrava[newRowIndex, 2] = zapis;

      // IsNode and Level nest the row in the grid tree; UserData keeps the unit key that SaveData
      // and NastavPravaNaUtvar read back.
      fgPrava.Rows[newRowIndex].IsNode = true;
      fgPrava.Rows[newRowIndex].Node.Level = level;
      fgPrava.Rows[newRowIndex].UserData = utvar.KodVety;
    }


    /// <summary>
    /// doslo ke zmene v gridu
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void fgPrava_AfterEdit(object sender, RowColEventArgs e)
    {
      _dataChanged = true;
      // Write implies read: clearing read clears write, and checking write checks read, before the
      // change spreads through the tree.
      if (e.Col == 1 && (!Convert.ToBoolean(fgPrava[e.Row, e.Col])))
      {
        fgPrava[e.Row, 2] = false;
      }
      if (e.Col == 2 && Convert.ToBoolean(fgPrava[e.Row, e.Col]))
      {
        fgPrava[e.Row, 1] = true;
      }
      provedZaskrtani(e.Row, e.Col);

      // Listeners are told only after the row and its relatives are updated.
      if (OnDataChanged != null) OnDataChanged(this, new EventArgs());
    }


    private void provedZaskrtani(int row, int col)
    {
      Node nd = fgPrava.Rows[row].Node;

      //Go up and uncheck higher roles
      Node nodeUp;
      // Only unchecking walks up: every ancestor loses the same right, and also write when read
      // was removed. Checking a box leaves ancestors unchanged.
      if (!Convert.ToBoolean(fgPrava[row, col]))
      {
        nodeUp = nd.GetNode(NodeTypeEnum.Parent);
        while (nodeUp != null)
        {
          fgPrava[nodeUp.Row.Index, col] = false;
          if (col == 1)
          {
            fgPrava[nodeUp.Row.Index, 2] = false;
          }
          nodeUp = nodeUp.GetNode(NodeTypeEnum.Parent);
        }
      }

      //Go down to check all children
      zaskrtejPodrizene(nd, col, Convert.ToBoolean(fgPrava[row, col]));
    }

    /// <summary>
    /// zaskrtne/odskrtne podrizene
    /// </summary>
    /// <param name="node"></param>
    /// <param name="col"></param>
    /// <param name="hodnota"></param>
    private void zaskrtejPodrizene(Node node, int col, bool hodnota)
    {
      // Recurses through every descendant, setting the same column and keeping write implying
      // read: for example, checking write on a parent sets columns 1 and 2 on all its children and
      // grandchildren.
      Node nodeDown = node.GetNode(NodeTypeEnum.FirstChild);
      while (nodeDown != null)
      {
        fgPrava[nodeDown.Row.Index, col] = hodnota;
        if (col == 1 && !hodnota)
        {
          fgPrava[nodeDown.Row.Index, 2] = false;
        }
        if (col == 2 & hodnota)
        {
          fgPrava[nodeDown.Row.Index, 1] = true;
        }
        zaskrtejPodrizene(nodeDown, col, hodnota);
        nodeDown = nodeDown.GetNode(NodeTypeEnum.NextSibling);
      }
    }
  }
}
