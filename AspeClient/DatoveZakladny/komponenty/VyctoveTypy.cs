/*
 * Shows one aggregate read-only: setting Kod to zero or more fetches its properties into the text
 * boxes and description panel, then rebuilds the tree with attribute nodes, each holding its value
 * nodes. The designer part builds these controls as read-only, so the Kod setter is the only path
 * that loads data.
 */
using System;
using AspeSdilene.Enums;
using System.Data;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Security;
using QuareNia;
using QuareNia.Tools;
using QuareNia.SdileneCtrls;
using AspeServer.Interface;

namespace AspeClient.DatoveZakladny.komponenty
{
    public partial class VyctoveTypy : AldemexBaseControl
    {
        #region promenne
        /// <summary>
        /// Stays -1 until the setter accepts a value, so the getter returns -1 while nothing has
        /// been loaded.
        /// </summary>
        private int _kod = -1;
        #endregion 

        #region konstruktor
        public VyctoveTypy()
        {
            InitializeComponent();
        }

        #endregion

        #region vlastnosti

        public int Kod
        {
            get { return _kod; }
            set 
            {
                ImodulDatoveZakladny modul = SharedObjectsDZ.ModulDatoveZakladny;

                // A negative value or a missing module returns without any change, so _kod and
                // every control keep their previous contents.
                if (modul != null && value > -1)
                {
                    this._kod = value;
                    // Shows the bare code first; the "znacka" column replaces it only when the
                    // properties query returns an "d_agregace" row.
                    cbZnacka.Value = value.ToString();

                    // zobrazeni hierarchie elementu
                    IDatoveZakladny dataServer = modul.VratDatovouZakladnu(TYP_UZLU.AGREGACE, _kod);

                    // zobrazeni hierarchie elementu
                    if (dataServer != null)
                    {
                        DataSet data = dataServer.VratVlastnosti();
                        if (data != null && data.Tables.Contains("d_agregace") && data.Tables["d_agregace"].Rows.Count > 0)
                        {
                            cbZnacka.Value = data.Tables["d_agregace"].Rows[0]["znacka"];
                            cbVarianta.Value = data.Tables["d_agregace"].Rows[0]["varianta"];
                            dropDownPopis.Text = data.Tables["d_agregace"].Rows[0]["popis"].ToString();
                            uctbMJ.likeTextBox.KodX = data.Tables[0].Rows[0]["k_mj"];
                            cbNazev.Value = data.Tables["d_agregace"].Rows[0]["nazev"];
                        }

                        DataSet ds = modul.VratVyctoveTypy(_kod);
                        // The tree is cleared before the result is checked, so an empty or missing
                        // result leaves it empty rather than showing the previous aggregate.
                        tvVyctoveTypy.Nodes.Clear();

                        if (ds != null && ds.Tables.Count > 1 && ds.Tables[0].Rows.Count > 0)
                        {
                            
                            //nacteni hodnot
                            foreach (DataRow r in ds.Tables["d_atributy_seznam"].Rows)
                            {
                                TreeNode n = new TreeNode();
                                n.Text = r["nazev"].ToString();
                                tvVyctoveTypy.Nodes.Add(n);

                                // Selects the value rows of this attribute; for kod 7 the filter
                                // reads "k_atribut = 7", and each match becomes a child node.
                                DataRow[] rows = ds.Tables["d_atributy_hodnoty"].Select(string.Format("k_atribut = {0}", r["kod"]));
                                for (int i = 0; i < rows.Length; i++)
                                {
                                    TreeNode n2 = new TreeNode();
                                    n2.Text = rows[i]["nazev"].ToString();
                                    n.Nodes.Add(n2);
                                }
                            }

                            // Expanding every node shows each attribute with all of its values at
                            // once.
                            tvVyctoveTypy.ExpandAll();
                            tvVyctoveTypy.SelectedNode = tvVyctoveTypy.Nodes[0];
                        }
                    }
                }
            }
        }
        #endregion
       
    }
}
