/*
 * Shows the calculation items of the current calculation activity as a tree. VytvorStrom makes a
 * root from HarmonogramSingleton's AktualniCinnostKalkulace, tagged as CINNOST, and fills it
 * through NactiUzly. For that root, NactiUzly lists rows from Cinnost.SeznamPolozekKalkulace; for
 * an item node, it lists rows from PolozkaKalkulace.SeznamPolozekKalkulace. GetImageKode turns
 * each row's k_ikona code into an image index and keeps the _ikony table, so each code's image is
 * added once; a missing code falls back to the ag image.
 */
using System;
using System.Data;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeClient.Harmonogram.BO;
using AspeClient.Harmonogram.Helper;

namespace AspeClient.Harmonogram.Controls
{
	/// <summary>
	/// Summary description for StromKalkulaci.
	/// </summary>
	public class StromKalkulaci : Strom
	{

		#region privatni datove polozky

		private System.ComponentModel.Container components = null;

		#endregion


		#region pomocne prvky			
		
		/// <summary>
		/// Maps an icon code to the image index that AddImage returned for it; GetImageKode fills
		/// it lazily.
		/// </summary>
		private System.Collections.Hashtable _ikony = new Hashtable();
		
		#endregion

		#region konstruktor a destruktor
		
		public StromKalkulaci()
		{
			InitializeComponent();
            this.tvMain.ItemHeight = 34;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
		        if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
	
		#endregion


		#region Designer Windows Form - nevymazat


		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{	
			this.SuspendLayout();
			this.tvMain.DrawLine = true;
			this.tvMain.Name = "tvMain";
			this.tvMain.Size = new System.Drawing.Size(360, 392);
			this.Name = "StromKalkulaci";
			this.Size = new System.Drawing.Size(360, 392);
			this.ResumeLayout(false);

		}
		#endregion


		#region metody pro praci s vytvareni stromu a praci s nim
		
		[Modify("AU", "7.10.2004")]		// upraveno dle novych BO
		public override void VytvorStrom()
		{
			SmazStrom();

			TreeNode cinnostNode;
			cinnostNode = 
				new TreeNode(HarmonogramSingleton.Instance.AktualniCinnostKalkulace.Popis);
			cinnostNode.Tag = new NodeTag(HarmonogramSingleton.Instance.AktualniCinnostKalkulace.Kod, TYP_UZLU.CINNOST);

			this.tvMain.BeginUpdate();
			this.tvMain.Nodes.Add(cinnostNode);
			NactiUzly(cinnostNode);
			cinnostNode.Expand();
			this.tvMain.SelectedNode = cinnostNode;
			this.tvMain.EndUpdate();
		}


		[Modify("AU", "7.10.2004")]		// upraveno dle novych BO
		protected override void NactiUzly(TreeNode parent)
		{
			DataSet ds;
			string nazev;
			int _image = -1;
			int pocetNasledniku;
			int kod;
			int ikona;

            // Every child, whether under the activity root or under an item, is created as
            // POLOZKA_KALKULACE, so deeper levels are always read through the KALKULACE branch.
            TYP_UZLU typNaslednika = TYP_UZLU.POLOZKA_KALKULACE;
			
			// specialni typy uzlu
			const TYP_UZLU KALKULACE = TYP_UZLU.POLOZKA_KALKULACE;
	
			VybranyPrvekHarmonogramu vybranyPrvek = GetPrvek(parent);
			switch (vybranyPrvek.Typ)
			{
				case KALKULACE:
				{
					PolozkaKalkulace polozkaKalkulace = new PolozkaKalkulace(vybranyPrvek.Kod);
					ds = polozkaKalkulace.SeznamPolozekKalkulace();
					// A null DataSet, or one without tables, adds no children.
					if (ds != null && ds.Tables.Count > 0)
					{
						// This branch brackets its own inserts with BeginUpdate/EndUpdate; the
						// CINNOST branch has no such pair, since VytvorStrom already wraps that
						// call.
						tvMain.BeginUpdate();
						foreach (DataRow row in ds.Tables[0].Rows)
						{
							nazev = ((string)row["znacka"]).TrimEnd() + " - " + ((string)row["nazev"]).TrimEnd();
							pocetNasledniku = (int)row["pocetnasledniku"];
							kod = (int)row["kod"];
							// A NULL k_ikona becomes -1, which AddImage maps to the fallback
							// image.
							if (row["k_ikona"] == DBNull.Value)
							{
								ikona = -1;
							}
							else
							{
								ikona = (int)row["k_ikona"];
							}
							_image = GetImageKode(ikona);
							InsertItem(nazev, _image, parent, kod, typNaslednika, pocetNasledniku > 0);
						}
						tvMain.EndUpdate();
					}
					break;
				}

				case TYP_UZLU.CINNOST:
				{
					Cinnost cinnost = new Cinnost(vybranyPrvek.Kod);
					ds = cinnost.SeznamPolozekKalkulace();
					if (ds != null && ds.Tables.Count > 0)
					{
						foreach (DataRow row in ds.Tables[0].Rows)
						{
							nazev = ((string)row["znacka"]).TrimEnd() + " - " + ((string)row["nazev"]).TrimEnd();
							pocetNasledniku = (int)row["pocetnasledniku"];
							kod = (int)row["kod"];
							if (row["k_ikona"] == DBNull.Value)
							{
								ikona = -1;
							}
							else
							{
								ikona = (int)row["k_ikona"];
							}
							_image = GetImageKode(ikona);
							InsertItem(nazev, _image, parent, kod, typNaslednika, pocetNasledniku > 0);
						}
					}
					break;
				}
			}
		}
		[Modify("AU", "13.10.2004")]		// ImageList
		protected override void InitImageList ()
		{
			AddImage("cin");
		}


		[Modify("AU", "13.10.2004")]		// ImageList
		private int GetImageKode(int k_ikona)
		{
			int _image;
			// Example: the first row with k_ikona 7 calls AddImage(7) and stores the returned
			// index under key 7; later rows with 7 reuse that index without adding another image.
			if (_ikony.ContainsKey(k_ikona))
			{
				_image = (int)_ikony[k_ikona];
			}
			else
			{
				_image = AddImage(k_ikona);
				_ikony.Add(k_ikona, _image);
			}
			return _image;
		}

		protected override int AddImage(int kod)
		{
			// -1 marks a row without an icon code and is drawn with the ag image; GetImageKode
			// caches it under -1, so that image is added once.
			if (kod == -1)
			{
				// vytvorim si speciani ikonu, kdyz nejaka chybi (!!! je tam velka mezera)
				return AddImage("ag");
			}
			return base.AddImage(kod);
		}

		public override void AktualizujStrom()
		{		
		}
		#endregion
	}

}
