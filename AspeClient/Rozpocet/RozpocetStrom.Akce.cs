/*
 * Menu actions of the budget tree: price recalculation of a variant, stage or object, phasing,
 * pricing, a sub-item check, and import and export commands. Recalculations and the sub-item check
 * run on a thread started through ObecnyThread: the 'ASPE' call-context value is captured on the
 * UI thread, and the work callbacks set it again on the worker thread. Meanwhile a thread-pool
 * loop keeps a modal progress window's text current and ends it when the completion callback sets
 * a shared flag (th_end_prepocetCen or th_end). Several pricing and export commands only raise the
 * control's events. Import commands show import dialogs; when an import reports a variant code,
 * they reload the budget view and select that variant in the main tree.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Threading;

using Crownwood.Magic.Menus;
using AspeSdilene;
using AspeSdilene.Enums;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.Harmonogramy;
using AspeServer.Interface;
using AspeClient.modulAspe;
using Aldemex.Dms.Shared;

namespace AspeClient.Rozpocet
{
	/// <summary>
	/// strom rozpoctu
	/// </summary>
	public partial class RozpocetStrom : QuareNia.SdileneCtrls.Harmonogramy.TreeViewACasOsa
	{
		#region prepocet cen

		#region info hlaska probihajiciho prepoctu cen + thready
		/// <summary>
		/// Registered as the completion callback of the recalculation thread; setting the flag
		/// makes DoSomeWorkPrepocetCen leave its loop and end the progress.
		/// </summary>
		void PrepocetCenOperaceHotova( object status )
		{
			th_end_prepocetCen = true;
		}

		/// <summary>
		/// Runs on a thread-pool thread and drives the progress window passed as status. Every 500
		/// ms it re-sets the text from hlaska_progresPrepocetCen, until the user aborts or
		/// th_end_prepocetCen becomes true; End in finally then ends the progress. If status is not
		/// an IProgressCallback, pos is null, Begin throws, the catch swallows the exception and
		/// End is skipped.
		/// </summary>
		private void DoSomeWorkPrepocetCen( object status )
		{
			SdileneCtrls.Progress.IProgressCallback pos = status as SdileneCtrls.Progress.IProgressCallback;

			try {
				pos.Begin( );
				while (true) {
					// The text is set again on every pass, so a change of
					// hlaska_progresPrepocetCen made on another thread shows within one interval.
					pos.SetText( hlaska_progresPrepocetCen );

					if (pos.IsAborting)
						break;
					if (th_end_prepocetCen)
						break;
					System.Threading.Thread.Sleep( 500 );

				}
			} catch {
				return;
			} finally {
				if (pos != null)
					pos.End( );
			}
		}
		#endregion

		/// <summary>
		/// Work callback for the object branch: it clears the end flag and sets on this worker
		/// thread the 'ASPE' value captured by OnEventPrepocetCenObj, so that code run from
		/// PrepocetCenObj reads the same value as the UI thread did.
		/// </summary>
		private void PrepocetCenObjThread( object context, object status )
		{
			th_end_prepocetCen = false;
			System.Runtime.Remoting.Messaging.CallContext.SetData( "ASPE", context );
			PrepocetCenObj( );
		}

		/// <summary>
		/// Only reached from the ucObjektUdaje branch of OnEventPrepocetCenObj, so the cast matches
		/// the panel that is shown.
		/// </summary>
		private void PrepocetCenObj( )
		{
			(this.ucBaseStrongRef as ucUdaje.ucObjektUdaje).AkcePrepocetSaveRefresh( );
		}

		private void PrepocetCenObjDveThread( object context, object status )
		{
			th_end_prepocetCen = false;
			System.Runtime.Remoting.Messaging.CallContext.SetData( "ASPE", context );
			PrepocetCenObjDve( );
		}

		/// <summary>
		/// Works on the selected tree node: its KodRStrom and KodPredchudceRStrom pick the stage
		/// that VratEtapu returns, and the module recalculates that stage with save. With no
		/// selection nothing happens.
		/// </summary>
		private void PrepocetCenObjDve( )
		{
			TreeNode node = this.SelectedNode;
			if (node == null)
				return;

			Uzel selectedUzl = (Uzel)node.Tag;

			var etapa = AktualniV.Varianta.IVar.VratEtapu( selectedUzl.KodRStrom, selectedUzl.KodPredchudceRStrom );
			GlobalObj.modulAspeI.KVSR_PrepocetSeSejvem( etapa );
		}
		#endregion

		#region navazani na AKCE
		/// <summary>
		/// Works out the stage and object codes for the phasing dialog from the selected node.
		/// kod_objektu keeps -2 and kod_etapy keeps -1 unless one of the cases below sets them, so
		/// for a VARIANTA node both defaults reach Init.
		/// </summary>
		private void _mnCmdFazovaniOPD_Click( object sender, EventArgs e )
		{
			int kod_objektu = -2;
			int kod_etapy = -1;

			//pokud je vybrana polozka a je to objekt
			//nastav se i objekt
			if (((Uzel)this.SelectedNode.Tag).TypUzlu == TYP_UZLU.OBJEKT) {
				// An object's parent node is taken as its stage.
				kod_objektu = ((Uzel)this.SelectedNode.Tag).KodRStrom;
				kod_etapy = ((Uzel)this.SelectedNode.Parent.Tag).KodRStrom;
			}

			//pokud je vybrana etapa
			if (((Uzel)this.SelectedNode.Tag).TypUzlu == TYP_UZLU.ETAPA) {
				//nalezni koncovy uzel ktery je etapou a do kod_ roz nastav jeho hodnotu a break;
				TreeNode nd = this.SelectedNode;
				// Descends through first children while they are stages, so the innermost stage on
				// the first-child path is used. For example, stage A whose first child is stage B,
				// whose first child is an object, gives B's code.
				while (nd.Nodes.Count != 0 && ((Uzel)nd.Nodes[0].Tag) != null && ((Uzel)nd.Nodes[0].Tag).TypUzlu == TYP_UZLU.ETAPA)
					nd = nd.Nodes[0];

				kod_etapy = ((Uzel)nd.Tag).KodRStrom;
			}
			//pokud neni vybrana etapa ani objekt
			if (((Uzel)this.SelectedNode.Tag).TypUzlu != TYP_UZLU.ETAPA && ((Uzel)this.SelectedNode.Tag).TypUzlu != TYP_UZLU.OBJEKT && ((Uzel)this.SelectedNode.Tag).TypUzlu != TYP_UZLU.VARIANTA) {

				//nalezni etapu tak, ze najdes ze vybraneho uzlu predka (a toho predka taky), dkud narazis jeho predek klic bude neprazdny a nesmi obsahovat uzel typu zakazka
				//hodnotu klice predhodnoho predka odlo kod_ety
				TreeNode nd = this.SelectedNode;

				// Climbs until the parent is a stage. If no such parent is found, the default
				// stage code is kept.
				while (nd.Parent != null && nd.Parent.Tag != null && ((Uzel)nd.Parent.Tag).TypUzlu != TYP_UZLU.ETAPA)
					nd = nd.Parent;

				// The loop stops when the parent is a stage or when there is no parent or parent
				// tag. Only the first case passes this test, so otherwise kod_etapy stays -1.
				if (nd.Parent != null && nd.Parent.Tag != null)
					kod_etapy = ((Uzel)nd.Parent.Tag).KodRStrom;

			}

			AspeClient.Rozpocet.PS.frmFazovaniRozpoctu frm = new AspeClient.Rozpocet.PS.frmFazovaniRozpoctu( );
			// Init receives the current variant and both codes; ShowDialog blocks the tree until
			// the dialog closes.
			frm.Init( AktualniV.Varianta.IVar, kod_etapy, kod_objektu );
			frm.ShowDialog( );
		}

		/// <summary>
		/// Each pricing command only raises its event; with no subscriber nothing happens.
		/// </summary>
		private void _mnCmdOceneniPodleStavby_Click( object sender, EventArgs e )
		{
			//oceneni ucetniho i rizikoveho pohledu
			if (this.OnOceneniPodleStavby != null) {
				this.OnOceneniPodleStavby( sender );
			}
		}

		private void _mnCmdOceneniPodleObjektoveSkladby_Click( object sender, EventArgs e )
		{
			if (this.OnOceneniPodleObjektoveSkladby != null) {
				this.OnOceneniPodleObjektoveSkladby( sender );
			}
		}

		private void _mnCmdOceneniPodleDodavatelskeVarianty_Click( object sender, EventArgs e )
		{
			if (this.OnOceneniPodleDodavatelskeVarianty != null) {
				this.OnOceneniPodleDodavatelskeVarianty( sender );
			}
		}

		private void _mnCmdOceneniPodleExcPeldaria_Click( object sender, EventArgs e )
		{
			if (this.OnOceneniPodleExcPeldaria != null) {
				this.OnOceneniPodleExcPeldaria( sender );
			}
		}

		/// <summary>
		/// Ocenovani UNIXML
		/// </summary>

		private void OcenUNIXML()
		{
			// If the form's cancel flag is already set right after construction, the form is not
			// shown. Otherwise it opens modeless with Show, so this method returns at once.
			AspeClient.Rozpocet.Oceneni.frmOceneniUNIXML pOceniUNIXML = new AspeClient.Rozpocet.Oceneni.frmOceneniUNIXML();

			if (pOceniUNIXML._frmIsCanceled)
				return;

			pOceniUNIXML.Show();
		}

		private void _mnCmdOceneniPodleAUER_Click( object sender, EventArgs e )
		{
			if (this.OnOceneniPodleAUER != null) {
				this.OnOceneniPodleAUER( sender );
			}
		}

		/// <summary>
		/// Imports into the current variant through up to ten rounds of dialogs. A Retry result
		/// opens frmImportRozp3, an Ignore result opens frmImportRozpNabidk, the last chosen file
		/// name is handed to the next dialog, and any other result ends the loop. For example,
		/// starting from Retry: the first dialog returns Ignore, the second dialog opens in the
		/// same pass, and OK there stores the created variant and ends the loop.
		/// </summary>
		private void _mnCmdImportRozp_Click( object sender, EventArgs e )
		{
			DialogResult res = DialogResult.Retry; //vyvod do DialogResult.Ignore => opakovany dialog
			object NovaVarianta = null;
			string posNazevSouboru = String.Empty;

			// The import is refused when typ_varianty is the byte 1 (Equals on boxed values also
			// requires the type to be byte), when the price type is normativni or upravaNormativu,
			// or when the state is neither Rozpracovana nor Stornovana.
			if (Equals( ( ( IRstrom )AktualniV.Varianta.IVar ).VratVlastnost( "typ_varianty" ), (byte)1 ) || AktualniV.Varianta.IVar.TypCeny == TypCeny_Varianta.normativni ||
				AktualniV.Varianta.IVar.TypCeny == TypCeny_Varianta.upravaNormativu || (AktualniV.Varianta.IVar.TypStav != Zakazky_VAR_typ_stav.Rozpracovana && AktualniV.Varianta.IVar.TypStav != Zakazky_VAR_typ_stav.Stornovana)) {
				MessageBox.Show( StringResource.GetString( "strFunkceNeniPodporovana" ), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Stop );
				return;
			}

			for (int i = 10; i > 0 && (res == DialogResult.Retry || res == DialogResult.Ignore); i--) {
				if (res == DialogResult.Retry) {
					// Both dialogs receive the variant's code and the KodVety of the IUtvar that
					// is the parent of its IZakazka.
					using (var frm = new AspeClient.modulAspe.HromadneAkce.frmImportRozp3( AktualniV.Varianta.IVar, ((AktualniV.Varianta.IVar.Parent as IZakazka).Parent as IUtvar).KodVety )) {
						res = frm.ShowDialog( TYP_UZLU.VARIANTA, AktualniV.Varianta.IVar.KodVety, ((AktualniV.Varianta.IVar.Parent as IZakazka).Parent as IUtvar).KodVety, posNazevSouboru );
						if (res == DialogResult.OK) NovaVarianta = frm.VytvorenaVarianta;
						posNazevSouboru = frm.ucAutoLookSoubor.Text;
					}
				}

				if (res == DialogResult.Ignore) {
					using (var frm2 = new AspeClient.modulAspe.HromadneAkce.frmImportRozpNabidk( )) {
						res = System.Windows.Forms.DialogResult.None;
						res = frm2.ShowDialog( TYP_UZLU.VARIANTA, AktualniV.Varianta.IVar.KodVety, ((AktualniV.Varianta.IVar.Parent as IZakazka).Parent as IUtvar).KodVety, posNazevSouboru );
						if (res == DialogResult.OK) NovaVarianta = frm2.VytvorenaVarianta;
						posNazevSouboru = frm2.ucAutoLookSoubor.likeTextBox.Text;
					}
				}
			}

			// The (int) casts below unbox NovaVarianta, so it must hold an int.
			if (NovaVarianta != null) {
				// The budget view is reloaded for the new variant and the main tree is refreshed.
				// The variant is then found and selected there, the tree is refreshed again, and
				// its selection handler runs as if the user had picked it. Without a new variant
				// only this tree is refreshed.
				_modulRozpocetControlRef.ZnovuZobraz( NovaVarianta );

				GlobalObj.hlavniAspeControl.RefreshStromuAspe( );
				GlobalObj.hlavniAspeControl.stromUtvary1.NajdiAVyber( TYP_UZLU.VARIANTA, (int)NovaVarianta );
				GlobalObj.hlavniAspeControl.RefreshStromuAspe( );
				GlobalObj.hlavniAspeControl.ExterniVyvolaniUdalosti_ObsluhaVyberuAspe( (int)NovaVarianta, TYP_UZLU.VARIANTA, true );
			} else {
				RefresniStrom( );
			}
		}

		/// <summary>
		/// Import through frmImp_v8 into the current variant. OK with a nonzero iKodPrvkuUzlu
		/// follows the same reload-and-select path as _mnCmdImportRozp_Click, OK with zero only
		/// refreshes this tree, and Retry opens a fresh dialog by calling this handler again.
		/// </summary>
		private void _mnCmdImportRozpA8_Click( object sender, EventArgs e )
		{
			using (var frm = new AspeClient.modulAspe.HromadneAkce.frmImp_v8( )) {
				frm._BoolAspe = true;
				frm.ShowDialog( TYP_UZLU.VARIANTA_ROZPOCTU, AktualniV.Varianta.IVar.KodVety, true, false );
				if (frm.DialogResult == System.Windows.Forms.DialogResult.OK) {
					if (frm.iKodPrvkuUzlu != 0) {
                        this._modulRozpocetControlRef.ZmenaDod = true; //nespoleham na event z _modulRozpocetControlRef a odchytnu to radsi tady - kdyby se nejak konecne opravilo znovuzobrazeni uzlu _modulRozpocetControlRef.ZnovuZobraz
						_modulRozpocetControlRef.ZnovuZobraz( frm.iKodPrvkuUzlu );

						GlobalObj.hlavniAspeControl.RefreshStromuAspe( );
						GlobalObj.hlavniAspeControl.stromUtvary1.NajdiAVyber( TYP_UZLU.VARIANTA, frm.iKodPrvkuUzlu );
						GlobalObj.hlavniAspeControl.RefreshStromuAspe( );
						GlobalObj.hlavniAspeControl.ExterniVyvolaniUdalosti_ObsluhaVyberuAspe( frm.iKodPrvkuUzlu, TYP_UZLU.VARIANTA, true );
					} else
						RefresniStrom( );
				} else if (frm.DialogResult == System.Windows.Forms.DialogResult.Retry) {
					this._mnCmdImportRozpA8_Click( null, null ); //opakovat dialog, ale sem uz Retry v dalsi instanci nedoskoci
				}
			}
		}

		/// <summary>
		/// Same flow as _mnCmdImportRozpA8_Click, but the last ShowDialog argument is true and
		/// ZmenaDod is not set.
		/// </summary>
		private void _mnCmdImportRozpA8_bezKalk_Click( object sender, EventArgs e )
		{
			using (var frm = new AspeClient.modulAspe.HromadneAkce.frmImp_v8( )) {
				frm._BoolAspe = true;
				frm.ShowDialog( TYP_UZLU.VARIANTA_ROZPOCTU, AktualniV.Varianta.IVar.KodVety, true, true );
				if (frm.DialogResult == System.Windows.Forms.DialogResult.OK) {
					if (frm.iKodPrvkuUzlu != 0) {
						_modulRozpocetControlRef.ZnovuZobraz( frm.iKodPrvkuUzlu );

						GlobalObj.hlavniAspeControl.RefreshStromuAspe( );
						GlobalObj.hlavniAspeControl.stromUtvary1.NajdiAVyber( TYP_UZLU.VARIANTA, frm.iKodPrvkuUzlu );
						GlobalObj.hlavniAspeControl.RefreshStromuAspe( );
						GlobalObj.hlavniAspeControl.ExterniVyvolaniUdalosti_ObsluhaVyberuAspe( frm.iKodPrvkuUzlu, TYP_UZLU.VARIANTA, true );
					} else
						RefresniStrom( );
				} else if (frm.DialogResult == System.Windows.Forms.DialogResult.Retry) {
					this._mnCmdImportRozpA8_bezKalk_Click( null, null ); //opakovat dialog, ale sem uz Retry v dalsi instanci nedoskoci
				}
			}
		}

		/// <summary>
		/// Same flow again, without setting _BoolAspe; _PouzeStavbyBezKalkulace is set to false
		/// before the dialog is shown.
		/// </summary>
		private void _mnCmdImportRozpA8_bezKalkXC4_Click( object sender, EventArgs e )
		{
			using (var frm = new AspeClient.modulAspe.HromadneAkce.frmImp_v8( )) {
				frm._PouzeStavbyBezKalkulace = false; //jen formular nedostane hodnotu true, vsechny ony data se nactou standardne - jen se nevytvori wrapper na CS a AMg se nevypocitavaji
				frm.ShowDialog( TYP_UZLU.VARIANTA_ROZPOCTU, AktualniV.Varianta.IVar.KodVety, true, false );
				if (frm.DialogResult == System.Windows.Forms.DialogResult.OK) {
					if (frm.iKodPrvkuUzlu != 0) {
						this._modulRozpocetControlRef.ZnovuZobraz( frm.iKodPrvkuUzlu ); //pro CS je funkce s tim, ze by to napocital!

						GlobalObj.hlavniAspeControl.RefreshStromuAspe( );
						GlobalObj.hlavniAspeControl.stromUtvary1.NajdiAVyber( TYP_UZLU.VARIANTA, frm.iKodPrvkuUzlu );
						GlobalObj.hlavniAspeControl.RefreshStromuAspe( );
						GlobalObj.hlavniAspeControl.ExterniVyvolaniUdalosti_ObsluhaVyberuAspe( frm.iKodPrvkuUzlu, TYP_UZLU.VARIANTA, true );
					} else
						RefresniStrom( );
				} else if (frm.DialogResult == System.Windows.Forms.DialogResult.Retry) {
					this._mnCmdImportRozpA8_bezKalkXC4_Click( null, null ); //opakovat dialog, ale sem uz Retry v dalsi instanci nedoskoci
				}
			}
		}

		/// <summary>
		/// Like _mnCmdImportRozpA8_bezKalkXC4_Click, with _BoolXDC set as well.
		/// </summary>
		private void _mnCmdImportRozpA8_XDC_Click( object sender, EventArgs e )
		{
			using (var frm = new AspeClient.modulAspe.HromadneAkce.frmImp_v8( )) {
				frm._PouzeStavbyBezKalkulace = false;
				frm._BoolXDC = true;
				frm.ShowDialog( TYP_UZLU.VARIANTA_ROZPOCTU, AktualniV.Varianta.IVar.KodVety, true, false );
				if (frm.DialogResult == System.Windows.Forms.DialogResult.OK) {
					if (frm.iKodPrvkuUzlu != 0) {
						this._modulRozpocetControlRef.ZnovuZobraz( frm.iKodPrvkuUzlu ); //pro CS je funkce s tim, ze by to napocital!

						GlobalObj.hlavniAspeControl.RefreshStromuAspe( );
						GlobalObj.hlavniAspeControl.stromUtvary1.NajdiAVyber( TYP_UZLU.VARIANTA, frm.iKodPrvkuUzlu );
						GlobalObj.hlavniAspeControl.RefreshStromuAspe( );
						GlobalObj.hlavniAspeControl.ExterniVyvolaniUdalosti_ObsluhaVyberuAspe( frm.iKodPrvkuUzlu, TYP_UZLU.VARIANTA, true );
					} else
						RefresniStrom( );
				} else if (frm.DialogResult == System.Windows.Forms.DialogResult.Retry) {
					this._mnCmdImportRozpA8_XDC_Click( null, null ); //opakovat dialog, ale sem uz Retry v dalsi instanci nedoskoci
				}
			}
		}

		/// <summary>
		/// event pro prepocet VSECH cen pomoci 'globalni' stavebniObjekt.KVSR_Prepocet
		/// </summary>

		public void OnEventPrepocetCen( object sender, System.EventArgs e )
		{
			// The cursor is restored afterwards to whatever it was before, not to the default.
			var c = this.Cursor;
			this.Cursor = Cursors.WaitCursor;

			// With no detail panel nothing is recalculated. A panel named UdajeZakazka
			// recalculates through itself; any other panel leads to a recalculation with save of
			// the whole current variant.
			if (this.ucBaseStrongRef != null) {
				if (this.ucBaseStrongRef.Name == "UdajeZakazka") {
					(this.ucBaseStrongRef as AspeClient.modulAspe.UdajeZakazka).AkcePrepocetSaveRefresh( );
				} else {
					GlobalObj.modulAspeI.KVSR_PrepocetSeSejvem( AktualniV.Varianta.IVar );
				}
			}

			this.Cursor = c;
		}

		/// <summary>
		/// event pro prepocet cen u objektu
		/// </summary>

		private void OnEventPrepocetCenObj( object sender, System.EventArgs e )
		{
			// Both branches follow one pattern: capture the 'ASPE' value on the UI thread, start
			// the work on a new thread through ObecnyThread, poll on a thread-pool thread, and
			// block here in the modal progress window until the completion callback sets
			// th_end_prepocetCen or the user aborts.
			if (this.ucBaseStrongRef != null) {
				if (this.ucBaseStrongRef.Name == "ucObjektUdaje") {
					object context = System.Runtime.Remoting.Messaging.CallContext.GetData( "ASPE" );

					// Cleared before the poller starts, so a true value left by an earlier run
					// cannot end the progress at once.
					th_end_prepocetCen = false;
					hlaska_progresPrepocetCen = StringResource.GetString( "strHlaskaPrepocetCen" );

					AspeClient.SdileneCtrls.PS.ObecnyThread thr = new SdileneCtrls.PS.ObecnyThread( context );
					thr.OnOperaceProved += new SdileneCtrls.PS.ObecnyThread.OperaceProvedCallBack( this.PrepocetCenObjThread );
					thr.OnOperaceHotova += new SdileneCtrls.PS.ObecnyThread.OperaceHotovaCallBack( this.PrepocetCenOperaceHotova );
					SdileneCtrls.Progress.ProgressWindow pos = new SdileneCtrls.Progress.ProgressWindow( );
					pos.InfiniteMode = true;
					pos.Cursor = Cursors.WaitCursor;

					// Both threads are started before ShowDialog, because ShowDialog does not
					// return until the poller ends the progress.
					new System.Threading.Thread( new System.Threading.ThreadStart( thr.Starter ) ).Start( );
					System.Threading.ThreadPool.QueueUserWorkItem( new WaitCallback( this.DoSomeWorkPrepocetCen ), pos );

					pos.ShowDialog( this );

					// After the dialog, the current node is saved with Yes passed and the object
					// panel runs OsetreniPageKVneboSR; the stage branch below does neither.
					this.UlozeniAktUzlu( System.Windows.Forms.DialogResult.Yes );

					(this.ucBaseStrongRef as AspeClient.Rozpocet.ucUdaje.ucObjektUdaje).OsetreniPageKVneboSR( );
				} else {
					// Any other panel: the stage of the selected node is recalculated through
					// PrepocetCenObjDveThread.
					object context = System.Runtime.Remoting.Messaging.CallContext.GetData( "ASPE" );

					th_end_prepocetCen = false;
					hlaska_progresPrepocetCen = StringResource.GetString( "strHlaskaPrepocetCen" );

					AspeClient.SdileneCtrls.PS.ObecnyThread thr = new SdileneCtrls.PS.ObecnyThread( context );
					thr.OnOperaceProved += new SdileneCtrls.PS.ObecnyThread.OperaceProvedCallBack( this.PrepocetCenObjDveThread );
					thr.OnOperaceHotova += new SdileneCtrls.PS.ObecnyThread.OperaceHotovaCallBack( this.PrepocetCenOperaceHotova );
					SdileneCtrls.Progress.ProgressWindow pos = new SdileneCtrls.Progress.ProgressWindow( );
					pos.InfiniteMode = true;
					pos.Cursor = Cursors.WaitCursor;

					new System.Threading.Thread( new System.Threading.ThreadStart( thr.Starter ) ).Start( );
					System.Threading.ThreadPool.QueueUserWorkItem( new WaitCallback( this.DoSomeWorkPrepocetCen ), pos );

					pos.ShowDialog( this );
				}
			}
		}

		private void OnNelinearniRozp( object sender, System.EventArgs e )
		{
			this.NelinearniRozp( );
		}

		private void OnSPPKontrola( object sender, System.EventArgs e )
		{
			this.SPPKontrola( );
		}

		private void _mnCmdExpSPP2IP_Click( object sender, EventArgs e )
		{
			this.ExpSPP2IP( );
		}

		private void _mnCmdExportExcel_Click( object sender, System.EventArgs e )
		{
			if (this.OnExportExcel != null) {
				this.OnExportExcel( sender );
			}
		}

		/// <summary>
		/// The grid's marked rows are passed only for a TERMIN_KALKULACE node that has a grid;
		/// otherwise the export form gets null.
		/// </summary>
		private void _mnCmdExpRizikovaKomise_Click( object sender, EventArgs e )
		{
			TreeNode node = this.SelectedNode;
			if (node == null)
				return;

			AspeClient.Rozpocet.in_ex.frmRizikovaKomiseExpExcel exp;
			Uzel selectedUzl = (Uzel)node.Tag;
			System.Collections.ArrayList terminyVybrane = null;
			if (selectedUzl.TypUzlu == TYP_UZLU.TERMIN_KALKULACE && this._modulRozpocetControlRef.Grid != null)
				terminyVybrane = this._modulRozpocetControlRef.Grid.vyberVratOznacene( );
			exp = new AspeClient.Rozpocet.in_ex.frmRizikovaKomiseExpExcel( terminyVybrane );
			exp.ShowDialog( );
		}

		private void _mnCmdTender_Click( object sender, EventArgs e )
		{
			this.OnTender( sender );
		}

		private void _mnCmdExportNab_Click( object sender, System.EventArgs e )
		{
			if (this.OnExportNabidky7 != null) {
				this.OnExportNabidky7( sender );
			}
		}

		/// <summary>
		/// Raises OnExportNabidky8 with the format flags and the transformation; the overloads
		/// below fill in defaults.
		/// </summary>
		private void _mnCmdExportNab8_Click( object sender, System.EventArgs e, bool jako_teldarel, bool jako_xdc, AspeSdilene.Enums.Transformace transf ) //compatibility cos0139: metodu hromadne volaji menu radky 'export' v gridu a toh rozpocetu
		{
			if (this.OnExportNabidky8 != null) {
				this.OnExportNabidky8( sender, jako_teldarel, jako_xdc, transf );
			}
		}
		/// <summary>
		/// jako_xdc defaults to false and the transformation to Nedefinovana.
		/// </summary>
		private void _mnCmdExportNab8_Click( object sender, System.EventArgs e, bool jako_teldarel, bool jako_xdc = false ) //compatibility cos0140: metodu hromadne volaji menu radky 'export' v gridu a toh rozpocetu
		{
			this._mnCmdExportNab8_Click( sender, e, jako_teldarel, jako_xdc, AspeSdilene.Enums.Transformace.Nedefinovana );
		}
		/// <summary>
		/// TELDAREL export: jako_teldarel is true and jako_xdc is false.
		/// </summary>
		private void _mnCmdExportTELDAREL_Click( object sender, EventArgs e )
		{
			this._mnCmdExportNab8_Click( sender, e, true, false, AspeSdilene.Enums.Transformace.Nedefinovana );
		}
		/// <summary>
		/// Both flags are false, with no transformation.
		/// </summary>
		private void _mnCmdExportNXC4_Click( object sender, EventArgs e )
		{
			this._mnCmdExportNab8_Click( sender, e, false, false, AspeSdilene.Enums.Transformace.Nedefinovana );
		}

		private void _mnCmdExportRozp7_Click( object sender, System.EventArgs e )
		{
			if (this.OnExportRozpoctu7 != null) {
				this.OnExportRozpoctu7( sender );
			}
		}

		/// <summary>
		/// Forwards with Transformace.Nedefinovana. The sixth argument is a Transformace, so
		/// overload resolution picks the overload below.
		/// </summary>
		private void _mnCmdExportRozp8_Click( object sender, System.EventArgs e, bool jako_xc4, bool jako_teldarel, bool jako_xdc = false, bool bez_cen = false )
		{
			this._mnCmdExportRozp8_Click( sender, e, jako_xc4, jako_teldarel, jako_xdc, AspeSdilene.Enums.Transformace.Nedefinovana, bez_cen ); //compatibility cos0154: metodu hromadne volaji v jine variante SELDARO
		}
		private void _mnCmdExportRozp8_Click( object sender, System.EventArgs e, bool jako_xc4, bool jako_teldarel, bool jako_xdc, AspeSdilene.Enums.Transformace transf, bool bez_cen = false )
		{
			if (this.OnExportRozpoctu8 != null) {
				this.OnExportRozpoctu8( sender, jako_xc4, jako_teldarel, jako_xdc, transf, bez_cen );
			}
		}
		private void _mnCmdImportExcel_Click( object sender, System.EventArgs e )
		{
			if (this.OnImportExcel != null) {
				this.OnImportExcel( sender );
			}
		}
		private void _mnCmdImportExcelSELDARO20_Click( object sender, System.EventArgs e )
		{
			if (this.OnImportExcelSELDARO20 != null) {
				this.OnImportExcelSELDARO20( sender );
			}
		}
		private void _mnCmdImportXLSRozpad_Click( object sender, System.EventArgs e )
		{
			if (this.OnImportXLSRozpad != null) {
				this.OnImportXLSRozpad( sender );
			}
		}
		/// <summary>
		/// zmena ceny pro validni zbrane polozky
		/// </summary>

		[ModifyAttribute( "PS", "3.2.2005", TypUpravy.Modifikace, Popis = "" )]
		private void _mnCmdLimitkyZmenaCeny_Click( object sender, EventArgs e )
		{
			// The change form gets the grid's selected rows only for a TERMIN_KALKULACE node;
			// otherwise it gets null.
			System.Collections.ArrayList VybraneZGridu = null;
			Uzel uzl;
			if (this.SelectedNode != null && this.SelectedNode.Tag != null) {
				uzl = this.SelectedNode.Tag as Uzel;
				if (uzl != null) {


					if (uzl.TypUzlu == TYP_UZLU.TERMIN_KALKULACE) {
						VybraneZGridu = this._modulRozpocetControlRef.VratVybraneZGridu( );
					}

					AspeClient.Rozpocet.PS.Limitky_zmena frm = new AspeClient.Rozpocet.PS.Limitky_zmena( VybraneZGridu );

					DialogResult res = frm.ShowDialog( );
					Application.DoEvents( );
					// After OK one view is refreshed. A synchronised list goes through
					// AktualizujGridAUdaje. A plain list gets a grid refresh with CtiData and
					// BlokovaniSelectu set true around it. Otherwise, on a term node, the detail
					// panel reloads that node.
					if (res == DialogResult.OK) {
						if (this._modulRozpocetControlRef.JeAktualniSynchSeznam) {
							this.AktualizujGridAUdaje( );
						} else if (this._modulRozpocetControlRef.JeAktualniSeznam) {
							this.CtiData = true;
							this.BlokovaniSelectu = true;
							this._modulRozpocetControlRef.GridRefresh( );
							this.BlokovaniSelectu = false;
							this.CtiData = false;
						} else if (uzl != null && uzl.TypUzlu == TYP_UZLU.TERMIN_KALKULACE) {
							(this.ucBaseStrongRef as ucUdaje.ucUdajeBase).NactiZnovu( this.SelectedNode );
						}
					}
				}
			}
		}
		/// <summary>
		/// kontrola varianty zda obsahuje pouze jednu podpolozku
		/// je pouzivana pri exportu polozek DXV
		/// </summary>
		/// <returns>false pokud varianta v SELDARO ma vice nez jednu soupis praci</returns>
		private bool provedKontroluPodpolozekVar( )
		{
			// Runs PolozkyNaVarianteObsahujiMaxJednuPodpolozku on a worker thread behind a modal
			// progress window. When the check does not report at most one sub-item, it shows a
			// stop message and returns false. dvePodpolozkyNalezeny is read only after ShowDialog
			// returns.
			hlaska_progressu = StringResource.GetString( "strSELDAROTvorbaPodkladuProbihaKontrolaPol" );

			object context = System.Runtime.Remoting.Messaging.CallContext.GetData( "ASPE" );
			// Cleared before the worker starts, because the poller DoSomeWorkExport stops as soon
			// as th_end is true; ExportHotovo sets it at the end.
			th_end = false;

			AspeClient.SdileneCtrls.PS.ObecnyThread thr = new SdileneCtrls.PS.ObecnyThread( context );
			thr.OnOperaceProved += new SdileneCtrls.PS.ObecnyThread.OperaceProvedCallBack( this.ProvedKontroluPodpolozek );
			thr.OnOperaceHotova += new SdileneCtrls.PS.ObecnyThread.OperaceHotovaCallBack( this.ExportHotovo );

			new System.Threading.Thread( new System.Threading.ThreadStart( thr.Starter ) ).Start( );

			SdileneCtrls.Progress.ProgressWindow pos = new SdileneCtrls.Progress.ProgressWindow( );
			pos.InfiniteMode = true;

			System.Threading.ThreadPool.QueueUserWorkItem( new WaitCallback( this.DoSomeWorkExport ), pos );

			pos.ShowDialog( this );
			if (dvePodpolozkyNalezeny) {
				//varianta musi byt v SELDARO pouze s jednim soupisem praci
				//uzivatel chce provest kontrolu zda ma nejmene jednu podpolozku
				MessageBox.Show( StringResource.GetString( "strSELDAROTvorbaPodkladuKontrolaPol" ), "Aspe",
					MessageBoxButtons.OK, MessageBoxIcon.Stop );
				return false;
			}
			return true;
		}
		/// <summary>
		/// metoda volana na konci threadu pri provedeni akce kontroly podpolozek variantu
		/// </summary>
		/// <param name="status"></param>
		private void ExportHotovo( object status )
		{
			this.th_end = true;
		}
		/// <summary>
		/// metoda pouzivana pri provadeni akce kontroly podpolozek variantu
		/// </summary>
		/// <param name="status">progress IProgressCallback</param>
		private void DoSomeWorkExport( object status )
		{
			// Same polling loop as DoSomeWorkPrepocetCen, with its own message and flag and a 250
			// ms interval.
			SdileneCtrls.Progress.IProgressCallback pos = status as SdileneCtrls.Progress.IProgressCallback;

			try {
				pos.Begin( );
				while (true) {
					pos.SetText( hlaska_progressu );

					if (pos.IsAborting)
						break;
					if (th_end)
						break;
					System.Threading.Thread.Sleep( 250 );

				}
			} catch {
				return;
			} finally {
				if (pos != null)
					pos.End( );
			}
		}
		/// <summary>
		/// provede akci pro kontrolu zda varianta nema v sobe vice nez jednu podpolozku
		/// netreba ukladat, jen se vyjadruje do atributu dvePodpolozkyNalezeny
		/// </summary>
		private void provedAkcikondtrolaPodp( )
		{
			// True when the variant's items do not all stay within one sub-item.
			this.dvePodpolozkyNalezeny = !AktualniV.Varianta.IVar.PolozkyNaVarianteObsahujiMaxJednuPodpolozku( );
		}
		/// <summary>
		/// metoda volana na zacatku threadu pri provedeni akce Kontroly podpolozek variantu
		/// </summary>
		/// <param name="context"></param>
		/// <param name="status"></param>
		private void ProvedKontroluPodpolozek( object context, object status )
		{
			// Sets the 'ASPE' value on the worker thread before the check runs.
			this.th_end = false;
			System.Runtime.Remoting.Messaging.CallContext.SetData( "ASPE", context );
			provedAkcikondtrolaPodp( );
		}
		private void _mnCmdOcenMSExcel_Click( int kodVety, TYP_UZLU typ_uzlu )
		{
			// Opens the MS Excel pricing form modally for the given record code and node type.
			AspeClient.Rozpocet.Oceneni.frmOceneniStavbyMSExcel frm = new Oceneni.frmOceneniStavbyMSExcel( kodVety, typ_uzlu );
			frm.ShowDialog( );
		}

		/// <summary>
		/// event volany po stisku cb ZamenaPKV z contextamenu
		/// </summary>
		private void ZamenaPKV( )
		{
			// Same flow as _mnCmdLimitkyZmenaCeny_Click with the Zamena_PKV form: grid selection
			// only on a term node, and the same three refresh paths after OK.
			System.Collections.ArrayList VybraneZGridu = null;
			Uzel uzl;
			if (this.SelectedNode != null && this.SelectedNode.Tag != null) {
				uzl = this.SelectedNode.Tag as Uzel;
				if (uzl != null) {
					if (uzl.TypUzlu == TYP_UZLU.TERMIN_KALKULACE) {
						VybraneZGridu = this._modulRozpocetControlRef.VratVybraneZGridu( );
					}

					AspeClient.Rozpocet.PS.Zamena_PKV frm = new Rozpocet.PS.Zamena_PKV( VybraneZGridu );
					DialogResult res = frm.ShowDialog( );
					Application.DoEvents( );
					if (res == DialogResult.OK) {
						if (this._modulRozpocetControlRef.JeAktualniSynchSeznam) {
							this.AktualizujGridAUdaje( );
						} else if (this._modulRozpocetControlRef.JeAktualniSeznam) {
							this.CtiData = true;
							this.BlokovaniSelectu = true;
							this._modulRozpocetControlRef.GridRefresh( );
							this.BlokovaniSelectu = false;
							this.CtiData = false;
						} else if (uzl != null && uzl.TypUzlu == TYP_UZLU.TERMIN_KALKULACE) {
							(this.ucBaseStrongRef as ucUdaje.ucUdajeBase).NactiZnovu( this.SelectedNode );
						}
					}
				}
			}
		}
		#endregion
	}
}
