/*
 * A borderless, topmost popup that shows PKV rows as a tree and lets the user confirm one code.
 * The caller calls a `_Nastav` overload, which copies the given tables, builds the nodes and
 * places the form at X,Y. The caller then reads `OK` and `_vybranyKod`. Mouse selection, Enter or
 * a double-click confirms the choice and hides the form. Escape or deactivation hides it without
 * setting `OK`. Italic nodes are grouping nodes that stay only to hold their children, and they
 * cannot be confirmed by mouse selection or by Enter.
 */
namespace AspeClient.DatoveZakladny
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using AspeClient.Tools;
	using System.Data;

	public class fTreeListPKV : AspeClient.Tools.AspeBaseForm
	{
		
		/// <summary>
		/// Reset to false by each `_Nastav` call and set true only when a choice is confirmed, so
		/// Escape and deactivation leave it false.
		/// </summary>
		private bool _ouk;
		public bool OK
		{
			get { return _ouk; }
			set { _ouk = value; }
		}
		private TreeView treeView1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imageList1;
		private bool _subdodavky;
		private bool _subdodavky_bezN;
		DataTable _dtPkv;
		DataTable _dtTypy;
		/// <summary>
		/// Holds the Tag of the confirmed node; Escape sets it back to -1.
		/// </summary>
		public int _vybranyKod = -1;
		
		/// <summary>
		/// The popup is hidden rather than closed, so the same instance can be filled again by a
		/// later `_Nastav` call.
		/// </summary>
		private void OnDeactivate(object s, EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
			Hide();
		}
		/// <summary>
		/// When true, rows whose type has `typ_pkv` 3 or 4 are skipped together with their whole
		/// subtree.
		/// </summary>
		public bool _bezSubd = false;
		private int _kodPkv;
		private int _kKv;
		private byte _typCiselniku;
		private TextBox textBox1;
		private Panel panel1;
		public fTreeListPKV()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fTreeListPKV));
			this.components = new System.ComponentModel.Container();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();

			resources.ApplyResources(this.treeView1, "treeView1");
			this.treeView1.Name = "treeView1";
			this.toolTip.SetToolTipTitle(this.treeView1, resources.GetString("treeView1.ToolTipTitle"));
			this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			resources.ApplyResources(this.imageList1, "imageList1");
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;

			this.treeView1.ImageList = this.imageList1;
			this.treeView1.ShowLines = false;
			this.treeView1.ShowPlusMinus = false;
			this.treeView1.ShowRootLines = false;
			this.treeView1.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeSelect);
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			this.treeView1.Click += new System.EventHandler(this.treeView1_Click);
			this.treeView1.DoubleClick += new System.EventHandler(this.treeView1_DoubleClick);
			this.treeView1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.treeView1_KeyPress);

			resources.ApplyResources(this.textBox1, "textBox1");
			this.textBox1.Name = "textBox1";
			this.toolTip.SetToolTipTitle(this.textBox1, resources.GetString("textBox1.ToolTipTitle"));
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox1.ReadOnly = true;

			this.panel1.Controls.Add(this.treeView1);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			this.toolTip.SetToolTipTitle(this.panel1, resources.GetString("panel1.ToolTipTitle"));

			this.AccessibleRole = System.Windows.Forms.AccessibleRole.MenuPopup;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.textBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "fTreeListPKV";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.ShowInTaskbar = false;
			this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
			this.TopMost = true;
			this.Activated += new System.EventHandler(this.fTreeListPKV_Activated);
			
			this.Deactivate+= new EventHandler(OnDeactivate);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		/// <summary>Bez _subdodavky_bezN (false), jako ho volající jinde předávají (029 Zamena_pol_kal).</summary>
		public void _Nastav(DataTable dtTypy, DataTable dtPkv,object k_kv, object kodPkv, object typCiselniku, int X,int Y, string text, bool subdodavky)
		{
			_Nastav(dtTypy,dtPkv,k_kv,kodPkv,typCiselniku,X,Y,text,subdodavky,false);
		}
		public void _Nastav(DataTable dtTypy, DataTable dtPkv,object k_kv, object kodPkv, object typCiselniku, int X,int Y, string text, bool subdodavky, bool _subdodavky_bezN)
		{	
			// Passing true for `topPosition` opens the popup above Y.
			_Nastav(dtTypy,dtPkv,k_kv,kodPkv,typCiselniku,X,Y,text,subdodavky,_subdodavky_bezN,true);	
		}
		public void _Nastav(DataTable dtTypy, DataTable dtPkv,object k_kv, object kodPkv, object typCiselniku, int X,int Y, string text, bool subdodavky, bool _subdodavky_bezN,bool topPosition)
		{	
			_subdodavky=subdodavky;
			this._subdodavky_bezN=_subdodavky_bezN;
			// If either table is null, the existing tree is kept and only the position and caption
			// are updated.
			if (dtPkv!=null && dtTypy!=null)
			{
				// Copies are needed because `initTree` overwrites `k_ikona` in `_dtTypy` with
				// image list indices; this way the caller's tables stay untouched.
				_dtTypy = dtTypy.Copy();
				_dtPkv  = dtPkv.Copy();
				try
				{
					// The unboxing cast works only for a boxed byte; any other type, or null,
					// throws and falls back to 0.
					_typCiselniku = (byte)typCiselniku;
				}
				catch
				{
					_typCiselniku = 0;
				}
				// A null or DBNull value becomes -1, which means no preselection (for `kodPkv`) or
				// no matching `k_kv` filter.
				if (!(kodPkv == null) && !(kodPkv == System.DBNull.Value)) _kodPkv = (int)kodPkv; else _kodPkv = -1;
				if (!(k_kv == null) && !(k_kv == System.DBNull.Value)) _kKv = (int)k_kv; else _kKv = -1;
				initTree();
			}
			if (topPosition)
			{
				// This puts the bottom edge at Y. For example, Y=500 and Height=300 give Top=200.
				Top = Y - this.Height;
			}
			else
			{
				Top = Y;
			}
			Left = X;
			_ouk=false;
			// An empty caption collapses the text box to zero height and drops the border.
			if (text=="")
			{
				textBox1.Height=0;
				this.FormBorderStyle=System.Windows.Forms.FormBorderStyle.None;
			}
			else
			{
				textBox1.Text=text;
				this.FormBorderStyle=System.Windows.Forms.FormBorderStyle.SizableToolWindow;		
			}
			treeView1.Focus();
			this.Width=350;
		}

		/// <summary>
		/// A flat list: every row of `dtTypy` becomes a root node sorted by `znacka`, the row
		/// matching `kodPKV` is preselected, and the popup always opens above Y with no caption.
		/// </summary>
		public void _Nastav(DataTable dtTypy, object kodPKV, int X,int Y)
		{
			// dtTypy obsahuje kompletní číselník PKV
			_dtTypy = dtTypy.Copy();
			initTree2();
			if (!(kodPKV == null) && !(kodPKV == System.DBNull.Value))
			{
				foreach (TreeNode n in treeView1.Nodes)
				{
					if ((int)n.Tag == (int)kodPKV)
					{
						treeView1.SelectedNode = n;
						break;
					}
				}
			}
			Top = Y-this.Height; //top-height
			Left = X;
			_ouk=false;
			textBox1.Height=0;
			this.FormBorderStyle=System.Windows.Forms.FormBorderStyle.None;
			treeView1.Focus();
			this.Width=350;
		}
		/// <summary>
		/// Despite its name, this is set when a second leaf matches, which marks the name as
		/// ambiguous.
		/// </summary>
		bool alreadyFound = false;
		int foundCode = -1;
		/// <summary>
		/// Returns the `kod` of the single leaf whose text starts with `pkvName`, compared
		/// case-insensitively. It returns -1 when nothing matches or when two or more leaves match;
		/// for example, "12" against "123 - a" and "129 - b" gives -1.
		/// </summary>
		public int GetPKVCodeFromName(string pkvName)
		{			
			alreadyFound = false;
			foundCode = -1;
			foreach (TreeNode rootNode in treeView1.Nodes)
			{				
				findNodeByName(rootNode, pkvName);
				if (alreadyFound) break;
			}
			if (alreadyFound)
				return -1;
			else
				return foundCode;
		}

		/// <summary>
		/// Recursive. A `kod` of -1 loads the root rows (`k_predch` null) of `_kKv`; any other
		/// value loads that row's children, sorted by `znacka` when that column exists.
		/// </summary>
		private void nactiStrom(TreeNode node, int kod)
		{
			DataRow[] kidRows;
			if (kod==-1)
			{
				if(_dtPkv.Columns.Contains("znacka"))
				{
					kidRows = _dtPkv.Select(string.Format("(k_kv={0})AND(k_predch is null)", _kKv),"znacka ASC");
				}
				else
				{
					kidRows = _dtPkv.Select(string.Format("(k_kv={0})AND(k_predch is null)", _kKv));	
				}
					
				
			}
			else
			{
				
				if(_dtPkv.Columns.Contains("znacka"))
				{
					kidRows = _dtPkv.Select(string.Format("(k_kv={0})AND(k_predch={1})", _kKv,kod),"znacka ASC");
				}
				else
				{
					kidRows = (DataRow[])
						_dtPkv.Select(string.Format("(k_kv={0})AND(k_predch={1})", _kKv,kod));
				}
			}

			foreach(DataRow kidRow in kidRows)
			{
				// The node text, Tag, icon and filters come from the type row found through
				// `k_typ_pkv`; the `kidRow` is used only for the recursion key and `typ_vypoctu`.
				DataRow rdr = (DataRow)_dtTypy.Select(string.Format("kod={0}",kidRow["k_typ_pkv"]))[0];
				TreeNode b = null;
				if (!_bezSubd || ((byte)rdr["typ_pkv"]!=(byte)3 && (byte)rdr["typ_pkv"]!=(byte)4))
				{
					if (rdr["typ_pkv"]!=System.DBNull.Value)
					{
						// Only types 0 and 7 get a node, plus types 3 and 4 when `_subdodavky` is
						// set. For any other type `b` stays null, and its children are added at
						// root level.
						if ((byte)rdr["typ_pkv"]==(byte)0 || (byte)rdr["typ_pkv"]==(byte)7|| (_subdodavky && ((byte)rdr["typ_pkv"]==(byte)4 || (byte)rdr["typ_pkv"]==(byte)3)))
						{
							if (node==null)
							{
								b = treeView1.Nodes.Add(string.Format("{0} - {1}", rdr["znacka"].ToString().Trim(), rdr["nazev"]));
							}
							else
							{
								b = node.Nodes.Add(string.Format("{0} - {1}", rdr["znacka"].ToString().Trim(), rdr["nazev"]));
							}
						}
					}
					if (b != null)
					{
						b.Tag = rdr["kod"];
						if (rdr["k_ikona"]!=System.DBNull.Value)
						{
							b.ImageIndex = (int)rdr["k_ikona"];
							b.SelectedImageIndex = (int)rdr["k_ikona"];
						}
						if ((int)rdr["kod"] == _kodPkv)
						{
							treeView1.SelectedNode = b;							
						}
						b.Expand();
					}

					nactiStrom(b, (int) kidRow["kod"]);
					
					// A node is hidden or marked italic when its type is not flagged `pouzivat`,
					// when it has children, when `typ_vypoctu` is nonzero (except for type 7),
					// when `_typCiselniku` is above 1 and the type's `typ_ciselniku` differs
					// (except for types 3, 4 and 7), or when it is type 7 under
					// `_subdodavky_bezN`. Because having children alone triggers this, only leaves
					// remain confirmable.
					if(!( rdr["pouzivat"] is bool) || 
						!((bool) rdr["pouzivat"]) || 
						(b!=null && b.Nodes.Count>0) || 
						(kidRow["typ_vypoctu"]!=System.DBNull.Value && (byte)kidRow["typ_vypoctu"]!=0 && (byte)rdr["typ_pkv"]!=7) ||
						((_typCiselniku>1) && rdr["typ_ciselniku"]!=System.DBNull.Value && (byte)rdr["typ_ciselniku"]!=_typCiselniku && rdr["typ_pkv"]!=System.DBNull.Value && (byte)rdr["typ_pkv"]!=(byte)3 && (byte)rdr["typ_pkv"]!=(byte)7 && (byte)rdr["typ_pkv"]!=(byte)4) ||
						(_subdodavky_bezN && (byte)rdr["typ_pkv"]==(byte)7))
					{
						if (b!=null)
						{
							if (b.Nodes.Count==0)
							{
								b.Remove();
							}
							else
							{
								// Childless nodes are removed, while parents stay visible as
								// italic so that their children are still reachable.
								b.NodeFont = new Font(this.Font, FontStyle.Italic);
							}
						}
					}
				}
			}
		}
		private void initTree()
		{
			treeView1.Nodes.Clear();
			imageList1.Images.Clear();
			foreach (DataRow row in _dtTypy.Rows)
			{
				if (row["k_ikona"]!=null && row["k_ikona"] != System.DBNull.Value)
				{
					try
					{
						// Replaces `k_ikona` with the image's index in `imageList1` so that
						// `nactiStrom` can use it directly as `ImageIndex`. An image that fails to
						// load is skipped, and its row keeps the original value.
						imageList1.Images.Add(SdileneObjekty.VratImage((int) row["k_ikona"]));
						row["k_ikona"]=imageList1.Images.Count-1;
					}
					catch{}
				}
			}
			treeView1.BeginUpdate();
			nactiStrom(null, -1);
			treeView1.ExpandAll();
			// Clears any selection whose Tag is not `_kodPkv`.
			if (treeView1.SelectedNode != null && (int)treeView1.SelectedNode.Tag != _kodPkv)
			{
				treeView1.SelectedNode = null;
			}
			if (treeView1.SelectedNode != null)
				treeView1.SelectedNode.EnsureVisible();
			treeView1.EndUpdate();
			treeView1.Focus();
		}
		private void initTree2()
		{
			treeView1.Nodes.Clear();
			imageList1.Images.Clear();
			DataRow[] rows = _dtTypy.Select("", "znacka Asc");
			foreach (DataRow row in rows)
			{
				TreeNode b = treeView1.Nodes.Add(string.Format("{0} - {1}", row["znacka"].ToString().Trim(), row["nazev"]));
				b.Tag = row["kod"];
			}
			treeView1.Focus();
		}

		private void fTreeListPKV_Deactivate(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{	
			// Only mouse selection confirms at once; moving with the arrow keys only moves the
			// highlight until Enter is pressed.
			if (e.Action == System.Windows.Forms.TreeViewAction.ByMouse)
			{
				if (treeView1.SelectedNode!=null)
				{
					_vybranyKod=(int)treeView1.SelectedNode.Tag;
				}
				_ouk=true;
				this.Hide();
			}
		}

		private void treeView1_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			if (e.Node!=null)
			{
				if (e.Node.NodeFont!=null)
				{
					if (e.Node.NodeFont.Italic)
					{
						// Keyboard selection passes through italic nodes so that arrow keys can
						// move past them, while a mouse selection on them is cancelled.
						if (e.Action != System.Windows.Forms.TreeViewAction.ByKeyboard)
						e.Cancel=true;
					}
				}
			}
		}

		private void treeView1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Char 13 is Enter and char 27 is Escape.
			if (e.KeyChar==Convert.ToChar(13))
			{
				if (treeView1.SelectedNode!=null)
				{
					if (treeView1.SelectedNode.NodeFont!=null)
					{
						if (treeView1.SelectedNode.NodeFont.Italic)
						{
							// Enter on an italic node is swallowed and the popup stays open.
							e.Handled=true;
							return;
						}
					}
					_vybranyKod=(int)treeView1.SelectedNode.Tag;
				}
				// Enter with no selected node still sets `OK`, leaving `_vybranyKod` as it was.
				_ouk=true;
				this.Hide();
			}
			if (e.KeyChar==Convert.ToChar(27))
			{
				_vybranyKod=-1;
				this.Hide();
			}
		}

		private void treeView1_Click(object sender, System.EventArgs e)
		{
		}

		private void fTreeListPKV_Activated(object sender, System.EventArgs e)
		{
			treeView1.Focus();
		}

		/// <summary>
		/// Depth-first search that compares leaves only. The first match stores `foundCode`; a
		/// second match sets `alreadyFound`, and every caller up the recursion returns at once.
		/// </summary>
		private void findNodeByName(TreeNode startNode, string name)
		{			
			if (startNode.Nodes.Count > 0)
			{
				foreach (TreeNode subNode in startNode.Nodes)
				{
					findNodeByName(subNode, name);
					if (alreadyFound) return;
				}
			}
			else
			{				
				if (startNode.Text.ToUpper().StartsWith(name.ToUpper()))
				{					
					if (foundCode == -1)
						foundCode = (int)startNode.Tag;
					else
						alreadyFound = true;
				}
			}
		}

		private void treeView1_DoubleClick(object sender, System.EventArgs e)
		{
			if (treeView1.SelectedNode != null)
			{
				_vybranyKod = (int)treeView1.SelectedNode.Tag;
				_ouk = true;
				Hide();
			}
		}
	}
}
