/*
 * Shows the items of one record as a tree in a C1FlexGrid, with a DataGrid of coefficients for the
 * selected item beside it. Init stores the server module and the user rights, and UkazDetaily then
 * passes the record's DataSet to VytvorStrom. On its first call VytvorStrom also loads icons, the
 * column layout (saved or default, through ReadXMLConf) and the cell styles. Each grid row keeps
 * its source DataRow in UserData, and the edit handlers read and write that row. A row change
 * re-filters the coefficient view by k_psr, ZrusStrom saves the current column layout, and the
 * link label copies the tree into a new record opened in a dialog.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Resources;
using System.Data.SqlTypes;
using System.Threading;
using AspeClient.SdileneCtrls;
using System.Diagnostics;
using AspeClient.SdileneCtrls.MR;
using System.Collections.Generic;
using AspeClient.Tools;
using AspeSdilene.Struct;
using System.Xml;
using System.Xml.Serialization;
using AspeClient.modulCiselniky.KV_SR.SR;
using C1.Win.C1FlexGrid;

namespace AspeClient.modulCiselniky.pgs
{
	public partial class ucFlexSeVzorcemSR : AspeBaseControl
	{
		AspeServer.Interface.ImodulCiselnik modulCiselnik = null;
		/// <summary>
		/// Server module used for caption lookups, item codes, duplicate checks and creating the
		/// new record in VytvorDodSRzInv; it must be set by Init before UkazDetaily runs.
		/// </summary>
		AspeServer.Interface.ImodulCiselnikSRSeznam modulCiselnikSRSeznam = null;
		/// <summary>
		/// Zapis decides whether the button, the tree and the coefficient grid can be edited, both
		/// in Init and again on each row change.
		/// </summary>
		private AspeSdilene.Struct.CiselnikyUserPrava U_Práva;
		/// <summary>
		/// View over the coefficient table bound to dataGridKoef; flex1_RowColChange narrows it to
		/// the selected item's k_psr.
		/// </summary>
		private DataView dv1 = null;
        /// <summary>
        /// Record data passed to UkazDetaily; its tables are read as c_sr_seznam, c_sr_pol and
        /// c_sr_koef, and also by index 0 and 2.
        /// </summary>
        private DataSet VetaDS = null;
		/// <summary>
		/// Mode that picks the configuration key, the number of data-filled columns (4 for Dod, 5
		/// for Inv), and which calculation types and edits are allowed.
		/// </summary>
		private KV_SR.SR.enumZobrazeniInvDod m_ZobrazeniInvDod;
		/// <summary>
		/// Item table the tree is built from; grid rows hold references to its DataRows, so grid
		/// edits land in this table.
		/// </summary>
		public System.Data.DataTable dt_psr = null;
		/// <summary>
		/// Column descriptions in grid order, used both to create the columns and to copy values
		/// into each row by column id.
		/// </summary>
		private ArrayList sloupce = null;
		XmlDocument xmlDocConfig = new XmlDocument();
		/// <summary>
		/// Configuration key used in Dod mode; the other key below is used in every other mode, for
		/// both reading and saving the layout.
		/// </summary>
		static private string config = "Cis-KonfFlexPSR200306";
		static private string configInv = "Cis-KonfFlexPsr200708Inv";
		/// <summary>
		/// Set after the first ReadXMLConf, so icons, columns and styles are built once per control
		/// instance.
		/// </summary>
		bool layoutReaded = false;
		/// <summary>
		/// Icon codes whose positions match the images in imageListProFlexiGrid; _PlnNovyRow maps
		/// an icon code to an image through IndexOf.
		/// </summary>
		protected System.Collections.ArrayList m_ImgIndexes = null;
		private AspeServer.Interface.ImodulCiselnik modulCiselnikSRPol = null;
		/// <summary>
		/// Working state for FindDod, carried across its recursive calls: parent is the code given
		/// as k_predch, and i is the next code to assign.
		/// </summary>
		private int parent;
		private int i;
		private int _old_row = -1;
		private bool _IngnoreRowColChange = true;

        /// <summary>
        /// Raised with the item code after SmazASkryjPripadneKoeficienty deletes that item's
        /// coefficients because its type is no longer a formula.
        /// </summary>
        public event SmazKoeficientyEventHandler OnSmazKoeficienty;

        public delegate void SmazKoeficientyEventHandler(object sender, int k_psr);

		public ucFlexSeVzorcemSR()
		{
			InitializeComponent();
		}

		#region Init()
		/// <summary>
		/// Must run before UkazDetaily, which needs the list module; the tree stays hidden until
		/// data is shown.
		/// </summary>
		public void Init(AspeServer.Interface.ImodulCiselnikSRSeznam modulCiselnikSRSeznam, AspeSdilene.Struct.CiselnikyUserPrava U_Práva, AspeClient.modulCiselniky.KV_SR.SR.enumZobrazeniInvDod ZobrazeniInvDod)
		{
			this.modulCiselnikSRSeznam = modulCiselnikSRSeznam;
            this.U_Práva = U_Práva;
            this.btnEdit.Enabled = U_Práva.Zapis;
            this.flex1.AllowEditing = U_Práva.Zapis;
            this.dataGridKoef.ReadOnly = !U_Práva.Zapis;

            this.ZobrazeniInvDod = ZobrazeniInvDod;
            flex1.Visible = false;
		}
		#endregion Init()


		/// <summary>
		/// Hidden from the designer. Changing it after the first tree build changes the column
		/// offsets used when filling rows, but not the columns already created, because ReadXMLConf
		/// runs only once.
		/// </summary>
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
		public AspeClient.modulCiselniky.KV_SR.SR.enumZobrazeniInvDod ZobrazeniInvDod
		{
			get { return m_ZobrazeniInvDod; }
			set
			{
				m_ZobrazeniInvDod = value;
			}
		}


		/// <summary>
		/// ReadXMLConf gives every default column the value yes; only no turns editing off for a
		/// column.
		/// </summary>
		public enum AllowEditPKVEnum
		{
			yes,
			no,
			pkv
		};




		/// <summary>
		/// Commits any open tree cell editor first, then closes editing in the coefficient grid, so
		/// both grids have pushed their values into the DataSet.
		/// </summary>
		public void UkonciEditaci()
		{
			flex1.FinishEditing();

			UkonciEditaciVGridu();
		}

        #region UkazDetaily(int KodVety, DataSet VetaDS)
        /// <summary>
        /// Pokud je v hodnoty < 0, pouze se sktrývá.
        /// </summary>
        public void UkazDetaily(int KodVety, DataSet VetaDS)
        {
            // The three handlers are detached while the tree is rebuilt and attached again at the
            // end. This keeps the rebuild from firing them halfway, and it keeps each handler
            // attached once however often this method is called.
            flex1.RowColChange -= new EventHandler(flex1_RowColChange);
            flex1.ValidateEdit -= new C1.Win.C1FlexGrid.ValidateEditEventHandler(flex1_ValidateEdit);
            flex1.AfterEdit -= new C1.Win.C1FlexGrid.RowColEventHandler(flex1_AfterEdit);

            this.VetaDS = VetaDS;
            // The coefficient table style is built only on the first call, from the columns of the
            // first DataSet passed in.
            if (dataGridKoef.TableStyles.Count == 0) VytvorStylVGriduKoef();
            // A code of zero or below only hides the control; the handlers are still attached
            // again below.
            if (KodVety > 0)
            {
                label1.Show();
                groupBoxKoef.Show();
                btnEdit.Show();

                // Expression passed to VratHodnotuPodleKodu: znacka ABC and nazev Wall give the
                // caption "[ABC] Wall", and a null part becomes empty text.
                string strCmdOne = "'['+RTRIM(ISNULL(znacka,''))+'] '+ ISNULL(nazev,'')";
                label1.Text = StringResource.GetString("strVybranyVzorec") +
                              modulCiselnikSRSeznam.VratHodnotuPodleKodu(KodVety, "c_sr_seznam", strCmdOne).ToString();
                // Table 2 is handled as the coefficient table: the view is filtered on k_psr and
                // shown through the c_sr_koef table style.
                this.dv1 = VetaDS.Tables[2].DefaultView;
                VytvorStrom(VetaDS.Tables["c_sr_pol"], false);
                this.dataGridKoef.DataSource = dv1;

                VetaDS.Tables["c_sr_koef"].RowChanging += new DataRowChangeEventHandler(pgsCisPKV2_RowChanging);

                this.Show();
                flex1.Show();
            }
            else this.Hide();

            this.flex1.RowColChange += new EventHandler(flex1_RowColChange);
            this.flex1.ValidateEdit += new C1.Win.C1FlexGrid.ValidateEditEventHandler(flex1_ValidateEdit);
            this.flex1.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(flex1_AfterEdit);
        }
        #endregion UkazDetaily(int KodVety, DataSet VetaDS)

		#region ReadXMLConf(bool defaultOnly)
		/// <summary>
		/// Loads column descriptions from the saved configuration for the current mode unless
		/// defaultOnly is set. If nothing usable is read, it loads the server's default XML, then
		/// creates the grid columns and the typ_vypoctu value map.
		/// </summary>
		private void ReadXMLConf(bool defaultOnly)
		{
			XmlNodeList nList;
			string strXML;
			bool readSuccess = false;
			Object objConf = null;
			if (!defaultOnly)
			{
				try
				{
					if (m_ZobrazeniInvDod == AspeClient.modulCiselniky.KV_SR.SR.enumZobrazeniInvDod.Dod)
					{
						objConf = Konfigurace.VratKonfiguraci(config, false);
					}
					else
					{
						objConf = Konfigurace.VratKonfiguraci(configInv, false);
					}
				}
				catch (Exception ex)
				{
					// A read failure shows the stack trace and falls back to the default layout.
					System.Windows.Forms.MessageBox.Show(ex.StackTrace);
					objConf = null;
				}
			}
			if (objConf != null)//proti mi jedná DataBinden, vrací DBNUll a je to potom datovy typ object, se kterym se nebo tak dobre pracuje
			{
				try
				{
					// The stored object is the list of SloupecGridu that ZrusStrom saved; any
					// other type fails the cast and falls back to defaults.
					sloupce = ((ArrayList)objConf);
				}
				catch (Exception ex)
				{
					System.Windows.Forms.MessageBox.Show(ex.StackTrace);
					objConf = null;
				}
				// An empty saved list counts as a failed read, so the default XML is used.
				if (sloupce != null && sloupce.Count > 0) readSuccess = true;
			}
			int sirkaSloupce = Tools.SdileneObjekty.SirkaScrollBoxu() + 1;//+1, protože přeci jen zbyde pár pixelů párkrát vykreslování znova( 2 x se vykreslí ).

			// All columns are removed before either source is applied, so nothing from an earlier
			// layout stays.
			this.flex1.Cols.RemoveRange(0, this.flex1.Cols.Count);
			if (!readSuccess)
			{
				if (m_ZobrazeniInvDod == AspeClient.modulCiselniky.KV_SR.SR.enumZobrazeniInvDod.Dod)
				{
					strXML = (string)Tools.SdileneObjekty.ModulASPESpravce.VratVychoziKonfiguraci(config);
				}
				else
				{
					strXML = (string)Tools.SdileneObjekty.ModulASPESpravce.VratVychoziKonfiguraci(configInv);
				}
				xmlDocConfig.LoadXml(strXML);
				// Only the first grid element of the default XML is read.
				nList = xmlDocConfig.DocumentElement.GetElementsByTagName("grid");
				if (nList != null && nList.Count > 0)
				{
					XmlNode xNode = nList.Item(0);//vzdy je jenom jedna

					if (sloupce != null)
					{
						this.sloupce.Clear();
					}
					else
					{
						sloupce = new ArrayList();
					}


					// Each child element is one column. The attributes name, typ, width, align,
					// format and linkedOn must all be present, because reading .Value of a missing
					// attribute throws.
					foreach (XmlElement sloupec in xNode.ChildNodes)
					{
						SloupecGridu nSloupec = new SloupecGridu();

						nSloupec.id = sloupec.Attributes["name"].Value;
						nSloupec.DataType = sloupec.Attributes["typ"].Value;
						int nwidth = Convert.ToInt32(sloupec.Attributes["width"].Value);
						// Width 18 is a marker rather than a size: with a scrollbar width of 17
						// the column gets 18, through the +1 above.
						if (nwidth == 18)
						{ // pokud 18, provede se pro nápis autonastavení
							nSloupec.width = sirkaSloupce;
						}
						else nSloupec.width = nwidth;
						// The align text must match a TextAlignEnum member name, or Enum.Parse
						// throws.
						nSloupec.align = (TextAlignEnum)System.Enum.Parse(typeof(TextAlignEnum), sloupec.Attributes["align"].Value);
						nSloupec.format = sloupec.Attributes["format"].Value;
						nSloupec.linkedOn = sloupec.Attributes["linkedOn"].Value;
						nSloupec.allowEdit = AllowEditPKVEnum.yes;
						if (sloupec.InnerText != "")
						{
							// Non-empty element text is a caption key passed for localisation;
							// empty text leaves the caption empty.
							nSloupec.nazev_sloupce = XGrid.GetLocalizedColumnCaption(sloupec.InnerText);
						}
						else nSloupec.nazev_sloupce = sloupec.InnerText;
						sloupce.Add(nSloupec);
					}
					readSuccess = true;
				}
			}
			if (readSuccess)
			{
				// Clears the grid contents before columns are added again from sloupce.
				this.flex1.Clear();
				int aaa = 0;
				foreach (SloupecGridu sloupec in sloupce)
				{
					Column col = this.flex1.Cols.Add();
					// DataType holds a type name; Type.GetType returns null when the name cannot
					// be resolved.
					col.DataType = Type.GetType(sloupec.DataType);
					col.Name = sloupec.id;
					col.Caption = sloupec.nazev_sloupce;
					// The nepocitat_skutecnost column gets no format string, whatever the
					// configuration says.
					if (col.Name != "nepocitat_skutecnost") col.Format = sloupec.format;
					// Saved widths of 18 are swapped for the scrollbar-based width here too, so
					// loaded and default layouts are treated the same.
					col.Width = sloupec.width == 18 ? sirkaSloupce : sloupec.width;
					// Linked columns get the "..." list, which shows a cell button and is the test
					// used by flex1_CellButtonClick and flex1_AfterResizeColumn.
					if (sloupec.linkedOn != "")
					{
						col.ComboList = "...";

						col.AllowResizing = false;
						col.AllowDragging = false;
					}
					else
					{
						col.AllowResizing = true;
					}
					// Overrides the value set just above: only columns from index 7 onward can be
					// dragged, whether linked or not.
					col.AllowDragging = (aaa > 6) ? true : false;
					col.TextAlign = sloupec.align;
					// A saved layout keeps its own allowEdit value; defaults are always yes.
					col.AllowEditing = (sloupec.allowEdit == AllowEditPKVEnum.no) ? false : true;
					col.UserData = sloupec;
					aaa++;
				}
               
				// The server's list of typ_vypoctu values becomes the column's DataMap, with one
				// value left out per mode: 4 in Dod mode, 2 in the other mode.
				System.Data.DataTable dtTypyPsr = Tools.SdileneObjekty.ModulASPESpravce.VratSeznamVyctovychTypu("c_sr_pol", "typ_vypoctu");
				SortedList typyVypoctu = new SortedList();
				foreach (DataRow row in dtTypyPsr.Rows)
				{
					if (m_ZobrazeniInvDod == AspeClient.modulCiselniky.KV_SR.SR.enumZobrazeniInvDod.Dod)
					{
						if (row["hodnota"].Equals(4))
						{
							continue;
						}
					}
					else
					{
						if (row["hodnota"].Equals(2))
						{
							continue;
						}
					}
					// Keys are turned into bytes so they match the byte values stored in
					// typ_vypoctu; a repeated value would make SortedList.Add throw.
					typyVypoctu.Add(Convert.ToByte(row["hodnota"]), row["popis"]);
				}
				this.flex1.Cols["typ_vypoctu"].DataMap = typyVypoctu;
			}
            //Sem už jsme najela jen poprvé
			layoutReaded = true;
			// Leaves only the header row; the first two columns stay visible when scrolling and
			// cannot be edited.
			this.flex1.Rows.Count = 1;
			this.flex1.Cols.Frozen = 2;
            this.flex1.Cols[0].AllowEditing = false;
            this.flex1.Cols[1].AllowEditing = false;

			
		}
		#endregion ReadXMLConf(bool defaultOnly)

		#region ZjistiAktualniKonfiguraciSloupcuFlexGridu()
		/// <summary>
		/// Returns each column's SloupecGridu with the current width. Since SloupecGridu is a
		/// struct, the width goes into the unboxed copy that is added, while col.UserData is not
		/// changed. Every column must carry a SloupecGridu, or the unboxing throws.
		/// </summary>
		private ArrayList ZjistiAktualniKonfiguraciSloupcuFlexGridu()
		{
			ArrayList arr = new ArrayList();

			foreach (Column col in this.flex1.Cols)
			{

                SloupecGridu map = (SloupecGridu) col.UserData;
				map.width = col.Width;
				arr.Add(map);
			}
			return arr;
		}
		#endregion ZjistiAktualniKonfiguraciSloupcuFlexGridu()




		#region VytvorStrom(DataTable _dt)
		/// <summary>
		/// Stores the item table and refills the tree on every call. The icon list, columns and
		/// named styles are built only on the first call, and the column layout must exist before
		/// NaplnStromDaty2 fills rows by column id.
		/// </summary>
		public void VytvorStrom(DataTable _dt, bool defaultOnly)
		{
			this.dt_psr = _dt;
			if (!layoutReaded)
			{//jen poprve
				AspeServer.Interface.ImodulCiselnik modulTypy = Tools.SdileneObjekty.ModulASPESpravce.VratModulCiselnikSRTypy();

                // napln imageListu
				try
				{
					// The types module is released in finally, so it is freed even when loading
					// the icons throws.
					NaplnImageListZDb(modulTypy);
				}
				finally
				{
					Tools.SdileneObjekty.ModulASPESpravce.UvolniModulCiselnikSRTypy();
				}
				// vytvor gridy podle konf
				ReadXMLConf(defaultOnly);

				CellStyle styl = this.flex1.Styles.Normal;
				// Named styles used by name later: Check and noCheck mark the nepocitat_skutecnost
				// cell as usable or greyed out, depending on typ_vypoctu.
				CellStyle nodeStyle = this.flex1.Styles.Add("NeEditovatelne");
				nodeStyle.ForeColor = Color.Black;
				nodeStyle.BackColor = Color.LightGray;
				CellStyle stylOK = this.flex1.Styles.Add("Normalni");
				stylOK.ForeColor = Color.Black;
				CellStyle stylChyba = this.flex1.Styles.Add("ChybnePKV");
				stylChyba.ForeColor = Color.Red;
                // Styly pro n_k správnost výpočtů
                // CheckBox checked
                CellStyle stylCheck = this.flex1.Styles.Add("Check");
                stylCheck.ForeColor = Color.Black;
                stylCheck.BackColor = Color.White;
                // CheckBox not checked
                CellStyle stylNoCheck = this.flex1.Styles.Add("noCheck");
                stylNoCheck.ForeColor = Color.Gray;
                stylNoCheck.BackColor = Color.LightGray;



			}
			NaplnStromDaty2();
		}
		#endregion VytvorStrom

        #region ZrusStrom()
        /// <summary>
        /// Detaches the row-change handler and saves the current column layout under the key for
        /// the current mode; UkazDetaily attaches the handler again.
        /// </summary>
        public void ZrusStrom()
        {
            flex1.RowColChange -= new EventHandler(flex1_RowColChange);
            ArrayList akt_konf_sl = ZjistiAktualniKonfiguraciSloupcuFlexGridu();

            if (akt_konf_sl.Count > 0)
            {
                if (m_ZobrazeniInvDod == AspeClient.modulCiselniky.KV_SR.SR.enumZobrazeniInvDod.Dod)
                {
                    Konfigurace.ZapisKonfiguraci(config, akt_konf_sl, true);
                }
                else
                {
                    Konfigurace.ZapisKonfiguraci(configInv, akt_konf_sl, true);
                }
            }
        }
        #endregion ZrusStrom()

		#region VytvorPodvetve(int iParent, Node pNode)
		/// <summary>
		/// Depth-first: the children of iParent are taken in setrid order and each is appended as
		/// the last child before its own subtree is built, so the order is kept. The k_predch links
		/// must form a tree, or the recursion does not end.
		/// </summary>
		private void VytvorPodvetve(int iParent, Node pNode)
		{
			DataView dv = new DataView(dt_psr);
			dv.RowFilter = "[k_predch] = " + iParent.ToString();
			dv.Sort = "setrid";

			foreach (DataRowView row in dv)
			{
				Node privNode = pNode.AddNode(C1.Win.C1FlexGrid.NodeTypeEnum.LastChild, "");
				this._PlnNovyRow(privNode.Row, row.Row);
				VytvorPodvetve((int)row.Row["kod"], privNode);
			}
		}
		#endregion VytvorPodvetve(int iParent, Node pNode)

		#region _PlnNovyRow(Row row, DataRow data)
		/// <summary>
		/// Copies values from the DataRow into grid row i by column id, sets the check style and
		/// links the row to its DataRow. Once z reaches q it stops growing, so only the first q
		/// columns are filled. In Dod mode, q=4: columns 0 to 3 get data and every later column is
		/// skipped.
		/// </summary>
		private void _PlnNovyRow(Row row, DataRow data)
		{
            int i = row.SafeIndex;
			int z = 0;
			//mezera mezi k_sr a vzorecem
			int q;
			if (m_ZobrazeniInvDod == AspeClient.modulCiselniky.KV_SR.SR.enumZobrazeniInvDod.Inv)
				q = 5;
			else q = 4;

			foreach (SloupecGridu sloupec in sloupce)
			{
				if (z != q)//nepred sloupcem vzorec
				{
                    flex1[i, sloupec.id] = data[sloupec.id];
                    if (sloupec.id == "nepocitat_skutecnost"){
                        // typ_vypoctu 0 gives the Check style; any other value gives the grey
                        // noCheck style. z is the column index here.
                        if (Convert.ToInt32( data["typ_vypoctu"]) == 0){
                            flex1.SetCellStyle(i,z, flex1.Styles["Check"]);
                        }else{
                            flex1.SetCellStyle(i, z, flex1.Styles["noCheck"]);
                        }
                    }
					z++;
				}
			}
			// Every handler finds the item's DataRow through this reference.
			row.UserData = data;
			//nastavovani indexu obrázku
			if (ImgIndexes != null)
			{
				int intIndex;
				// A missing icon code counts as code 1.
				if (data["k_typ_psr-c_sr_typy-k_ikona"] != DBNull.Value)
				{
					intIndex = (int)data["k_typ_psr-c_sr_typy-k_ikona"];
				}
				else
				{
					intIndex = 1;
				}
				int imgIndex;
				// Rows without k_typ_sr use the first image of imageList2. Other rows use the
				// image at the icon code's position in ImgIndexes, and a code not in that list
				// leaves the node without an image.
				if (data["k_typ_sr"] == DBNull.Value)
				{
					row.Node.Image = this.imageList2.Images[0];
				}
				else
				{
					if ((imgIndex = ImgIndexes.IndexOf(intIndex)) >= 0)
					{
						row.Node.Image = this.imageListProFlexiGrid.Images[imgIndex];
					}
				}
			}
		}
		#endregion _PlnNovyRow(Row row, DataRow data)

		#region NaplnStromDaty2()
		/// <summary>
		/// FinishEditing runs first so an open editor is not left on a row about to be removed.
		/// Root items are those with null k_predch, and their level comes from the Tree-Level
		/// column. When rows exist, row 1 is selected and the row-change logic is called directly,
		/// because the handler may be detached at that moment.
		/// </summary>
		private void NaplnStromDaty2()
		{
			flex1.FinishEditing();
			for (int i = 1; i != flex1.Rows.Count; i++)
			{
				flex1.Rows[i].UserData = null;
			}

			flex1.Rows.Count = 1;
			DataView dvPrimyPotomci = new DataView(dt_psr);
			dvPrimyPotomci.RowFilter = "k_predch is null";

			foreach (DataRowView data in dvPrimyPotomci)
			{
				Row rowOne = flex1.Rows.Add();
				rowOne.IsNode = true;
				rowOne.Node.Level = (int)data["Tree-Level"];
				Node nodeOne = rowOne.Node;
				this._PlnNovyRow(rowOne, data.Row);
				VytvorPodvetve((int)data["kod"], nodeOne);
			}
			if (flex1.Rows.Count > 1)
			{
				flex1.RowSel = 1;
				this.flex1_RowColChange(null, null);
				this.Visible = true;
			}
			else this.Visible = false;
		}
		#endregion NaplnStromDaty2()

		public ArrayList ImgIndexes
		{
			get { return m_ImgIndexes; }
			set
			{
				if (m_ImgIndexes != value)
				{
					m_ImgIndexes = value;
				}
			}
		}

		#region NaplnImageListZDb(AspeServer.Interface.ImodulCiselnik _modulCiselnik)
		/// <summary>
		/// Builds a new image list from the distinct k_ikona values of the types module. A failed
		/// or null load is skipped without a message, and the new list replaces the one in the
		/// field.
		/// </summary>
		public void NaplnImageListZDb(AspeServer.Interface.ImodulCiselnik _modulCiselnik)
		{

			System.Collections.ArrayList distIdx = null;
			System.Windows.Forms.ImageList imageListZDb = new System.Windows.Forms.ImageList();
			distIdx = _modulCiselnik.VratPoleDistinctHodnot("k_ikona");

			int intIdx = 0;
			foreach (object objIdx in distIdx)
			{
				intIdx = (int)objIdx;
				try
				{
					Bitmap bmpIcon = (Bitmap)AspeClient.Tools.SdileneObjekty.VratImage(intIdx);
					if (bmpIcon != null)
					{
						imageListZDb.Images.Add(bmpIcon);
					}
				}
				catch
				{
				}
			}
			ImgIndexes = distIdx;
			this.imageListProFlexiGrid = imageListZDb;
		}
		#endregion NaplnImageListZDb(AspeServer.Interface.ImodulCiselnik _modulCiselnik)

		/// <summary>
		/// Re-reads the first q columns of grid row r from its DataRow, using the same skip rule as
		/// _PlnNovyRow; styles and images are left as they are.
		/// </summary>
		private void SynchronizujFlexSDS(int r)
		{
			DataRow ts = (DataRow)flex1.Rows[r].UserData;
			int z = 0;
			//mezera mezi k_sr a vzorecem
			int q;
			if (m_ZobrazeniInvDod == AspeClient.modulCiselniky.KV_SR.SR.enumZobrazeniInvDod.Inv)
				q = 5;
			else q = 4;
			foreach (SloupecGridu sloupec in sloupce)
			{
				if (z != q)//nepred sloupcem k_sr
				{
					flex1[r, sloupec.id] = ts[sloupec.id];
					z++;
				}
			}
		}

		/// <summary>
		/// Target DataSet built by VytvorDodSRzInv and filled by PridejPodrizene, FindDod and
		/// KontrolujVzorce.
		/// </summary>
		DataSet dod_sr_ds = null;

		#region VytvorDodSRzInv( ArrayList invval )
		/// <summary>
		/// Builds a new record from the tree: invval[0] is the new znacka and invval[1] the new
		/// nazev, both from frmCisID. Items with typ_pkv 0 are copied under a new root, and the
		/// result is created on the server and opened in a Dod-mode dialog.
		/// </summary>
		private void VytvorDodSRzInv(ArrayList invval)
		{
			Hashtable rowHash = new Hashtable();

			dod_sr_ds = new DataSet("dodavatelskySR");

			DataTable dt = new DataTable("c_sr_seznam");
			// The header row keeps its values when znacka is unchanged. Otherwise it gets the new
			// znacka and nazev and kod -1, and AcceptChanges marks it unchanged.
			dt = this.VetaDS.Tables["c_sr_seznam"].Copy();
			if ( string.Compare( this.VetaDS.Tables["c_sr_seznam"].Rows[0]["znacka"].ToString().Trim(),
												invval[0].ToString().Trim()  ) != 0 )
				{
				dt.Rows[0]["znacka"] = invval[0];
				dt.Rows[0]["nazev"] = invval[1];
				dt.Rows[0]["kod"] = -1 ;
				dt.AcceptChanges();
			}
			dod_sr_ds.Tables.Add(dt);


			dt = new DataTable("c_sr_pol");
			// Clone copies only the structure, so both item and coefficient tables start empty.
			dt = VetaDS.Tables["c_sr_pol"].Clone();
			dod_sr_ds.Tables.Add(dt.Copy());
			dt = new DataTable("c_sr_koef");
			dt = VetaDS.Tables["c_sr_koef"].Clone();
			dod_sr_ds.Tables.Add(dt.Copy());

			// Stops with a message when any Celkem-type item has typ_pkv 0. Nothing has been
			// renamed yet at this point, so nothing needs restoring.
			foreach (DataRow dataRowPol in VetaDS.Tables["c_sr_pol"].Rows)
			{
					if (dataRowPol["k_typ_psr-c_sr_typy-znacka"].ToString().Trim() == "Celkem" &&
						Convert.ToInt32(dataRowPol["k_typ_psr-c_sr_typy-typ_pkv"]) == 0  )
					{
						System.Windows.Forms.MessageBox.Show( StringResource.GetString("strPrerusImport")) ;
						return ;
					}
			}
			// The rename lets the Select filters here and in PridejPodrizene use a plain name;
			// unbracketed, the hyphenated name would parse as subtraction.
			VetaDS.Tables["c_sr_pol"].Columns["k_typ_psr-c_sr_typy-typ_pkv"].ColumnName = "typ_pkv";
			DataRow[] dr2 = VetaDS.Tables["c_sr_pol"].Select("typ_pkv = 0 and k_predch is null");
			int k_typ_sr = modulCiselnikSRSeznam.VratKodPolozky("c_sr_typy", "Celkem");

			// New root item with kod -1. It becomes VypocetPreneseni when top-level items are
			// copied under it, and stays Algoritmus otherwise.
			DataRow nr1= dod_sr_ds.Tables["c_sr_pol"].NewRow();
			nr1["kod"] = -1;
			nr1["k_sr"] = 0;
			nr1["typ_vypoctu"] = Convert.ToInt32(AspeSdilene.Enums.TypVypoctuSR.Algoritmus);
			nr1["k_typ_sr"] = k_typ_sr;
			nr1["k_predch"] = DBNull.Value;
			nr1["nepocitat_skutecnost"] = false;
			dod_sr_ds.Tables["c_sr_pol"].Rows.Add(nr1);
			if (dr2.Length > 0)
			{
				nr1["typ_vypoctu"] = Convert.ToInt32(AspeSdilene.Enums.TypVypoctuSR.VypocetPreneseni);
				foreach (DataRow r1 in dr2)
				{
					dod_sr_ds.Tables["c_sr_pol"].ImportRow(r1);
					// Each imported row gets kod equal to minus the row count: the root is row 0
					// with -1, and later rows get -2, -3 and so on. Row index therefore equals
					// -kod - 1, which PridejPodrizene relies on.
					dod_sr_ds.Tables["c_sr_pol"].Rows[dod_sr_ds.Tables["c_sr_pol"].Rows.Count - 1]["kod"] = -dod_sr_ds.Tables["c_sr_pol"].Rows.Count;
					dod_sr_ds.Tables["c_sr_pol"].Rows[dod_sr_ds.Tables["c_sr_pol"].Rows.Count - 1]["k_predch"] = -1;
					PridejPodrizene(Convert.ToInt32(r1["kod"]), -dod_sr_ds.Tables["c_sr_pol"].Rows.Count);
				}
			}
			else nr1["typ_vypoctu"] = Convert.ToInt32(AspeSdilene.Enums.TypVypoctuSR.Algoritmus);

			try
			{
				// The server returns the new record's code, which the dialog loads in Dod mode
				// with a checkable grid.
				int kod_seznamu = modulCiselnikSRSeznam.ZalozNovySR(dod_sr_ds);

				frmCisSR fsr = new frmCisSR();
				fsr.pgsCisSR1.SetCheckableGrid = true;
				fsr.pgsCisSR1.ZobrazeniInvDod = KV_SR.SR.enumZobrazeniInvDod.Dod;
				fsr.pgsCisSR1.KodVety = kod_seznamu;

				fsr.ShowDialog();
				fsr.Dispose();
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
			finally
			{
				// This puts the column name back that was changed above. The user's edits in
				// VetaDS are kept, and the grid is refreshed.
				this.VetaDS.Tables["c_sr_pol"].Columns["typ_pkv"].ColumnName = "k_typ_psr-c_sr_typy-typ_pkv";
				flex1.Refresh();
			}
		}
		#endregion VytvorDodSRzInv( ArrayList invval )

		#region PridejPodrizene(int kod_inv, int kod_dod)
		/// <summary>
		/// Copies the typ_pkv 0 children of source item kod_inv under new item kod_dod, found at
		/// row -kod_dod - 1 (kod -3 is row 2). A parent with children becomes VypocetPreneseni. A
		/// leaf that is not Vzorec becomes Algoritmus, and a Vzorec leaf keeps its type and gets
		/// its coefficients pointed at the new code. It must run while typ_pkv is renamed.
		/// </summary>
		private void PridejPodrizene(int kod_inv, int kod_dod)
		{
			DataRow[] dr2 = VetaDS.Tables["c_sr_pol"].Select("typ_pkv=0 and k_predch =" + kod_inv);
			if (dr2.Length > 0)
			{
				dod_sr_ds.Tables["c_sr_pol"].Rows[(-kod_dod) - 1]["typ_vypoctu"] = Convert.ToInt32(AspeSdilene.Enums.TypVypoctuSR.VypocetPreneseni);
				foreach (DataRow r1 in dr2)
				{
                    dod_sr_ds.Tables["c_sr_pol"].ImportRow(r1);
					dod_sr_ds.Tables["c_sr_pol"].Rows[dod_sr_ds.Tables["c_sr_pol"].Rows.Count - 1]["kod"] = -dod_sr_ds.Tables["c_sr_pol"].Rows.Count;
					dod_sr_ds.Tables["c_sr_pol"].Rows[dod_sr_ds.Tables["c_sr_pol"].Rows.Count - 1]["k_predch"] = kod_dod;
					PridejPodrizene(Convert.ToInt32(r1["kod"]), -dod_sr_ds.Tables["c_sr_pol"].Rows.Count);
				}
			}
			else
			{//kdyz nema podrizene
				if (Convert.ToInt32(dod_sr_ds.Tables["c_sr_pol"].Rows[(-kod_dod) - 1]["typ_vypoctu"]) != Convert.ToInt32(AspeSdilene.Enums.TypVypoctuSR.Vzorec))
				{//jestlize uz nema typ_vypoctu 0 neta zde omezeni k_psr-c_sr_typy-typ_pkv
					dod_sr_ds.Tables["c_sr_pol"].Rows[(-kod_dod) - 1]["typ_vypoctu"] = Convert.ToInt32(AspeSdilene.Enums.TypVypoctuSR.Algoritmus);
				}
				else
				{
					//import koef stejne i tak nejsou k dispozici vzorce
					DataRow[] drKoef = VetaDS.Tables["c_sr_koef"].Select("k_psr = " + kod_inv);
					foreach (DataRow r1 in drKoef)
					{
						dod_sr_ds.Tables["c_sr_koef"].ImportRow(r1);
						dod_sr_ds.Tables["c_sr_koef"].Rows[dod_sr_ds.Tables["c_sr_koef"].Rows.Count - 1]["k_psr"] = kod_dod;
					}
				}
			}

		}
		#endregion PridejPodrizene(int kod_inv, int kod_dod)

		/// <summary>
		/// Walks the grid subtree depth-first, using each node's Key as a DataRow. Rows with
		/// typ_pkv null or 0 get code i, which decreases after each row, and parent or -1 as
		/// k_predch, and are imported with their coefficients. The row object is changed in place
		/// before ImportRow copies it.
		/// </summary>
		private void FindDod( Row row  )
		{
			DataRow drFind = (DataRow)row.Node.Key;
			if (drFind != null)
			{
				if (drFind["k_typ_psr-c_sr_typy-typ_pkv"] == DBNull.Value || Convert.ToInt32(drFind["k_typ_psr-c_sr_typy-typ_pkv"]) == 0)
				{//nezakladat pokud je typPkv 0

					drFind["kod"] = i;
					if ( parent != 0 )
						{//neni v 5 urovni
							if (drFind["k_predch"] != DBNull.Value )
							{ // nejedna se o prvni uroven
								drFind["k_predch"] = parent ;
							}
							else drFind["k_predch"] = -1;
                        
					}else drFind["k_predch"] = -1;
					dod_sr_ds.Tables["c_sr_pol"].ImportRow( drFind );


                    DataRow[] dr_koef = VetaDS.Tables["c_sr_koef"].Select("k_psr = " + drFind["kod"]);
                    if (dr_koef.Length != 0)
                    {
                        foreach (DataRow r in dr_koef)
                        {
                            DataRow new_koef = dod_sr_ds.Tables["c_sr_koef"].NewRow();
                            new_koef["k_psr"] = r["k_psr"];
                            new_koef["znacka"] = r["znacka"];
                            new_koef["koef"] = r["koef"];
                            dod_sr_ds.Tables["c_sr_koef"].Rows.Add(new_koef);
                        }
                    }
                   


					if ( row.Node.Children > 0 )
					{ // pokud ma potomky
						parent = (int)drFind["kod"] ;
						
					}
                    i--;
				}
			}
			// Children are visited in order: the first child, then NextSibling until the child
			// count is reached.
			if ( row.Node.Children > 0 )
			{//pokud ma potomky
				Node n1 = row.Node.GetNode(NodeTypeEnum.FirstChild);
				FindDod(n1.Row);
				for (int q= 1; q < row.Node.Children; q ++)
				{
					n1 = n1.GetNode(NodeTypeEnum.NextSibling);
					FindDod( n1.Row );
				}
			}
			// After a subtree, parent goes back to the parent node's code when that node
			// qualifies, and to 0 at the top level.
			Node parentFind = (Node)row.Node.GetNode(NodeTypeEnum.Parent );
			if ( parentFind != null )
			{
				drFind = (DataRow)parentFind.Key;
				if ( drFind != null )
					if ( drFind["k_typ_psr-c_sr_typy-typ_pkv"] == DBNull.Value || Convert.ToInt32( drFind["k_typ_psr-c_sr_typy-typ_pkv"] ) == 0)
					{ 
						
						parent = (int)drFind["kod"];	
					}
			}
			else parent = 0;


		}
        #region KontrolujVzorce()
        /// <summary>
        /// For each Vzorec item in the new DataSet, the formula is split on '[', ',' and ']', and
        /// every non-empty piece must match some item's type znacka. "[A],[B]" gives the pieces A
        /// and B. The first missing piece, or a filter that throws, clears the formula and sets
        /// Algoritmus.
        /// </summary>
        private void KontrolujVzorce()
        {
            //vzorce
            char[] c = "[,]".ToCharArray();
            foreach (DataRow r in dod_sr_ds.Tables["c_sr_pol"].Rows)
            {
                if (Convert.ToInt32(r["typ_vypoctu"]) == (int)AspeSdilene.Enums.TypVypoctuSR.Vzorec) // pokud se pocita z vzorce
                {
                    string[] f = r["vzorec"].ToString().Trim().Split(c);
                    string filtr;
                    for (int i = 0; i < f.Length; i++)
                    {
                        if (string.Compare(f[i], "") != 0)
                        {
                            filtr = "k_typ_psr-c_sr_typy-znacka = '" + f[i].Trim() + "'";
                            DataRow[] drTmp = new DataRow[] { };
                            try
                            {
                                drTmp = dod_sr_ds.Tables["c_sr_pol"].Select("k_typ_psr-c_sr_typy-znacka='" + f[i] + "'");
                                if (drTmp == null || drTmp.Length == 0)
                                {
                                    r["vzorec"] = DBNull.Value;
                                    r["typ_vypoctu"] = Convert.ToInt32(AspeSdilene.Enums.TypVypoctuSR.Algoritmus);
                                    break;
                                }
                            }
                            catch
                            {
                                r["vzorec"] = DBNull.Value;
                                r["typ_vypoctu"] = Convert.ToInt32(AspeSdilene.Enums.TypVypoctuSR.Algoritmus);
                            }
                        }
                    }
                }
            }
        }

        #endregion KontrolujVzorce()

        #region OtevriFormZmeny()
        /// <summary>
        /// Asks for the new znacka and nazev, starting from the current ones. A record with the
        /// same znacka and typ_inv_dod 0 needs a Yes to continue, and a No opens the dialog again
        /// through recursion. Single quotes are doubled so the filter stays valid.
        /// </summary>
        private void OtevriFormZmeny()
        {
            // otevri form zmeny
            frmCisID frmID = new frmCisID(VetaDS.Tables["c_sr_seznam"].Rows[0]["znacka"].ToString(),
                                          VetaDS.Tables["c_sr_seznam"].Rows[0]["nazev"].ToString());
            if (frmID.ShowDialog(this) == DialogResult.OK)
            {
                //Overeni jestli jiz neexistuje
                ArrayList invval = frmID.GetValues();
                string where = "znacka = '" + invval[0].ToString().Replace("'", "''") + "' AND typ_inv_dod = 0";
                if (modulCiselnikSRSeznam.VratHodnotu("kod", "c_sr_seznam",where)== null)
                {
                    VytvorDodSRzInv(invval);
                }
                else
                {
                    if (System.Windows.Forms.MessageBox.Show(this, StringResource.GetString("strSRdodSRseStejnouZnackouExist"),
                                                             "Aspe", System.Windows.Forms.MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        VytvorDodSRzInv(invval);
                    }
                    else OtevriFormZmeny();
                }
            }
            frmID.Close();
        }
        #endregion OtevriFormZmeny()



		#region nepouzite kody
		private void pgsCisPKV2_RowChanging(object sender, DataRowChangeEventArgs e)
		{
			DataRow dr = e.Row;
			DataRowAction dra = e.Action;
			switch (dra)
			{
				case DataRowAction.Add:

					break;
				case DataRowAction.Change:
					break;
				case DataRowAction.ChangeCurrentAndOriginal:
					break;
				case DataRowAction.ChangeOriginal:
					break;
				case DataRowAction.Commit:
					break;
				case DataRowAction.Delete:
					break;
				case DataRowAction.Nothing:
					break;
				case DataRowAction.Rollback:
					break;
			}

		}

		#endregion nepouzite kody



		#region Events



		/// <summary>
		/// Only the kod column with the "..." list opens the formula editor.
		/// </summary>
		private void flex1_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
            if (flex1.Cols[e.Col].ComboList == "...")
            {//kontrola jen jestli je povolene zobrazit ...
                string colName = flex1.Cols[e.Col].Name;
                if (colName == "kod")
                {
                    VyvolaniEditoru(e);
                }
            }
		}

        /// <summary>
        /// Works only for Vzorec rows. The dialog gets the DataSet, the item code and table 2, and
        /// its Vzorec value is written back whatever the dialog result is; the grid row is then
        /// refreshed from the DataRow.
        /// </summary>
        public void VyvolaniEditoru(C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            DataRow ts = (DataRow)flex1.Rows[e.Row].UserData ;
            if ((byte)ts["typ_vypoctu"] != (byte)AspeSdilene.Enums.TypVypoctuSR.Vzorec) return;
            using (AspeClient.modulCiselniky.KV_SR.SR.frmVzorec f = new KV_SR.SR.frmVzorec(modulCiselnikSRSeznam, VetaDS , (int)ts["kod"]))
            {
                f.Vzorec = ts["vzorec"].ToString() ;
                f.DATA = VetaDS.Tables[2];
                f.ShowDialog();
                ts["vzorec"]= f.Vzorec;
            }
            SynchronizujFlexSDS(e.Row);
        }
		private void flex1_RowColChange(object sender, EventArgs e)
		{
			DataRow ts = (DataRow)flex1.Rows[flex1.Row].UserData;
			// Shows only the coefficients of the selected item. The DefaultValue gives rows added
			// through dataGridKoef that item's k_psr.
			dv1.RowFilter = "k_psr=" + ts["kod"];
			VetaDS.Tables["c_sr_koef"].Columns["k_psr"].DefaultValue = (int)ts["kod"];// pokud by se odchyta event v datasetu

			// Only Vzorec items get a caption and follow the write right; the caption is the
			// prefix, then the type znacka, then " - " and the type name.
			if (((Byte)ts["typ_vypoctu"]) == (Byte)AspeSdilene.Enums.TypVypoctuSR.Vzorec)
			{
				groupBoxKoef.Text = StringResource.GetString("strKoeficientyVzorce") + ts["k_typ_psr-c_sr_typy-znacka"].ToString().Trim() + " - " + ts["k_typ_psr-c_sr_typy-nazev"].ToString();
				this.dataGridKoef.ReadOnly = !U_Práva.Zapis;
			}
			else
			{
				groupBoxKoef.Text = "";
				// The coefficient grid is read-only while a non-formula row is selected.
				this.dataGridKoef.ReadOnly = true;
			}

		}

		#endregion Events

		#region VytvorStylVGriduKoef()
		/// <summary>
		/// Shows only znacka (width 80) and koef (width 160), centred and with empty text for
		/// nulls; every other column is skipped. MappingName must equal the table name for the
		/// style to apply to the bound view.
		/// </summary>
		private void VytvorStylVGriduKoef()
		{
			string hodnota = "";
			int sirka = 0;
			this.dataGridKoef.TableStyles.Clear();

			DataGridTableStyle ts1 = new DataGridTableStyle();
			ts1.MappingName = "c_sr_koef";

			foreach (DataColumn column in VetaDS.Tables["c_sr_koef"].Columns)
			{
				switch (column.ColumnName)
				{
					case "znacka":
						
						hodnota = StringResource.GetString("strName");
						sirka = 80;
						break;
					case "koef":
						hodnota = StringResource.GetString("strValue");
						sirka = 160;
						break;
					default:
						continue;

				}
				DataGridTextBoxColumn ts = new DataGridTextBoxColumn();
				ts.MappingName = column.ColumnName;
				ts.HeaderText = hodnota;
				ts.Width = sirka;
				ts.Alignment = HorizontalAlignment.Center;
                ts.NullText = "";
                ts1.GridColumnStyles.Add(ts);
			}
			ts1.AllowSorting = false;
			this.dataGridKoef.TableStyles.Add(ts1);
		}


		#endregion VytvorStylVGriduKoef()

		#region UkonciEditaciVGridu()
		/// <summary>
		/// Reads the current row index first, before AddNew can move the position, then ends
		/// editing in the first column style at that index. The table style must exist, or
		/// TableStyles[0] throws.
		/// </summary>
		private void UkonciEditaciVGridu()
		{
			//Pokud se prave edituje, provede se UkonciEditaci

			CurrencyManager cm = (CurrencyManager)this.BindingContext[VetaDS.Tables["c_sr_koef"]];
			int i = this.dataGridKoef.CurrentRowIndex;
			//musime uplne ukoncit editaci pri zmene
			cm.AddNew();
			DataGridColumnStyle tss = this.dataGridKoef.TableStyles[0].GridColumnStyles[0];
			this.dataGridKoef.EndEdit(tss, i, false);
		}
		#endregion UkonciEditaciVGridu()

		/// <summary>
		/// Applies the same typ_vypoctu rules as flex1_BeforeEdit to the drop-down. In Inv mode a
		/// RucniZadani row with an empty type znacka cannot open it; in other modes a
		/// VypocetPreneseni row cannot.
		/// </summary>
		private void flex1_ComboDropDown(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{

			DataRow ts = (DataRow)flex1.Rows[e.Row].UserData;
			Byte typ_vyp = (Byte)ts["typ_vypoctu"];
			string znacka = ts["k_typ_psr-c_sr_typy-znacka"].ToString(); ;

			AspeSdilene.Enums.TypVypoctuSR typVyp = (AspeSdilene.Enums.TypVypoctuSR)typ_vyp;

			if (m_ZobrazeniInvDod == AspeClient.modulCiselniky.KV_SR.SR.enumZobrazeniInvDod.Inv)
			{
				if (typVyp == AspeSdilene.Enums.TypVypoctuSR.RucniZadani &&
					znacka.Trim() == string.Empty) e.Cancel = true;
			}
			else
			{
				if ( typVyp == AspeSdilene.Enums.TypVypoctuSR.VypocetPreneseni) e.Cancel = true;
			}
		}

		private void flex1_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			//mezera mezi k_sr a vzorecem
			int q;
			if (m_ZobrazeniInvDod == AspeClient.modulCiselniky.KV_SR.SR.enumZobrazeniInvDod.Inv)
				q = 5;
			else q = 4;

            // Columns past q are never edited. Then vzorec, kod and nepocitat_skutecnost are
            // allowed only for Vzorec rows, and typ_vypoctu follows the mode rules. The checks are
            // not exclusive: any one of them cancels the edit.
            if (e.Col > q)
            {//za vzorcem; != nebrat, protože jsou tam lišty
                e.Cancel = true;
                return;
            }
            SloupecGridu sl = (SloupecGridu) flex1.Cols[e.Col].UserData; 

			AspeSdilene.Enums.TypVypoctuSR typVyp = AspeSdilene.Enums.TypVypoctuSR.Algoritmus;
			string znacka = string.Empty;

			DataRow ts = (DataRow)flex1.Rows[e.Row].UserData;
			// An edit in a deleted row is not cancelled; it only skips the checks.
			if ( ts.RowState == DataRowState.Deleted ) return ;
			if (ts != null && ts["typ_vypoctu"] != DBNull.Value)
			{
				// A row without typ_vypoctu is checked as Algoritmus with an empty znacka.
				typVyp = (AspeSdilene.Enums.TypVypoctuSR)(byte)ts["typ_vypoctu"];
				znacka = ts["k_typ_psr-c_sr_typy-znacka"].ToString();
			}

			if (sl.id == "vzorec" && typVyp != AspeSdilene.Enums.TypVypoctuSR.Vzorec)
			{
				e.Cancel = true;
			}



			if (m_ZobrazeniInvDod == AspeClient.modulCiselniky.KV_SR.SR.enumZobrazeniInvDod.Inv)
			{
				if ( sl.id == "typ_vypoctu" &&  typVyp == AspeSdilene.Enums.TypVypoctuSR.RucniZadani &&
					znacka.Trim() == string.Empty) e.Cancel = true;
			}
			else
			{
				if (sl.id == "typ_vypoctu" && typVyp == AspeSdilene.Enums.TypVypoctuSR.VypocetPreneseni) e.Cancel = true;
			}

			if (sl.id == "kod" && typVyp != AspeSdilene.Enums.TypVypoctuSR.Vzorec)
			{
				e.Cancel = true;
			}

            if ( sl.id == "nepocitat_skutecnost" && typVyp != AspeSdilene.Enums.TypVypoctuSR.Vzorec)
            {
                e.Cancel = true;
            }
            
           
            
		}

		private void flex1_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			//mezera mezi k_sr a vzorecem
			int q;
			if (m_ZobrazeniInvDod == AspeClient.modulCiselniky.KV_SR.SR.enumZobrazeniInvDod.Inv)
				q = 5;
			else q = 4;
			// Only columns before q are written back, and only those without a ComboList.
			if (e.Col >= q) return;
			string colName = this.flex1.Cols[e.Col].Name;


            if ((this.flex1.Cols[e.Col]).ComboList.Length == 0)
			{
				DataRow ts = (DataRow)flex1.Rows[e.Row].UserData;
				try
				{
					// An empty cell is stored as DBNull.
					if (flex1[e.Row, e.Col] == null)
						ts[colName] = DBNull.Value;
					else
					{
						ts[colName] = flex1[e.Row, e.Col];
						// Column 2 is the item type. A change there may delete the coefficients,
						// and in Inv mode a non-Vzorec row also has nepocitat_skutecnost cleared
						// and column 3 greyed out.
						if (e.Col == 2)
						{//sloupec k_typ_sr
							SmazASkryjPripadneKoeficienty(e, ts);
                            if (m_ZobrazeniInvDod == AspeClient.modulCiselniky.KV_SR.SR.enumZobrazeniInvDod.Inv)
                            { // pro inv se nepocitá prenos
                                if (Convert.ToInt32(ts["typ_vypoctu"]) != (int)AspeSdilene.Enums.TypVypoctuSR.Vzorec)
                                {
                                    ts["nepocitat_skutecnost"] = false;
                                    flex1[e.Row, 3] = false;
                                    flex1.SetCellStyle(e.Row,3,flex1.Styles["noCheck"]);
                                }else{
                                    flex1.SetCellStyle(e.Row, 3, flex1.Styles["Check"]);
                                }
                            }
						} 
					}
				}
				catch (Exception ex)
				{
					// Errors go to the shared error handler instead of leaving the edit event.
					AspeZpracovaniChyby.ZpracujChybu(this, new ThreadExceptionEventArgs(ex));
				}
			}
		}

		#region SmazASkryjPripadneKoeficienty(C1.Win.C1FlexGrid.RowColEventArgs e, DataRow dr)
		/// <summary>
		/// Runs only when the row is not Vzorec. It clears the formula in the row and in the grid,
		/// deletes every coefficient visible in dv1 (the view filtered to the selected item),
		/// refreshes the coefficient panel and raises OnSmazKoeficienty with the item code.
		/// </summary>
		private void SmazASkryjPripadneKoeficienty(C1.Win.C1FlexGrid.RowColEventArgs e, DataRow dr)
		{
			if ((Byte)dr["typ_vypoctu"] != (Byte)AspeSdilene.Enums.TypVypoctuSR.Vzorec)
			{
				dr["vzorec"] = string.Empty;
				flex1[e.Row, "vzorec"] = string.Empty;
				flex1[e.Row, 5] = string.Empty;
				// Goes backwards because a deleted row leaves the view, which would shift the
				// indexes of a forward loop.
				for (int i = dv1.Count - 1; i >= 0; i--)
				{
					DataRow droww = (DataRow)dv1[i].Row;
					if (droww.RowState != DataRowState.Deleted) droww.Delete();
				}
				foreach (DataRowView drView in dv1)
				{
							drView.Delete();
				}
				this.flex1_RowColChange(null, null);

                if (OnSmazKoeficienty != null)
                {
                    OnSmazKoeficienty(this, (int)dr["kod"]);
                }
			}
		}
		#endregion SmazASkryjPripadneKoeficienty(C1.Win.C1FlexGrid.RowColEventArgs e, DataRow dr)

		/// <summary>
		/// For drop-down editors, when the header row's typ_inv_dod is "0", choosing index 3 is
		/// undone. The selection goes back to index 1, the cell is reloaded from the DataRow and
		/// validation is cancelled.
		/// </summary>
		void flex1_ValidateEdit(object sender, C1.Win.C1FlexGrid.ValidateEditEventArgs e)
		{
			if (this.flex1.Editor != null)
			{
				DataRow ts = (DataRow)flex1.Rows[e.Row].UserData;
				if (this.flex1.Editor is ComboBox)
				{
					object newVal = (this.flex1.Editor as ComboBox).SelectedIndex;
					if (this.VetaDS.Tables[0].Rows[0]["typ_inv_dod"].ToString().Trim() == "0" && newVal.Equals(3))
					{
						(this.flex1.Editor as ComboBox).SelectedIndex = 1;//zpet na vypocet
						flex1[e.Row, e.Col] = ts[flex1.Cols[e.Col].Name];//aby to promitlo a zobrazilo vyse uvedeny typ vypoctu
						e.Cancel = true;// a pak zrusit
					}
				}
			}
		}

		private void label1_Click(object sender, EventArgs e)
		{

		}

		private void SmazSeZmenouTypu()
		{
		}



		/// <summary>
		/// Writes check results into the column after the data columns: column 5 in Dod mode and
		/// column 6 in Inv mode. That column is cleared for all rows first. A result row matching
		/// the item's type znacka sets the text when its dokonceni_vypoctu is neither empty nor OK,
		/// and the last match wins.
		/// </summary>
		public void Kontrola(AspeShared.Vypocet_KVSR.ResultDatasetKontroly dsRes)
		{
			AspeShared.Vypocet_KVSR.ResultDatasetKontroly dsRes_loc = dsRes;

			DataRow drCelkem = null;
			int posun;//posun chybove hlasky v gridu
			if (m_ZobrazeniInvDod == AspeClient.modulCiselniky.KV_SR.SR.enumZobrazeniInvDod.Inv)
				posun = 5;
			else posun = 4;

			//smazani predchoziho obsahu
			for (int i = 1; i != flex1.Rows.Count; i++)
			{
				flex1[i, posun + 1] = "";
				
			}
			for (int i = 1; i != flex1.Rows.Count; i++)//0 nechavam ke zkontrolovani levneho celkemu
			{
				
				drCelkem = (DataRow)flex1.Rows[i].UserData ;
				foreach (DataRow newrow in  dsRes_loc.Tables["dtPodrobnosti"].Rows)
				{
					if (drCelkem["k_typ_psr-c_sr_typy-znacka"].ToString().Trim() == newrow["znacka"].ToString().Trim() &&
						newrow["dokonceni_vypoctu"].ToString().Trim() != "" &&
						newrow["dokonceni_vypoctu"].ToString().Trim() != "OK")
					{
						flex1[i, posun + 1] = newrow["detail"].ToString() ; 
					}
				}
			}
		}

		private void llKopirovatDoDR_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			OtevriFormZmeny();
		}

		private void flex1_AfterResizeColumn(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			// Columns with a drop-down list cannot be narrowed below the scrollbar width plus one,
			// the same width ReadXMLConf gives to marker width 18.
			if (this.flex1.Cols[e.Col].ComboList != "" )
            {
                if (this.flex1.Cols[e.Col].Width < (AspeClient.Tools.SdileneObjekty.SirkaScrollBoxu() + 1))
                {
                    this.flex1.Cols[e.Col].Width = (AspeClient.Tools.SdileneObjekty.SirkaScrollBoxu() + 1);
                }
			}
		}

		/// <summary>
		/// ds pro serializaci
		/// </summary>
		[System.Serializable]
		public struct KonfiguraceGridu
		{
			public ArrayList Sloupce;
		}
        /// <summary>
        /// Serializable so the list saved by ZrusStrom can be stored by Konfigurace. As a struct,
        /// it is copied whenever it is read from an ArrayList or from col.UserData.
        /// </summary>
        [System.Serializable]
        private struct SloupecGridu 
        {
            public string nazev_sloupce;
            public string id;
            /// <summary>
            /// Type name resolved by Type.GetType when columns are created.
            /// </summary>
            public string DataType;
            public Int32 width;
            public TextAlignEnum align;
            public string format;
            /// <summary>
            /// A non-empty value gives the column the "..." cell button.
            /// </summary>
            public string linkedOn;
            public ucFlexSeVzorcemSR.AllowEditPKVEnum allowEdit;
        }
		
	}
}
