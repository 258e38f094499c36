/*
 * Builds the tree of activities for the current variant. VytvorStrom makes a root node from
 * HarmonogramSingleton's AktualniVarianta, tags it with the variant's code and the VARIANTA type,
 * and fills it through NactiUzly. NactiUzly uses GetPrvek on the parent node to get its type and
 * code. It then lists the activities of the variant or of the activity from the first table of the
 * returned DataSet, choosing a node type and icon for each row. The image constants rely on
 * InitImageList adding the images in the order var, cin, kalkcin.
 */
using System;
using System.Data;
using System.Windows.Forms;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeClient.Harmonogram.BO;
using AspeClient.Harmonogram.Helper;

namespace AspeClient.Harmonogram.Controls
{
	/// <summary>
	/// Summary description for StromCinnosti.
	/// </summary>
	public class StromCinnosti : Strom
	{
		private const int IMG_VARIANTA		= 0;
		private const int IMG_CINNOST		= 1;
		private const int IMG_CINNOST_KALK	= 2;
		/// <summary>
		/// Milestones reuse index 1, so they show the same icon as activities that have successors.
		/// </summary>
		private const int IMG_MILNIK		= 1;



		public StromCinnosti()
		{
			InitImageList();
		}



		public override void VytvorStrom()
		{
			SmazStrom();

			TreeNode variantNode;

			variantNode = 
				new TreeNode(HarmonogramSingleton.Instance.AktualniVarianta.Popis);
			variantNode.Tag = new NodeTag(HarmonogramSingleton.Instance.AktualniVarianta.Kod, TYP_UZLU.VARIANTA);
			variantNode.SelectedImageIndex = variantNode.ImageIndex = IMG_VARIANTA;

			// BeginUpdate holds repainting until EndUpdate, so the root and all its children are
			// drawn once.
			this.tvMain.BeginUpdate();
			this.tvMain.Nodes.Add(variantNode);
	
			NactiUzly(variantNode);
			variantNode.Expand();
			
			this.tvMain.SelectedNode = variantNode;
			this.tvMain.EndUpdate();
		}


		[Modify("AU", "13.10.2004")]		// vyredukovano pevne nastaveni ikon (break) a napojeno na ImageList
		protected override void InitImageList()
		{
			AddImage("var");
			AddImage("cin");
			AddImage("kalkcin");
		}



		protected override void NactiUzly(TreeNode parent)
		{
			string nazev;
			int kod;
			int _image = -1;
			int pocetNasledniku;
			int index;
			TYP_UZLU typNaslednika = 0;

			VybranyPrvekHarmonogramu vybranyPrvek = GetPrvek(parent);
			switch (vybranyPrvek.Typ)
			{
				case TYP_UZLU.VARIANTA:
				{
					foreach (DataRow row in HarmonogramSingleton.Instance.AktualniVarianta.SeznamCinnosti().Tables[0].Rows)
					{
						nazev = ((string)row["znacka"]).TrimEnd() + " - " + ((string)row["nazev"]).TrimEnd();
						// The typ column is cast to byte, so a column of another type throws
						// InvalidCastException; 1 means an activity and 2 a milestone.
						index = (byte)row["typ"];
						pocetNasledniku = (int)row["pocetnasledniku"];
						kod = (int)row["kod"];
						// A row whose typ is neither 1 nor 2 sets nothing here, so it takes the
						// previous row's type and image, or 0 and -1 on the first row.
						switch (index)
						{
							case 1:
								typNaslednika = TYP_UZLU.CINNOST;
								// An activity without successors gets the kalkcin icon; e.g.
								// pocetnasledniku 0 gives index 2, while 3 gives index 1.
								if (pocetNasledniku > 0)
								{
									_image = IMG_CINNOST;
								}
								else
								{
									_image = IMG_CINNOST_KALK;
								}
								break;

							case 2:
								typNaslednika = TYP_UZLU.MILNIK;
								_image = IMG_MILNIK;
								break;
						}
                        InsertItem(nazev, _image, parent, kod, typNaslednika, pocetNasledniku > 0);
					}

					break;
				}

				case TYP_UZLU.CINNOST:
				{
					vybranyPrvek = GetPrvek(parent);

					Cinnost cinnost = new Cinnost(vybranyPrvek.Kod);

					foreach (DataRow row in cinnost.SeznamCinnosti().Tables[0].Rows)
					{
						nazev = ((string)row["znacka"]).TrimEnd() + " - " + ((string)row["nazev"]).TrimEnd();
						index = (byte)row["typ"];
						pocetNasledniku = (int)row["pocetnasledniku"];
						kod = (int)row["kod"];
						switch (index)
						{
							case 1:
								typNaslednika = TYP_UZLU.CINNOST;
								if (pocetNasledniku > 0)
								{
									_image = IMG_CINNOST;
								}
								else
								{
									_image = IMG_CINNOST_KALK;
								}
								break;

							case 2:
								typNaslednika = TYP_UZLU.MILNIK;
								_image = IMG_MILNIK;
								break;
						}
                        InsertItem(nazev, _image, parent, kod, typNaslednika, pocetNasledniku > 0);
					}

					break;
				}
			}
		}



		public override void AktualizujStrom()
		{
		}
	}
}
