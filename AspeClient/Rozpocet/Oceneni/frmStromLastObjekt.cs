/*
 * Turns a flat hierarchy table into a tree under a root labelled with stavba and lets the user
 * pick a leaf. The first pass makes a node for each kod. The second hangs each node under its
 * k_predch node, or under the root when k_predch is null or unknown, so row order does not matter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AspeServer.Interface;

namespace AspeClient.Rozpocet.Oceneni
{
	/// <summary>
	/// Výběr objektu nejnižší úrovně (rozpočtu) ze stromu objektů varianty (IVarianta.VratHierarchiiObjektuPodVar:
	/// kod a k_predch uzlu r_strom, k_vety objektu). Vrací kod (k_vety vybraného objektu), nazev a nazevPredchudce
	/// (jméno nadřízeného objektu). Napsáno podle volajícího (frmOceneniPodleExcPeldaria: párování listu s rozpočtem).
	/// </summary>
	public class frmStromLastObjekt : DialogRozpoctu
	{
		public int kod = -1;
		public string nazev = string.Empty;
		public string nazevPredchudce = string.Empty;
		private readonly TreeView strom = new TreeView { Dock = DockStyle.Fill, HideSelection = false };

		public frmStromLastObjekt(string stavba, DataTable hierarchie)
		{
			Text = "Výběr rozpočtu";
			ClientSize = new Size(420, 480);
			Obsah.Controls.Add(strom);
			TreeNode koren = new TreeNode(stavba);
			strom.Nodes.Add(koren);

			Dictionary<int, TreeNode> uzly = new Dictionary<int, TreeNode>();
			if (hierarchie != null)
			{
				foreach (DataRow r in hierarchie.Rows)
					uzly[Convert.ToInt32(r["kod"])] = new TreeNode(Popis(r)) { Tag = r };
				foreach (DataRow r in hierarchie.Rows)
				{
					TreeNode n = uzly[Convert.ToInt32(r["kod"])];
					TreeNode rodic;
					if (r["k_predch"] != DBNull.Value && uzly.TryGetValue(Convert.ToInt32(r["k_predch"]), out rodic))
						rodic.Nodes.Add(n);
					else
						koren.Nodes.Add(n);
				}
			}
			strom.ExpandAll();
			// Acts only on a leaf and runs the same Proved path as OK.
			strom.DoubleClick += delegate { if (strom.SelectedNode != null && strom.SelectedNode.Nodes.Count == 0) btnOK.PerformClick(); };
		}

		private static string Popis(DataRow r)
		{
			DataColumnCollection c = r.Table.Columns;
			if (c.Contains("nazev"))
				return ((c.Contains("znacka") ? r["znacka"].ToString().Trim() + " " : "") + r["nazev"].ToString().Trim()).Trim();
			// funkce vrací jen kódy: popis dá uzel r_strom
			IRstrom prvek = AktualniV.Varianta.IVar.VratIPrvek(Convert.ToInt32(r["kod"]), r["k_predch"] == DBNull.Value ? -1 : Convert.ToInt32(r["k_predch"])) as IRstrom;
			return prvek != null ? prvek.VratPopisUzlu() : r["kod"].ToString();
		}

		protected override bool Proved()
		{
			TreeNode n = strom.SelectedNode;
			DataRow r = n != null ? n.Tag as DataRow : null;
			// The root has no DataRow tag, so this rejects the root as well as any node with
			// children.
			if (r == null || n.Nodes.Count > 0)
			{
				MessageBox.Show("Vyberte objekt nejnižší úrovně.", "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
			// Returns k_vety when the table has it, otherwise the row's kod.
			kod = Convert.ToInt32(r.Table.Columns.Contains("k_vety") ? r["k_vety"] : r["kod"]);
			nazev = n.Text;
			// A parent without a DataRow is the root, so a top-level pick gets an empty
			// nazevPredchudce.
			nazevPredchudce = n.Parent != null && n.Parent.Tag is DataRow ? n.Parent.Text : string.Empty;
			return true;
		}
	}
}
