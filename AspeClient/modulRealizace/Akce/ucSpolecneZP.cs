/*
 * Shows a tree of records loaded from the server for the current element of the owning
 * StromCerpani, with a ucUdajeSZP editor beside it for the selected node. Init calls NactiStrom,
 * which builds TreeNodes from the dataset's "Strom" table, storing each DataRow in its node's Tag,
 * and then creates the editor over the "Zakazka" table. Selecting a node first runs BeforeSelect,
 * which asks whether to save pending edits, and then AfterSelect, which loads the editor and
 * enables or disables the buttons. Uloz sends the edited row to the server and either rebuilds the
 * tree or copies the fields back into the node's row. The shared Nacitam flag makes the handlers
 * return early while the tree or layout is being loaded.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using AspeClient.Tools;
using AspeClient.modulRealizace.Controls;
using static AspeClient.Tools.SdileneObjekty;
using AspeServer.Interface;
using System.Xml.Serialization;
using C1.Win.C1Input;
using AspeClient.modulAspe;

namespace AspeClient.modulRealizace.Akce
{
  public partial class ucSpolecneZP : AspeBaseControl
  {

    /// <summary>
    /// Editor for the selected node, created in Init; handlers that use it expect Init to have run.
    /// </summary>
    ucUdajeSZP ucUdaje = null;
    /// <summary>
    /// Set only by the constructor that takes the overview form; both splitter handlers read its
    /// ReadSizeForm.
    /// </summary>
    private frmPrehledSpolecnychZP FRMSpol=null;
    /// <summary>
    /// Replaced on every NactiStrom call; its "Strom" table supplies the tree rows and its
    /// "Zakazka" table is handed to the editor.
    /// </summary>
    DataSet dsStromSpolecnychZP;
    AspeClient.modulRealizace.Controls.StromCerpani hlavni;
    Font _BoldFont;
    /// <summary>
    /// Node whose row matched Selecti during the last rebuild; ObnovStrom selects it afterwards,
    /// and it keeps its previous value when no row matches.
    /// </summary>
    TreeNode tnVyber = null;
    AspeServer.Interface.ImodulAspe _ImodulAspe;
    /// <summary>
    /// A row is matched only when both kod and k_typ_uzlu are equal, so the pair is stored
    /// together.
    /// </summary>
    struct vybranyROW { public int kod; public int k_typ_uzlu; }
    /// <summary>
    /// Starts zeroed; ObnovStrom fills it just before a rebuild and zeroes it again afterwards.
    /// </summary>
    vybranyROW Selecti;
    /// <summary>
    /// Write-only setter that lets outside code silence this control's event handlers.
    /// </summary>
    public bool _Nacitam
    {
      set
      {
        Nacitam = value;
      }
    }

    /// <summary>
    /// Nacitam mutes the handlers during loading; BylSelect is true from BeforeSelect until
    /// AfterSelect, so a save made during a selection change defers its rebuild; BylaZmenaCisla
    /// carries that deferred rebuild over to AfterSelect.
    /// </summary>
    bool Nacitam=false, BylSelect=false, BylaZmenaCisla=false;



    /// <summary>
    /// Nacitam is set around InitializeComponent so events raised by designer settings, such as
    /// SplitterMoved from SplitterDistance = 175, do nothing.
    /// </summary>
    public ucSpolecneZP()
    {
      Nacitam = true;
      InitializeComponent();
      Nacitam = false;
    }

    /// <summary>
    /// Keeps the owning form so the splitter handlers can check its ReadSizeForm.
    /// </summary>
    public ucSpolecneZP(frmPrehledSpolecnychZP hlavni)
    {
      Nacitam = true;
      InitializeComponent();
      FRMSpol = hlavni;
      Nacitam = false;

    }

    /// <summary>
    /// Vytvoreni prvku
    /// </summary>
    /// <param name="_hlavni"></param>
    public void Init(StromCerpani _hlavni)
    {
      // Stays true during loading so that applying the saved splitter width is not written back to
      // the configuration.
      Nacitam = true;

      hlavni = _hlavni;
      // Must run before the editor is created, because it fills the dataset whose "Zakazka" table
      // the editor receives.
      NactiStrom();
      ucUdaje = new ucUdajeSZP(dsStromSpolecnychZP.Tables["Zakazka"], _hlavni);
      ucUdaje.Dock = DockStyle.Fill;
      // With an empty tree the editor is never added and Panel2 stays blank.
      if (((TreeView)treeView2).Nodes.Count > 0)
        splitContainer1.Panel2.Controls.Add(ucUdaje);

      // The saved width is used only when it comes back as an Int32; otherwise the designer's 175
      // remains.
      object w = Konfigurace.VratKonfiguraci("SirkaSplitSdruzeneZP", true);
      if (w is System.Int32)
        splitContainer1.SplitterDistance = Convert.ToInt32(w);

      // Cleared before the first node is selected, so AfterSelect runs and fills the editor.
      Nacitam = false;

      if (((TreeView)treeView2).Nodes.Count > 0)
        ((TreeView)treeView2).SelectedNode = ((TreeView)treeView2).Nodes[0];
    }

    /// <summary>
    /// Owner-draws each row: k_typ_uzlu 24 is drawn italic and 100 bold with the Ostani palette, 12
    /// uses the Objekt palette with the tree font, and other types keep the node's own colours;
    /// selected rows use the Selected variants.
    /// </summary>
    private void treeView1_DrawNode(object sender, DrawTreeNodeEventArgs e)
    {
      TreeNode tn = e.Node;
      Color foreColor = e.Node.ForeColor;
      Font font = e.Node.TreeView.Font;

      Image _obr = null;

      if (e.Node.IsSelected)
      {
        Color backColor = e.Node.BackColor;
        switch (Convert.ToInt32((((DataRow)e.Node.Tag))["k_typ_uzlu"]))
        {
          case 24:
            backColor = AspeColors.Ostani.SelectedBackColor;
            foreColor = AspeColors.Ostani.SelectedBackColorFont;
            font = new Font(e.Node.TreeView.Font.FontFamily, e.Node.TreeView.Font.Size, FontStyle.Italic);
            break;
          case 100:
            backColor = AspeColors.Ostani.SelectedBackColor;
            foreColor = AspeColors.Ostani.SelectedBackColorFont;
            font = new Font(e.Node.TreeView.Font.FontFamily, e.Node.TreeView.Font.Size, FontStyle.Bold);
            break;
          case 12:
            backColor = AspeColors.Objekt.SelectedBackColor;
            foreColor = AspeColors.Objekt.SelectedBackColorFont;

            break;

        }


        e.Graphics.FillRectangle(new SolidBrush(backColor), e.Bounds);

      }
      else
      {
        Color backColor = e.Node.BackColor;
        if (e.Node != null && e.Node.Tag is DataRow)
        {
          switch (Convert.ToInt32((((DataRow)e.Node.Tag))["k_typ_uzlu"]))
          {
            case 24:
              backColor = AspeColors.Ostani.BackColor;
              foreColor = AspeColors.Ostani.BackColorFont;
              font = new Font(e.Node.TreeView.Font.FontFamily, e.Node.TreeView.Font.Size, FontStyle.Italic);
              break;
            case 100:
              backColor = AspeColors.Ostani.BackColor;
              foreColor = AspeColors.Ostani.BackColorFont;
              font = new Font(e.Node.TreeView.Font.FontFamily, e.Node.TreeView.Font.Size, FontStyle.Bold);
              break;
            case 12:
              backColor = AspeColors.Objekt.BackColor;
              foreColor = AspeColors.Objekt.BackColorFont;

              break;

          }
        }

        e.Graphics.FillRectangle(new SolidBrush(backColor), e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
      }
      // Draws a grey separator along the bottom pixel of every row, extended past the right edge
      // so it spans the full width.
      e.Graphics.DrawLine(new Pen(Color.FromArgb(255, 204, 204, 204)), 0, e.Bounds.Y + e.Bounds.Height - 1, e.Bounds.Right + treeView2.Width, e.Bounds.Y + e.Bounds.Height - 1);

      // Draws a 9x9 plus or minus image 12 px left of the text and 8 px below the row top, because
      // OwnerDrawAll draws no expander of its own.
      if (e.Node.Nodes.Count > 0)
      {
        System.Drawing.Rectangle rct = new Rectangle(e.Node.Bounds.X - 12, e.Node.Bounds.Y + 8, 9, 9);

        if (e.Node.IsExpanded)
          e.Graphics.DrawImage(AspeClient.modulRealizace.Properties.Resources.minus, rct);
        else
          e.Graphics.DrawImage(AspeClient.modulRealizace.Properties.Resources.plus, rct);

      }

      // Bold text is drawn from a point 6 px below the top of the node bounds without clipping;
      // other text is drawn inside the bounds rectangle.
      if (font.Bold)
      {
        TextRenderer.DrawText(e.Graphics, e.Node.Text, font, new System.Drawing.Point(e.Node.Bounds.Location.X, e.Node.Bounds.Location.Y + 6), foreColor);
      }
      else
      {
        TextRenderer.DrawText(e.Graphics, e.Node.Text, font, e.Node.Bounds, foreColor);
      }
    }


    #region TreeForm

    /// <summary>
    /// Root rows are those with typ_predch_uzlu = 11, sorted by znacka; each becomes a node and
    /// NactVetve adds its descendants recursively. For type 12 the label is the trimmed znacka plus
    /// "-" plus nazev, e.g. "SO 101  " and "Most" give "SO 101-Most"; other types show znacka as
    /// stored.
    /// </summary>
    private void NactiStrom()
    {
      dsStromSpolecnychZP = hlavni._hlavni.modulRealizace.VratDSStromSpolecneZP(((IRstrom)hlavni._var).KodVety);


      treeView2.BeginUpdate();
      treeView2.Nodes.Clear();

      // A new bold font is created on every reload and used for type 100 nodes.
      _BoldFont = new Font(treeView2.Font, FontStyle.Bold);

      DataRow[] drs = dsStromSpolecnychZP.Tables["Strom"].Select("typ_predch_uzlu = 11", "znacka ASC");

      foreach (DataRow r in drs)
      {
        TreeNode tn = new TreeNode((Convert.ToInt32(r["k_typ_uzlu"]) == 12 ? r["znacka"].ToString().TrimEnd() : r["znacka"].ToString()) +
          (Convert.ToInt32(r["k_typ_uzlu"]) == 12 ? "-" + r["nazev"].ToString() : ""));
        tn.Tag = r;

        // At the top level a match is attempted only when Selecti.kod is nonzero.
        if (Selecti.kod != 0)
        {
          if (Convert.ToInt32(r["kod"]) == Selecti.kod && Convert.ToInt32(r["k_typ_uzlu"]) == Selecti.k_typ_uzlu)
          {
            tnVyber = tn;
          }
        }

        switch (Convert.ToInt32(r["k_typ_uzlu"]))
        {
          case 12:
            break;
          case 100:
            tn.NodeFont = _BoldFont;
            break;
          case 24:
            break;
        }
        treeView2.Nodes.Add(tn);
        NactiVetve(tn, r);
      }
      treeView2.EndUpdate();
      // The whole tree is expanded after every reload.
      treeView2.ExpandAll();
    }

    /// <summary>
    /// Children of a node are rows whose typ_predch_uzlu equals the parent's k_typ_uzlu and whose
    /// k_predch equals the parent's kod; the filter is built by concatenating those values, and
    /// recursion depth follows the data.
    /// </summary>
    private void NactiVetve(TreeNode tn1, DataRow dr1)
    {
      DataRow[] drs = dsStromSpolecnychZP.Tables["Strom"].Select("typ_predch_uzlu = " + dr1["k_typ_uzlu"] + " and k_predch = " + dr1["kod"], "znacka ASC");

      foreach (DataRow r in drs)
      {
        TreeNode tn = new TreeNode((Convert.ToInt32(r["k_typ_uzlu"]) == 12 ? r["znacka"].ToString().TrimEnd() : r["znacka"].ToString()) +
          (Convert.ToInt32(r["k_typ_uzlu"]) == 12 ? "-" + r["nazev"].ToString() : ""));
        tn.Tag = r;

        if (!Selecti.Equals(null))
        {
          if (Convert.ToInt32(r["kod"]) == Selecti.kod && Convert.ToInt32(r["k_typ_uzlu"]) == Selecti.k_typ_uzlu)
          {
            tnVyber = tn;
          }
        }


        switch (Convert.ToInt32(r["k_typ_uzlu"]))
        {
          case 12:
            break;
          case 100:
            tn.NodeFont = _BoldFont;
            break;
          case 24:
            break;
        }
        tn1.Nodes.Add(tn);
        NactiVetve(tn, r);
      }

    }


    /// <summary>
    /// Runs after a selection is made, unless loading.
    /// </summary>
    private void treeView2_AfterSelect(object sender, TreeViewEventArgs e)
    {
      if (Nacitam || e.Node == null)
        return;
      BylSelect = false;

      // Performs the rebuild that Uloz deferred because it ran inside BeforeSelect.
      if (BylaZmenaCisla)
      {
        BylaZmenaCisla = false;
        ObnovStrom();
      }

      // Type 12 nodes hide the editor; every other type loads its row into it.
      if (Convert.ToInt32(((DataRow)e.Node.Tag)["k_typ_uzlu"]) == 12)
      {
        ucUdaje.Visible = false;
      }
      else
      {
        ucUdaje.Visible = true;
        ucUdaje.NactiData((DataRow)e.Node.Tag);
      }
      // Delete is enabled only for type 100 nodes whose k_faktura is not an Int32, e.g. DBNull.
      if (Convert.ToInt32(((DataRow)e.Node.Tag)["k_typ_uzlu"]) == 100 &&
  !(((DataRow)e.Node.Tag)["k_faktura"] is System.Int32))
      {
        menuButtonSmazat.MyEnabled = true;
      }
      else
        menuButtonSmazat.MyEnabled = false;
      // Print is disabled for type 24 nodes whose k_ZP_sdruzeni, converted by VratJakoIntIDBnull,
      // is below 1.
      if (Convert.ToInt32(((DataRow)e.Node.Tag)["k_typ_uzlu"]) == 24 &&
        GlobalObj.VratJakoIntIDBnull(((DataRow)e.Node.Tag)["k_ZP_sdruzeni"]) < 1)
      {
        menuButtonTisk.MyEnabled = false;
      }
      else
        menuButtonTisk.MyEnabled = true;

    }

    /// <summary>
    /// SelectedNode still points at the node being left here, so Yes saves that node. Without write
    /// rights the message is shown and the selection goes ahead with the edit flags left set; No
    /// clears the flags; Cancel keeps the current node.
    /// </summary>
    private void treeView2_BeforeSelect(object sender, TreeViewCancelEventArgs e)
    {
      if (Nacitam)
        return;

      BylSelect = true;
      if (ucUdaje._BylaZmena)
      {
        if (!GlobalObj.PravoZapisu)
        {
          System.Windows.Forms.MessageBox.Show(GlobalObj.PravoHlaska, AspeClient.modulRealizace.Controls.StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
          return;
        }
        Cursor ptrOld = Cursor.Current;

        string TypRozp = "ZP";

        string odpoved = StringResource.GetString("strDeclaratoryProtocol") + TypRozp + StringResource.GetString("str_NN_WasChanged_N");

        DialogResult res = MessageBox.Show(odpoved,
          StringResource.GetString("strDeclaratoryProtocolSave"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        if (res == DialogResult.Cancel)
        {
          e.Cancel = true;
        }
        else if (res == DialogResult.Yes)
        {
          Uloz(((TreeView)treeView2).SelectedNode);
        }
        else if (res == DialogResult.No)
        {
          ucUdaje._BylaZmena = false;
          ucUdaje._BylaZmenaCisla = false;
        }
        else
        {
        }
      }
    }

    /// <summary>
    /// Runs the same save prompt for outside callers and returns the answer. No is returned when
    /// nothing changed or write rights are missing; Yes saves tn, or the selected node when tn is
    /// null.
    /// </summary>
    public DialogResult KontrolaUlozeni(TreeNode tn)
    {
      if (ucUdaje._BylaZmena)
      {
        if (!GlobalObj.PravoZapisu)
        {
          System.Windows.Forms.MessageBox.Show(GlobalObj.PravoHlaska, AspeClient.modulRealizace.Controls.StringResource.GetString("strASPE"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
          return DialogResult.No;
        }
        Cursor ptrOld = Cursor.Current;

        string TypRozp = "ZP";

        string odpoved = StringResource.GetString("strDeclaratoryProtocol") + TypRozp + StringResource.GetString("str_NN_WasChanged_N");

        DialogResult res = MessageBox.Show(odpoved,
          StringResource.GetString("strDeclaratoryProtocolSave"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

        if (res == DialogResult.Yes)
        {
          if (tn != null)
            Uloz(tn);
          else
            Uloz(((TreeView)treeView2).SelectedNode);
        }

        return res;
      }
      else return DialogResult.No;
    }

    /// <summary>
    /// Records the selected row's kod and type, rebuilds the tree with handlers muted, then
    /// reselects the matching node; requires a selected node.
    /// </summary>
    private void ObnovStrom()
    {
      Selecti = new vybranyROW();
      Selecti.kod = Convert.ToInt32(((DataRow)((TreeView)treeView2).SelectedNode.Tag)["kod"]);
      Selecti.k_typ_uzlu = Convert.ToInt32(((DataRow)((TreeView)treeView2).SelectedNode.Tag)["k_typ_uzlu"]);

      Nacitam = true;
      NactiStrom();
      Nacitam = false;

      ((TreeView)treeView2).SelectedNode = tnVyber;
      Selecti = new vybranyROW();
    }

    /// <summary>
    /// The number-change flag is read before UpdateUdaje, which returns the edited row.
    /// </summary>
    private void Uloz(TreeNode tn)
    {
      BylaZmenaCisla = ucUdaje._BylaZmenaCisla;

      DataRow dr = ucUdaje.UpdateUdaje();

      DataTable dt = new DataTable();
      // The row is imported into an empty clone of "Strom", so the server receives a one-row table
      // with the same columns.
      dt = dsStromSpolecnychZP.Tables["Strom"].Clone();
      dt.ImportRow(dr);

      hlavni._hlavni.modulRealizace.UpdateUdajeZP(dt);

      // Rebuilds at once only outside a selection change; during one, BylaZmenaCisla stays true
      // and AfterSelect rebuilds instead.
      if (BylaZmenaCisla && !BylSelect)
      {
        BylaZmenaCisla = false;
        ObnovStrom();
      }
      else
      {
        // Otherwise the listed fields are copied into the node's own row so that a later
        // AfterSelect shows the saved values without a reload; the node text is not recomputed.
        DataRow drTag = (DataRow)tn.Tag;


        drTag["znacka"] = dr[  "znacka"];
        drTag["smlouva_objednatel"] = dr["smlouva_objednatel"];
        drTag["smlouva"] = dr[  "smlouva"];
        drTag["okres"] = dr[  "okres"];
        drTag["misto_stavby"] = dr[  "misto_stavby"];
        drTag["za_obje_f2"] = dr[  "za_obje_f2"];
        drTag["za_zhot_f2"] = dr[  "za_zhot_f2"];
        drTag["za_objedn2"] = dr[  "za_objedn2"];
        drTag["za_zhotov2"] = dr[  "za_zhotov2"];
        drTag["za_obje_f"] = dr[  "za_obje_f"];
        drTag["za_zhot_f"] = dr[  "za_zhot_f"];
        drTag["kde"] = dr[  "kde"];
        drTag["za_objednatele"] = dr[  "za_objednatele"];
        drTag["za_zhotovitele"] = dr[  "za_zhotovitele"];
        drTag["k_ing_st"] = dr[  "k_ing_st"];
        drTag["ing_funkce"] = dr[  "ing_funkce"];
        drTag["ing_stavby"] = dr[  "ing_stavby"];
        drTag["ing_popis_f"] = dr[  "ing_popis_f"];
      }


    }
    #endregion


    /// <summary>
    /// Does nothing on an empty tree or on type 12 nodes, whose editor is hidden.
    /// </summary>
    private void menuButtonUlozit_Click(object sender, EventArgs e)
    {
      if( ((TreeView)treeView2).Nodes.Count>0)
      if (!(Convert.ToInt32(((DataRow)((TreeView)treeView2).SelectedNode.Tag)["k_typ_uzlu"]) == 12))        
      {
          Uloz(((TreeView)treeView2).SelectedNode);
      }
    }

    /// <summary>
    /// Opens the creation dialog; after OK the tree is reloaded and its first node selected.
    /// </summary>
    private void menuButton1_Click(object sender, EventArgs e)
    {
      int poslednicislo;

      using (AspeClient.modulRealizace.Akce.TvorbaSpolecnehoProtokolu tvorba = new AspeClient.modulRealizace.Akce.TvorbaSpolecnehoProtokolu(hlavni))
      {
        tvorba.ShowDialog();
        if (tvorba.DialogResult == DialogResult.OK)
        {

          NactiStrom();
          if (((TreeView)treeView2).Nodes.Count > 0)
            ((TreeView)treeView2).SelectedNode = ((TreeView)treeView2).Nodes[0];

        }
      }




    }

    /// <summary>
    /// After confirmation, deletes the server record by the selected row's kod, reloads, and
    /// selects the first node.
    /// </summary>
    private void menuButtonSmazat_Click(object sender, EventArgs e)
    {
      if (((TreeView)treeView2).Nodes.Count > 0)
      {
        if (MessageBox.Show("Smazat společný ZP?", "Aspe",MessageBoxButtons.OKCancel) == DialogResult.OK)
        {
          SmazSpolecnzZP();
          NactiStrom();
          if (((TreeView)treeView2).Nodes.Count > 0)
            ((TreeView)treeView2).SelectedNode = ((TreeView)treeView2).Nodes[0];
        }
      }

    }

    private void SmazSpolecnzZP()
    {
      hlavni._hlavni.modulRealizace.SmazSpolecnyZP(Convert.ToInt32(((DataRow)((TreeView)treeView2).SelectedNode.Tag)["kod"]));
    }

    /// <summary>
    /// Prints the monthly report: type 100 opens the protocol of the node's first child, so that
    /// node needs a child; type 24 opens the protocol by its own kod; type 12 fetches the etapa.
    /// </summary>
    private void MenuCommand_Click(object sender, EventArgs e)
    {
      if (((TreeView)treeView2).Nodes.Count == 0)
        return;

      ToolStripMenuItem toolStripMenu = (ToolStripMenuItem)sender;

      if (toolStripMenu.Tag != null)
      {
        int k_sest = (int)toolStripMenu.Tag;
      }

      AspeServer.Interface.IZjistovaciProtokol oROZ;

      if (Convert.ToInt32(((DataRow)((TreeView)treeView2).SelectedNode.Tag)["k_typ_uzlu"]) == 100)
      {
        oROZ = hlavni._ImodulAspe.OtevriZjistovaciProtokol((int)((DataRow)((TreeView)treeView2).SelectedNode.Nodes[0].Tag)["kod"]);
        Tools.Tisk.Tiskni(TISK_TYP_SESTAVY.MESICNI_SPOLECNYCH_ZAKAZEK_PREHLED, (AspeServer.Interface.IPrvek)oROZ);
      }

      else if (Convert.ToInt32(((DataRow)((TreeView)treeView2).SelectedNode.Tag)["k_typ_uzlu"]) == 24)
      {
      oROZ = hlavni._ImodulAspe.OtevriZjistovaciProtokol((int)((DataRow)((TreeView)treeView2).SelectedNode.Tag)["kod"]);
      Tools.Tisk.Tiskni(TISK_TYP_SESTAVY.MESICNI_SPOLECNYCH_ZAKAZEK_PREHLED, (AspeServer.Interface.IPrvek)oROZ);
      }

      else if (Convert.ToInt32(((DataRow)((TreeView)treeView2).SelectedNode.Tag)["k_typ_uzlu"]) == 12)
      {
        AspeServer.Interface.IEtapa oEtapa = hlavni._var.VratEtapu((int)((DataRow)((TreeView)treeView2).SelectedNode.Tag)["kod"]);
        Tools.Tisk.Tiskni(TISK_TYP_SESTAVY.MESICNI_SPOLECNYCH_ZAKAZEK_PREHLED, oEtapa);
      }
    }

    /// <summary>
    /// Same dispatch by node type as MenuCommand_Click, printing the KONTROLNI_SREZOVY report.
    /// </summary>
    private void MenuCommand_Click2(object sender, EventArgs e)
    {
      if (((TreeView)treeView2).Nodes.Count == 0)
        return;

      ToolStripMenuItem toolStripMenu = (ToolStripMenuItem)sender;

      AspeServer.Interface.IZjistovaciProtokol oROZ;

      if (Convert.ToInt32(((DataRow)((TreeView)treeView2).SelectedNode.Tag)["k_typ_uzlu"]) == 100)
      {
        oROZ = hlavni._ImodulAspe.OtevriZjistovaciProtokol((int)((DataRow)((TreeView)treeView2).SelectedNode.Nodes[0].Tag)["kod"]);
        AspeClient.Tools.Tisk.Tiskni(TISK_TYP_SESTAVY.KONTROLNI_SREZOVY_TISK_BP_SPOLECNYCH_ZP, (AspeServer.Interface.IPrvek)oROZ);
      }

      else if (Convert.ToInt32(((DataRow)((TreeView)treeView2).SelectedNode.Tag)["k_typ_uzlu"]) == 24)
      {
        oROZ = hlavni._ImodulAspe.OtevriZjistovaciProtokol((int)((DataRow)((TreeView)treeView2).SelectedNode.Tag)["kod"]);
        AspeClient.Tools.Tisk.Tiskni(TISK_TYP_SESTAVY.KONTROLNI_SREZOVY_TISK_BP_SPOLECNYCH_ZP, (AspeServer.Interface.IPrvek)oROZ);
      }

      else if (Convert.ToInt32(((DataRow)((TreeView)treeView2).SelectedNode.Tag)["k_typ_uzlu"]) == 12)
      {
        AspeServer.Interface.IEtapa oEtapa = hlavni._var.VratEtapu((int)((DataRow)((TreeView)treeView2).SelectedNode.Tag)["kod"]);
        AspeClient.Tools.Tisk.Tiskni(TISK_TYP_SESTAVY.KONTROLNI_SREZOVY_TISK_BP_SPOLECNYCH_ZP, oEtapa);
      }
    }

    /// <summary>
    /// Builds a new two-item menu on each click and shows it 2 px below the print button.
    /// </summary>
    private void menuButtonTisk_Click(object sender, EventArgs e)
    {
      ContextMenuStrip cms1;
      ToolStripMenuItem Button;
      cms1 = new ContextMenuStrip();

      Button = new ToolStripMenuItem();
      Button.Text = "6.16.1 - Měsíční čerpání";
      Button.Tag = 1;
      Button.Enabled = true;
      Button.Click += new EventHandler(MenuCommand_Click);

      cms1.Items.Add(Button); 
      
      Button = new ToolStripMenuItem();
      Button.Text = "6.16.2 - Rekapitulace po objektech";
      Button.Tag = 2;
      Button.Enabled = true;
      Button.Click += new EventHandler(MenuCommand_Click2);

      cms1.Items.Add(Button);

      cms1.Show(this, new Point(this.menuButtonTisk.Location.X, this.menuButtonTisk.Location.Y + this.menuButtonTisk.Height + 2));
    }

    /// <summary>
    /// Saves the splitter width to the configuration except during loading or while the owning form
    /// reads its size.
    /// </summary>
    private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
    {
      if (Nacitam || FRMSpol.ReadSizeForm)
        return;
      
      Konfigurace.ZapisKonfiguraci("SirkaSplitSdruzeneZP", this.splitContainer1.SplitterDistance, true);
    }

    private void splitContainer1_Panel2_Resize(object sender, EventArgs e)
    {
      if (Nacitam || FRMSpol.ReadSizeForm)
        return;
    }

    


  }
}
