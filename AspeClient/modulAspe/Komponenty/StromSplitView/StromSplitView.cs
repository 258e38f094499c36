/*
 * Combines a tree on the left and a drawn panel on the right, separated by a splitter, in one
 * control built from designer resources. The panel's paint handler rules horizontal lines spaced
 * _iVyskaRadku pixels apart. At run time, Load hands the tree's image list to a helper object kept
 * in imageListMhd. VycistiForm empties the tree nodes and that image list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace AspeClient.modulAspe.Komponenty.StromSplitView
{
    public class StromSplitView : AspeClient.Tools.AspeBaseControl
    {
        #region --- Private members ---
        
        /// <summary>
        /// Levý view. Je generován hierarchicky jako TreeView lego stromu.
        /// </summary>
        public System.Windows.Forms.TreeView treeViewStromLeft;
        
        /// <summary>
        /// View linek, šířka je vždy větší než oblast zobrazení. Je zobrazován dle lego uzlů v TreeView vlevo podle výšky.
        /// </summary>
        private System.Windows.Forms.Panel panelPraveView;
        /// <summary>
        /// ImageList pro prvky TreeViewStromLeft
        /// </summary>
        public System.Windows.Forms.ImageList imageListStrom;

        private System.ComponentModel.IContainer components;
        private ColumnHeader columnHeader1;
        private AspeClient.Tools.mySplitter splitter1;


        #endregion

        // Propertiesy, kterými si nastavím vzhled pro pravý view
        #region --- Properties ---

        public int _iVyskaRadku = 20;
        /// <summary>
        /// Size in points of the Arial font built on each paint of the right panel.
        /// </summary>
        public int _iVyskaFontu = 10;

        /// <summary>
        /// Objekt ukládající jak ikony uzlů.
        /// </summary>
        public AspeClient.modulAspe.UzitecneTridy.ImageListIntelligent imageListMhd;



        #endregion

        #region Konstruktor a destruktor

        public StromSplitView()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            
        }

        /// <summary>
        /// Metoda pro uvolnění resources
        /// </summary>
        /// <param name="disposing">Indikuje, jestli se mají uvolnit co GC nebo resource</param>
        protected override void Dispose( bool disposing )
        {
            // disposing is true only on an explicit Dispose call, so the components container,
            // which owns imageListStrom, is released only then and not from a finalizer.
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }
        
        #endregion 

        #region --- Component Designer generated code ---
	
        /// <summary>
        /// Init kód generovaný Designerem.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StromSplitView));
            this.treeViewStromLeft = new System.Windows.Forms.TreeView();
            this.imageListStrom = new System.Windows.Forms.ImageList(this.components);
            this.panelPraveView = new System.Windows.Forms.Panel();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.splitter1 = new AspeClient.Tools.mySplitter();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // treeViewStromLeft
            // 
            resources.ApplyResources(this.treeViewStromLeft, "treeViewStromLeft");
            this.treeViewStromLeft.ImageList = this.imageListStrom;
            this.treeViewStromLeft.Name = "treeViewStromLeft";
            this.toolTip.SetToolTipTitle(this.treeViewStromLeft, resources.GetString("treeViewStromLeft.ToolTipTitle"));
            // 
            // imageListStrom
            //             
            this.imageListStrom.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageListStrom, "imageListStrom");
            this.imageListStrom.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // panelPraveView
            // 
            resources.ApplyResources(this.panelPraveView, "panelPraveView");
            this.panelPraveView.BackColor = System.Drawing.SystemColors.Window;
            this.panelPraveView.Name = "panelPraveView";
            this.toolTip.SetToolTipTitle(this.panelPraveView, resources.GetString("panelPraveView.ToolTipTitle"));
            this.panelPraveView.Paint += new System.Windows.Forms.PaintEventHandler(this.panelPraveView_Paint);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // splitter1
            // 
            this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            this.toolTip.SetToolTipTitle(this.splitter1, resources.GetString("splitter1.ToolTipTitle"));
            // 
            // StromSplitView
            // 
            this.Controls.Add(this.panelPraveView);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.treeViewStromLeft);
            this.Name = "StromSplitView";
            resources.ApplyResources(this, "$this");
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.Load += new System.EventHandler(this.StromSplitView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }


        #endregion

        #region --- Publikované metody ---
        /// <summary>
        /// Metoda, která vyčistí existenci objektů na formu
        /// </summary>
        public void VycistiForm() 
        {
            // Only the contents are removed, so the same tree and image list objects stay in use
            // afterwards.
            this.treeViewStromLeft.Nodes.Clear();
            this.imageListStrom.Images.Clear();
        }

        #endregion

        #region Events
        private void panelPraveView_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            Font fnt = new Font("Arial" , this._iVyskaFontu);
            Brush brush = Brushes.Blue;
            
            StringFormat format = new StringFormat();     
            
            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Center;

            // The first line is one row below the top, so none is drawn at y = 0; with row height
            // 20 and height 65, lines fall at 20, 40 and 60.
            int i = this._iVyskaRadku;
            while ( i < this.Size.Height ) 
            {
                // Coordinates are the panel's own, but the width and the loop limit come from the
                // whole control's Size.
                g.DrawLine( Pens.Black, 0, i, this.Size.Width, i );
                // _iVyskaRadku must be positive, otherwise i never reaches the height.
                i += this._iVyskaRadku;
            };


        }


        #endregion

        private void StromSplitView_Load(object sender, EventArgs e)
        {
            // In the designer imageListMhd is not created and stays null.
            if ( System.ComponentModel.LicenseManager.UsageMode != LicenseUsageMode.Designtime ) 
            {
                // Passed by ref, so the helper can also replace the imageListStrom field itself.
                this.imageListMhd = new AspeClient.modulAspe.UzitecneTridy.ImageListIntelligent( ref this.imageListStrom  );
            };
        }
 
    }
}
