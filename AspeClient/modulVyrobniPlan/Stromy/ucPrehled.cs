/*
 * Builds a navigable tree from the shared GlobalObj.dsPrehled data set and keeps it in step with
 * several display switches. Table 0 supplies a hierarchy of rows linked by k_predch, and table 1
 * supplies the contract rows attached to the leaf rows of that hierarchy; table 3 is only checked
 * for curve collisions. ZobrazPrehled is the entry point: it builds the image list, then
 * nactiStrom optionally stores the current position under the configuration key "stromAspe",
 * rebuilds the nodes, rolls contract dates up to their parents, prunes by the chosen depth and
 * reselects the stored node. Two small tree views serve as depth and detail switches, and two
 * check boxes filter contracts by state; each change writes a GlobalObj setting and rebuilds the
 * tree. The loading flag blocks re-entrant rebuilds, and the selection is published through
 * GlobalObj.selectedStavba, with BeforeNodeSelect subscribers able to veto changes.
 */
#pragma warning disable 1591

namespace AspeClient.modulVyrobniPlan.Stromy
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Collections;
	using System.Windows.Forms;
	using System.Text;
	using System.ComponentModel;
	using AspeClient.Tools;
	using System.IO;

	using AspeSdilene.Enums;
	using AspeClient.modulAspe;
	using GlobalObj = AspeClient.modulVyrobniPlan.GlobalObj;
	using AspeClient.modulVyrobniPlan.Komponenty;
	using AspeClient.modulVyrobniPlan.Ostatni;

/// <summary>
/// Zakladni strom aplikace.
/// </summary>
public class ucPrehled : AspeClient.Tools.AspeBaseControl
{
    #region ** Private data

    private System.Windows.Forms.Panel panelTop;
    private System.Windows.Forms.Button btnAktualizace;
    private System.Windows.Forms.GroupBox gbStavby;
    private System.Windows.Forms.CheckBox cbMozne;
    private System.Windows.Forms.CheckBox cbProvadene;
    private System.Windows.Forms.TreeView tvHloubka;
    private System.Windows.Forms.TreeView tvDetaily;
    private System.Windows.Forms.CheckBox cbKoef;
    private ScrollTreeView tvPrehled;

    /// <summary>
    /// True while ZobrazPrehled or the Load handler runs. It makes nested ZobrazPrehled calls
    /// return at once, makes naplnSeznamViditelnychStaveb do nothing, and stops the expand and
    /// collapse handlers of tvPrehled from raising AfterTreeChanged during a rebuild.
    /// </summary>
    private bool loading;
    /// <summary>
    /// Created once, on the first naplnImageList call, and then reused; null means the icons have
    /// not been built yet.
    /// </summary>
    private System.Windows.Forms.ImageList ilStavby;
    /// <summary>
    /// Start positions of each icon pair in ilStavby. They are filled by naplnImageList and read by
    /// vratIndexIkony, so the image list must be built before any contract node is created.
    /// </summary>
    private TreeIconIndexes iconIndexes;

    #endregion

    #region ** Constructor, overrides

    public ucPrehled()
    {
      InitializeComponent();
    }

    protected override void Dispose( bool disposing )
    {
      if ( disposing && ( components != null ) )
        components.Dispose();
      base.Dispose( disposing );
    }

    #endregion

    #region Events

    /// <summary>
    /// Spusti se pri zvoleni noveho uzlu.
    /// </summary>
    public event OnNodeSelected NodeSelected;
    /// <summary>
    /// Spusti se pri zmene stromu.
    /// </summary>
    public event OnTreeChanged AfterTreeChanged;
    /// <summary>
    /// Spusti se pri pozadavku na aktualizaci stromu.
    /// </summary>
    public event OnAktualizace Aktualizace;
    /// <summary>
    /// Spusti se pred zmenou aktualni stavby.
    /// </summary>
    public event OnBeforeNodeSelect BeforeNodeSelect;
    /// <summary>
    /// Spusti se pri zmene viditelnosti uzlu.
    /// </summary>
    public event OnVisibleStatesChanged VisibleStatesChanged;

    #endregion

    #region ** Delegates

    /// <summary>
    /// Delegate pro udalost pri zvoleni noveho uzlu.
    /// </summary>
    public delegate void OnNodeSelected();

    /// <summary>
    /// Delegate pro udalost pri zmene stromu.
    /// </summary>
    public delegate void OnTreeChanged( System.Windows.Forms.TreeViewEventArgs e );

    /// <summary>
    /// Delegate pro udalost pri pozadavku aktualizace stromu.
    /// </summary>
    public delegate void OnAktualizace( object sender, GlobalObj.AktualizujEventArgs e );

    /// <summary>
    /// Delegate pro udalost pred zmenou aktualni stavby.
    /// </summary>
    public delegate void OnBeforeNodeSelect( System.ComponentModel.CancelEventArgs e );

    /// <summary>
    /// Delegate pro udalost pri zmene viditelnosti uzlu.
    /// </summary>
    public delegate void OnVisibleStatesChanged();

    #endregion

    #region ** Public methods

    /// <summary>
    /// Obnovi a zobrazi vyrobni plan.
    /// </summary>
    /// <param name="sUlozenimPozice">ulozit soucasny strom do cache?</param>
    public void ZobrazPrehled( bool sUlozenimPozice )
    {
      // Guards against re-entry, for example when setHloubka or a check box handler fires while a
      // rebuild is already running.
      if ( loading )
        return;
      loading = true;

      try
      {
        // Must run before nactiStrom, because vratIndexIkony reads the iconIndexes that this call
        // fills.
        naplnImageList();
        GlobalObj.vyskaRadku = tvHloubka.ItemHeight;

        // With no data set the filter and depth controls are disabled and nothing is built. The
        // finally block still runs, so the list of visible nodes is refreshed and
        // AfterTreeChanged(null) is still raised.
        if ( GlobalObj.dsPrehled == null )
        {
          this.gbStavby.Enabled = false;
          this.tvHloubka.Enabled = false;
          return;
        }

        this.gbStavby.Enabled = true;
        this.tvHloubka.Enabled = true;
        nactiStrom( sUlozenimPozice );
      }
      finally
      {
        // Cleared before the list is refilled, because naplnSeznamViditelnychStaveb returns
        // without doing anything while loading is true.
        loading = false;
        naplnSeznamViditelnychStaveb();
        if ( this.AfterTreeChanged != null )
          AfterTreeChanged( null );
      }
    }

    /// <summary>
    /// Provede navigaci nad strukturou podle stisknuteho tlacitka.
    /// </summary>
    public void Navigate( AspeClient.Tools.ToolBarButton btn )
    {
      // With no selected node no move is made; the final EnsureVisible is skipped as well.
      if ( this.tvPrehled.SelectedNode != null )
      {
        switch ( btn )
        {
          case AspeClient.Tools.ToolBarButton.NavHome:
            // NavHome always goes to the first root node, whatever is selected.
            this.tvPrehled.SelectedNode = this.tvPrehled.Nodes[0];
            break;
          case AspeClient.Tools.ToolBarButton.NavDolu:
            if ( this.tvPrehled.SelectedNode.NextVisibleNode != null )
              this.tvPrehled.SelectedNode = this.tvPrehled.SelectedNode.NextVisibleNode;
            break;
          case AspeClient.Tools.ToolBarButton.NavNahoru:
            if ( this.tvPrehled.SelectedNode.PrevVisibleNode != null )
              this.tvPrehled.SelectedNode = this.tvPrehled.SelectedNode.PrevVisibleNode;
            break;
          case AspeClient.Tools.ToolBarButton.NavEnd:
            // Walks NextVisibleNode from the first root to find the last node that is not hidden
            // inside a collapsed parent, whether or not it is scrolled on screen.
            TreeNode endNode = this.tvPrehled.Nodes[0];
            while ( endNode.NextVisibleNode != null )
              endNode = endNode.NextVisibleNode;
            this.tvPrehled.SelectedNode = endNode;
            break;
        }
      }
      // Scrolls the tree so the new selection is on screen.
      if ( this.tvPrehled.SelectedNode != null )
        this.tvPrehled.SelectedNode.EnsureVisible();
    }

    /// <summary>
    /// Vybrani stavby ve strome stavby podle zadanych parametru.
    /// </summary>
    /// <param name="teldarel">hodnoty uzlu pro vybrani</param>
    /// <returns>stavba byla vybrana pokud true, jinak false</returns>
    public bool VyberUzel( GlobalObj.NodeDataStavba teldarel )
    {
      bool nalezen = false;

      // Two nodes match when both typDatUzlu and kodVarianty are equal; all other fields are
      // ignored. If the current selection already matches, true is returned without searching.
      TreeNode aktualniUzel = this.tvPrehled.SelectedNode;
      if ( aktualniUzel != null &&
        ( ( aktualniUzel.Tag as GlobalObj.NodeDataStavba ).typDatUzlu == teldarel.typDatUzlu &&
        ( aktualniUzel.Tag as GlobalObj.NodeDataStavba ).kodVarianty == teldarel.kodVarianty ) )
        return true;

      // Otherwise searches depth first from the first root. On a match najdiUzel assigns
      // SelectedNode, which raises BeforeSelect and AfterSelect.
      if ( tvPrehled.Nodes.Count > 0 && teldarel != null )
        nalezen = najdiUzel( this.tvPrehled.Nodes[0], teldarel );

      return nalezen;
    }

    /// <summary>
    /// Smaze obsah stromu
    /// </summary>
    public void SmazStrom()
    {
      this.tvPrehled.Nodes.Clear();
    }

    /// <summary>
    /// Ulozi strom do XML (kody uzlu stromu a stav).
    /// </summary>
    public void ZapisStromDoXML()
    {
      // An empty tree writes nothing, so the previously stored state stays in the configuration.
      if ( tvPrehled.Nodes.Count > 0 )
      {
        // StromKonfigurace collects from the live tree the code lists and the type and code of the
        // current node that are written below.
        StromKonfigurace sK = new StromKonfigurace();
        sK.ZapisStrom( this.tvPrehled );

        System.IO.StringWriter sw = new System.IO.StringWriter();
        System.Xml.XmlTextWriter xtw = new System.Xml.XmlTextWriter( sw );
        // Produces a single "strom" element whose attributes nactiStrom later reads back through
        // XMLzaklad, in particular typ_uzlu_last_kod and last_kod_vp.
        xtw.WriteStartElement( "strom" );
        xtw.WriteAttributeString( "utvary_kody", sK.kodyUtvary );
        xtw.WriteAttributeString( "zakazky_kody", sK.kodyZakazky );
        xtw.WriteAttributeString( "varianty_kody", sK.kodyVarianty );
        xtw.WriteAttributeString( "typ_uzlu_last_kod", sK.typAktUzlu.ToString() );
        xtw.WriteAttributeString( "last_kod", sK.iLastAktKod.ToString() );
        // last_kod_vp receives the same value as last_kod; nactiStrom reads this attribute when it
        // reselects a node.
        xtw.WriteAttributeString( "last_kod_vp", sK.iLastAktKod.ToString() );
        xtw.WriteEndElement();

        string xml = sw.ToString();
        // Stored under the key "stromAspe", the same key that nactiStrom passes to NactiXML.
        Konfigurace.ZapisKonfiguraci( "stromAspe", xml, true );
      }
    }

    /// <summary>
    /// Oznaci aktualni stavbu jako rozpracovanou/nerozpracovanou dle dodavky
    /// </summary>
    public void OznacNerozpDod( bool rozpisany )
    {
      // Acts on the selected node. The red colour and tooltip are the same marking that
      // nactiStavby applies to rows whose rozp_dod is set.
      TreeNode stavba = this.tvPrehled.SelectedNode;
      if ( rozpisany )
      {
        stavba.ForeColor = Color.Black;
        stavba.ToolTipText = "";
      }
      else
      {
        stavba.ForeColor = Color.Red;
        stavba.ToolTipText = StringResource.GetString( "strRozpisDodTTstavba" );
      }
    }

    #endregion

    #region ** Private methods

    /// <summary>
    /// Pri sbaleni/rozbaleni uzlu typu Hloubka zmeni detail stromu (metoda je spustena v eventhandleru).
    /// </summary>
    private void setHloubka()
    {
      // Reads the depth from the switch tree: root collapsed gives 0, root expanded with its first
      // child collapsed gives 1, and both expanded gives 2.
      TreeNode node = this.tvHloubka.Nodes[0];

      int hloubka = GlobalObj.hloubkaZobrazeni;

      if ( node.IsExpanded )
      {
        node = node.Nodes[0];
        if ( node.IsExpanded )
        {
          GlobalObj.hloubkaZobrazeni = 2;
        }
        else
        {
          GlobalObj.hloubkaZobrazeni = 1;
        }
      }
      else
      {
        GlobalObj.hloubkaZobrazeni = 0;
      }

      // Rebuilds, keeping the stored position, only when the level really changed, so repeated
      // expand events with no change cost nothing.
      if ( GlobalObj.hloubkaZobrazeni != hloubka )
        this.ZobrazPrehled( true );
    }

    /// <summary>
    /// Pri sbaleni/rozbaleni uzlu typu Detail zmeni detail stromu (metoda je spustena v eventhandleru).
    /// </summary>
    private void setDetail()
    {
      // Root collapsed gives 0 and root expanded gives 1. The value is raised to 2 if any expanded
      // child has children of its own; for example, root expanded with one expanded child that has
      // two sub-nodes gives 2.
      TreeNode node = this.tvDetaily.Nodes[0];
      int detail = GlobalObj.detailZobrazeni;

      if ( node.IsExpanded )
      {
        GlobalObj.detailZobrazeni = 1;
        foreach ( TreeNode ttn in node.Nodes )
        {
          if ( ttn.IsExpanded )
            if ( ttn.Nodes.Count > 0 )
            {
              GlobalObj.detailZobrazeni = 2;
              break;
            }
        }
      }
      else
      {
        GlobalObj.detailZobrazeni = 0;
      }

      // As in setHloubka, the tree is rebuilt only when the level differs from the previous one.
      if ( GlobalObj.detailZobrazeni != detail )
        this.ZobrazPrehled( true );
    }

    /// <summary>
    /// Nact nove zobrazenou (prerenderovanou) cast stromu
    /// </summary>
    /// <param name="sUlozenimPozice">ulozit soucasny strom do cache?</param>
    private void nactiStrom( bool sUlozenimPozice )
    {
      // Suppresses redrawing while nodes are cleared and re-added; EndUpdate in the finally block
      // restores it even if building throws.
      this.tvPrehled.BeginUpdate();

      TreeNode aktStavba = null;

      // The previous cursor is saved so the finally block can restore it after the wait cursor.
      Cursor c = this.Cursor;
      this.Cursor = Cursors.WaitCursor;

      try
      {
        // The state must be saved before Clear, because ZapisStromDoXML reads it from the nodes
        // that Clear removes.
        if ( sUlozenimPozice )
          ZapisStromDoXML();

        tvPrehled.Nodes.Clear();

        // The root is the first table 0 row with a null k_predch; any further rows with a null
        // k_predch are not used.
        DataRow[] drs = GlobalObj.dsPrehled.Tables[0].Select( "k_predch is null" );
        if ( drs.Length > 0 )
        {
          aktStavba = new TreeNode( drs[0]["znacka"].ToString().TrimEnd() + " - " + drs[0]["nazev"].ToString().TrimEnd(), 0, 0 );
          // The root row's kod is stored as kodVarianty, the value that nactiPodUtvary compares
          // against k_predch and that najdiUzel compares when searching. The -1 values and the
          // MinValue and MaxValue dates are unused placeholders for this node type.
          GlobalObj.NodeDataStavba AktTELDARELVlozenehoUz = new GlobalObj.NodeDataStavba( TYP_UZLU.UZEL_PROJEKT_INVESTORA,
            Zakazky_typ_stav.CRMPridelen, GlobalObj.Zakladani_Typ_Varianta.Zakladni, (int)drs[0]["kod"], -1, -1, -1, -1, -1, DateTime.MinValue, DateTime.MaxValue, null, null );
          aktStavba.Tag = AktTELDARELVlozenehoUz;
          // The back reference from the data to its node is what nactiPodUtvary uses to attach
          // children and what the context-menu handlers use to read the node text.
          AktTELDARELVlozenehoUz.uzel = aktStavba;
          tvPrehled.Nodes.Add( aktStavba );
          GlobalObj.VlozDetail( AktTELDARELVlozenehoUz );
          // Child rows start at level 1, which is also their image index in ilStavby.
          nactiPodUtvary( AktTELDARELVlozenehoUz, 1 ); //druha uroven
          // Dates are rolled up before pruning, so parents are aggregated from every contract,
          // including contracts that promazStromPodleZvoleneUrovne removes next.
          doplnDataZahajeniADokonceni( aktStavba );
          promazStromPodleZvoleneUrovne( aktStavba );
          // Runs while loading is true, so the AfterExpand handlers neither raise AfterTreeChanged
          // nor refill the visible list for every expanded node.
          this.tvPrehled.ExpandAll();

          //najdeme stavbu, ktera byla zobrazena pri ulozeni stromu
          XMLzaklad xml = new XMLzaklad();
          xml.NactiXML( "stromAspe" );
          // Enum.Parse throws if the stored attribute is missing or is not a TYP_UZLU name, and
          // the exception propagates after the finally block restores the tree and cursor.
          TYP_UZLU typ = (TYP_UZLU)Enum.Parse( typeof( TYP_UZLU ), xml.CtiHodnotuZXMLRoot( "typ_uzlu_last_kod" ) );
          // oprava pro pripad, ze se vybrana uroven uzlu v projektu inv. precetla ze starsiho XML stromu
          if ( typ == TYP_UZLU.UZEL_PROJEKT_INVESTORA_VE_STAVBE )
            typ = TYP_UZLU.UZEL_ZAKAZKY;
          int kod = Convert.ToInt32( xml.CtiHodnotuZXMLRoot( "last_kod_vp" ) );
          // Only the type and the code matter for the match; the other constructor arguments are
          // not compared. If no node matches, the root is selected instead.
          if ( !najdiUzel( aktStavba, new GlobalObj.NodeDataStavba( typ, Zakazky_typ_stav.Realizace, GlobalObj.Zakladani_Typ_Varianta.Objektova, kod, -1, -1, -1, -1, -1, DateTime.MinValue, DateTime.MinValue, null, null ) ) )
            this.tvPrehled.SelectedNode = aktStavba;
          this.tvPrehled.SelectedNode.EnsureVisible();
        }
      }

      finally
      {
        this.tvPrehled.EndUpdate();
        this.Cursor = c;
      }
    }


    /// <summary>
    /// Rekurzivni prochazeni stromu. Naplneni stromu uzly utvaru.
    /// </summary>
    /// <param name="infoUzel">data uzlu</param>
    /// <param name="uroven">hloubka v jake se ma umistit pokud bude pridan uzel</param>
    private void nactiPodUtvary( GlobalObj.NodeDataStavba infoUzel, int uroven )
    {
      if ( infoUzel == null )
        return;

      TreeNode node = infoUzel.uzel;
      TreeNode vlozenyUzel = null;

      // Child rows are those whose k_predch equals this node's kodVarianty, sorted by znacka.
      DataRow[] drs = GlobalObj.dsPrehled.Tables[0].Select(
        "k_predch = " + infoUzel.kodVarianty,
        "znacka" );
      if ( drs.Length > 0 )
        foreach ( DataRow dr in drs ) {
          // The image index equals the depth, so a node at level 2 shows the third image, which
          // naplnImageList loaded for the third unit type.
          vlozenyUzel = new TreeNode( dr["znacka"].ToString().Trim() + " - " + dr["nazev"].ToString().Trim(), uroven, uroven );
          GlobalObj.NodeDataStavba AktTELDARELVlozenehoUz = new GlobalObj.NodeDataStavba( TYP_UZLU.UZEL_PROJEKT_INVESTORA,
            Zakazky_typ_stav.CRMPridelen, GlobalObj.Zakladani_Typ_Varianta.Zakladni, (int)dr["kod"], -1, -1, -1, -1, -1, DateTime.MinValue, DateTime.MaxValue, null, null );
          vlozenyUzel.Tag = AktTELDARELVlozenehoUz;
          AktTELDARELVlozenehoUz.uzel = vlozenyUzel;
          node.Nodes.Add( vlozenyUzel );
          GlobalObj.VlozDetail( AktTELDARELVlozenehoUz );
          // Recursion goes one level deeper for each row that has child rows.
          nactiPodUtvary( AktTELDARELVlozenehoUz, uroven + 1 );
        }
      else
        nactiStavby( infoUzel );
    }

    /// <summary>
    /// Pridani uzlu representujich zakladni a objektove varianty do stromu. Jsou pridane jen ty uzly, ktere se shoduji s filtrem.
    /// </summary>
    /// <param name="infoUzel">data uzlu</param>
    private void nactiStavby( GlobalObj.NodeDataStavba infoUzel )
    {
      // With the TELDAREL setting on, contracts are ordered first by teldarel_tah_poradi. Otherwise they are
      // ordered by mark and name.
      string orderBy = AspeClient.Tools.SdileneObjekty.ModulASPESpravce.TELDAREL ? "teldarel_tah_poradi, znacka, nazev" : "znacka, nazev";
      // Contracts belong to a row when their k_provadi equals its kodVarianty. With the TELDAREL
      // setting, teldarel_tah_poradi takes precedence over mark and name.
      DataRow[] drs = GlobalObj.dsPrehled.Tables[1].Select( "k_provadi = " + infoUzel.kodVarianty, orderBy );
      if ( drs.Length > 0 )
        foreach ( DataRow dr in drs ) {
          Zakazky_typ_stav ZTS = (Zakazky_typ_stav)(byte)dr["typ_stav"];

          // cbProvadene unchecked hides the Navrh and Realizace states, and cbMozne unchecked
          // hides CRMPridelen. Nezvolena rows are skipped in every case.
          if ( !cbProvadene.Checked && ( ZTS == Zakazky_typ_stav.Navrh || ZTS == Zakazky_typ_stav.Realizace ) ) 
            continue;

          if ( !cbMozne.Checked && ZTS == Zakazky_typ_stav.CRMPridelen )
            continue;

          if ( ZTS == Zakazky_typ_stav.Nezvolena )
            continue;

          // The icon depends on the variant state, the variant type and the contract state; see
          // vratIndexIkony.
          int iconIndex = vratIndexIkony( (Zakazky_VAR_typ_stav)(byte)dr["typ_stav_var"], (Typ_Varianty)(byte)dr["typ_varianty"], ZTS );
          GlobalObj.Zakladani_Typ_Varianta zakladani = GlobalObj.Zakladani_Typ_Varianta.Zakladni;
          // typ_ceny 1 maps to Objektova and 2 to RozpoctovaPrimeCeny. For 3, typ_hgm 1 selects
          // the SHgm form and any other value the plain calculated form. Any other typ_ceny keeps
          // Zakladni.
          switch ( (byte)dr["typ_ceny"] ) {
            case 1: zakladani = GlobalObj.Zakladani_Typ_Varianta.Objektova;             break;
            case 2: zakladani = GlobalObj.Zakladani_Typ_Varianta.RozpoctovaPrimeCeny;   break;
            case 3:
              if ( (byte)dr["typ_hgm"] == 1 )
                zakladani = GlobalObj.Zakladani_Typ_Varianta.RozpoctovaKalkulovaneCenySHgm;
              else
                zakladani = GlobalObj.Zakladani_Typ_Varianta.RozpoctovaKalkulovaneCeny;
              break;
          }

          TreeNode vlozenyUzel = new TreeNode(
            dr["znacka"].ToString().Trim() + " - " + dr["nazev"].ToString().Trim(),
            iconIndex, iconIndex );
          // Values are read straight from the row with direct casts, so each of these columns must
          // hold a value of the exact type being cast to.
          GlobalObj.NodeDataStavba AktTELDARELVlozenehoUz = new GlobalObj.NodeDataStavba(
            TYP_UZLU.UZEL_ZAKAZKY,
            ZTS, zakladani, (int)dr["k_var"], (int)dr["k_zak"], (int)dr["k_rstrom"], (int)dr["k_kv"], (int)dr["k_odberCi"],
            (decimal)dr["koef_uspechu"], (DateTime)dr["zahajeni"], (DateTime)dr["dokonceni"], dr["zapis"], dr["cteni"] );
          // kolizeKrivek is true when table 3 has any row whose k_varianta equals this k_var. An
          // empty table 3 skips the Select and gives false.
          if ( GlobalObj.dsPrehled.Tables[3].Rows.Count > 0 )
          {
            DataRow[] kk = GlobalObj.dsPrehled.Tables[3].Select( string.Format( "k_varianta = {0}", (int)dr["k_var"] ) );
            AktTELDARELVlozenehoUz.kolizeKrivek = kk.Length > 0;
          }
          else
            AktTELDARELVlozenehoUz.kolizeKrivek = false;
          vlozenyUzel.Tag = AktTELDARELVlozenehoUz;
          AktTELDARELVlozenehoUz.uzel = vlozenyUzel;
          infoUzel.uzel.Nodes.Add( vlozenyUzel );
          // Called after the node has been added and linked, so the node data can style its own
          // node.
          AktTELDARELVlozenehoUz.NastavVzhled();
          GlobalObj.VlozDetail( AktTELDARELVlozenehoUz );

          // A non-null rozp_dod marks the contract red with the same tooltip that
          // OznacNerozpDod(false) sets.
          if ( dr["rozp_dod"] != DBNull.Value )
          {
            vlozenyUzel.ForeColor = Color.Red;
            vlozenyUzel.ToolTipText = StringResource.GetString( "strRozpisDodTTstavba" );
          }
        }
    }


    /// <summary>
    /// Pokud je zvolena urovne hloubky zobrazeni risic, pak odebere nepotrebne risiky do hloubky. Metoda je zapojena na zavolani na konci metody NactiStrom.
    /// </summary>
    /// <param name="node">node pro zkontrolovani</param>
    private void promazStromPodleZvoleneUrovne( TreeNode node )
    {
      // Level 0 strips every tagged child of the node it is called on (the root), leaving only the
      // root. Level 1 keeps the hierarchy but drops contract nodes. Any other level, such as 2,
      // removes nothing.
      switch ( GlobalObj.hloubkaZobrazeni ) {
        case 0:   
          promazPodrizeneUzly( node ); 
          break;
        
        case 1:
          if ( node.Nodes.Count > 0 ) {
            bool TypUzlu_UZEL_ZAKAZKY = false;
            // Skips untagged children to find the first tagged one. Its type decides whether this
            // node holds contracts, which are removed, or hierarchy rows, which are visited
            // recursively.
            TreeNode AktualniUzelTreeView = node.Nodes[0];
            while ( AktualniUzelTreeView != null && AktualniUzelTreeView.Tag == null )
              AktualniUzelTreeView = AktualniUzelTreeView.NextNode;
            if ( AktualniUzelTreeView != null )
              TypUzlu_UZEL_ZAKAZKY = (AktualniUzelTreeView.Tag as GlobalObj.NodeDataStavba).typDatUzlu == TYP_UZLU.UZEL_ZAKAZKY;
            if ( TypUzlu_UZEL_ZAKAZKY )
              promazPodrizeneUzly( node );
            else
              foreach ( TreeNode ttn in node.Nodes )
                promazStromPodleZvoleneUrovne( ttn );
          } //if
          break;
      }
    }

    /// <summary>
    /// Odebrani podrizenych uzlu.
    /// </summary>
    /// <param name="node">uzel ktery ma zabranit podrizene prvky</param>
    private void promazPodrizeneUzly( TreeNode node )
    {
      // Iterates backwards so that RemoveAt does not shift children that have not been checked
      // yet. Untagged children are kept.
      for ( int i = node.Nodes.Count - 1; i >= 0; i-- )
        if ( node.Nodes[i].Tag != null )
          node.Nodes.RemoveAt( i );
    }


    /// <summary>
    /// Doplni do stromu informace o tom, kdy se dokonci stavba.
    /// </summary>
    /// <param name="node">aktualni uzel stromu</param>
    private void doplnDataZahajeniADokonceni( TreeNode node )
    {
      // Works post-order: each child is processed first, so nested hierarchy rows have their own
      // range before their parent reads it.
      if ( node.Tag != null )
      {
        DateTime pM;
        DateTime zahajeni = DateTime.MaxValue;
        DateTime dokonceni = DateTime.MinValue;

        GlobalObj.NodeDataStavba info = node.Tag as GlobalObj.NodeDataStavba;
        // Only hierarchy nodes are aggregated; contract nodes keep the dates read from their row.
        if ( info.typDatUzlu == TYP_UZLU.UZEL_PROJEKT_INVESTORA )
        {
          foreach ( TreeNode n in node.Nodes )
          {
            doplnDataZahajeniADokonceni( n );

            if ( n.Tag != null )
            {
              pM = (n.Tag as GlobalObj.NodeDataStavba).zahajeni;
              // The start becomes the earliest child start and the finish the latest child finish,
              // ignoring the MinValue and MaxValue sentinels. A node with no dated children keeps
              // MaxValue as its start and MinValue as its finish, exactly the values its own
              // parent ignores.
              if ( zahajeni > pM && pM != DateTime.MaxValue && pM != DateTime.MinValue )
                zahajeni = pM;

              pM = (n.Tag as GlobalObj.NodeDataStavba).dokonceni;
              if ( dokonceni < pM && pM != DateTime.MaxValue && pM != DateTime.MinValue )
                dokonceni = pM;
            }
          }
          info.zahajeni = zahajeni;
          info.dokonceni = dokonceni;
        }
      }
    }

    /// <summary>
    /// Vraci index ikony, ktera by mela reprezentovat zadanou starst.
    /// </summary>
    /// <param name="typ_stavby">stav stavby</param>
    /// <param name="typ_varianty">typ varianty</param>
    /// <param name="typ_stavby_zak">stav zakazky</param>
    /// <returns>index na obrazku v seznamu ikon v levem sloupci stromu</returns>
    private int vratIndexIkony( Zakazky_VAR_typ_stav typ_stavby, Typ_Varianty typ_varianty, Zakazky_typ_stav typ_stavby_zak )
    {
      // Each state has a pair of consecutive images, and this picks the first of the pair. Ostatni
      // is used when the variant state is none of Navrh, Realizace or Cenova.
      int index = iconIndexes.Ostatni;

      switch ( typ_stavby_zak ) 
      {
        // The contract state takes precedence; the variant state is looked at only for other
        // contract states.
        case Zakazky_typ_stav.Realizace : index = iconIndexes.Dokonceno;  break;
        case Zakazky_typ_stav.Nezvolena:  index = iconIndexes.Neziskana;  break;
        default:
          switch ( typ_stavby ) 
          {
            case Zakazky_VAR_typ_stav.Navrh:      index = iconIndexes.Navrh;      break;
            case Zakazky_VAR_typ_stav.Realizace:  index = iconIndexes.Realizace;  break;
            case Zakazky_VAR_typ_stav.Cenova:     index = iconIndexes.Navrh;      break;
          }
          break;
      }

      // Pokud jde o zakladni variantu, vezme se druhy obrazek v rade
      if ( typ_varianty == Typ_Varianty.Zakladni )
        index = index + 1;

      return index;
    }

    /// <summary>
    /// Vytvori seznam ikon pro zobrazeni ve strome.
    /// </summary>
    private void naplnImageList()
    {
      // The icons are built only on the first call; later calls change nothing, so the unit types
      // are fetched from the server once per control.
      if ( ilStavby == null )
      {
        ilStavby = new ImageList();
        this.tvPrehled.ImageList = ilStavby;

        AspeServer.Interface.ITypUtvaru[] typyUtvaru = null;
        typyUtvaru = GlobalObj.modulAspeI.VratVsechnyTypyUtvaru();

        if ( typyUtvaru != null )
        {
          Image img;

          // One image per unit type, in server order, with a blank 16x16 bitmap when none is
          // found. This keeps positions aligned with the depth-based image indexes used in
          // nactiPodUtvary.
          for ( int i = 0; i < typyUtvaru.GetLength( 0 ); i++ )
          {
            img = SdileneObjekty.VratImage( ((AspeServer.Interface.ITypUtvaru)typyUtvaru[i]).KodIkony() );
            if ( img == null )
              img = new Bitmap( 16, 16 );
            ilStavby.Images.Add( img );
          }
        }

        // The state pairs follow the unit-type images. With 3 unit types, Navrh is 3, Realizace 5,
        // Ostatni 7, Dokonceno 9 and Neziskana 11, each pair taking two slots.
        iconIndexes.Navrh = ilStavby.Images.Count;
        ilStavby.Images.Add( Resource.VratBitmapu( "modulAspe", "n_har_st" ) );
        ilStavby.Images.Add( Resource.VratBitmapu( "modulAspe", "n_roz_st" ) );

        iconIndexes.Realizace = ilStavby.Images.Count;
        ilStavby.Images.Add( Resource.VratBitmapu( "modulAspe", "r_har_st" ) );
        ilStavby.Images.Add( Resource.VratBitmapu( "modulAspe", "r_roz_st" ) );

        iconIndexes.Ostatni = ilStavby.Images.Count;
        ilStavby.Images.Add( Resource.VratBitmapu( "modulAspe", "o_har_st" ) );
        ilStavby.Images.Add( Resource.VratBitmapu( "modulAspe", "o_roz_st" ) );

        iconIndexes.Dokonceno = ilStavby.Images.Count;
        ilStavby.Images.Add( Resource.VratBitmapu( "modulAspe", "d_har_st" ) );
        ilStavby.Images.Add( Resource.VratBitmapu( "modulAspe", "d_roz_st" ) );

        iconIndexes.Neziskana = ilStavby.Images.Count;
        ilStavby.Images.Add( Resource.VratBitmapu( "modulAspe", "nz_har_st" ) );
        ilStavby.Images.Add( Resource.VratBitmapu( "modulAspe", "nz_roz_st" ) );
      }
    }

    /// <summary>
    /// Naplni seznam viditelnych staveb, ktery je pouzivan pro export soucasne prerenderovaneho stromu.
    /// </summary>
    private void naplnSeznamViditelnychStaveb()
    {
      // Skipped during a rebuild; ZobrazPrehled calls it again once loading is cleared.
      if ( loading )
        return;
      // A new list replaces the shared one on each call; VisibleCount only sets the initial
      // capacity.
      GlobalObj.viditelneStavby = new ArrayList( this.tvPrehled.VisibleCount );
      // Starts at the first row shown and walks NextVisibleNode down to the end of the tree, so
      // expanded nodes below the visible area are included as well.
      TreeNode node = this.tvPrehled.TopNode;

      GlobalObj.NodeDataStavba nv;
      while ( node != null )
      {
        nv = null;
        // An untagged node contributes its parent's data. The Contains check keeps each data
        // object in the list only once.
        if ( node.Tag != null )
          nv = node.Tag as GlobalObj.NodeDataStavba;
        else if ( node.Parent != null )
          nv = node.Parent.Tag as GlobalObj.NodeDataStavba;

        if ( nv != null )
        {
          if ( !GlobalObj.viditelneStavby.Contains( nv ) )
            GlobalObj.viditelneStavby.Add( nv );
        }
        node = node.NextVisibleNode;
      }
    }

    /// <summary>
    /// Vraci true pokud je poduzlem aktualne vybraneho uzlu (v promenne selectedStavba). V pripade podrizeneho uzlu se nemuze uzel sbalit.
    /// </summary>
    /// <param name="node">uzel ke kontrole</param>
    /// <returns>true/false</returns>
    private bool jeVybranyUzelPoduzlem( TreeNode node )
    {
      // Checks the descendants of node, not node itself, comparing by reference with
      // GlobalObj.selectedStavba, and stops at the first match.
      bool jePodrizen = false;
      foreach ( TreeNode n in node.Nodes )
      {
        if ( (n.Tag as GlobalObj.NodeDataStavba) == GlobalObj.selectedStavba )
          jePodrizen = true;
        else
          jePodrizen = jeVybranyUzelPoduzlem( n );

        if ( jePodrizen )
          break;
      }
      return jePodrizen;
    }

    #endregion

    #region ** Locate

    /// <summary>
    /// Najde uzel nadod.
    /// </summary>
    /// <param name="parNode">pocatecni uzel, od ktereho se zkouma, zda je soucasti data uzlu teldarel</param>
    /// <param name="teldarel">zadana data uzlu</param>
    /// <returns>uzel byl nalezen pokud true jinak false</returns>
    private bool najdiUzel( TreeNode parNode, GlobalObj.NodeDataStavba teldarel )
    {
      // Pre-order search: a node is checked before its children, and an untagged node ends the
      // search of its subtree. A match assigns SelectedNode and stops further searching.
      bool nalezen = false;
      if ( parNode.Tag != null )
      {
        if ( ( parNode.Tag as GlobalObj.NodeDataStavba ).typDatUzlu == teldarel.typDatUzlu &&
          ( parNode.Tag as GlobalObj.NodeDataStavba ).kodVarianty == teldarel.kodVarianty )
        {
          tvPrehled.SelectedNode = parNode;
          nalezen = true;
        }
        else
          foreach ( TreeNode n in parNode.Nodes )
          {
            nalezen = najdiUzel( n, teldarel );
            if ( nalezen )
              break;
          }
      }
      return nalezen;
    }

    #endregion

    #region ** Eventhandlers

    /// <summary>
    /// Pri nacteni naskladani prvku na formular (stavy zaskrknuti atd.).
    /// </summary>
    private void ucPrehled_Load( object sender, System.EventArgs e )
    {
      // loading is set while tvHloubka expands. setHloubka then records depth 2, but its
      // ZobrazPrehled call returns at once, so no rebuild happens during Load.
      loading = true;

      try
      {
        this.tvHloubka.ExpandAll();
      }
      finally
      {
        loading = false;
      }
    }

    /// <summary>
    /// Uzel hloubka rozbalen.
    /// </summary>
    private void tvHloubka_AfterExpand( object sender, System.Windows.Forms.TreeViewEventArgs e )
    {
      // Both expand and collapse of the depth switch lead to the same recalculation.
      setHloubka();
    }

    /// <summary>
    /// Uzel hloubka sbalen.
    /// </summary>
    private void tvHloubka_AfterCollapse( object sender, System.Windows.Forms.TreeViewEventArgs e )
    {
      setHloubka();
    }

    /// <summary>
    /// Uzel detail rozbalen.
    /// </summary>
    private void tvDetaily_AfterExpand( object sender, System.Windows.Forms.TreeViewEventArgs e )
    {
      setDetail();
    }

    /// <summary>
    /// Uzel detail sbalen.
    /// </summary>
    private void tvDetaily_AfterCollapse( object sender, System.Windows.Forms.TreeViewEventArgs e )
    {
      setDetail();
    }

    /// <summary>
    /// Checkbox pro stavby schvalene do provadeni byl zmenen.
    /// </summary>
    private void cbMozne_CheckedChanged( object sender, System.EventArgs e )
    {
      // Each check box enables the other only while it is itself checked, so the two can never
      // both be unchecked. For example, unchecking cbMozne disables cbProvadene, which stays
      // checked.
      GlobalObj.zobrazovatMozne = cbMozne.Checked;
      this.cbProvadene.Enabled = cbMozne.Checked;
      if ( VisibleStatesChanged != null )
        VisibleStatesChanged();

      // Listeners are told before the rebuild, which applies the new filter in nactiStavby.
      this.ZobrazPrehled( true );
    }

    /// <summary>
    /// Checkbox pro stavby v pripravne byl zmenen.
    /// </summary>
    private void cbProvadene_CheckedChanged( object sender, System.EventArgs e )
    {
      GlobalObj.zobrazovatProvadene = cbProvadene.Checked;
      this.cbMozne.Enabled = cbProvadene.Checked;
      if ( VisibleStatesChanged != null )
        VisibleStatesChanged();

      this.ZobrazPrehled( true );
    }

    /// <summary>
    /// Aktualizace stromu.
    /// </summary>
    private void btnAktualizace_Click( object sender, System.EventArgs e )
    {
      // The toolbar button raises Aktualizace with null arguments, whereas the context-menu
      // command passes the type of the selected node.
      if ( Aktualizace != null )
        Aktualizace( null, null );
    }

    #region *** TreeView ***

    /// <summary>
    /// Zvolen novy uzel ve stromu.
    /// </summary>
    private void tvPrehled_AfterSelect( object sender, System.Windows.Forms.TreeViewEventArgs e )
    {
      // The selected data is shared through GlobalObj.selectedStavba, which the context-menu
      // handlers and jeVybranyUzelPoduzlem read. It is set before NodeSelected is raised.
      if ( tvPrehled.SelectedNode != null )
        GlobalObj.selectedStavba = (GlobalObj.NodeDataStavba)tvPrehled.SelectedNode.Tag;
      else
        GlobalObj.selectedStavba = null;

      if ( this.NodeSelected != null )
        this.NodeSelected();
    }

    /// <summary>
    /// Uzel rozbalen.
    /// </summary>
    private void tvPrehled_AfterExpand( object sender, System.Windows.Forms.TreeViewEventArgs e )
    {
      // The visible list is refreshed before subscribers hear of the change, so they read the
      // current list.
      naplnSeznamViditelnychStaveb();
      if ( !loading && this.AfterTreeChanged != null)
        this.AfterTreeChanged( e );
    }

    /// <summary>
    /// Uzel sbalen.
    /// </summary>
    private void tvPrehled_AfterCollapse( object sender, System.Windows.Forms.TreeViewEventArgs e )
    {
      naplnSeznamViditelnychStaveb();
      if ( !loading && this.AfterTreeChanged != null)
        this.AfterTreeChanged( e );
    }

    /// <summary>
    /// Posunuti prerenderovane oblasti stromu pomoci scrollbaru.
    /// </summary>
    private void tvPrehled_AfterScroll( TreeViewEventArgs e )
    {
      naplnSeznamViditelnychStaveb();
      if ( !loading && this.AfterTreeChanged != null)
        this.AfterTreeChanged( e );
    }

    /// <summary>
    /// Strom zmenil rozmery.
    /// </summary>
    private void tvPrehled_Resize( object sender, System.EventArgs e )
    {
      // A size change alters which rows are shown but raises no AfterTreeChanged.
      naplnSeznamViditelnychStaveb();
    }

    /// <summary>
    /// Strom ma zmenit svuj uzel a proto se pta zdali je to dovoleno.
    /// </summary>
    private void tvPrehled_BeforeCollapse( object sender, System.Windows.Forms.TreeViewCancelEventArgs e )
    {
      // Collapsing a node that contains the selection moves the selection, so BeforeNodeSelect
      // subscribers may veto it. If vetoed, the node is expanded again.
      if ( jeVybranyUzelPoduzlem( e.Node ) )
      {
        System.ComponentModel.CancelEventArgs cea = new System.ComponentModel.CancelEventArgs( false );
        if ( BeforeNodeSelect != null )
          BeforeNodeSelect( cea );
        e.Cancel = cea.Cancel;
        if ( e.Cancel )
          e.Node.Expand();
      }
    }

    /// <summary>
    /// Nastaveni AktTELDAREL pri kliknuti pravym tlcitkem.
    /// </summary>
    private void tvPrehled_BeforeSelect( object sender, System.Windows.Forms.TreeViewCancelEventArgs e )
    {
      // Untagged nodes can never be selected. A tagged node is selectable unless a
      // BeforeNodeSelect subscriber cancels, and with no subscribers selection is always allowed.
      if ( e.Node.Tag != null )
      {
        System.ComponentModel.CancelEventArgs cea = new System.ComponentModel.CancelEventArgs( false );
        if ( BeforeNodeSelect != null )
          BeforeNodeSelect( cea );
        e.Cancel = cea.Cancel;
      }
      else
        e.Cancel = true;
    }

    /// <summary>
    /// Uzivatel zmackl tlacitko mysi
    /// </summary>
    private void tvPrehled_MouseDown( object sender, System.Windows.Forms.MouseEventArgs e )
    {
      if ( e.Button == MouseButtons.Right )
      {
        // A right click first selects the node under the cursor, which passes through
        // BeforeSelect. The menu commands then act on GlobalObj.selectedStavba.
        TreeNode AktUzel = tvPrehled.GetNodeAt( e.X, e.Y );

        if ( AktUzel != null )
        {
          if ( !AktUzel.IsSelected )
            tvPrehled.SelectedNode = AktUzel;

          GlobalObj.NodeDataStavba TELDAREL = (GlobalObj.NodeDataStavba)AktUzel.Tag;

          Crownwood.Magic.Menus.PopupMenu pM = new Crownwood.Magic.Menus.PopupMenu();

          Crownwood.Magic.Menus.MenuCommand mcPlan = new Crownwood.Magic.Menus.MenuCommand( StringResource.GetString( "strNastaveniPlanu" ), new System.EventHandler( mcPlanCerpani_Click ) );
          pM.MenuCommands.Add( mcPlan );
          // Plan setup starts disabled and is enabled only for hierarchy nodes outside read-only
          // mode whose first tagged child is not another hierarchy node, or that have no tagged
          // children at all.
          mcPlan.Enabled = false;

          if ( TELDAREL.typDatUzlu == TYP_UZLU.UZEL_PROJEKT_INVESTORA )
          {
            if ( AktUzel.Nodes.Count > 0 )
            {
              TreeNode AktualniUzelTreeView = AktUzel.Nodes[0];
              while ( AktualniUzelTreeView != null && AktualniUzelTreeView.Tag == null )
                AktualniUzelTreeView = AktualniUzelTreeView.NextNode;
              if ( AktualniUzelTreeView != null )
                mcPlan.Enabled = !GlobalObj.readOnly && !((AktualniUzelTreeView.Tag as GlobalObj.NodeDataStavba).typDatUzlu == TYP_UZLU.UZEL_PROJEKT_INVESTORA);
              else
                mcPlan.Enabled = !GlobalObj.readOnly;
            }
            else
              mcPlan.Enabled = !GlobalObj.readOnly;
          }

          Crownwood.Magic.Menus.MenuCommand mcVazSub = new Crownwood.Magic.Menus.MenuCommand( StringResource.GetString( "strVazbaSubdodavky" ), new EventHandler( mcVazbaSubdodavky_Click ) );
          pM.MenuCommands.Add( mcVazSub );
          // Subcontract linking is offered only for contract nodes, and neither it nor the update
          // command is enabled in read-only mode.
          mcVazSub.Enabled = !GlobalObj.readOnly && (TELDAREL.typDatUzlu == TYP_UZLU.UZEL_ZAKAZKY);

          Crownwood.Magic.Menus.MenuCommand mcAktUz = new Crownwood.Magic.Menus.MenuCommand( StringResource.GetString( "strAktualizovat1" ), new EventHandler( mcAktualizovat_Click ) );
          pM.MenuCommands.Add( mcAktUz );
          mcAktUz.Enabled = !GlobalObj.readOnly;

          if ( pM != null )
            pM.TrackPopup( tvPrehled.PointToScreen( new Point( e.X, e.Y ) ) );
        } // if(uzelVybran)
      } // if(pravy_button)
    }

    #endregion

    #region *** ContextMenu ***

    /// <summary>
    /// Nastaveni planu cerpani.
    /// </summary>
    private void mcPlanCerpani_Click( object sender, EventArgs e )
    {
      // Opens a modal dialog for the selected node's kodVarianty and displayed text.
      frmPlanCerpani formular = new frmPlanCerpani();
      formular.Init( GlobalObj.selectedStavba.kodVarianty, GlobalObj.selectedStavba.uzel.Text );
      formular.ShowDialog();
    }

    /// <summary>
    /// Vazba na subdodavky.
    /// </summary>
    public void mcVazbaSubdodavky_Click( object sender, EventArgs e )
    {
      // After the modal dialog, a changed link is written both into the first table 1 row whose
      // k_zak equals kodStavby and into the node data, and the node's appearance is then
      // refreshed.
      frmVazbaSubdodavky formular = new frmVazbaSubdodavky();
      formular.Init( GlobalObj.selectedStavba );
      formular.ShowDialog();

      if ( formular.VazbaZmenena )
      {
        DataRow dr = GlobalObj.dsPrehled.Tables[1].Select( string.Format( "k_zak = {0}", GlobalObj.selectedStavba.kodStavby ) )[0];
        dr["k_odberCi"] = formular.NovaVazba;
        GlobalObj.selectedStavba.kOdber = formular.NovaVazba;
        GlobalObj.selectedStavba.NastavVzhled();
      }
    }

    /// <summary>
    /// Aktualizace stromu podle uzlu.
    /// </summary>
    private void mcAktualizovat_Click( object sender, EventArgs e )
    {
      // Passes the selected node's type so that the subscriber can limit the update to that kind
      // of node.
      if ( this.Aktualizace != null )
        this.Aktualizace( null, new GlobalObj.AktualizujEventArgs( GlobalObj.selectedStavba.typDatUzlu ) );
    }

    #endregion

    #endregion

    #region ** Defined in Designer **

    #region ** InitializeComponent & Dispose **

    private System.ComponentModel.Container components = null;

    /// <summary>
    /// Designer setup: both filter check boxes start checked, the two switch trees each load their
    /// nodes from resources and cannot scroll, and all event handlers of this control are wired
    /// here.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( ucPrehled ) );
      this.panelTop = new System.Windows.Forms.Panel();
      this.cbKoef = new System.Windows.Forms.CheckBox();
      this.btnAktualizace = new System.Windows.Forms.Button();
      this.tvHloubka = new System.Windows.Forms.TreeView();
      this.tvDetaily = new System.Windows.Forms.TreeView();
      this.gbStavby = new System.Windows.Forms.GroupBox();
      this.cbProvadene = new System.Windows.Forms.CheckBox();
      this.cbMozne = new System.Windows.Forms.CheckBox();
      this.tvPrehled = new AspeClient.modulVyrobniPlan.Komponenty.ScrollTreeView();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
      this.panelTop.SuspendLayout();
      this.gbStavby.SuspendLayout();
      this.SuspendLayout();
      // 
      // errorProvider
      // 
      resources.ApplyResources( this.errorProvider, "errorProvider" );
      this.helpProvider.HelpNamespace = null;
      // 
      // panelTop
      // 
      this.panelTop.AccessibleDescription = null;
      this.panelTop.AccessibleName = null;
      resources.ApplyResources( this.panelTop, "panelTop" );
      this.panelTop.BackgroundImage = null;
      this.panelTop.Controls.Add( this.cbKoef );
      this.panelTop.Controls.Add( this.btnAktualizace );
      this.panelTop.Controls.Add( this.tvHloubka );
      this.panelTop.Controls.Add( this.tvDetaily );
      this.panelTop.Controls.Add( this.gbStavby );
      this.errorProvider.SetError( this.panelTop, resources.GetString( "panelTop.Error" ) );
      this.panelTop.Font = null;
      this.helpProvider.SetHelpKeyword( this.panelTop, null );
      this.helpProvider.SetHelpNavigator( this.panelTop, ((System.Windows.Forms.HelpNavigator)(resources.GetObject( "panelTop.HelpNavigator" ))) );
      this.helpProvider.SetHelpString( this.panelTop, null );
      this.errorProvider.SetIconAlignment( this.panelTop, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject( "panelTop.IconAlignment" ))) );
      this.errorProvider.SetIconPadding( this.panelTop, ((int)(resources.GetObject( "panelTop.IconPadding" ))) );
      this.panelTop.Name = "panelTop";
      this.helpProvider.SetShowHelp( this.panelTop, ((bool)(resources.GetObject( "panelTop.ShowHelp" ))) );
      this.toolTip.SetToolTip( this.panelTop, resources.GetString( "panelTop.ToolTip" ) );
      // 
      // cbKoef
      // 
      this.cbKoef.AccessibleDescription = null;
      this.cbKoef.AccessibleName = null;
      resources.ApplyResources( this.cbKoef, "cbKoef" );
      this.cbKoef.BackgroundImage = null;
      this.errorProvider.SetError( this.cbKoef, resources.GetString( "cbKoef.Error" ) );
      this.cbKoef.Font = null;
      this.helpProvider.SetHelpKeyword( this.cbKoef, null );
      this.helpProvider.SetHelpNavigator( this.cbKoef, ((System.Windows.Forms.HelpNavigator)(resources.GetObject( "cbKoef.HelpNavigator" ))) );
      this.helpProvider.SetHelpString( this.cbKoef, null );
      this.errorProvider.SetIconAlignment( this.cbKoef, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject( "cbKoef.IconAlignment" ))) );
      this.errorProvider.SetIconPadding( this.cbKoef, ((int)(resources.GetObject( "cbKoef.IconPadding" ))) );
      this.cbKoef.Name = "cbKoef";
      this.helpProvider.SetShowHelp( this.cbKoef, ((bool)(resources.GetObject( "cbKoef.ShowHelp" ))) );
      this.toolTip.SetToolTip( this.cbKoef, resources.GetString( "cbKoef.ToolTip" ) );
      // 
      // btnAktualizace
      // 
      this.btnAktualizace.AccessibleDescription = null;
      this.btnAktualizace.AccessibleName = null;
      resources.ApplyResources( this.btnAktualizace, "btnAktualizace" );
      this.btnAktualizace.BackgroundImage = null;
      this.errorProvider.SetError( this.btnAktualizace, resources.GetString( "btnAktualizace.Error" ) );
      this.btnAktualizace.Font = null;
      this.helpProvider.SetHelpKeyword( this.btnAktualizace, null );
      this.helpProvider.SetHelpNavigator( this.btnAktualizace, ((System.Windows.Forms.HelpNavigator)(resources.GetObject( "btnAktualizace.HelpNavigator" ))) );
      this.helpProvider.SetHelpString( this.btnAktualizace, null );
      this.errorProvider.SetIconAlignment( this.btnAktualizace, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject( "btnAktualizace.IconAlignment" ))) );
      this.errorProvider.SetIconPadding( this.btnAktualizace, ((int)(resources.GetObject( "btnAktualizace.IconPadding" ))) );
      this.btnAktualizace.Name = "btnAktualizace";
      this.helpProvider.SetShowHelp( this.btnAktualizace, ((bool)(resources.GetObject( "btnAktualizace.ShowHelp" ))) );
      this.toolTip.SetToolTip( this.btnAktualizace, resources.GetString( "btnAktualizace.ToolTip" ) );
      this.btnAktualizace.Click += new System.EventHandler( this.btnAktualizace_Click );
      // 
      // tvHloubka
      // 
      this.tvHloubka.AccessibleDescription = null;
      this.tvHloubka.AccessibleName = null;
      resources.ApplyResources( this.tvHloubka, "tvHloubka" );
      this.tvHloubka.BackColor = System.Drawing.SystemColors.Control;
      this.tvHloubka.BackgroundImage = null;
      this.errorProvider.SetError( this.tvHloubka, resources.GetString( "tvHloubka.Error" ) );
      this.tvHloubka.Font = null;
      this.helpProvider.SetHelpKeyword( this.tvHloubka, null );
      this.helpProvider.SetHelpNavigator( this.tvHloubka, ((System.Windows.Forms.HelpNavigator)(resources.GetObject( "tvHloubka.HelpNavigator" ))) );
      this.helpProvider.SetHelpString( this.tvHloubka, null );
      this.errorProvider.SetIconAlignment( this.tvHloubka, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject( "tvHloubka.IconAlignment" ))) );
      this.errorProvider.SetIconPadding( this.tvHloubka, ((int)(resources.GetObject( "tvHloubka.IconPadding" ))) );
      this.tvHloubka.Name = "tvHloubka";
      this.tvHloubka.Nodes.AddRange( new System.Windows.Forms.TreeNode[] {
            ((System.Windows.Forms.TreeNode)(resources.GetObject( "tvHloubka.Nodes" )))} );
      this.tvHloubka.Scrollable = false;
      this.helpProvider.SetShowHelp( this.tvHloubka, ((bool)(resources.GetObject( "tvHloubka.ShowHelp" ))) );
      this.toolTip.SetToolTip( this.tvHloubka, resources.GetString( "tvHloubka.ToolTip" ) );
      this.tvHloubka.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler( this.tvHloubka_AfterCollapse );
      this.tvHloubka.AfterExpand += new System.Windows.Forms.TreeViewEventHandler( this.tvHloubka_AfterExpand );
      // 
      // tvDetaily
      // 
      this.tvDetaily.AccessibleDescription = null;
      this.tvDetaily.AccessibleName = null;
      resources.ApplyResources( this.tvDetaily, "tvDetaily" );
      this.tvDetaily.BackColor = System.Drawing.SystemColors.Control;
      this.tvDetaily.BackgroundImage = null;
      this.errorProvider.SetError( this.tvDetaily, resources.GetString( "tvDetaily.Error" ) );
      this.tvDetaily.Font = null;
      this.helpProvider.SetHelpKeyword( this.tvDetaily, null );
      this.helpProvider.SetHelpNavigator( this.tvDetaily, ((System.Windows.Forms.HelpNavigator)(resources.GetObject( "tvDetaily.HelpNavigator" ))) );
      this.helpProvider.SetHelpString( this.tvDetaily, null );
      this.errorProvider.SetIconAlignment( this.tvDetaily, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject( "tvDetaily.IconAlignment" ))) );
      this.errorProvider.SetIconPadding( this.tvDetaily, ((int)(resources.GetObject( "tvDetaily.IconPadding" ))) );
      this.tvDetaily.Name = "tvDetaily";
      this.tvDetaily.Nodes.AddRange( new System.Windows.Forms.TreeNode[] {
            ((System.Windows.Forms.TreeNode)(resources.GetObject( "tvDetaily.Nodes" )))} );
      this.tvDetaily.Scrollable = false;
      this.helpProvider.SetShowHelp( this.tvDetaily, ((bool)(resources.GetObject( "tvDetaily.ShowHelp" ))) );
      this.toolTip.SetToolTip( this.tvDetaily, resources.GetString( "tvDetaily.ToolTip" ) );
      this.tvDetaily.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler( this.tvDetaily_AfterCollapse );
      this.tvDetaily.AfterExpand += new System.Windows.Forms.TreeViewEventHandler( this.tvDetaily_AfterExpand );
      // 
      // gbStavby
      // 
      this.gbStavby.AccessibleDescription = null;
      this.gbStavby.AccessibleName = null;
      resources.ApplyResources( this.gbStavby, "gbStavby" );
      this.gbStavby.BackgroundImage = null;
      this.gbStavby.Controls.Add( this.cbProvadene );
      this.gbStavby.Controls.Add( this.cbMozne );
      this.errorProvider.SetError( this.gbStavby, resources.GetString( "gbStavby.Error" ) );
      this.gbStavby.Font = null;
      this.helpProvider.SetHelpKeyword( this.gbStavby, null );
      this.helpProvider.SetHelpNavigator( this.gbStavby, ((System.Windows.Forms.HelpNavigator)(resources.GetObject( "gbStavby.HelpNavigator" ))) );
      this.helpProvider.SetHelpString( this.gbStavby, null );
      this.errorProvider.SetIconAlignment( this.gbStavby, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject( "gbStavby.IconAlignment" ))) );
      this.errorProvider.SetIconPadding( this.gbStavby, ((int)(resources.GetObject( "gbStavby.IconPadding" ))) );
      this.gbStavby.Name = "gbStavby";
      this.helpProvider.SetShowHelp( this.gbStavby, ((bool)(resources.GetObject( "gbStavby.ShowHelp" ))) );
      this.gbStavby.TabStop = false;
      this.toolTip.SetToolTip( this.gbStavby, resources.GetString( "gbStavby.ToolTip" ) );
      // 
      // cbProvadene
      // 
      this.cbProvadene.AccessibleDescription = null;
      this.cbProvadene.AccessibleName = null;
      resources.ApplyResources( this.cbProvadene, "cbProvadene" );
      this.cbProvadene.BackgroundImage = null;
      this.cbProvadene.Checked = true;
      this.cbProvadene.CheckState = System.Windows.Forms.CheckState.Checked;
      this.errorProvider.SetError( this.cbProvadene, resources.GetString( "cbProvadene.Error" ) );
      this.cbProvadene.Font = null;
      this.helpProvider.SetHelpKeyword( this.cbProvadene, null );
      this.helpProvider.SetHelpNavigator( this.cbProvadene, ((System.Windows.Forms.HelpNavigator)(resources.GetObject( "cbProvadene.HelpNavigator" ))) );
      this.helpProvider.SetHelpString( this.cbProvadene, null );
      this.errorProvider.SetIconAlignment( this.cbProvadene, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject( "cbProvadene.IconAlignment" ))) );
      this.errorProvider.SetIconPadding( this.cbProvadene, ((int)(resources.GetObject( "cbProvadene.IconPadding" ))) );
      this.cbProvadene.Name = "cbProvadene";
      this.helpProvider.SetShowHelp( this.cbProvadene, ((bool)(resources.GetObject( "cbProvadene.ShowHelp" ))) );
      this.toolTip.SetToolTip( this.cbProvadene, resources.GetString( "cbProvadene.ToolTip" ) );
      this.cbProvadene.CheckedChanged += new System.EventHandler( this.cbProvadene_CheckedChanged );
      // 
      // cbMozne
      // 
      this.cbMozne.AccessibleDescription = null;
      this.cbMozne.AccessibleName = null;
      resources.ApplyResources( this.cbMozne, "cbMozne" );
      this.cbMozne.BackgroundImage = null;
      this.cbMozne.Checked = true;
      this.cbMozne.CheckState = System.Windows.Forms.CheckState.Checked;
      this.errorProvider.SetError( this.cbMozne, resources.GetString( "cbMozne.Error" ) );
      this.cbMozne.Font = null;
      this.helpProvider.SetHelpKeyword( this.cbMozne, null );
      this.helpProvider.SetHelpNavigator( this.cbMozne, ((System.Windows.Forms.HelpNavigator)(resources.GetObject( "cbMozne.HelpNavigator" ))) );
      this.helpProvider.SetHelpString( this.cbMozne, null );
      this.errorProvider.SetIconAlignment( this.cbMozne, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject( "cbMozne.IconAlignment" ))) );
      this.errorProvider.SetIconPadding( this.cbMozne, ((int)(resources.GetObject( "cbMozne.IconPadding" ))) );
      this.cbMozne.Name = "cbMozne";
      this.helpProvider.SetShowHelp( this.cbMozne, ((bool)(resources.GetObject( "cbMozne.ShowHelp" ))) );
      this.toolTip.SetToolTip( this.cbMozne, resources.GetString( "cbMozne.ToolTip" ) );
      this.cbMozne.CheckedChanged += new System.EventHandler( this.cbMozne_CheckedChanged );
      // 
      // tvPrehled
      // 
      this.tvPrehled.AccessibleDescription = null;
      this.tvPrehled.AccessibleName = null;
      resources.ApplyResources( this.tvPrehled, "tvPrehled" );
      this.tvPrehled.BackgroundImage = null;
      this.errorProvider.SetError( this.tvPrehled, resources.GetString( "tvPrehled.Error" ) );
      this.tvPrehled.Font = null;
      this.helpProvider.SetHelpKeyword( this.tvPrehled, null );
      this.helpProvider.SetHelpNavigator( this.tvPrehled, ((System.Windows.Forms.HelpNavigator)(resources.GetObject( "tvPrehled.HelpNavigator" ))) );
      this.helpProvider.SetHelpString( this.tvPrehled, null );
      this.tvPrehled.HideSelection = false;
      this.errorProvider.SetIconAlignment( this.tvPrehled, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject( "tvPrehled.IconAlignment" ))) );
      this.errorProvider.SetIconPadding( this.tvPrehled, ((int)(resources.GetObject( "tvPrehled.IconPadding" ))) );
      this.tvPrehled.ItemHeight = 16;
      this.tvPrehled.Name = "tvPrehled";
      this.tvPrehled.ShowNodeToolTips = true;
      this.helpProvider.SetShowHelp( this.tvPrehled, ((bool)(resources.GetObject( "tvPrehled.ShowHelp" ))) );
      this.toolTip.SetToolTip( this.tvPrehled, resources.GetString( "tvPrehled.ToolTip" ) );
      this.tvPrehled.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler( this.tvPrehled_AfterCollapse );
      this.tvPrehled.Resize += new System.EventHandler( this.tvPrehled_Resize );
      this.tvPrehled.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler( this.tvPrehled_BeforeCollapse );
      this.tvPrehled.AfterScroll += new AspeClient.modulVyrobniPlan.Komponenty.ScrollTreeView.OnScroll( this.tvPrehled_AfterScroll );
      this.tvPrehled.MouseDown += new System.Windows.Forms.MouseEventHandler( this.tvPrehled_MouseDown );
      this.tvPrehled.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler( this.tvPrehled_BeforeSelect );
      this.tvPrehled.AfterExpand += new System.Windows.Forms.TreeViewEventHandler( this.tvPrehled_AfterExpand );
      this.tvPrehled.AfterSelect += new System.Windows.Forms.TreeViewEventHandler( this.tvPrehled_AfterSelect );
      // 
      // ucPrehled
      // 
      this.AccessibleDescription = null;
      this.AccessibleName = null;
      resources.ApplyResources( this, "$this" );
      this.BackgroundImage = null;
      this.Controls.Add( this.tvPrehled );
      this.Controls.Add( this.panelTop );
      this.errorProvider.SetError( this, resources.GetString( "$this.Error" ) );
      this.Font = null;
      this.helpProvider.SetHelpKeyword( this, null );
      this.helpProvider.SetHelpNavigator( this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject( "$this.HelpNavigator" ))) );
      this.helpProvider.SetHelpString( this, null );
      this.errorProvider.SetIconAlignment( this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject( "$this.IconAlignment" ))) );
      this.errorProvider.SetIconPadding( this, ((int)(resources.GetObject( "$this.IconPadding" ))) );
      this.Name = "ucPrehled";
      this.helpProvider.SetShowHelp( this, ((bool)(resources.GetObject( "$this.ShowHelp" ))) );
      this.toolTip.SetToolTip( this, resources.GetString( "$this.ToolTip" ) );
      this.Load += new System.EventHandler( this.ucPrehled_Load );
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
      this.panelTop.ResumeLayout( false );
      this.gbStavby.ResumeLayout( false );
      this.ResumeLayout( false );

    }

    #endregion

    #endregion

    /// <summary>
    /// Each field holds the index of the first of two consecutive images; vratIndexIkony adds 1 for
    /// basic variants. All fields are zero until naplnImageList runs.
    /// </summary>
    private struct TreeIconIndexes
    {
      public int Navrh;
      public int Realizace;
      public int Ostatni;
      public int Dokonceno;
      public int Neziskana;
    }
  }
}
