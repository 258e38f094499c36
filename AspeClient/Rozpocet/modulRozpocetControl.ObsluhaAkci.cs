/*
 * Runs the budget-tree actions of the module control, most of them by opening a modal dialog for
 * the selected node, the current variant or files picked by the user, and some then refreshing the
 * tree or the shown details. Several node-based handlers choose their input the same way: when a
 * list is current and the grid exists, the dialog gets the node type plus the grid's marked rows,
 * otherwise the selected node's own code. The XLS breakdown import runs its recalculation on a new
 * thread that receives the "ASPE" call-context data, while a pool thread keeps a progress window
 * open until the shared th_end flag becomes true.
 */
namespace AspeClient.Rozpocet {
	using System;
	using System.Windows.Forms;
	using System.Threading;
	using System.Runtime.Remoting.Messaging;

	using AspeClient.Tools;
	using AspeClient.modulAspe;
	using AspeClient.modulAspe.HromadneAkce;
	using AspeClient.modulAspe.ImportRozpoctu;
	using AspeClient.Rozpocet.HromadneAkce;
	using frmExp_v8 = AspeClient.Rozpocet.HromadneAkce.frmExp_v8; // fuller copy of the export dialog (019 holds another)
	using AspeClient.modulAspe.HromadneAkce.Rozpusteni;
	using AspeClient.Rozpocet.Oceneni;
	using AspeClient.Rozpocet.SPR;
	using AspeClient.Rozpocet.in_ex;
	using AspeClient.SdileneCtrls;
	using AspeClient.SdileneCtrls.ImportExport;
	using AspeClient.SdileneCtrls.MR;
	using AspeClient.SdileneCtrls.PS;
	using AspeClient.SdileneCtrls.Progress;
	using AspeServer.Interface;
	using AspeSdilene.Enums;
	using AspeSdilene;

	public partial class modulRozpocetControl : AspeControl, IAspeModul
	{
		[AspeSdilene.ModifyAttribute("HO","2.3.2005")]
		private void OnPreceneniZmenouOC(object sender) {
			// Tree node 0 serves as the order root; both it and the selection must exist before
			// any dialog opens.
			TreeNode uzel			= tvRozpocet.SelectedNode;
			TreeNode uz_zakazky		= tvRozpocet.Nodes[0];
			if (uzel!=null && uz_zakazky!=null) {
				if (JeAktualniSeznam && grid != null) {
					// u kontejneru je seznam, ale nemusíme z něho brát označené
					// nechám, aby se pracovalo pouze podle strukturovaného uzlu
					// to je rozumnější a hotovo
					frmPreceneniZmenouOC formik = new frmPreceneniZmenouOC(((Uzel)uzel.Tag).TypUzlu, grid.vyberVratOznacene());
                    formik.ShowDialog();
				}
				else {
					frmPreceneniZmenouOC formik = new frmPreceneniZmenouOC(((Uzel)uzel.Tag).TypUzlu,((Uzel)uzel.Tag).Kod);
                    formik.ShowDialog();
				}
				// Details are redisplayed after either branch, however the dialog was closed.
				ZobrazUdaje();
			}
		}

		private void OnPrepocetRozpusteni(object sender) {
			using (frmRozpusteniGARROLIX formik = new frmRozpusteniGARROLIX()) {
				// Acts only when called from the budget tree and its root node is an order; the
				// using block disposes the dialog even when it is never shown.
				if (sender is RozpocetStrom) {
					if (((Uzel)tvRozpocet.Nodes[0].Tag).TypUzlu == TYP_UZLU.ZAKAZKA) { // jsme na zakázce
						formik.Init(AktualniV.Varianta.IVar);
                        formik.ShowDialog();
					}
				}
			}
		}

		[AspeSdilene.ModifyAttribute("JA","11.1.2007")]
		private void OnPrepocetPodleKoef(object sender) {
			// The tree itself is passed to the dialog, so only calls from a RozpocetStrom do
			// anything.
			if (sender is RozpocetStrom) {
				TreeNode uzel			= tvRozpocet.SelectedNode;
				TreeNode uz_zakazky		= tvRozpocet.Nodes[0];
                frmPrepocetPodleKoef formik = null;
				if (uzel!=null && uz_zakazky!=null) {
					if (JeAktualniSeznam && grid != null) {
						// u kontejneru je seznam, ale nemusíme z něho brát označené
						// nechám, aby se pracovalo pouze podle strukturovaného uzlu
						// to je rozumnější a hotovo
						 formik = new frmPrepocetPodleKoef(((Uzel)uzel.Tag).TypUzlu, grid.vyberVratOznacene(), sender as RozpocetStrom);
					}
					else {
						 formik = new frmPrepocetPodleKoef(((Uzel)uzel.Tag).TypUzlu,((Uzel)uzel.Tag).Kod, sender as RozpocetStrom);
					}
                    formik.ShowDialog();
					// Unlike the repricing handler, details are redisplayed only when the dialog
					// sets PrepocetOK, so cancelling leaves the display untouched.
					if (formik.PrepocetOK) {
						ZobrazUdaje();
					}
				}

			}
		}


		[AspeSdilene.ModifyAttribute("HO","1.3.2005")]
		private void OnHromadnaZmenaPR(object sender) {
			TreeNode uzel			= tvRozpocet.SelectedNode;
			TreeNode uz_zakazky		= tvRozpocet.Nodes[0];

			// With nothing selected the user is warned and the handler stops, so the later uzel
			// check always passes.
			if (uzel==null) {
				MessageBox.Show(StringResource.GetString("strNoKnotSelected"));
				return;
			}

			if (uzel!=null && uz_zakazky!=null) {
				if (JeAktualniSeznam && grid != null) {
					// Marked grid rows are used only for OBJ, SO and PS nodes; any other node type
					// falls through to the node-code dialog below.
					if (((Uzel)uzel.Tag).TypUzlu == TYP_UZLU.OBJ || ((Uzel)uzel.Tag).TypUzlu==TYP_UZLU.SO || ((Uzel)uzel.Tag).TypUzlu==TYP_UZLU.PS) {
						HromadnaZmenaPR formik = new HromadnaZmenaPR(((Uzel)uzel.Tag).TypUzlu, grid.vyberVratOznacene());
                        formik.ShowDialog();
						return;
					}
				}
				HromadnaZmenaPR formik3 = new HromadnaZmenaPR(((Uzel)uzel.Tag).TypUzlu, ((Uzel)uzel.Tag).Kod);
                formik3.ShowDialog();
			}
		}

		private void OnHromadnaZmenaObjektu(object sender) {
			TreeNode uzel			= tvRozpocet.SelectedNode;
			TreeNode uz_zakazky		= tvRozpocet.Nodes[0];
			if (uzel!=null && uz_zakazky!=null) {
				if (JeAktualniSeznam && grid != null) {
					// Only an OBJ node takes the marked rows, and that dialog also receives the
					// node's own code; other types fall through.
					if (((Uzel)uzel.Tag).TypUzlu == TYP_UZLU.OBJ) {
						HromadnaZmenaObjektu formik = new HromadnaZmenaObjektu (((Uzel)uzel.Tag).TypUzlu, grid.vyberVratOznacene(), ((Uzel)uzel.Tag).Kod);
                        formik.ShowDialog();
						return;
					}
				}
                HromadnaZmenaObjektu formika = new HromadnaZmenaObjektu(((Uzel)uzel.Tag).TypUzlu, ((Uzel)uzel.Tag).Kod);
                formika.ShowDialog();
			}
		}

        private void OnHromadnaZmenaDodatku(object sender)
        {
            // Works on the whole variant by its code and ignores the tree selection.
            HromadnaZmenaDodatku formika = new HromadnaZmenaDodatku(kodVarianty);
            formika.ShowDialog();
        }

		private void OnImportExcel(object sender) {
			OpenFileDialog dialox		= new OpenFileDialog();
			dialox.Filter		= "Soubory MS Excel (*.xls;*.xlsx;)|*.xls;*.xlsx;";
			dialox.Multiselect	= true;
			if (dialox.ShowDialog() == DialogResult.OK) {
				// Walks up from the current variant to its order and then to the unit to get the
				// three record codes the import needs.
				IVarianta varianta = AktualniV.Varianta.IVar;
				int kodCP		= varianta.KodVety;
				IZakazka zakazka = (IZakazka)varianta.Parent;
				int kod_zakazky = zakazka.KodVety;
				int	kod_utvaru	= ((IUtvar)zakazka.Parent).KodVety;
				frmImpExcel formik			= new frmImpExcel(kod_utvaru, kod_zakazky, kodCP, dialox.FileNames, false);
				// IsDisposed is checked first so a form that closed itself during construction is
				// not shown.
				if (!formik.IsDisposed && formik.ShowDialog() == DialogResult.OK) {
					// A positive KodZakazky means the import produced an order: it is redisplayed,
					// the main tree is refreshed, the order is found and selected, and its
					// selection event is raised; otherwise only this tree is refreshed.
					if ( formik.KodZakazky > 0) {
						ZnovuZobraz(formik.KodZakazky);
						GlobalObj.hlavniAspeControl.RefreshStromuAspe();
						GlobalObj.hlavniAspeControl.stromUtvary1.NajdiAVyber(TYP_UZLU.ZAKAZKA, formik.KodZakazky);
						GlobalObj.hlavniAspeControl.RefreshStromuAspe();
						GlobalObj.hlavniAspeControl.ExterniVyvolaniUdalosti_ObsluhaVyberuAspe(formik.KodZakazky, TYP_UZLU.ZAKAZKA, true);
					} else { 
						tvRozpocet.RefresniStrom();
					}
				}
			}
		}

        private void OnImportExcelSELDARO20(object sender)
        {
			OpenFileDialog dialox		= new OpenFileDialog();
            dialox.Filter = StringResource.GetString("strOpenFileDialogExcelFiltrSELDARO20");
			dialox.Multiselect	= true;
			if (dialox.ShowDialog() == DialogResult.OK) {
				IVarianta varianta = AktualniV.Varianta.IVar;
				int kodCP		= varianta.KodVety;
				IZakazka zakazka = (IZakazka)varianta.Parent;
				int kod_zakazky = zakazka.KodVety;
				int	kod_utvaru	= ((IUtvar)zakazka.Parent).KodVety;
				frmImportSELDARO20	formik			= new frmImportSELDARO20();
                // Files are set before Init receives the codes, and the form is shown only if
                // after Init it is neither disposed nor flagged with ZavritImport.
                formik.SetSoubory = dialox.FileNames;
                
                formik.Init(kod_utvaru, kod_zakazky, kodCP);
				if (!formik.IsDisposed && !formik.ZavritImport  && !formik.IsDisposed && formik.ShowDialog() == DialogResult.OK) {
                    this.tvRozpocet.RefresniStrom();
				}
			}
		}
        
        private void OnImportXLSRozpad(object sender) {
			TreeNode uzel			= tvRozpocet.SelectedNode;
			IVarianta varianta = AktualniV.Varianta.IVar;
			int kod_var				= varianta.KodVety;
			IZakazka zakazka = (IZakazka)varianta.Parent;
			int kod_zakazky = zakazka.KodVety;
			IUtvar utvar = (IUtvar)zakazka.Parent;
			int	kod_utvaru	= utvar.KodVety;
			frmImpXLSRozpad formik = new frmImpXLSRozpad(kod_utvaru);
			// The import targets the DOKLADY node type of the current variant.
			formik.Init(kod_var, TYP_UZLU.DOKLADY, true);
			if (formik.ShowDialog() == DialogResult.OK) {
                this.tvRozpocet.RefresniStrom();
				GlobalObj.hlavniAspeControl.RefreshStromuAspe();
				// Call-context data belongs to this thread, so it is captured here and handed to
				// the worker, whose PrepocetImportovanehoXLS callback stores it back before
				// recalculating.
				object data = CallContext.GetData("ASPE");
				// Reset before either thread starts, so the progress loop cannot exit on a true
				// left over from an earlier run.
				th_end = false; 
				ObecnyThread informace = new ObecnyThread(data);
				informace.OnOperaceProved += new ObecnyThread.OperaceProvedCallBack(this.PrepocetImportovanehoXLS);
				informace.OnOperaceHotova += new ObecnyThread.OperaceHotovaCallBack(this.PrepocetXLSHotovo);
				new Thread(new ThreadStart(informace.Starter)).Start();
				ProgressWindow okno = new ProgressWindow();
				hlaska_progressu = StringResource.GetString("strFrmXLSRozpadPrepocet");
				okno.InfiniteMode = true;
				// The progress window blocks as a modal dialog while a pool thread polls th_end
				// every 500 ms and ends the window when the recalculation finishes or the user
				// aborts.
				ThreadPool.QueueUserWorkItem(new WaitCallback(DoSomeWorkProXLS), okno);
				okno.ShowDialog(this);
				// The message follows however the progress window closed, an abort included.
				MessageBox.Show(StringResource.GetString("strFrmXLSRozpadAkceOK"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// Runs on the worker thread; setting the call context lets the code run by PrepocetXLS
		/// find the same ASPE data as the UI thread.
		/// </summary>
		private void PrepocetImportovanehoXLS(object context, object status) {
			th_end = false; 
			CallContext.SetData("ASPE", context);
			PrepocetXLS();
		}

		private void PrepocetXLS()
		{

			// The order's recalculate, save and refresh action runs first, then UdrzbaPoradi(true)
			// on the current variant.
			GlobalObj.hlavniAspeControl.udajeZakazka.AkcePrepocetSaveRefresh();
            AktualniV.Varianta.IVar.UdrzbaPoradi(true);

		}

		/// <summary>
		/// Set by the worker's completion callback; besides an abort or an exception it is what
		/// ends the progress loop.
		/// </summary>
		private void PrepocetXLSHotovo(object status) {
			th_end = true;
		}

		/// <summary>
		/// Pool-thread loop that refreshes the progress text every 500 ms and returns on abort or
		/// once th_end is true; an exception ends it quietly, and End is called in finally so the
		/// window closes.
		/// </summary>
		private void DoSomeWorkProXLS(object status) {
			IProgressCallback callBack = status as IProgressCallback;
			try 	{
				callBack.Begin();

				while (true) {
					callBack.SetText(hlaska_progressu);
					if (callBack.IsAborting) { return; }
					if (th_end) { return; }
					Thread.Sleep(500);
				}
			} catch (Exception) {

				return;
			} finally {
				callBack?.End();
			}

		}

		private void OnTender(object sender) {
			// Tender is built for the current variant, and the log it produces is shown only when
			// not empty; afterwards it is disposed and a full garbage collection is forced.
			Tender t = new Tender(AktualniV.Varianta.IVar);
			if (t.Log != "") {
				frmLog formik = new frmLog(t.Log,"Tender");
                formik.ShowDialog();
			}
			t.Dispose();
			GC.Collect();
		}

		[AspeSdilene.ModifyAttribute("HO","15.3.2005")]
		private void OnExportExcel(object sender) {
			frmExpExcel	formik	= new frmExpExcel();
			formik		.Init(AktualniV.Varianta.IVar, tvRozpocet.ImageList);
			formik.ShowDialog();
			// The tree is refreshed only when the dialog closed with OK.
			if (formik.DialogResult == DialogResult.OK) {
				tvRozpocet.RefresniStrom();
			}
		}

		private void OnExportLORRATIX(object sender) {
            frmExpExcelLORRATIX	formik2	= new frmExpExcelLORRATIX(AktualniV.Varianta.IVar, tvRozpocet.ImageList);
            formik2.ShowDialog();
		}

		/// <summary>Export do Excelu pro OHL: týž výběr objektů jako export LORRATIX, data dává VratDataExportExcelOHL.</summary>
		private void OnExportOHL(object sender) {
			// The using block disposes the form once it closes, unlike the LORRATIX handler, which
			// shows the same form without a data delegate or title.
			using (frmExpExcelLORRATIX formik = new frmExpExcelLORRATIX(AktualniV.Varianta.IVar, tvRozpocet.ImageList, AktualniV.Varianta.IVar.VratDataExportExcelOHL)) {
				formik.Text = StringResource.GetString("strExportOHL");
				formik.ShowDialog();
			}
		}



		[AspeSdilene.ModifyAttribute("HO","15.3.2005")]
		private void OnExportNabidky7(object sender) {
			// An empty tree ends the handler before Nodes[0] is read; the form gets 0 here where
			// the budget export below passes 1.
			if (tvRozpocet.Nodes.Count == 0) { return; }
			if (tvRozpocet.Nodes[0] != null) {
                formExportNabidky7 formik = new formExportNabidky7(AktualniV.Varianta.IVar,0,tvRozpocet.ImageList);
                formik.ShowDialog();
			} else {
                formExportNabidky7 formika = new formExportNabidky7(0,tvRozpocet.ImageList);
                formika.ShowDialog();
			}
		}
        
        [AspeSdilene.ModifyAttribute("JA","29.1.2008")]
        private void OnExportNabidky8(object sender, bool jako_teldarel, bool jako_xdc, Transformace transf) {
            frmExp_v8 formik		= new frmExp_v8();
            // Init2, unlike the budget export's Init, takes no XC4 or price-free flags.
            formik.Init2(AktualniV.Varianta.IVar, tvRozpocet.ImageList, jako_teldarel, jako_xdc, transf);
            formik.ShowDialog();
        }


        [AspeSdilene.ModifyAttribute("HO","3.5.2005")]
		private void OnExportRozpoctu7(object sender) {
			if (tvRozpocet.Nodes[0] != null) {
                formExportNabidky7 formik = new formExportNabidky7(AktualniV.Varianta.IVar, 1, tvRozpocet.ImageList);
                formik.ShowDialog();
			} else {
                formExportNabidky7 formik = new formExportNabidky7(1, tvRozpocet.ImageList);
                formik.ShowDialog();
			}
		}

        [AspeSdilene.ModifyAttribute("HO","24.4.2006")]
		private void OnExportRozpoctu8(object sender, bool jako_xc4, bool jako_teldarel, bool jako_xdc, Transformace transf, bool bez_cen) {
			frmExp_v8	formik		= new frmExp_v8();
            // All five flags and the transformation go straight to Init of the same dialog class.
            formik.Init(AktualniV.Varianta.IVar, tvRozpocet.ImageList, jako_xc4, jako_teldarel, jako_xdc, transf, bez_cen);
			formik.ShowDialog();
		}

		[AspeSdilene.ModifyAttribute("HO","2.3.2005")]
		private void OnAktualizaceDZ(object sender) {
			TreeNode uzel			= tvRozpocet.SelectedNode;
			TreeNode uz_zakazky		= tvRozpocet.Nodes[0];

			// With a current list, the dialog gets the order code, node type and marked rows;
			// otherwise only the order code, so the selected node acts just as a precondition.
			if (uzel!=null && uz_zakazky!=null) {
				if (JeAktualniSeznam && grid != null)  {
					AktualizaceDZ formik = new AktualizaceDZ(((Uzel)uz_zakazky.Tag).Kod, ((Uzel)uzel.Tag).TypUzlu, grid.vyberVratOznacene());
                    formik.ShowDialog();
				}
				else  {
					AktualizaceDZ formik = new AktualizaceDZ(((Uzel)uz_zakazky.Tag).Kod);
                    formik.ShowDialog();
				}
			}
		}
	}
}
