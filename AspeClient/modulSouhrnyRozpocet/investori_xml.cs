/*
 * Builds an in-memory table that pairs each investor from an imported source with a matching
 * partner record, binds it to a flex grid, and lets the user fill unmatched rows from the partner
 * register. One of the two Init overloads must run before any grid interaction, because it sets
 * _hlavni and dsINV and binds the grid, and the cell-button handler relies on all three. The
 * DataTable overload matches on znacka and nazev and keeps separate and combined text columns. The
 * ArrayList overload matches on znacka alone and builds a four-column table. The handler tells the
 * two layouts apart by checking for the znacka2 column, and a null kod2 marks a row that still has
 * no partner.
 */
namespace AspeClient.modulSouhrnyRozpocet
{
    using System;
    using System.ComponentModel;
    using System.Collections;
    using System.Data;
    using System.Windows.Forms;
    using AspeClient.Tools;
    using AspeClient.modulCiselniky;
    using C1.Win.C1FlexGrid;
    using System.Resources;
    using System.Drawing;
    /// <summary>
    /// Pairs each investor from an imported budget with a partner from c_partneri, and lets the
    /// user pick a partner by hand where no match exists.
    /// </summary>
    public class investori_xml : AspeClient.Tools.AspeBaseControl
    {
        private ArrayList investori_ret= new ArrayList ();
        private ArrayList investori_x;
        /// <summary>
        /// Each Init call replaces this with a new DataSet, so a reference taken before that call
        /// still points to the old table.
        /// </summary>
        public DataSet dsINV = new DataSet ();
        private DataTable investori_db;
        private System.Windows.Forms.Label[] label;
        private System.Windows.Forms.TextBox[] tb;
        private int indx;
        private bool SAVED=false;
        private C1.Win.C1FlexGrid.C1FlexGrid FGInvestor;
        /// <summary>
        /// Set by Init and used by the button handler to query c_partneri, so clicking a button
        /// before Init dereferences null.
        /// </summary>
        private modulSRControl _hlavni;
        public investori_xml()
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            InitializeComponent();
        }
        /// <summary>
        /// Reads the grid's and the control's layout, help and tooltip settings from the resource
        /// file and wires CellButtonClick, the only event handler attached here.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(investori_xml));
            this.FGInvestor = new C1.Win.C1FlexGrid.C1FlexGrid();
            ((System.ComponentModel.ISupportInitialize)(this.FGInvestor)).BeginInit();
            this.SuspendLayout();
            // 
            // FGInvestor
            // 
            this.FGInvestor.AccessibleDescription = resources.GetString("FGInvestor.AccessibleDescription");
            this.FGInvestor.AccessibleName = resources.GetString("FGInvestor.AccessibleName");
            this.FGInvestor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("FGInvestor.Anchor")));
            this.FGInvestor.BackColor = System.Drawing.SystemColors.Window;
            this.FGInvestor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("FGInvestor.BackgroundImage")));
            this.FGInvestor.ColumnInfo = resources.GetString("FGInvestor.ColumnInfo");
            this.FGInvestor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("FGInvestor.Dock")));
            this.FGInvestor.Enabled = ((bool)(resources.GetObject("FGInvestor.Enabled")));
            this.errorProvider.SetError(this.FGInvestor, resources.GetString("FGInvestor.Error"));
            this.FGInvestor.Font = ((System.Drawing.Font)(resources.GetObject("FGInvestor.Font")));
            this.helpProvider.SetHelpKeyword(this.FGInvestor, resources.GetString("FGInvestor.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.FGInvestor, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("FGInvestor.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.FGInvestor, resources.GetString("FGInvestor.HelpString"));
            this.errorProvider.SetIconAlignment(this.FGInvestor, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("FGInvestor.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.FGInvestor, ((int)(resources.GetObject("FGInvestor.IconPadding"))));
            this.FGInvestor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("FGInvestor.ImeMode")));
            this.FGInvestor.Location = ((System.Drawing.Point)(resources.GetObject("FGInvestor.Location")));
            this.FGInvestor.Name = "FGInvestor";
            this.FGInvestor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("FGInvestor.RightToLeft")));
            this.FGInvestor.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.helpProvider.SetShowHelp(this.FGInvestor, ((bool)(resources.GetObject("FGInvestor.ShowHelp"))));
            this.FGInvestor.Size = ((System.Drawing.Size)(resources.GetObject("FGInvestor.Size")));
            this.FGInvestor.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("Normal{Font:Tahoma, 11world;}\tFixed{BackColor:Control;ForeColor:ControlText;Border:Flat,1,ControlDark,Both;}\tHighlight{BackColor:Highlight;ForeColor:HighlightText;}\tSearch{BackColor:Highlight;ForeColor:HighlightText;}\tFrozen{BackColor:Beige;}\tEmptyArea{BackColor:AppWorkspace;Border:Flat,1,ControlDarkDark,Both;}\tGrandTotal{BackColor:Black;ForeColor:White;}\tSubtotal0{BackColor:ControlDarkDark;ForeColor:White;}\tSubtotal1{BackColor:ControlDarkDark;ForeColor:White;}\tSubtotal2{BackColor:ControlDarkDark;ForeColor:White;}\tSubtotal3{BackColor:ControlDarkDark;ForeColor:White;}\tSubtotal4{BackColor:ControlDarkDark;ForeColor:White;}\tSubtotal5{BackColor:ControlDarkDark;ForeColor:White;}\t");
            this.FGInvestor.TabIndex = ((int)(resources.GetObject("FGInvestor.TabIndex")));
            this.FGInvestor.Text = resources.GetString("FGInvestor.Text");
            this.toolTip.SetToolTip(this.FGInvestor, resources.GetString("FGInvestor.ToolTip"));
            this.FGInvestor.Visible = ((bool)(resources.GetObject("FGInvestor.Visible")));
            this.FGInvestor.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.FGInvestor_CellButtonClick);
            // 
            // investori_xml
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.FGInvestor);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.errorProvider.SetError(this, resources.GetString("$this.Error"));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "investori_xml";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            ((System.ComponentModel.ISupportInitialize)(this.FGInvestor)).EndInit();
            this.ResumeLayout(false);

        }


        /// <summary>
        /// Builds one grid row per source row, in source order, matching each investor on both
        /// znacka and nazev after trimming.
        /// </summary>
        public void Init(DataTable ZnackyInv,DataTable Arr_INV,modulSRControl hlavni)
        {
            // Stored first so that the cell-button handler can reach the database for whichever
            // table this call builds.
            this._hlavni = hlavni;
            
            // A fresh DataSet on each call, so a second Init discards earlier rows together with
            // any partners chosen by hand.
            dsINV = new DataSet ();
            dsINV.Tables.Add();
            // Only the kod columns are typed Int32. The rest default to string, so a partner kod
            // must convert to Int32 when it is assigned.
            dsINV.Tables[0].Columns.Add("kod1" , typeof(System.Int32)) ;
            dsINV.Tables[0].Columns.Add("znacka1");
            dsINV.Tables[0].Columns.Add("nazev1");
            dsINV.Tables[0].Columns.Add("zn_nz1");
            dsINV.Tables[0].Columns.Add("kod2" ,typeof(System.Int32));
            dsINV.Tables[0].Columns.Add("znacka2");
            dsINV.Tables[0].Columns.Add("nazev2");
            dsINV.Tables[0].Columns.Add("zn_nz2");

            // An empty source table yields an empty grid, but the button column is still added
            // below.
            for (Int32 i=0 ; i < Arr_INV.Rows.Count;i++)
            {
                DataRow dr = dsINV.Tables[0].NewRow();
               
               DataRow drx= Arr_INV.Rows[i];
                // A row with no znacka still gets an all-null row, so grid rows stay aligned with
                // source rows. Its null kod2 also counts as unassigned.
                if (drx["znacka"] != System.DBNull.Value)
                {
                    // Single quotes are doubled so the Select expression stays valid. For example,
                    // O'Neil becomes 'O''Neil'.
                    string vyraz = "znacka='"+drx["znacka"].ToString ().Trim ().Replace("'", "''") +"' and nazev = '"+drx["nazev"].ToString().Trim().Replace("'", "''")+"'";
                    DataRow[] drs = ZnackyInv.Select (vyraz);
                    // If several partners match, only the first one returned by Select is used.
                    if (drs.Length > 0) 
                    {
                        // kod1 is the 1-based position in the source table, so the third source
                        // row gets 3.
                        dr["kod1"] = i+1;
                        // The partner's kod is assigned as read, and the Int32 column converts it
                        // on assignment.
                        dr["kod2"] = drs[0]["kod"];
                        dr["znacka1"] = drx["znacka"].ToString().Trim();
                        dr["nazev1"] = drx["nazev"].ToString().Trim();
                        // For example, znacka "A1 " and nazev " Beton" give "A1 - Beton", the text
                        // shown in the visible source column.
                        dr["zn_nz1"] = drx["znacka"].ToString().Trim()+" - "+ drx["nazev"].ToString().Trim();

                        dr["znacka2"] = drs[0]["znacka"].ToString().Trim();
                        dr["nazev2"] = drs[0]["nazev"].ToString().Trim();
                        dr["zn_nz2"] = drs[0]["znacka"].ToString().Trim()+" - "+drs[0]["nazev"].ToString().Trim();


                    }
                    else
                    {
                        dr["kod1"] = i+1;
                        dr["znacka1"] = drx["znacka"].ToString().Trim();
                        dr["nazev1"] = drx["nazev"].ToString().Trim();
                        dr["zn_nz1"] = drx["znacka"].ToString().Trim()+" - "+ drx["nazev"].ToString().Trim();

                        // All four target fields stay null, so the visible partner cell is empty
                        // and the null kod2 leaves the row to be chosen by hand.
                        dr["kod2"] = System.DBNull.Value;
                        dr["znacka2"] = System.DBNull.Value;
                        dr["nazev2"] = System.DBNull.Value;
                        dr["zn_nz2"] = System.DBNull.Value;
                    }
                }
                else
                {
                    // kod1 is null here as well, so such rows carry no source position.
                    dr["kod1"] = System.DBNull.Value;
                    dr["znacka1"] = System.DBNull.Value;
                    dr["nazev1"] = System.DBNull.Value;
                    dr["zn_nz1"] = System.DBNull.Value;
                    dr["kod2"] = System.DBNull.Value;
                    dr["znacka2"] = System.DBNull.Value;
                    dr["nazev2"] = System.DBNull.Value;
                    dr["zn_nz2"] = System.DBNull.Value;
                                    
                }
                // Rows are added in loop order, so table row i always corresponds to source row i.
                dsINV.Tables[0].Rows.Add(dr);
            }
            // The column indices below count one leading column ahead of the bound fields. So 4 is
            // zn_nz1, 8 is zn_nz2 and 9 is the added button column.
            FGInvestor.DataSource = dsINV.Tables[0];
            // Appends one unbound column after the fixed column and the eight bound fields, so it
            // lands at index 9.
            FGInvestor.Cols .Add ();
            // The "..." ComboList makes each cell show an ellipsis button, and the click handler
            // also uses this value to recognise the column.
            FGInvestor.Cols [9].ComboList="...";
            FGInvestor.Cols [9].Width =20;
            // Hides the fixed column and the code and separate text columns, leaving zn_nz1,
            // zn_nz2 and the button column visible.
            FGInvestor.Cols [0].Visible = false;
            FGInvestor.Cols [1].Visible = false;
            FGInvestor.Cols [2].Visible = false;
            FGInvestor.Cols [3].Visible = false;
            FGInvestor.Cols [5].Visible = false;
            FGInvestor.Cols [6].Visible = false;
            FGInvestor.Cols [7].Visible = false;
            // Captions come from StringResource keys, so their text depends on the loaded
            // resources.
            FGInvestor.Cols [4].Caption = StringResource.GetString("ZXML");
            FGInvestor.Cols [4].Width =150;
            FGInvestor.Cols [8].Width =150;
            FGInvestor.Cols [8].Caption = StringResource.GetString("strDoDB");
        }
        
        /// <summary>
        /// Variant for a plain list of marks: it matches on znacka only, and nazev2 shows the
        /// matched partner's znacka.
        /// </summary>
        public void  Init(DataTable ZnackyInv,ArrayList Arr_INV,modulSRControl hlavni)
        {
            this._hlavni = hlavni;
            
            dsINV = new DataSet ();
            dsINV.Tables.Add();
            dsINV.Tables[0].Columns.Add("kod1" , typeof(System.Int32)) ;
            dsINV.Tables[0].Columns.Add("nazev1");
            dsINV.Tables[0].Columns.Add("kod2" ,typeof(System.Int32));
            dsINV.Tables[0].Columns.Add("nazev2");
            for (Int32 i=0 ; i < Arr_INV.Count;i++)
            {
                DataRow dr = dsINV.Tables[0].NewRow();
           
                if (Arr_INV[i] != System.DBNull.Value)
                {
                  // Quotes are doubled as in the other overload, but the expression tests znacka
                  // only, so two partners with the same znacka resolve to the first one Select
                  // returns.
                  string vyraz = "znacka='"+Arr_INV[i].ToString().Trim().Replace("'", "''")+"'";

                    DataRow[] drs = ZnackyInv.Select (vyraz);
                    if (drs.Length > 0) 
                    {
                        dr["kod1"] = i+1;
                        dr["kod2"] = drs[0]["kod"];
                        // nazev1 keeps the untrimmed text even though the match used the trimmed
                        // form. For example, "X1 " is matched as "X1" but stored as "X1 ".
                        dr["nazev1"] = Arr_INV[i].ToString();
                        // In this layout nazev2 holds the partner's znacka as read, while the
                        // click handler stores it trimmed.
                        dr["nazev2"] = drs[0]["znacka"];


                    }
                    else
                    {
                        dr["kod1"] = i+1;
                        dr["nazev1"] = Arr_INV[i].ToString();
                        dr["kod2"] = System.DBNull.Value;
                        dr["nazev2"] = System.DBNull.Value;
                    }
                }
                else
                {
                    dr["kod1"] = System.DBNull.Value;
                    dr["nazev1"] = System.DBNull.Value;
                    dr["kod2"] = System.DBNull.Value;
                    dr["nazev2"] = System.DBNull.Value;
                    
                }
                dsINV.Tables[0].Rows.Add(dr);
            }
            // The same offset applies here: 2 is nazev1, 4 is nazev2 and 5 is the added button
            // column.
            FGInvestor.DataSource = dsINV.Tables[0];
            // With the fixed column and four bound fields ahead of it, the appended button column
            // gets index 5.
            FGInvestor.Cols .Add ();
            FGInvestor.Cols [5].ComboList="...";
            FGInvestor.Cols [5].Width =20;

            // Hides the fixed column and kod1. Together with kod2 hidden below, only nazev1,
            // nazev2 and the button column stay visible.
            FGInvestor.Cols [0].Visible = false;
            FGInvestor.Cols [1].Visible = false;
            FGInvestor.Cols [2].Caption = StringResource.GetString("ZXML");
            FGInvestor.Cols [2].Width =150;
            FGInvestor.Cols [4].Width =150;
            FGInvestor.Cols [4].Caption = StringResource.GetString("strDoDB");
            FGInvestor.Cols [3].Visible =false;
        }
        /// <summary>
        /// Opens the partner register from the "..." column and writes the chosen partner into the
        /// clicked row.
        /// </summary>
        private void FGInvestor_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // The full partner list is queried on every button click, before the column check, so
            // even a cancelled click runs the query.
            DataSet ival = _hlavni.ivar.ProvedPrikazVracejiciData("select kod,znacka,nazev from c_partneri");
            DataTable dts = ival.Tables[0];
            // Only the added "..." column opens the register. Buttons in other columns are
            // cancelled.
            if (FGInvestor.Cols[e.Col].ComboList == "...")
            {
                modulCiselniky.frmCisPartneri frm = new modulCiselniky.frmCisPartneri();
                frm.pgsCisPartneri1.SetCheckableGrid = true;

                // The dialog is modal, so execution waits here until the register closes.
                frm.ShowDialog();
                // KodVety is read after the modal dialog closes. The code must exist in dts for
                // the lookups below.
                int tx = frm.pgsCisPartneri1.KodVety;
                
                // The clicked grid row is mapped to the table row bound to it, so sorting does not matter.
                DataRow radek = ((DataRowView)FGInvestor.Rows[e.Row].DataSource).Row;
                // Writing kod2 clears the null that marks the row as unassigned.
                radek["kod2"] = tx;
                // Looks up the chosen code in the freshly queried partner table and takes the
                // first match for the text columns.
                DataRow partner = dts.Select("kod=" + tx)[0];
                // Only the DataTable overload creates znacka2, so this check selects the column
                // layout that Init built.
                if (dsINV.Tables[0].Columns.Contains("znacka2"))
                {
                    radek["znacka2"] = partner["znacka"].ToString().Trim();
                    radek["nazev2"] = partner["nazev"].ToString().Trim();
                
                    // Rebuilt in the same "znacka - nazev" form that Init uses.
                    radek["zn_nz2"] = radek["znacka2"] + " - " + radek["nazev2"];
                }
                else radek["nazev2"] = partner["znacka"].ToString().Trim();
                // Repaints the grid so the values written straight into the bound DataRow appear
                // at once.
                this.FGInvestor.Refresh();
                // Forms shown with ShowDialog are not disposed on close, so the register is
                // disposed here after KodVety has been read.
                frm.Dispose();
                        
            }
            else e.Cancel = true;
        }
   

        /// <summary>
        /// Checks the current dsINV, so the warning reflects both automatic matches and partners
        /// chosen through the button column.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            // A null kod2 marks an unassigned investor. This only warns and does not stop
            // anything.
            if (dsINV.Tables[0].Select("kod2 is NULL").Length >0 )
            {
                MessageBox.Show(StringResource.GetString ("strPriradInvestora"));
            }
            
        }

    

        /// <summary>
        /// Returns the investori_ret instance itself, so the caller and this control share the same
        /// list object.
        /// </summary>
        public System.Collections.ArrayList GetRetValue()
        {
            return investori_ret;
        }

    }
}
