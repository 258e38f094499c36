/*
 * Links a tree view with a time-axis control so each tree row gets a schedule bar, and handles the
 * axis's paint, hit-test, drag, resize, scroll and create/edit/delete events. The handlers work
 * from an in-memory cache: pamet holds VazanyPrvek entries (an item plus its tree row and draw
 * flags), and pametV and pametVZal hold the links between them. NactiDataDoPameti fills pamet from
 * the tree tables and server datasets, and NactiDataDoPametiVazeb then rebuilds the link arrays
 * from the cached items. Painting reloads the cache when the rows change, and MouseHit classifies
 * what lies under the cursor. The edit handlers write through to the item, reload it and clear the
 * link caches so the next paint rebuilds them. StartZalozky must run before the axis raises
 * events, and StopZalozky detaches the handlers and empties the cache.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using AspeClient.SdileneCtrls.Harmonogramy.Prvky;
using AspeClient.SdileneCtrls.Harmonogramy.Popisky;
using AspeServer.Interface;
using AspeSdilene.Enums;
using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using QuareNia.SdileneCtrls.Harmonogramy;
using AspeClient.Harmonogram.Definice;
using AspeClient.modulAspe;

namespace AspeClient.SdileneCtrls.Harmonogramy
{
    /// <summary>
    /// Propojuje strom a časovou osu + data používaná pro kreslení + místní události.
    /// </summary>
    public class PropojovacStromOsa
    {
        /// <summary>
        /// Pro dotazy na posouvání prvků v harmonogramu po časové ose. V definici nastavení aplikace se lze na chování dotazu zeptat. 
        /// </summary>
        public bool DotazNaPosun
        {
            // The flag is stored on the axis control itself. KompletniRefresh sets it from
            // configuration, and the after-drag handlers read it to decide whether to ask before
            // writing new dates.
            get { return grafika.DotazNaPosun; }
            set { grafika.DotazNaPosun = value; }
        }

        /// <summary>
        /// Datum před nímž se nepovolují změny v časovém ose.
        /// </summary>
        public DateTime DatovaHranice
        {
            get 
            { 
                // DateTime(1,1,1) is the "not yet computed" marker. Handlers that change dates
                // reset _DatovaHranice to it, so the next read recomputes the boundary from the
                // current variant data.
                if(_DatovaHranice == new DateTime(1, 1, 1))
                {
                    // Only STROM_ROZPOCTU computes a boundary. In any other module the marker
                    // value is returned as it is, so nothing is locked and the check runs again on
                    // every read.
                    switch (modul)
                    {
                        case Tools.TYP_MODULU.STROM_ROZPOCTU:
                            // With an empty cache there is no item to start from. The marker stays
                            // and the next read tries again, for example after the first load has
                            // filled pamet.
                            if (pamet.Length != 0)
                            {
                                // The first cached entry is the starting point. Any item of the
                                // loaded tree leads to the same root, because the loop below
                                // climbs to the top.
                                IPrvekHarmonogram varianta = pamet[0].Prvek.PrvekHarmonogram;

                                // Climbs ParentPH to the top of the hierarchy. The root is then
                                // cast to IVarianta, and that cast throws if the root is some
                                // other type.
                                while (varianta.ParentPH != null)
                                {
                                    varianta = varianta.ParentPH;
                                }

                                // The root variant's closing date (dat_uzaverky) is the base of
                                // the boundary. A DBNull value means the variant has no closing
                                // date.
                                object dat_uzav = ((IVarianta)varianta).VratVlastnost("dat_uzaverky");
                                if (dat_uzav != DBNull.Value)
                                {
                                    object parent = ((IVarianta)varianta).Parent;
                                    if (parent != null)
                                    {
                                        // When the parent order's typ_stav is the byte value 0,
                                        // the closing date is ignored and replaced by 1.1.2. In
                                        // that case no real day is locked, even though a closing
                                        // date exists.
                                        object typStav = ((IZakazka)parent).VratVlastnost("typ_stav");
                                        if (typStav != null && typStav is Byte && (Byte)typStav == (Byte)0)
                                            dat_uzav = new DateTime(1, 1, 2);
                                    }
                                    DateTime dtCas = (DateTime)dat_uzav;
                                    // Only the date part is kept. A closing date of day D at 14:30
                                    // gives a boundary of D at 00:00, and comparisons elsewhere
                                    // then treat the whole day D as locked.
                                    _DatovaHranice = new DateTime(dtCas.Year, dtCas.Month, dtCas.Day);
                                }
                                else
                                {
                                    // With no closing date the boundary becomes 1.1.2. That value
                                    // differs from the marker, so it is cached instead of being
                                    // recomputed on each read.
                                    _DatovaHranice = new DateTime(1, 1, 2);
                                }

                                object zazam = ((IVarianta)varianta).VratVlastnost("hgm_zamcen_k_dnesku");
                                // When the global TELDAREL switch is on and the variant's
                                // hgm_zamcen_k_dnesku property is true, the boundary moves to
                                // yesterday at midnight and overrides the closing-date result.
                                // Read on day D, it becomes D−1, so items starting on D are still
                                // editable.
                                if (ModulASPESpravce.TELDAREL && zazam is bool && ((bool)zazam) == true)
                                {
                                    DateTime dt = DateTime.Now.AddDays(-1);
                                    _DatovaHranice = new DateTime(dt.Year, dt.Month, dt.Day);
                                }
                            }
                            break;
                    }
                }
                return _DatovaHranice; 
            }
        }
        /// <summary>
        /// Datum nejleví hranice zobrazovaná na mřížce.
        /// </summary>
        public DateTime PrvniViditelny
        {
            get
            {
                return grafika.PrvniViditelny;
            }
            set
            {
                grafika.PrvniViditelny = value;
            }
        }
        /// <summary>
        /// Zde nastavujeme jestli se budout kreslit nutné termíny či nikoliv
        /// </summary>
        public bool ZobrazujNutneDatumy
        {
            get
            {
                return _ZobrazujNutneDatumy;
            }
            set
            {
                _ZobrazujNutneDatumy = value;
                // Changing the flag recomputes the drawing range and repaints with a false
                // row-change argument. The flag itself takes effect when each item is drawn behind
                // the grid in BeforePaintRaster.
                Refreshovani(false);
            }
        }
        /// <summary>
        /// Zde nastavujeme jestli se budout kontrolovat datum uzávěrky či nikoliv
        /// </summary>
        public bool ZobrazujKontrolaUzaverky
        {
            get
            {
                return _ZobrazujKontrolaUzaverky;
            }
            set
            {
                _ZobrazujKontrolaUzaverky = value;
                // The closing-check rows that this flag controls are attached to budget items
                // inside NactiDataDoPameti. The repaint here passes false, so entries already in
                // the cache keep their data until the cache is loaded again.
                Refreshovani(false);
            }
        }

        public bool ZobrazujZalohaHGM
        {
            get
            {
                return _ZobrazujZalohaHGM;
            }
            set
            {
                _ZobrazujZalohaHGM = value;
                // The value is also copied to PrechodnaData and passed to _NastavKritickeDatumy on
                // each refresh. NactiDataDoPameti uses it to decide whether to fetch the Zaloha
                // datasets, and AfterPaintRaster uses it to decide whether to draw pametVZal.
                PrechodnaData.ZobrazZalohaHGM = _ZobrazujZalohaHGM;
                Refreshovani(false);
            }
        }

        public CasovaJednotka CasJenotka
        {
            get
            {
                // The axis's base unit. MouseHit uses Rok to widen the edge zones to seven days,
                // and NastavPrvekNaZvyrazneny turns the unit into a number of lead-in days.
                return grafika.ZakladniJednotka;
            }
        }
        /// <summary>
        /// Označuje zdali se může změnit harmonogram či nikoliv
        /// </summary>
        public bool PravoZapisu
        {
            get
            {
                return pravoZapisu;
            }
            set
            {
                // Read at the start of the after-drag and after-resize handlers (item,
                // interruption, milestone, label and link). When it is false, those handlers show
                // PravoHlaska and write nothing. The create, delete and dialog-edit handlers do
                // not read it.
                pravoZapisu = value;
            }
        }
        /// <summary>
        /// Pokud není dostatečné právo tak se zobrazí hláška.
        /// </summary>
        public string PravoHlaska
        {
            get
            {
                return pravoHlaska;
            }
            set
            {
                pravoHlaska = value;
            }
        }
        /// <summary>
        /// Proměnná obsahuje kód_r_strom které byli změněny po posunutí harmonogramu.
        /// </summary>
        private ArrayList retKodR_strom = new ArrayList();
        
        /// <summary>
        /// Proměná určující datum od kdy se nebudou povolovat editace v časové ose
        /// </summary>
        private DateTime _DatovaHranice = new DateTime(1, 1, 1);
        /// <summary>
        /// ObLinka struktury stromu
        /// </summary>
        private TreeViewACasOsa strom;
        /// <summary>
        /// Grafika, kde se bude kreslit
        /// </summary>
        private CasovaOsa grafika;
        /// <summary>
        /// Zobrazení
        /// </summary>
        private AspeClient.Tools.TYP_MODULU modul;
        /// <summary>
        /// Prvek, jehož popisek se právě přetahuje.
        /// </summary>
        private VazanyPrvek DragDropPopisek;
        /// <summary>
        /// Indikátor prvního načtení
        /// </summary>
        private bool prvninacteni = true;
        /// <summary>
        /// Úprava/Zobrazit nutné termíny.
        /// </summary>
        private bool _ZobrazujNutneDatumy;
        /// <summary>
        /// Zobrazení/Skrýt kontrola uzavěrky.
        /// </summary>
        private bool _ZobrazujKontrolaUzaverky;
        /// <summary>
        /// Obsahuje data prvního načtení přes celý strom.
        /// </summary>
        private DataTable dtVse;
        /// <summary>
        /// Obsahuje data všech uzlů které se mají zobrazit.
        /// </summary>
        private DataTable dtAll;
        /// <summary>
        /// Obsahuje data uzlů které se mají zobrazit.
        /// </summary>
        private DataTable dtShow;
        /// <summary>
        /// Pokud není dostatek práv k editaci tak shodíme tuto hodnotu, a zobrazíme hlášku.
        /// </summary>
        private bool pravoZapisu = true;
        /// <summary>
        /// Text hlášky.
        /// </summary>
        private string pravoHlaska = String.Empty;
        /// <summary>
        /// Obsahuje barvy.
        /// </summary>
        private ColorDialog colorDialog1 = new ColorDialog();
        /// <summary>
        /// Paměť, která obsahuje viditelné prvky harmonogramu.
        /// </summary>
        private VazanyPrvek[] pamet = new VazanyPrvek[0];
        /// <summary>
        /// Paměť, která obsahuje viditelné vazby harmonogramu.
        /// </summary>
        private BaseVazby[] pametV = new BaseVazby[0];        
        /// <summary>
        /// Paměť, která obsahuje viditelné vazby harmonogramu.
        /// </summary>
        private BaseVazby[] pametVZal = new BaseVazby[0];        	
        /// <summary>
        /// Backing field of ZobrazujZalohaHGM. The property setter keeps it in step with
        /// PrechodnaData.ZobrazZalohaHGM.
        /// </summary>
        private bool _ZobrazujZalohaHGM;
        /// <summary>
        /// Construktor
        /// </summary>
        /// <param name="_strom">Obsahuje název stromu</param>
        /// <param name="_grafika">Obsahuje název časové osy</param>
        /// <param name="_modul">Obsahuje název modulu do kterého spadají stromy</param>
        public PropojovacStromOsa(TreeViewACasOsa _strom, CasovaOsa _grafika, AspeClient.Tools.TYP_MODULU _modul)
        {
            strom = _strom;
            grafika = _grafika;
            modul = _modul;
            // Copies the tree's item height to the axis so that axis row n lines up with tree row
            // n. The value is cast to byte, so a height above 255 wraps around.
            grafika.VyskaRadku = (byte)strom.ItemHeight;
        }
        /// <summary>
        /// Metoda startující zálozku
        /// </summary>
        public void StartZalozky()
        {
            // prvninacteni is set before the refresh so the first paint with changed rows takes
            // the full-load branch. That branch fetches the tree tables itself and runs the load
            // through HGMThread.
            prvninacteni = true;
            // Handlers are attached before KompletniRefresh, because the repaint it triggers must
            // already reach grafika_BeforePaintRaster to load data.
            RegisterEvent();
            KompletniRefresh();
        }
        /// <summary>
        /// Metoda, která zastaví zálozku a použace metody co ji inicializuje
        /// </summary>
        public void StopZalozky()
        {

            // Clearing the flag and all three caches after detaching means that a later
            // StartZalozky starts from an empty cache and reloads everything from the tree.
            prvninacteni = false;
            UnRegisterEvent();
            pamet = new VazanyPrvek[0];
            pametV = new BaseVazby[0];
            pametVZal = new BaseVazby[0];
        }
        #region Registrace a odregistrace metod
        /// <summary>
        /// Registruje obslužné metody událostí
        /// </summary>
        private void RegisterEvent()
        {
            // Every subscription is added once per call. Calling this twice without
            // UnRegisterEvent in between would run each handler twice per event.
            strom.PrekresliOsuCasu += new PrekresliOsuCasuEventHandler(OnPrekresliOsuCasu);
            grafika.BeforePaintRaster += new CasovaOsa.PaintEventHandlerZmenaRadku(grafika_BeforePaintRaster);
            grafika.AfterPaintRaster += new PaintEventHandler(grafika_AfterPaintRaster);
            grafika.MouseHit += new CasovaOsa.MouseHitEventHandler(grafika_MouseHit);
            // Moving and resizing share one pair of handlers: grafika_BefforeDragging decides
            // whether the gesture may start, and grafika_AfterResize writes the result for both.
            grafika.BefforeDragging += new CasovaOsa.DraggingCancelEventHandler(grafika_BefforeDragging);
            grafika.AfterDragging += new CasovaOsa.DraggingEventHandler(grafika_AfterResize);
            grafika.BefforeResize += new CasovaOsa.DraggingCancelEventHandler(grafika_BefforeDragging);
            grafika.AfterResize += new CasovaOsa.DraggingEventHandler(grafika_AfterResize);
            grafika.OnZmenBarvu += new CasovaOsa.ZmenBarvu(grafika_ZmenBatvu);
            grafika.OnZalozPopisku += new CasovaOsa.ZalozPopisku(grafika_ZalozPopisku);
            grafika.BefforeDraggingPopisky += new CasovaOsa.DraggingPopiskyCancelEventHandler(grafika_BefforeDraggingPopisky);
            grafika.AfterDraggingPopisky += new CasovaOsa.DraggingPopiskyCancelEventHandler(grafika_AfterDraggingPopisky);
            grafika.OnZrusPopisku += new CasovaOsa.ZrusPopisku(grafika_ZrusPopisku);
            grafika.OnZmenPopisku += new CasovaOsa.ZmenPopisku(grafika_ZmenPopisku);
            grafika.OnZalozMilnik += new CasovaOsa.ZalozMilnik(grafika_ZalozMilnik);
            grafika.BefforeDraggingMilniky += new CasovaOsa.DraggingMilnikyCancelEventHandler(grafika_BefforeDraggingMilniky);
            grafika.AfterDraggingMilniky += new CasovaOsa.DraggingMilnikyCancelEventHandler(grafika_AfterDraggingMilnik);
            grafika.OnZrusMilnik += new CasovaOsa.ZrusMilnik(grafika_ZrusMilnik);
            grafika.OnZmenMilnik += new CasovaOsa.ZmenMilnik(grafika_ZmenMilnik);
            grafika.OnZalozPreruseni += new CasovaOsa.ZalozPreruseni(grafika_ZalozPreruseni);
            // Interruptions use the same pattern: one before-handler and one after-handler serve
            // both dragging and resizing.
            grafika.BefforeDraggingPreruseni += new CasovaOsa.DraggingPreruseniCancelEventHandler(grafika_BefforeDraggingPreruseni);
            grafika.AfterDraggingPreruseni += new CasovaOsa.DraggingPreruseniEventHandler(grafika_AfterResizePreruseni);
            grafika.OnZrusPreruseni += new CasovaOsa.ZrusPreruseni(grafika_ZrusPreruseni);
            grafika.OnZmenPreruseni += new CasovaOsa.ZmenPreruseni(grafika_ZmenPreruseni);
            grafika.BefforeResizePreruseni += new CasovaOsa.DraggingPreruseniCancelEventHandler(grafika_BefforeDraggingPreruseni);
            grafika.AfterResizePreruseni += new CasovaOsa.DraggingPreruseniEventHandler(grafika_AfterResizePreruseni);
            grafika.OnZmenBarvuPreruseni += new CasovaOsa.ZmenBarvuPreruseni(grafika_ZmenBarvuPreruseni);
            grafika.BefforeDraggingVazby += new CasovaOsa.DraggingVazbyCancelEventHandler(grafika_BefforeDraggingVazby);
            grafika.AfterDraggingVazby += new CasovaOsa.DraggingVazbyEventHandler(grafika_AfterDraggingVazby);
            grafika.OnZrusVazbu += new CasovaOsa.ZrusVazbu(grafika_ZrusVazbu);
            grafika.OnZmenVazbu += new CasovaOsa.ZmenVazbu(grafika_ZmenVazbu);
            grafika.OnScrolovani += new CasovaOsa.Scrolovani(grafika_Scrolovani);
        }
        /// <summary>
        /// Odregistruje obslužné metody událostí
        /// </summary>
        private void UnRegisterEvent()
        {
            // Removing a newly created delegate works because delegates compare equal when they
            // have the same target and method. Each line detaches the matching subscription made
            // in RegisterEvent.
            strom.PrekresliOsuCasu -= new PrekresliOsuCasuEventHandler(OnPrekresliOsuCasu);
            grafika.BeforePaintRaster -= new CasovaOsa.PaintEventHandlerZmenaRadku(grafika_BeforePaintRaster);
            grafika.AfterPaintRaster -= new PaintEventHandler(grafika_AfterPaintRaster);
            grafika.MouseHit -= new CasovaOsa.MouseHitEventHandler(grafika_MouseHit);
            grafika.BefforeDragging -= new CasovaOsa.DraggingCancelEventHandler(grafika_BefforeDragging);
            grafika.AfterDragging -= new CasovaOsa.DraggingEventHandler(grafika_AfterResize);
            grafika.BefforeResize -= new CasovaOsa.DraggingCancelEventHandler(grafika_BefforeDragging);
            grafika.AfterResize -= new CasovaOsa.DraggingEventHandler(grafika_AfterResize);
            grafika.OnZmenBarvu -= new CasovaOsa.ZmenBarvu(grafika_ZmenBatvu);
            grafika.OnZalozPopisku -= new CasovaOsa.ZalozPopisku(grafika_ZalozPopisku);
            grafika.BefforeDraggingPopisky -= new CasovaOsa.DraggingPopiskyCancelEventHandler(grafika_BefforeDraggingPopisky);
            grafika.AfterDraggingPopisky -= new CasovaOsa.DraggingPopiskyCancelEventHandler(grafika_AfterDraggingPopisky);
            grafika.OnZrusPopisku -= new CasovaOsa.ZrusPopisku(grafika_ZrusPopisku);
            grafika.OnZmenPopisku -= new CasovaOsa.ZmenPopisku(grafika_ZmenPopisku);
            grafika.OnZalozMilnik -= new CasovaOsa.ZalozMilnik(grafika_ZalozMilnik);
            grafika.BefforeDraggingMilniky -= new CasovaOsa.DraggingMilnikyCancelEventHandler(grafika_BefforeDraggingMilniky);
            grafika.AfterDraggingMilniky -= new CasovaOsa.DraggingMilnikyCancelEventHandler(grafika_AfterDraggingMilnik);
            grafika.OnZrusMilnik -= new CasovaOsa.ZrusMilnik(grafika_ZrusMilnik);
            grafika.OnZmenMilnik -= new CasovaOsa.ZmenMilnik(grafika_ZmenMilnik);
            grafika.OnZalozPreruseni -= new CasovaOsa.ZalozPreruseni(grafika_ZalozPreruseni);
            grafika.BefforeDraggingPreruseni -= new CasovaOsa.DraggingPreruseniCancelEventHandler(grafika_BefforeDraggingPreruseni);
            grafika.AfterDraggingPreruseni -= new CasovaOsa.DraggingPreruseniEventHandler(grafika_AfterResizePreruseni);
            grafika.OnZrusPreruseni -= new CasovaOsa.ZrusPreruseni(grafika_ZrusPreruseni);
            grafika.OnZmenPreruseni -= new CasovaOsa.ZmenPreruseni(grafika_ZmenPreruseni);
            grafika.BefforeResizePreruseni -= new CasovaOsa.DraggingPreruseniCancelEventHandler(grafika_BefforeDraggingPreruseni);
            grafika.AfterResizePreruseni -= new CasovaOsa.DraggingPreruseniEventHandler(grafika_AfterResizePreruseni);
            grafika.OnZmenBarvuPreruseni -= new CasovaOsa.ZmenBarvuPreruseni(grafika_ZmenBarvuPreruseni);
            grafika.BefforeDraggingVazby -= new CasovaOsa.DraggingVazbyCancelEventHandler(grafika_BefforeDraggingVazby);
            grafika.AfterDraggingVazby -= new CasovaOsa.DraggingVazbyEventHandler(grafika_AfterDraggingVazby);
            grafika.OnZrusVazbu -= new CasovaOsa.ZrusVazbu(grafika_ZrusVazbu);
            grafika.OnZmenVazbu -= new CasovaOsa.ZmenVazbu(grafika_ZmenVazbu);
            grafika.OnScrolovani -= new CasovaOsa.Scrolovani(grafika_Scrolovani);
        }
        #endregion
        /// <summary>
        /// Obslužná metoda před vykreslováním mřížky. Při změně řádků se načtou data do paměti a vykreslí se prvky za rastr.
        /// </summary>
        private void grafika_BeforePaintRaster(object sender, PaintEventArgs e, bool zmenaRadku)
        {
            VsechnyViditelneUzle();

            // The delegate is handed to each item so it can turn a row and a date span into a
            // rectangle on the axis, without keeping a reference to the control.
            VypocetSouradnic odkaz = new VypocetSouradnic(grafika.VypocetSouradnic);
            // Data are reloaded only when the axis reports a row change. Otherwise the items
            // already in pamet are simply drawn again.
            if (zmenaRadku)
            {
                // The first load after StartZalozky, KompletniRefresh or a multi-item move goes
                // through this branch. Any later row change goes through the lighter branch below.
                if (prvninacteni)
                {
                    // Climbs to the top-level control and changes its width by one pixel and back.
                    // This raises two resize passes before the load.
                    Control tmpControl = ((Control)grafika).Parent;
                    while (tmpControl.Parent != null)
                    {
                        tmpControl = tmpControl.Parent;
                    }
                    tmpControl.Width++;
                    tmpControl.Width--;

                    // The handler detaches itself while loading so that a repaint raised during
                    // the load does not re-enter it. The finally block reattaches it even if the
                    // load throws.
                    grafika.BeforePaintRaster -= new CasovaOsa.PaintEventHandlerZmenaRadku(grafika_BeforePaintRaster);
                    try
                    {
                        // All three tables are dropped first so that nothing from an earlier load
                        // is mixed into this one.
                        dtVse = dtAll = dtShow = null;

                        // dtVse, the data of all nodes, is fetched only when the cache is empty.
                        // With a non-empty cache it stays null, and NactiDataDoPameti then does
                        // not request a full load.
                        if (pamet.Length == 0)
                        {
                            this.dtVse = strom._VratDataOVsechUzlech2();
                            if (this.dtVse != null)
                            {
                                // AcceptChanges puts every row into the Unchanged state, so the
                                // later deletes in NajdiDataTechCoNejsouVpameti act on a settled
                                // table.
                                dtVse.AcceptChanges();
                            }
                        }

                        // Visible rows (dtShow) decide which entries are drawn, and all rows
                        // (dtAll) give each entry its row number. NactiDataDoPameti keeps both on
                        // this path, because prvninacteni is still true.
                        dtShow = strom._VratDataOViditelnychUzlech();
                        dtAll = strom._VratDataOVsechUzlech();
                        if (dtAll != null)
                        {
                            dtAll.AcceptChanges();
                        }
                        if (dtShow != null)
                        {
                            dtShow.AcceptChanges();
                        }

                        // nactiData runs NactiDataDoPameti(0) and then NactiDataDoPametiVazeb
                        // under HGMThread, with the loading caption. The static field is cleared
                        // once Start returns.
                        hgmThread = new HGMThread(new BackOperationThread.OperaceCallBack(nactiData));
                        hgmThread.Start(StringResource.LoadString("strNacitaniDat"));
                        hgmThread = null;
                    }
                    finally
                    {
                        grafika.BeforePaintRaster += new CasovaOsa.PaintEventHandlerZmenaRadku(grafika_BeforePaintRaster);
                    }
                }
                else
                {
                    // For later row changes, such as scrolling or expanding, NactiDataDoPameti
                    // fetches the tree tables again, adds only rows that are not yet cached and
                    // renumbers the rest. The links are then rebuilt from the updated cache.
                    NactiDataDoPameti(0);
                    NactiDataDoPametiVazeb();
                }
            }
            // Runs on every paint, not only after a row change. Entries not marked Kresli are
            // skipped, so items outside the visible rows cost nothing here.
            foreach (VazanyPrvek item in pamet)
            {
                if (item.Kresli)
                    item.Prvek.VykresliZaRastr(e.Graphics, item.Radek, odkaz, ZobrazujNutneDatumy, ZobrazujKontrolaUzaverky);
            }
        }

        /// <summary>
        /// Metoda, která proběhne po vykreslení mřížky harmonogramu. Kreslí se zde vše co se má kreslit.
        /// Vykreslování objektů vazby se provádí ve dvou krocích, protože nesmějí být překryty ostatními
        /// objekty, proto se nejprve kreslí celý text všech vazeb pod tenkou tmavou čarou, až poté se
        /// kreslí tlusté čáry, které by mohly překrývat jiné objekty.
        /// </summary>
        private void grafika_AfterPaintRaster(object sender, PaintEventArgs e)
        {
            VypocetSouradnic odkaz = new VypocetSouradnic(grafika.VypocetSouradnic);
            Pen pero = new Pen(Color.Red, 2);
            // Takes the rectangle of the one-day span on the boundary date. The red line is drawn
            // at its right edge, from below the header to the bottom of the control, so the locked
            // region ends where that day ends.
            RectangleF posun = grafika.VypocetSouradnic(0, DatovaHranice, DatovaHranice);
            e.Graphics.DrawLine(pero, new Point((int)(posun.X + posun.Width), grafika.VyskaRadkuHlavicky), new Point((int)(posun.X + posun.Width), ((Control)grafika).Height));

            // Layers are drawn in the order of Constants.Vrstvy, so a later layer paints over an
            // earlier one. The VAZBY layer draws links, and every other layer asks each drawn item
            // to draw that layer.
            foreach (TypyVrstev typ in Constants.Vrstvy)
            {
                int vrstva = (int)typ;
                if (Constants.Vrstvy[vrstva] == TypyVrstev.VAZBY)
                {
                    // Two full passes over pametV: every link gets VykresliVazbu before any link
                    // gets VykresliVazbuNeviditelnou. Merging the two loops would change which
                    // parts overlap.
                    foreach (BaseVazby item in pametV)
                    {
                        item.VykresliVazbu(e.Graphics, odkaz, grafika.VyskaRadkuHlavicky);
                    }
                    foreach (BaseVazby item in pametV)
                    {
                        item.VykresliVazbuNeviditelnou(e.Graphics, odkaz, grafika.VyskaRadkuHlavicky);
                    }

                    // Zaloha links are drawn only while the flag is on. pametVZal is filled only
                    // under the same flag in NactiDataDoPametiVazeb, so it is empty otherwise.
                    if (ZobrazujZalohaHGM)
                    {
                        foreach (BaseVazby item in pametVZal)
                        {
                            item.VykresliVazbu(e.Graphics, odkaz, grafika.VyskaRadkuHlavicky);
                        }
                        foreach (BaseVazby item in pametVZal)
                        {
                            item.VykresliVazbuNeviditelnou(e.Graphics, odkaz, grafika.VyskaRadkuHlavicky);
                        }
                    }
                }
                else
                {
                    foreach (VazanyPrvek item in pamet)
                    {
                        if (item.Kresli)
                            item.Prvek.VykresliPredRastr(e.Graphics, item.Radek, odkaz, Constants.Vrstvy[vrstva], grafika.PocetRadkuHlavicky, grafika.ZakladniJednotka);
                    }
                }
            }
        }
        /// <summary>
        /// Metoda, která se spustila po vybraní vrstev, který se mají kreslit.
        /// Tato metoda nároku vše vyvolá
        /// </summary>
        private void OnPrekresliOsuCasu(object sender, EventArgs e)
        {
            ((Control)grafika).Refresh();
        }
        /// <summary>
        /// Metoda najde dle vybrané pozice myši co se nachází pod kurzorem.
        /// </summary>
        private void grafika_MouseHit(object sender, MouseMoveEventArgs e)
        {

            // Hits are tested in a fixed priority: labels on any cached item, milestones on the
            // pointed row, links, interruptions on the row, and finally the item's own edges. The
            // first match returns.
            if (pamet != null)
            {
                foreach (VazanyPrvek item in pamet)
                {
                    if (item.Prvek.PopiskyPH != null)
                    {
                        foreach (BasePopiskyNew popisek in item.Prvek.PopiskyPH)
                        {
                            // Label rectangles count as hit on their borders too (inclusive
                            // bounds). The milestone test below uses strict bounds instead.
                            if (e.Y >= popisek.PoziceObdelniku.Y && e.Y <= popisek.PoziceObdelniku.Y + popisek.PoziceObdelniku.Height)
                            {
                                if (e.X >= popisek.PoziceObdelniku.X && e.X <= popisek.PoziceObdelniku.X + popisek.PoziceObdelniku.Width)
                                {
                                    e.MouseHit = MouseMoveEventArgs.HIT.POPISKA;
                                    return;
                                }
                            }
                        }
                    }
                }
            }
            // Maps the axis row to the drawn cache entry on that row. −1 means no drawn item, so
            // the milestone and edge tests are skipped.
            int radek = VyhledejVPameti(e.Line);

            if (radek != -1)
            {
                // Milestone rectangles use strict comparisons, so a pointer exactly on a milestone
                // border does not count as a hit.
                foreach (BaseMilnik milnik in pamet[radek].Prvek.MilnikyPH)
                {
                    if (e.X > milnik.PoziceObdelniku.X)
                    {
                        if (e.X < milnik.PoziceObdelniku.X + milnik.PoziceObdelniku.Width)
                        {
                            if (e.Y > milnik.PoziceObdelniku.Y)
                            {
                                if (e.Y < milnik.PoziceObdelniku.Y + milnik.PoziceObdelniku.Height)
                                {
                                    e.MouseHit = MouseMoveEventArgs.HIT.MILNIK;
                                    return;
                                }
                            }
                        }
                    }
                }
            }

            // The link test uses pixel coordinates and allows one pixel of tolerance around each
            // segment (see VyhledejVPametiVazeb).
            int najdiVazbu = VyhledejVPametiVazeb(e.X, e.Y);
            if (najdiVazbu != -1)
            {
                e.MouseHit = MouseMoveEventArgs.HIT.VAZBA;
                return;
            }

            radek = VyhledejVPameti(e.Line);

            if (radek != -1)
            {
                BaseItem _prvek = pamet[radek].Prvek;


                // Milestone items return here without setting MouseHit, so the value the event
                // args already carried is left unchanged.
                if (_prvek is Milnik)
                {
                    return;
                }

                // Each interruption is tested in order. A match also stores its index in
                // Preruseni_Aktivni, which grafika_BefforeDraggingPreruseni,
                // grafika_AfterResizePreruseni and grafika_ZmenPreruseni use to pick the
                // interruption.
                if (_prvek.Preruseni_pocet > 0)
                {
                    for (int i = 0; i < _prvek.Preruseni_pocet; i++)
                    {
                        DateTime Od = _prvek.Preruseni_Od[i];
                        DateTime Do = _prvek.Preruseni_Do[i];

                        //*********************************** 0
                        //zde se řeší možnost změny pravého okraje v preruseni.
                        if (Od <= DatovaHranice)
                        {
                            // An interruption starting on or before DatovaHranice offers only its
                            // right edge, and only when it ends after the boundary. With boundary
                            // D, Od D−2 and Do D+3, pointing at D+3 gives PRAVY_OKRAJP. Other days
                            // fall through to the inside test at the end of the loop body.
                            if (Do == e.Datum && DatovaHranice < Do)
                            {
                                e.MouseHit = MouseMoveEventArgs.HIT.PRAVY_OKRAJP;
                                return;
                            }
                        }
                        else if (Od == e.Datum && Do == e.Datum)
                        {
                            // A one-day interruption is split by x into thirds of the day cell.
                            // With cell left 100 and width 30, a pointer more than 20 px in is the
                            // right edge, more than 10 px in is the body, and nearer to the left
                            // is the left edge.
                            RectangleF pozice1 = grafika.VypocetSouradnic(e.Line, e.Datum, e.Datum);

                            if (Math.Abs(pozice1.Left - e.X) > Math.Abs(2 * pozice1.Width / 3))
                            {
                                e.MouseHit = MouseMoveEventArgs.HIT.PRAVY_OKRAJP;
                                _prvek.Preruseni_Aktivni = i;
                                return;
                            }
                            else
                            {
                                // In OBLAST_HARMONOGRAMU the item is cast to VyrPlanItem, and the
                                // cast throws for other types. It counts as not editable when
                                // m_var is null, typ_stav is 1, 3 or 4, or typ_stav is 2 with a
                                // closing date on m_var. The hit is then NIC.
                                switch (modul)
                                {
                                    case TYP_MODULU.OBLAST_HARMONOGRAMU:
                                        VyrPlanItem Vyr_prvek = (VyrPlanItem)_prvek;
                                        if (Vyr_prvek.m_var == null || Vyr_prvek.typ_stav == 1 || (Vyr_prvek.typ_stav == 2 && ((IRstrom)Vyr_prvek.m_var).VratVlastnost("dat_uzaverky") != DBNull.Value) || Vyr_prvek.typ_stav == 3 || Vyr_prvek.typ_stav == 4)
                                        {
                                            e.MouseHit = MouseMoveEventArgs.HIT.NIC;
                                            return;
                                        }
                                        break;
                                }

                                if (Math.Abs(pozice1.Left - e.X) > Math.Abs(pozice1.Width / 3))
                                {
                                    if (Od <= e.Datum && Do >= e.Datum)
                                    {
                                        e.MouseHit = MouseMoveEventArgs.HIT.PRERUSENI;
                                        _prvek.Preruseni_Aktivni = i;
                                        return;
                                    }
                                    else
                                    {
                                        e.MouseHit = MouseMoveEventArgs.HIT.NIC;
                                        continue;
                                    }
                                }
                                else
                                {
                                    e.MouseHit = MouseMoveEventArgs.HIT.LEVY_OKRAJP;
                                    _prvek.Preruseni_Aktivni = i;
                                    return;
                                }
                            }
                        }
                        else if (Od == e.Datum && Do == e.Datum.AddDays(1))
                        {
                            // An interruption covering the pointed day and the next: the left half
                            // of the cell is its left edge and the right half its body. With width
                            // 30, x up to 14 px into the cell picks the edge.
                            RectangleF pozice1 = grafika.VypocetSouradnic(e.Line, e.Datum, e.Datum);
                            if (Math.Abs(pozice1.Left - e.X) < Math.Abs(pozice1.Width / 2))
                            {
                                e.MouseHit = MouseMoveEventArgs.HIT.LEVY_OKRAJP;
                                _prvek.Preruseni_Aktivni = i;
                                return;
                            }
                            else
                            {

                                if (Od <= e.Datum && Do >= e.Datum)
                                {
                                    e.MouseHit = MouseMoveEventArgs.HIT.PRERUSENI;
                                    _prvek.Preruseni_Aktivni = i;
                                    return;
                                }
                                else
                                {
                                    e.MouseHit = MouseMoveEventArgs.HIT.NIC;
                                    continue;
                                }
                            }
                        }
                        else if (Od == e.Datum.AddDays(-1) && Do == e.Datum)
                        {
                            // An interruption covering the previous day and the pointed day: the
                            // right half of the cell is its right edge and the left half its body.
                            RectangleF pozice1 = grafika.VypocetSouradnic(e.Line, e.Datum, e.Datum);

                            if (Math.Abs(pozice1.Left - e.X) > Math.Abs(pozice1.Width / 2))
                            {
                                e.MouseHit = MouseMoveEventArgs.HIT.PRAVY_OKRAJP;
                                _prvek.Preruseni_Aktivni = i;
                                return;
                            }
                            else
                            {
                                if (Od <= e.Datum && Do >= e.Datum)
                                {
                                    e.MouseHit = MouseMoveEventArgs.HIT.PRERUSENI;
                                    _prvek.Preruseni_Aktivni = i;
                                    return;
                                }
                                else
                                {
                                    e.MouseHit = MouseMoveEventArgs.HIT.NIC;
                                    continue;
                                }
                            }
                        }
                        else if (Od == e.Datum)
                        {

                            // A longer interruption starting on this day: the whole cell is its
                            // left edge, after the same editability check as above.
                            switch (modul)
                            {
                                case TYP_MODULU.OBLAST_HARMONOGRAMU:
                                    VyrPlanItem Vyr_prvek = (VyrPlanItem)_prvek;
                                    if (Vyr_prvek.m_var == null || Vyr_prvek.typ_stav == 1 || (Vyr_prvek.typ_stav == 2 && ((IRstrom)Vyr_prvek.m_var).VratVlastnost("dat_uzaverky") != DBNull.Value) || Vyr_prvek.typ_stav == 3 || Vyr_prvek.typ_stav == 4)
                                    {
                                        e.MouseHit = MouseMoveEventArgs.HIT.NIC;
                                        return;
                                    }
                                    break;
                            }
                            e.MouseHit = MouseMoveEventArgs.HIT.LEVY_OKRAJP;
                            _prvek.Preruseni_Aktivni = i;
                            return;
                        }
                        else if (Do == e.Datum)
                        {

                            // A longer interruption ending on this day: the whole cell is its
                            // right edge. No editability check is made for right edges.
                            e.MouseHit = MouseMoveEventArgs.HIT.PRAVY_OKRAJP;
                            _prvek.Preruseni_Aktivni = i;
                            return;
                        }

                        // Any other day inside the interruption selects its body. Days outside it
                        // move the loop on to the next interruption.
                        if (Od <= e.Datum && Do >= e.Datum)
                        {
                            e.MouseHit = MouseMoveEventArgs.HIT.PRERUSENI;
                            _prvek.Preruseni_Aktivni = i;
                            return;
                        }
                    }
                }
            }
            // No interruption matched, so the item's own start and end edges are tested next. NIC
            // stays the result unless one of them matches.
            e.MouseHit = MouseMoveEventArgs.HIT.NIC;

            radek = VyhledejVPameti(e.Line);
            if (radek != -1)
            {
                BaseItem _prvek = pamet[radek].Prvek;
                // Items with HgmJakoObalKrivka offer no edges unless they are PolozkaRozpoctu, and
                // milestone items offer none at all.
                if (_prvek.HgmJakoObalKrivka && !(_prvek is PolozkaRozpoctu))
                {
                    return;
                }
                if (_prvek is Milnik)
                {
                    return;
                }

                // When TypZakazky is 1 and DodrzovatVykon is set, no edge is offered and the
                // result stays NIC.
                if (_prvek.TypZakazky == 1)
                {
                    if (_prvek.DodrzovatVykon)
                    {
                        return;
                    }
                }

                DateTime Od = _prvek.Zahajeni;
                DateTime Do = _prvek.Dokonceni;

                //*********************************** 1
                if (Od <= DatovaHranice)
                {
                    // An item starting on or before the boundary offers only its right edge, on
                    // its last day, when that day is after the boundary. With boundary D and item
                    // D−3..D+2, pointing at D+2 is the right edge and any other day is NIC.
                    if (Do == e.Datum && DatovaHranice < Do)
                    {
                        e.MouseHit = MouseMoveEventArgs.HIT.PRAVY_OKRAJ;
                        return;
                    }
                }
                else if (Od == e.Datum && Do == e.Datum)
                {
                    // A one-day item is split into thirds of the cell. With width 30, up to 10 px
                    // is the left edge, 10–20 px is nothing, and beyond 20 px is the right edge.
                    RectangleF pozice1 = grafika.VypocetSouradnic(e.Line, e.Datum, e.Datum);
                    if (Math.Abs(pozice1.Left - e.X) > Math.Abs(2 * pozice1.Width / 3))
                    {
                        e.MouseHit = MouseMoveEventArgs.HIT.PRAVY_OKRAJ;
                        return;
                    }
                    else
                    {
                        switch (modul)
                        {
                            case TYP_MODULU.OBLAST_HARMONOGRAMU:
                                VyrPlanItem Vyr_prvek = (VyrPlanItem)_prvek;
                                if (Vyr_prvek.m_var == null || Vyr_prvek.typ_stav == 1 || (Vyr_prvek.typ_stav == 2 && ((IRstrom)Vyr_prvek.m_var).VratVlastnost("dat_uzaverky") != DBNull.Value) || Vyr_prvek.typ_stav == 3 || Vyr_prvek.typ_stav == 4)
                                {
                                    e.MouseHit = MouseMoveEventArgs.HIT.NIC;
                                    return;
                                }
                                break;
                        }

                        if (Math.Abs(pozice1.Left - e.X) > Math.Abs(pozice1.Width / 3))
                        {
                            e.MouseHit = MouseMoveEventArgs.HIT.NIC;
                            return;
                        }
                        else
                        {
                            e.MouseHit = MouseMoveEventArgs.HIT.LEVY_OKRAJ;
                            return;
                        }
                    }
                }
                else if (Od == e.Datum && Do == e.Datum.AddDays(1))
                {
                    // A two-day item on its first day: the left half of the cell is the left edge
                    // and the right half is nothing.
                    RectangleF pozice1 = grafika.VypocetSouradnic(e.Line, e.Datum, e.Datum);
                    if (Math.Abs(pozice1.Left - e.X) < Math.Abs(pozice1.Width / 2))
                    {
                        e.MouseHit = MouseMoveEventArgs.HIT.LEVY_OKRAJ;
                        return;
                    }
                    else
                    {
                        e.MouseHit = MouseMoveEventArgs.HIT.NIC;
                        return;
                    }
                }
                else if (Od == e.Datum.AddDays(-1) && Do == e.Datum)
                {
                    // A two-day item on its last day: the right half of the cell is the right edge
                    // and the left half is nothing.
                    RectangleF pozice1 = grafika.VypocetSouradnic(e.Line, e.Datum, e.Datum);
                    if (Math.Abs(pozice1.Left - e.X) > Math.Abs(pozice1.Width / 2))
                    {
                        e.MouseHit = MouseMoveEventArgs.HIT.PRAVY_OKRAJ;
                        return;
                    }
                    else
                    {
                        e.MouseHit = MouseMoveEventArgs.HIT.NIC;
                        return;
                    }
                }
                else if (Od == e.Datum)
                {
                    // A longer item: its whole first day is the left edge (after the editability
                    // check), and its whole last day is the right edge (see below).
                    switch (modul)
                    {
                        case TYP_MODULU.OBLAST_HARMONOGRAMU:
                            VyrPlanItem Vyr_prvek = (VyrPlanItem)_prvek;
                            if (Vyr_prvek.m_var == null || Vyr_prvek.typ_stav == 1 || (Vyr_prvek.typ_stav == 2 && ((IRstrom)Vyr_prvek.m_var).VratVlastnost("dat_uzaverky") != DBNull.Value) || Vyr_prvek.typ_stav == 3 || Vyr_prvek.typ_stav == 4)
                            {
                                e.MouseHit = MouseMoveEventArgs.HIT.NIC;
                                return;
                            }
                            break;
                    }

                    e.MouseHit = MouseMoveEventArgs.HIT.LEVY_OKRAJ;
                    return;
                }
                else if (Do == e.Datum)
                {
                    e.MouseHit = MouseMoveEventArgs.HIT.PRAVY_OKRAJ;
                    return;
                }
                else if (CasJenotka == CasovaJednotka.Rok)
                {
                    // With Rok as the base unit, a seven-day band inside each end counts as that
                    // edge. For an item D..D+100, pointing at D+94..D+99 is the right edge and
                    // D+1..D+6 is the left edge.
                    if (Do > e.Datum && Do.AddDays(-7) < e.Datum)
                    {
                        e.MouseHit = MouseMoveEventArgs.HIT.PRAVY_OKRAJ;
                        return;
                    }
                    else if (Od.AddDays(7) > e.Datum && Od < e.Datum)
                    {
                        e.MouseHit = MouseMoveEventArgs.HIT.LEVY_OKRAJ;
                        return;
                    }
                }
            }
            e.MouseHit = MouseMoveEventArgs.HIT.NIC;
        }
        /// <summary>
        /// Metoda, která nám zjišťuje, co se nachází pod kurzorem myši a rozhoduje co je možno jak měnit
        /// </summary>
        private void grafika_BefforeDraggingVazby(object sender, DraggingVazbyCancelEventArgs e)
        {
            // A link may start only from a drawn item whose span contains the start date, or from
            // any milestone item. The item is returned in e.BaseItem.
            int radek = VyhledejVPameti(e.MouseStartLine);

            if (radek != -1)
            {
                //Jestli se kursor nachází na prvku harmonogramu a ne na pozadí tak se to provede 
                BaseItem _prvek = pamet[radek].Prvek;
                if ((e.MouseStartDate >= _prvek.Zahajeni && e.MouseStartDate <= _prvek.Dokonceni) || _prvek is Milnik)
                {
                    e.Cancel = false;
                    e.BaseItem = pamet[radek].Prvek;
                    return;
                }
            }
            e.Cancel = true;
        }

        /// <summary>
        /// Metoda, která nám zjišťuje, co se nachází pod kurzorem myši a rozhoduje co je možno jak měnit
        /// </summary>
        private void grafika_BefforeDraggingPopisky(object sender, DraggingPopiskyCancelEventArgs e)
        {
            // Searches the labels of every cached entry, not just the pointed row, with the same
            // inclusive rectangle test as MouseHit. The owning entry is kept in DragDropPopisek so
            // grafika_AfterDraggingPopisky can reload it after the drop.
            for (int radek = 0; radek < pamet.Length; radek++)
            {
                VazanyPrvek vpam = pamet[radek];
                foreach (BasePopiskyNew popisek in vpam.Prvek.PopiskyPH)
                {
                    if (e.Y >= popisek.PoziceObdelniku.Y && e.Y <= popisek.PoziceObdelniku.Y + popisek.PoziceObdelniku.Height)
                    {
                        if (e.X >= popisek.PoziceObdelniku.X && e.X <= popisek.PoziceObdelniku.X + popisek.PoziceObdelniku.Width)
                        {
                            e.Cancel = false;
                            // Code, rectangle and arrow position of the grabbed label go back in
                            // the event args for the duration of the drag.
                            e.Kod = popisek.Kod;
                            e.Obdelnik = popisek.PoziceObdelniku;
                            e.Sipka = popisek.PoziceSipky;
                            DragDropPopisek = vpam;
                            return;
                        }
                    }
                }


            }
            e.Cancel = true;
            return;
        }

        /// <summary>
        /// Metoda, která nám zjišťuje, co se nachází pod kurzorem myši a rozhoduje co je možno jak měnit
        /// </summary>
        private void grafika_BefforeDraggingMilniky(object sender, DraggingMilnikyCancelEventArgs e)
        {
            // Only milestones on the row under the pointer can be grabbed. The code returned here
            // is what grafika_AfterDraggingMilnik matches on after the drop.
            int radek = VyhledejVPameti(e.Line);

            if (radek != -1)
            {
                foreach (BaseMilnik milnik in pamet[radek].Prvek.MilnikyPH)
                {
                    if (e.X > milnik.PoziceObdelniku.X)
                    {
                        if (e.X < milnik.PoziceObdelniku.X + milnik.PoziceObdelniku.Width)
                        {
                            if (e.Y > milnik.PoziceObdelniku.Y)
                            {
                                if (e.Y < milnik.PoziceObdelniku.Y + milnik.PoziceObdelniku.Height)
                                {
                                    e.Cancel = false;
                                    e.Kod = milnik.Kod;
                                    e.Obdelnik = milnik.PoziceObdelniku;
                                    return;
                                }
                            }
                        }
                    }
                }
            }
            e.Cancel = true;
            return;
        }
        /// <summary>
        /// Metoda, která nám zjišťuje, co se nachází pod kursorem myši a rozhoduje co je možno jak měnit na přerušeních
        /// </summary>
        private void grafika_BefforeDraggingPreruseni(object sender, DraggingPreruseniCancelEventArgs e)
        {
            int radek = VyhledejVPameti(e.MouseStartLine);

            if (radek != -1)
            {
                //Jestli se kursor nachází na prvku harmonogramu a ne na pozadí tak se to provede 
                BaseItem _prvek = pamet[radek].Prvek;
                // Works on the interruption that MouseHit last stored in Preruseni_Aktivni. It may
                // move only if it starts after DatovaHranice and the drag began inside its Od..Do
                // span. Its dates and code are placed in the event args.
                if (_prvek.Preruseni_pocet > 0 && _prvek.Preruseni_Aktivni >= 0 && _prvek.Preruseni_Od[_prvek.Preruseni_Aktivni] > DatovaHranice)
                {
                    if (e.MouseStartDate >= _prvek.Preruseni_Od[_prvek.Preruseni_Aktivni] && e.MouseStartDate <= _prvek.Preruseni_Do[_prvek.Preruseni_Aktivni])
                    {
                        e.Cancel = false;
                        e.Begin = _prvek.Preruseni_Od[_prvek.Preruseni_Aktivni];
                        e.End = _prvek.Preruseni_Do[_prvek.Preruseni_Aktivni];
                        e.Kod = _prvek.Preruseni_Kod[_prvek.Preruseni_Aktivni];
                        return;
                    }
                }
            }
            e.Cancel = true;
        }
        /// <summary>
        /// Metoda, která nám zjišťuje, co se nachází pod kurzorem myši a rozhoduje co je možno jak měnit
        /// </summary>
        private void grafika_BefforeDragging(object sender, DraggingCancelEventArgs e)
        {
            int radek = VyhledejVPameti(e.MouseStartLine);

            if (radek != -1)
            {
                //Jestli se kursor nachází na prvku harmonogramu a ne na pozadí tak se to provede 
                BaseItem _prvek = pamet[radek].Prvek;

                // Milestone items cannot be moved or resized as a span.
                if (_prvek is Milnik)
                {
                    e.Cancel = true;
                    return;
                }

                // Allowed when the item starts after the boundary, when its right edge is grabbed,
                // or when the axis reports pravej_klik. With boundary D and item D−5..D+5,
                // dragging the body is refused, but pulling the right edge is allowed.
                if (_prvek.Zahajeni > DatovaHranice || e.JakaCast == MouseMoveEventArgs.HIT.PRAVY_OKRAJ || ((CasovaOsa)sender).pravej_klik)
                {
                    // The start date must fall within the item's span, so grabbing empty
                    // background on the row is refused.
                    if (e.MouseStartDate >= _prvek.Zahajeni && e.MouseStartDate <= _prvek.Dokonceni)
                    {
                        e.Cancel = false;
                        e.Begin = _prvek.Zahajeni;
                        e.End = _prvek.Dokonceni;
                        // je to zde kvuli tomu aby se graficky jevil prvek přes grafiku času.
                        e.Min = grafika.ZacatekKresleni;
                        e.Max = grafika.ZacatekKresleni + grafika.Trvani;

                        // Only budget items (PolozkaRozpoctu) get Preruseni set to true in the
                        // args.
                        if (_prvek is PolozkaRozpoctu)
                        {
                            e.Preruseni = true;
                        }
                        else
                        {
                            e.Preruseni = false;
                        }
                        return;
                    }
                }
            }
            e.Cancel = true;
        }

        /// <summary>
        /// Background callback for moving a whole structure. It takes the target and the day offset
        /// from the static hgmThread that grafika_AfterResize prepared. The finally block calls
        /// Hotovo so the progress operation ends even if the move throws.
        /// </summary>
        private void PosunObecnyObjekt(object _context, object status)
        {
            try
            {
                hgmThread.iph.PosunObecnyObjektSeZachStruktury(hgmThread.dnu);
            }
            finally
            {
                if (hgmThread != null)
                    hgmThread.Hotovo();
            }
        }

        /// <summary>
        /// Metoda, která nám zajišťuje změnu dat Najetím kurzoru na okraj prvku harmonogramu mění uživatel datumy zahájení a dokončení
        /// Dat je z grafiky vstupuje nastavení nových dat do výrobního uzlu praveho typu, pokud to má být variant tak se vstupné datum
        /// nastaví také pro všechny odbočky varianty pokud se je mění v harmomogramu na straně úkoly.
        /// </summary>
        private void grafika_AfterResize(object sender, DraggingEventArgs e)
        {
            // Without write permission the drop is rejected with PravoHlaska, and no dates are
            // written.
            if (pravoZapisu == false)
            {
                MessageBox.Show(pravoHlaska, "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            int radek;
            switch (modul)
            {
                case TYP_MODULU.OBLAST_HARMONOGRAMU:
                    radek = VyhledejVPameti(e.Line);
                    if (radek != -1 && pamet[radek].Prvek != null)
                    {
                        // The non-short-circuit | evaluates both comparisons. A new start or a new
                        // end is enough to trigger the write.
                        if ((pamet[radek].Prvek.Zahajeni != e.Begin) | (pamet[radek].Prvek.Dokonceni != e.End))
                        {
                            WaitingCursor(grafika, true);
                            DateTime zacatek = e.Begin;
                            DateTime konec = e.End;
                            try
                            {
                                VyrPlanItem vyrPrvek = (VyrPlanItem)pamet[radek].Prvek;
                                // Dates are written through PrvekHarmonogram only when the item
                                // has an m_var. Any exception is shown as text, and the handler
                                // carries on with reselecting the node.
                                if (vyrPrvek.m_var != null)
                                {
                                    vyrPrvek.PrvekHarmonogram.NastavDatumy(ref zacatek, ref konec);
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.ToString(), "Error");
                            }
                            // Setting SelectedNode to null first makes the reselection a real
                            // change even when it is the same node, so the tree raises its
                            // selection events again.
                            strom.SelectedNode = null;
                            strom.SelectedNode = ViditelnyUzelNaRadku(e.Line);
                            WaitingCursor(grafika, false);
                        }
                    }
                    break;
                case TYP_MODULU.STROM_ROZPOCTU:
                    radek = VyhledejVPameti(e.Line);
                    if (radek != -1)
                    {
                        if (pamet[radek].Prvek != null)
                        {
                            if ((pamet[radek].Prvek.Zahajeni != e.Begin) | (pamet[radek].Prvek.Dokonceni != e.End))
                            {
                                DateTime novyZacatek = e.Begin;
                                // The original start and end are kept so that, after NastavDatumy
                                // or the structure move, the handler can tell whether anything
                                // really changed.
                                DateTime puvodniZacaetk = pamet[radek].Prvek.Zahajeni;

                                DateTime novyEnd = e.End;
                                DateTime puvodniEnd = pamet[radek].Prvek.Dokonceni;


                                WaitingCursor(grafika, true);
                                try
                                {
                                    IPrvekHarmonogram obecnyObjekt = pamet[radek].Prvek.PrvekHarmonogram;
                                    ArrayList obecnyObjektChldren = obecnyObjekt.ChildrenPH;

                                    // When both ends changed, the item was moved as a whole. When
                                    // only one end changed, it was resized, which the else branch
                                    // handles with the nonlinear budget check.
                                    if (novyZacatek != puvodniZacaetk && novyEnd != puvodniEnd)
                                    {
                                        // An item without children is moved directly, after the
                                        // optional confirmation.
                                        if (obecnyObjektChldren.Count == 0)
                                        {
                                            if (DotazNaPosun)
                                            {
                                                if (MessageBox.Show(StringResource.LoadString("strDotazNaposunHGM"), "Aspe", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                                {
                                                    WaitingCursor(grafika, false);
                                                    return;
                                                }
                                            }

                                            // Datumy se nastaví jak na výrobním tak na rozpočtové straně úkoly
                                            retKodR_strom = obecnyObjekt.NastavDatumy(ref novyZacatek, ref novyEnd);
                                            // Dates changed, so the cached boundary is reset to
                                            // the marker and recomputed on the next read.
                                            _DatovaHranice = new DateTime(1, 1, 1);
                                        }
                                        else if (pamet[radek].Prvek.HgmJakoObalKrivka)
                                        {
                                            if (DotazNaPosun)
                                            {
                                                if (MessageBox.Show(StringResource.LoadString("strDotazNaposunHGM"), "Aspe", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                                {
                                                    WaitingCursor(grafika, false);
                                                    return;
                                                }
                                            }

                                            retKodR_strom = obecnyObjekt.NastavDatumy(ref novyZacatek, ref novyEnd);
                                            _DatovaHranice = new DateTime(1, 1, 1);
                                        }
                                        else
                                        {
                                            // A parent item with children asks through a dialog
                                            // whether to move just this record or the whole
                                            // structure. Closing the dialog without OK leaves
                                            // everything unchanged.
                                            formDotazNaPosun dotazNaPosun = new formDotazNaPosun();
                                            if (dotazNaPosun.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                            {
                                                if (dotazNaPosun.PosunPouzeTentoZaznam)
                                                {
                                                    retKodR_strom = obecnyObjekt.NastavDatumy(ref novyZacatek, ref novyEnd);
                                                }
                                                else
                                                {
                                                    // The structure move runs through HGMThread with
                                                    // PosunObecnyObjekt. The offset in dnu is whole days
                                                    // from the old start to the new start.
                                                    hgmThread = new HGMThread(new BackOperationThread.OperaceCallBack(PosunObecnyObjekt));
                                                    hgmThread.iph = obecnyObjekt;

                                                    // A new start on or before _DatovaHranice is first
                                                    // moved to the day after it. With old start D, new
                                                    // start D+4 and boundary D+10, the start becomes
                                                    // D+11 and dnu becomes 11.
                                                    if (novyZacatek <= _DatovaHranice)
                                                    {
                                                        // Posun začne až den po datové hranici.
                                                        novyZacatek = _DatovaHranice.AddDays(1);
                                                    }

                                                    hgmThread.dnu = (novyZacatek - puvodniZacaetk).Days;

                                                    hgmThread.Start(StringResource.LoadString("strPosunHarmonogramu"));
                                                    hgmThread = null;

                                                    // A structure move can change many rows, so the
                                                    // whole cache is dropped and prvninacteni is set.
                                                    // The next row-change paint then runs the full load.
                                                    pamet = new VazanyPrvek[0];
                                                    pametV = new BaseVazby[0];
                                                    pametVZal = new BaseVazby[0];
                                                    prvninacteni = true;
                                                }

                                                // Required dates are recalculated only when a date
                                                // really changed and they are being displayed.
                                                if (novyZacatek != puvodniZacaetk || novyEnd != puvodniEnd)
                                                {
                                                    if (ZobrazujNutneDatumy)
                                                    {
                                                        obecnyObjekt.PrepoctiNutneDatumy(true);
                                                    }
                                                }
                                                _DatovaHranice = new DateTime(1, 1, 1);
                                            }
                                        }
                                        // After any move, the server compares breakdowns with
                                        // interruptions, and any dated conflicts are shown as a
                                        // warning.
                                        KontrolaRozpisVsPreruseni();
                                    }
                                    else
                                    {
                                        // Resize branch: only one end changed. The optional
                                        // confirmation comes first, then the nonlinear budget
                                        // check.
                                        if (DotazNaPosun)
                                        {
                                            if (MessageBox.Show(StringResource.LoadString("strDotazNaposunHGM"), "Aspe", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                            {
                                                WaitingCursor(grafika, false);
                                                return;
                                            }
                                        }
                                        // ZkontrolujDatumyVuciNelinRozpoc can adjust both dates
                                        // through ref. Any rows it returns list a date and a
                                        // price, and the user can decline the change.
                                        DataSet tmpDS = obecnyObjekt.ZkontrolujDatumyVuciNelinRozpoc(ref novyZacatek, ref novyEnd);
                                        if (tmpDS != null && tmpDS.Tables.Count > 0)
                                        {
                                            if (tmpDS.Tables[0].Rows.Count > 0)
                                            {
                                                string jednotka = "";
                                                if (tmpDS.Tables.Count > 1)
                                                {
                                                    // The second table, when present, supplies a unit
                                                    // that is appended to each price.
                                                    jednotka = tmpDS.Tables[1].Rows[0][0].ToString().Trim();
                                                }

                                                string text = "";
                                                foreach (DataRow row in tmpDS.Tables[0].Rows)
                                                {
                                                    // Each line reads like "<short date>  -  1200
                                                    // <unit>", and spaces inside the formatted date are
                                                    // removed.
                                                    text += ((DateTime)row["datum"]).ToString("d").Replace(" ", "") + "  -  " + row["cena"].ToString() + " " + jednotka + "\n";
                                                }
                                                text = String.Format(StringResource.LoadString("strNelinRozPosun"), text);
                                                if (MessageBox.Show(text, "Aspe", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                                {
                                                    return;
                                                }
                                            }
                                        }

                                        // retKodR_strom receives the kod_r_strom values touched by
                                        // the write. NactiDataDoPameti later reloads exactly those
                                        // entries instead of the whole tree.
                                        retKodR_strom = obecnyObjekt.NastavDatumy(ref novyZacatek, ref novyEnd);

                                        if (novyZacatek != puvodniZacaetk || novyEnd != puvodniEnd)
                                        {
                                            if (ZobrazujNutneDatumy)
                                            {
                                                obecnyObjekt.PrepoctiNutneDatumy(true);
                                            }
                                        }
                                        _DatovaHranice = new DateTime(1, 1, 1);

                                        KontrolaRozpisVsPreruseni();
                                    }
                                }
                                catch (IndexOutOfRangeException)
                                {
                                    // An IndexOutOfRangeException is handled as a record removed
                                    // elsewhere: a resource message is shown, the cache is
                                    // cleared, the row's node is removed, and the selection moves
                                    // to its parent or to the first root node.
                                    MessageBox.Show(StringResource.LoadString("modulRozpocet", "strNekdoSmazal"), "Error");
                                    VymazObsahPameti();

                                    TreeNode item = ViditelnyUzelNaRadku(e.Line);
                                    if (item != null)
                                    {
                                        if (item.Parent != null)
                                        {
                                            strom.SelectedNode = item.Parent;
                                        }
                                        else
                                        {
                                            strom.SelectedNode = strom.Nodes[0];
                                        }
                                        item.Remove();
                                    }
                                    else
                                    {
                                        strom.SelectedNode = strom.Nodes[0];
                                    }
                                    WaitingCursor(grafika, false);
                                    return;
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show(ex.ToString(), "Error");
                                }
                                // The node on the dragged row is selected again after the write,
                                // whether or not it succeeded.
                                strom.SelectedNode = ViditelnyUzelNaRadku(e.Line);
                                // When dates changed, the link caches are dropped so links are
                                // rebuilt with the new positions. Critical dates and the axis
                                // range are then recomputed from PrechodnaData's earliest start
                                // and latest end.
                                if ((novyZacatek != puvodniZacaetk) | (novyEnd != puvodniEnd))
                                {
                                    pametV = new BaseVazby[0];
                                    pametVZal = new BaseVazby[0];
                                    strom._NastavKritickeDatumy(ZobrazujZalohaHGM);
                                    grafika.NastavRozsahKresleni(PrechodnaData.Zahajeni_Min, true, PrechodnaData.Dokonceni_Max, true);
                                }
                                WaitingCursor(grafika, false);
                            }
                        }
                        // Also reached when the dates did not change, so the dragged row's node
                        // ends up selected in every non-error case.
                        TreeNode _item = ViditelnyUzelNaRadku(e.Line);
                        strom.SelectedNode = _item;
                    }
                    break;
            }
        }
        /// <summary>
        /// Metoda, která načítá data když najedeme na přerušení a bude se se měnit jeho intervaly.
        /// </summary>
        private void grafika_AfterResizePreruseni(object sender, DraggingPreruseniEventArgs e)
        {
            if (pravoZapisu == false)
            {
                MessageBox.Show(pravoHlaska, "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            // Unlike grafika_AfterResize, the confirmation is asked before anything is compared,
            // so it appears even when the interruption kept its dates.
            if (DotazNaPosun)
            {
                if (MessageBox.Show(StringResource.LoadString("strDotazNaposunHGM"), "Aspe", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    WaitingCursor(grafika, false);
                    return;
                }
            }
            int radek;
            switch (modul)
            {
                case TYP_MODULU.OBLAST_HARMONOGRAMU:
                    // This branch is the same as the OBLAST_HARMONOGRAMU branch of
                    // grafika_AfterResize and works on the item's own start and end.
                    radek = VyhledejVPameti(e.Line);
                    if (radek != -1 && pamet[radek].Prvek != null)
                    {
                        if ((pamet[radek].Prvek.Zahajeni != e.Begin) | (pamet[radek].Prvek.Dokonceni != e.End))
                        {
                            WaitingCursor(grafika, true);
                            DateTime zacatek = e.Begin;
                            DateTime konec = e.End;
                            try
                            {
                                VyrPlanItem vyrPrvek = (VyrPlanItem)pamet[radek].Prvek;
                                if (vyrPrvek.m_var != null)
                                {
                                    vyrPrvek.PrvekHarmonogram.NastavDatumy(ref zacatek, ref konec);
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.ToString(), "Error");
                            }
                            strom.SelectedNode = null;
                            strom.SelectedNode = ViditelnyUzelNaRadku(e.Line);
                            WaitingCursor(grafika, false);
                        }
                    }
                    break;
                case TYP_MODULU.STROM_ROZPOCTU:
                    radek = VyhledejVPameti(e.Line);
                    if (radek != -1)
                    {
                        if (pamet[radek].Prvek != null)
                        {
                            if (pamet[radek].Prvek.Preruseni_pocet > 0)
                            {
                                // The active interruption, picked by MouseHit, is compared with
                                // the new Begin and End. Either end differing starts the write.
                                if ((pamet[radek].Prvek.Preruseni_Od[pamet[radek].Prvek.Preruseni_Aktivni] != e.Begin) | (pamet[radek].Prvek.Preruseni_Do[pamet[radek].Prvek.Preruseni_Aktivni] != e.End))
                                {
                                    WaitingCursor(grafika, true);
                                    DateTime od = e.Begin;
                                    DateTime oldOd = pamet[radek].Prvek.Preruseni_Od[pamet[radek].Prvek.Preruseni_Aktivni];

                                    DateTime do2 = e.End;
                                    DateTime oldDo = pamet[radek].Prvek.Preruseni_Do[pamet[radek].Prvek.Preruseni_Aktivni];
                                    // The interruption's code identifies it to
                                    // NastavDatumyPreruseni, and the old dates are kept to detect
                                    // a real change afterwards.
                                    int kod = pamet[radek].Prvek.Preruseni_Kod[pamet[radek].Prvek.Preruseni_Aktivni];
                                    try
                                    {
                                        IPrvekHarmonogram ip = pamet[radek].Prvek.PrvekHarmonogram;
                                        // As with item dates, the touched kod_r_strom values are
                                        // kept for the selective reload, and the
                                        // breakdown/interruption check follows.
                                        retKodR_strom = ip.NastavDatumyPreruseni(ref od, ref do2, kod);

                                        KontrolaRozpisVsPreruseni();
                                    }
                                    catch (IndexOutOfRangeException)
                                    {
                                        // Same handling of a record removed elsewhere as in
                                        // grafika_AfterResize: message, cache cleared, node
                                        // removed and selection moved.
                                        MessageBox.Show(StringResource.LoadString("modulRozpocet", "strNekdoSmazal"), "Error");
                                        VymazObsahPameti();
                                        TreeNode item = ViditelnyUzelNaRadku(e.Line);
                                        if (item != null)
                                        {
                                            if (item.Parent != null)
                                            {
                                                strom.SelectedNode = item.Parent;
                                            }
                                            else
                                            {
                                                strom.SelectedNode = strom.Nodes[0];
                                            }
                                            item.Remove();
                                        }
                                        else
                                        {
                                            strom.SelectedNode = strom.Nodes[0];
                                        }
                                        WaitingCursor(grafika, false);
                                        return;
                                    }
                                    catch (Exception ex)
                                    {
                                        MessageBox.Show(ex.ToString(), "Error");
                                    }
                                    strom.SelectedNode = ViditelnyUzelNaRadku(e.Line);
                                    // Changed interruption dates clear the link caches and reset
                                    // the axis range from PrechodnaData.
                                    if ((od != oldOd) | (do2 != oldDo))
                                    {
                                        pametV = new BaseVazby[0];
                                        pametVZal = new BaseVazby[0];
                                        grafika.NastavRozsahKresleni(PrechodnaData.Zahajeni_Min, true, PrechodnaData.Dokonceni_Max, true);
                                    }
                                    WaitingCursor(grafika, false);
                                }
                            }
                        }
                    }
                    break;
            }
        }
        /// <summary>
        /// Metoda, která nám zajišťuje, změny barvy u výrobního uzlu založené na barvě.
        /// </summary>
        private void grafika_ZmenBatvu(object sender, DraggingCancelEventArgs e)
        {
            // The colour dialog opens before the row lookup, so a colour chosen over a row with no
            // drawn item is not applied.
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                int radek = VyhledejVPameti(e.MouseStartLine);
                if (radek != -1)
                {
                    // BarvaPozadi is set on the cached item, followed by a repaint without a row
                    // reload.
                    pamet[radek].Prvek.BarvaPozadi = colorDialog1.Color;
                    grafika.RefreshSParametrem(false);
                }
            }
        }
        /// <summary>
        /// Metoda, která nám zajišťuje změnu barvy v přerušeních
        /// </summary>
        private void grafika_ZmenBarvuPreruseni(object sender, DraggingPreruseniCancelEventArgs e)
        {
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                int radek = VyhledejVPameti(e.MouseStartLine);
                if (radek != -1)
                {
                    // The colour is stored in the item's BarvaPozadiPreruseni, a single value on
                    // the item rather than one per interruption.
                    pamet[radek].Prvek.BarvaPozadiPreruseni = colorDialog1.Color;
                    grafika.RefreshSParametrem(false);
                }
            }
        }

        private void grafika_Scrolovani(object sender, ScrolovaniCancelEventArgs e)
        {
            // The tree performs the scroll that the axis requested. Its return value tells the
            // axis whether anything moved, so both controls stay on the same rows.
            e.DosloKPosunuti = strom._Scrolluj(e.Smer);
        }
        /// <summary>
        /// Metoda, která nám zajišťuje, že v místě kde se nachází myš vytvoří prvek milník
        /// </summary>
        private void grafika_ZalozMilnik(object sender, DraggingCancelEventArgs e)
        {
            // A milestone is created on the drawn item of the clicked row, with the clicked date
            // pre-filled in the dialog. NactiZnovuData reloads the item so the new milestone
            // appears in MilnikyPH before the repaint.
            int radek = VyhledejVPameti(e.MouseStartLine);
            if (radek != -1)
            {
                //Založí milník
                MilnikVlastnosti zalozeniMilniku = new MilnikVlastnosti(e.MouseStartDate);
                if (zalozeniMilniku.ShowDialog() == DialogResult.OK)
                {
                    pamet[radek].Prvek.ZalozMilnik(zalozeniMilniku.VratMilnik());
                    pamet[radek].Prvek.NactiZnovuData();
                }
                //Zajistí znovu vykreslení na časové ose
                grafika.RefreshSParametrem(false);
            }
        }
        /// <summary>
        /// Metoda, která nám zajišťuje mazání vybraného milníku
        /// </summary>
        private void grafika_ZrusMilnik(object sender, DraggingMilnikyCancelEventArgs e)
        {
            // Deletes by code through PrvekHarmonogram, but only when the code belongs to a
            // milestone of the item on the pointed row. Otherwise nothing happens.
            int radek = VyhledejVPameti(e.Line);

            if (radek != -1)
            {
                BaseItem _prvek = pamet[radek].Prvek;
                foreach (BaseMilnik milnik in _prvek.MilnikyPH)
                {
                    if (e.Kod == milnik.Kod)
                    {
                        _prvek.PrvekHarmonogram.SmazMilnik(e.Kod);
                        _prvek.NactiZnovuData();
                        grafika.RefreshSParametrem(false);
                        return;
                    }
                }
            }
            return;
        }
        /// <summary>
        /// Metoda, která nám zajišťuje úpravu záznamu o vybraném Milníkuy
        /// </summary>
        private void grafika_ZmenMilnik(object sender, DraggingMilnikyCancelEventArgs e)
        {
            if (pamet != null)
            {
                // Searches all cached entries but looks only at Milnik items, matching by
                // milestone code. The first match opens the dialog.
                for (int radek = 0; radek < pamet.Length; radek++)
                {
                    if (pamet[radek].Prvek is Milnik)
                    {
                        foreach (BaseMilnik milnik in pamet[radek].Prvek.MilnikyPH)
                        {
                            if (e.Kod == milnik.Kod)
                            {
                                MilnikVlastnosti upravaMilniku = new MilnikVlastnosti(milnik);
                                if (upravaMilniku.ShowDialog() == DialogResult.OK)
                                {
                                    //upraví milník
                                    pamet[radek].Prvek.UpgradeMilniku(upravaMilniku.VratMilnik());
                                    pamet[radek].Prvek.NactiZnovuData();
                                }
                                // The link caches are cleared and a row-change repaint is
                                // requested even when the dialog was cancelled.
                                pametV = new BaseVazby[0];
                                pametVZal = new BaseVazby[0];
                                grafika.RefreshSParametrem(true);
                                return;
                            }
                        }
                    }
                }
            }
            return;
        }
        /// <summary>
        /// Metoda, která nám zajišťuje přesun milníku na místo, kde se nachází myš
        /// </summary>
        private void grafika_AfterDraggingMilnik(object sender, DraggingMilnikyCancelEventArgs e)
        {
            if (pravoZapisu == false)
            {
                MessageBox.Show(pravoHlaska, "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            if (DotazNaPosun)
            {
                if (MessageBox.Show(StringResource.LoadString("strDotazNaposunHGM"), "Aspe", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    WaitingCursor(grafika, false);
                    return;
                }
            }
            DateTime datum;
            int line7;
            // The target comes either from a typed date and row (PosunZadanimDatumu) or from
            // converting the drop pixel position with VypocetSouradnic.
            if (e.PosunZadanimDatumu)
            {
                datum = e.Datum;
                line7 = e.Line;
            }
            else
            {
                grafika.VypocetSouradnic(e.X, e.Y, out datum, out line7);
            }
            int radek = VyhledejVPameti(line7);

            if (radek != -1)
            {
                if (pamet[radek].Prvek != null)
                {
                    // For an item with HgmJakoObalKrivka the milestone goes to the exact drop date
                    // through PresunMilnik2, with no clamping to the item's span.
                    if (pamet[radek].Prvek.HgmJakoObalKrivka)
                    {
                        foreach (BaseMilnik milnik in pamet[radek].Prvek.MilnikyPH)
                        {
                            if (e.Kod == milnik.Kod)
                            {
                                if (datum != milnik.Datum)
                                {
                                    // After a move, the item is reloaded, the link caches are
                                    // dropped, the boundary marker is reset, and the critical
                                    // dates and axis range are recomputed.
                                    retKodR_strom = pamet[radek].Prvek.PrvekHarmonogram.PresunMilnik2(e.Kod, datum);
                                    pamet[radek].Prvek.NactiZnovuData();
                                    pametV = new BaseVazby[0];
                                    pametVZal = new BaseVazby[0];
                                    _DatovaHranice = new DateTime(1, 1, 1);

                                    strom._NastavKritickeDatumy(ZobrazujZalohaHGM);
                                    grafika.NastavRozsahKresleni(PrechodnaData.Zahajeni_Min, true, PrechodnaData.Dokonceni_Max, true);

                                    // The reloaded milestone is looked up again, and the view
                                    // jumps to it when its new date lies outside the visible
                                    // range.
                                    foreach (BaseMilnik milnik1 in pamet[radek].Prvek.MilnikyPH)
                                    {
                                        if (e.Kod == milnik1.Kod)
                                        {
                                            if (grafika.PrvniViditelny > milnik1.Datum || grafika.PosledniViditelny < milnik1.Datum)
                                            {
                                                grafika.SkocNaDatum(milnik1.Datum);
                                            }
                                        }
                                    }
                                    grafika.RefreshSParametrem(true);
                                }
                                break;
                            }
                        }
                    }
                    else if (pamet[radek].Prvek.Zahajeni <= datum && pamet[radek].Prvek.Dokonceni >= datum)
                    {
                        foreach (BaseMilnik milnik in pamet[radek].Prvek.MilnikyPH)
                        {
                            if (e.Kod == milnik.Kod)
                            {
                                if (datum != milnik.Datum)
                                {
                                    retKodR_strom = pamet[radek].Prvek.PrvekHarmonogram.PresunMilnik(e.Kod, datum);
                                    pamet[radek].Prvek.NactiZnovuData();
                                    pametV = new BaseVazby[0];
                                    pametVZal = new BaseVazby[0];
                                    _DatovaHranice = new DateTime(1, 1, 1);

                                    strom._NastavKritickeDatumy(ZobrazujZalohaHGM);
                                    grafika.NastavRozsahKresleni(PrechodnaData.Zahajeni_Min, true, PrechodnaData.Dokonceni_Max, true);

                                    foreach (BaseMilnik milnik2 in pamet[radek].Prvek.MilnikyPH)
                                    {
                                        if (e.Kod == milnik2.Kod)
                                        {
                                            if (grafika.PrvniViditelny > milnik2.Datum || grafika.PosledniViditelny < milnik2.Datum)
                                            {
                                                grafika.SkocNaDatum(milnik2.Datum);
                                            }
                                        }
                                    }
                                    grafika.RefreshSParametrem(true);
                                }
                                break;
                            }
                        }
                    }
                    else
                    {
                        // A drop before the item's start pins the milestone to Zahajeni, and a
                        // drop after its end pins it to Dokonceni. For item D..D+10, a drop on D−3
                        // puts the milestone on D.
                        if (pamet[radek].Prvek.Zahajeni > datum)
                        {
                            foreach (BaseMilnik milnik in pamet[radek].Prvek.MilnikyPH)
                            {
                                if (e.Kod == milnik.Kod)
                                {
                                    if (datum != milnik.Datum)
                                    {
                                        retKodR_strom = pamet[radek].Prvek.PrvekHarmonogram.PresunMilnik(e.Kod, pamet[radek].Prvek.Zahajeni);
                                        pamet[radek].Prvek.NactiZnovuData();
                                        pametV = new BaseVazby[0];
                                        pametVZal = new BaseVazby[0];
                                        _DatovaHranice = new DateTime(1, 1, 1);

                                        strom._NastavKritickeDatumy(ZobrazujZalohaHGM);
                                        grafika.NastavRozsahKresleni(PrechodnaData.Zahajeni_Min, true, PrechodnaData.Dokonceni_Max, true);

                                        foreach (BaseMilnik milnik2 in pamet[radek].Prvek.MilnikyPH)
                                        {
                                            if (e.Kod == milnik2.Kod)
                                            {
                                                if (grafika.PrvniViditelny > milnik2.Datum || grafika.PosledniViditelny < milnik2.Datum)
                                                {
                                                    grafika.SkocNaDatum(milnik2.Datum);
                                                }
                                            }
                                        }
                                        grafika.RefreshSParametrem(true);
                                    }
                                    // These clamped paths return without reselecting the tree
                                    // node, unlike the branches that end with break.
                                    return;
                                }
                            }
                        }
                        if (pamet[radek].Prvek.Dokonceni < datum)
                        {
                            foreach (BaseMilnik milnik in pamet[radek].Prvek.MilnikyPH)
                            {
                                if (e.Kod == milnik.Kod)
                                {
                                    if (datum != milnik.Datum)
                                    {
                                        retKodR_strom = pamet[radek].Prvek.PrvekHarmonogram.PresunMilnik(e.Kod, pamet[radek].Prvek.Dokonceni);
                                        pamet[radek].Prvek.NactiZnovuData();
                                        pametV = new BaseVazby[0];
                                        pametVZal = new BaseVazby[0];
                                        _DatovaHranice = new DateTime(1, 1, 1);

                                        strom._NastavKritickeDatumy(ZobrazujZalohaHGM);
                                        grafika.NastavRozsahKresleni(PrechodnaData.Zahajeni_Min, true, PrechodnaData.Dokonceni_Max, true);

                                        foreach (BaseMilnik milnik2 in pamet[radek].Prvek.MilnikyPH)
                                        {
                                            if (e.Kod == milnik2.Kod)
                                            {
                                                if (grafika.PrvniViditelny > milnik2.Datum || grafika.PosledniViditelny < milnik2.Datum)
                                                {
                                                    grafika.SkocNaDatum(milnik2.Datum);
                                                }
                                            }
                                        }
                                        grafika.RefreshSParametrem(true);
                                    }
                                    return;
                                }
                            }
                        }
                    }
                    // Reached after the first two branches and when no milestone matched. It
                    // selects the node on e.Line.
                    TreeNode item = ViditelnyUzelNaRadku(e.Line);
                    strom.SelectedNode = item;
                }
            }
            return;
        }
        /// <summary>
        /// Metoda, která nám zajišťuje, že v místě kde se nachází myš vytvoří prvek Přerušení
        /// </summary>
        private void grafika_ZalozPreruseni(object sender, DraggingCancelEventArgs e)
        {
            int radek = VyhledejVPameti(e.MouseStartLine);

            if (radek != -1)
            {
                BaseItem _prvek = pamet[radek].Prvek;
                // The dialog receives the clicked date and the item. On OK the interruption is
                // created from the dialog values and the item is reloaded.
                PreruseniVlastnosti noveP = new PreruseniVlastnosti(e.MouseStartDate, _prvek);
                if (noveP.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        WaitingCursor(grafika, true);
                        pamet[radek].Prvek.ZalozPreruseni(noveP.Od, noveP.Do, noveP.preruseni, noveP.popis, noveP.barva_ram, noveP.barva_text, noveP.barva_vypln);
                        pamet[radek].Prvek.NactiZnovuData();
                    }
                    finally
                    {
                        // The finally block resets the wait cursor even if creating the
                        // interruption throws.
                        WaitingCursor(grafika, false);
                    }
                }
                grafika.RefreshSParametrem(false);
            }
        }

        private void grafika_ZrusPreruseni(object sender, DraggingPreruseniCancelEventArgs e)
        {
            int radek = VyhledejVPameti(e.MouseStartLine);

            if (radek != -1)
            {
                try
                {
                    WaitingCursor(grafika, true);
                    BaseItem _prvek = pamet[radek].Prvek;
                    // Deletes the interruption with e.Kod on the row's item and reloads it. This
                    // handler shows no dialog of its own.
                    _prvek.PrvekHarmonogram.SmazPreruseni(e.Kod);
                    _prvek.NactiZnovuData();
                    grafika.RefreshSParametrem(false);
                }
                finally
                {
                    WaitingCursor(grafika, false);
                }
            }
        }
        /// <summary>
        /// Oprava přerušeni
        /// </summary>
        private void grafika_ZmenPreruseni(object sender, DraggingPreruseniCancelEventArgs e)
        {
            int radek = VyhledejVPameti(e.MouseStartLine);

            if (radek != -1)
            {
                BaseItem _prvek = pamet[radek].Prvek;
                // The dialog is built from the index MouseHit stored in Preruseni_Aktivni. The kod
                // and razitko it returns are passed back to ZmenPreruseni together with the edited
                // values.
                PreruseniVlastnosti zmPr = new PreruseniVlastnosti(_prvek.Preruseni_Aktivni, _prvek);
                if (zmPr.ShowDialog() == DialogResult.OK)
                {
                    pamet[radek].Prvek.ZmenPreruseni(zmPr.kod, zmPr.razitko, zmPr.Od, zmPr.Do, zmPr.preruseni, zmPr.popis, zmPr.barva_ram, zmPr.barva_text, zmPr.barva_vypln);
                    pamet[radek].Prvek.NactiZnovuData();
                }
                grafika.RefreshSParametrem(false);
            }
        }
        /// <summary>
        /// Založí popisek.
        /// </summary>
        /// <param name="sender">Ovladanač na které byli zpustena událost</param>
        /// <param name="e">Argument obsahují uložené souřadnice zadané z grafiky</param>
        private void grafika_ZalozPopisku(object sender, DraggingCancelEventArgs e)
        {
            // The dialog opens before the row lookup. The label goes to the drawn item on the
            // clicked row, and the axis is repainted either way.
            VlastnostiPopisek form = new VlastnostiPopisek(e.MouseStartDate);
            if (form.ShowDialog() == DialogResult.OK)
            {
                int radek = VyhledejVPameti(e.MouseStartLine);

                if (radek != -1)
                {
                    pamet[radek].Prvek.ZalozPopisku(form.VratPopisku());
                    pamet[radek].Prvek.NactiZnovuData();
                }
            }
            grafika.RefreshSParametrem(false);
        }
        /// <summary>
        /// Smaže popisek
        /// </summary>
        /// <param name="sender">Ovladanač na které byli zpustena událost</param>
        /// <param name="e">Argument obsahují uložené souřadnice zadané z grafiky</param>
        private void grafika_ZrusPopisku(object sender, DraggingPopiskyCancelEventArgs e)
        {
            if (pamet != null)
            {
                for (int radek = 0; radek < pamet.Length; radek++)
                {
                    // Finds the label by code among all cached entries. The first match is deleted
                    // and its item reloaded.
                    if (pamet[radek].Prvek.PopiskyPH != null)
                    {
                        foreach (BasePopiskyNew popisek in pamet[radek].Prvek.PopiskyPH)
                        {
                            if (popisek.Kod == e.Kod)
                            {
                                pamet[radek].Prvek.PrvekHarmonogram.SmazPopisku(e.Kod);
                                pamet[radek].Prvek.NactiZnovuData();
                                grafika.RefreshSParametrem(false);
                                return;
                            }
                        }
                    }
                }
            }
            return;
        }
        /// <summary>
        /// Oprava popisku
        /// </summary>
        /// <param name="sender">Ovladanač na které byli zpustena událost</param>
        /// <param name="e">Argument obsahují uložené souřadnice zadané z grafiky</param>
        private void grafika_ZmenPopisku(object sender, DraggingPopiskyCancelEventArgs e)
        {
            if (pamet != null)
            {
                for (int radek = 0; radek < pamet.Length; radek++)
                {
                    if (pamet[radek].Prvek.PopiskyPH != null)
                    {
                        foreach (BasePopiskyNew popisek in pamet[radek].Prvek.PopiskyPH)
                        {
                            if (e.Kod == popisek.Kod)
                            {
                                VlastnostiPopisek UpravitPopis = new VlastnostiPopisek(popisek);
                                if (UpravitPopis.ShowDialog() == DialogResult.OK)
                                {
                                    // On OK the edited label is passed to UpgradePopisku. The
                                    // repaint happens even when the dialog was cancelled.
                                    pamet[radek].Prvek.UpgradePopisku(UpravitPopis.VratPopisku());
                                }
                                grafika.RefreshSParametrem(false);
                                return;
                            }
                        }
                    }
                }
            }
            return;
        }
        /// <summary>
        /// Metoda, která nám zajišťuje, že v místě kde se nachází myš se posune popisek.
        /// </summary>
        private void grafika_AfterDraggingPopisky(object sender, DraggingPopiskyCancelEventArgs e)
        {
            if (pravoZapisu == false)
            {
                MessageBox.Show(pravoHlaska, "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            if (DotazNaPosun)
            {
                if (MessageBox.Show(StringResource.LoadString("strDotazNaposunHGM"), "Aspe", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    WaitingCursor(grafika, false);
                    return;
                }
            }
            DateTime datum = new DateTime();
            int line4;
            // The drop pixel position is converted to a date and a row on the axis.
            grafika.VypocetSouradnic(e.X, e.Y, out datum, out line4);

            int radek = VyhledejVPameti(line4);

            if (radek != -1 && pamet[radek].Prvek != null)
            {
                // A label can be dropped only inside the span of the item on the target row. Both
                // the target entry and DragDropPopisek are reloaded, which covers a label moved to
                // another row.
                if (pamet[radek].Prvek.Zahajeni <= datum && pamet[radek].Prvek.Dokonceni >= datum)
                {
                    pamet[radek].Prvek.PrvekHarmonogram.PresunPopisku(e.Kod, datum);
                    pamet[radek].Prvek.NactiZnovuData();
                    if (DragDropPopisek != null)
                    {
                        DragDropPopisek.Prvek.NactiZnovuData();
                    }
                    pametV = new BaseVazby[0];
                    pametVZal = new BaseVazby[0];
                    grafika.RefreshSParametrem(true);
                }
            }
        }
        /// <summary>
        /// Metoda, která zajišťuje, založení vazby
        /// </summary>
        private void grafika_AfterDraggingVazby(object sender, DraggingVazbyEventArgs e)
        {
            if (pravoZapisu == false)
            {
                MessageBox.Show(pravoHlaska, "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            // e.Od and e.K are cast with as, so an object that is not a BaseItem becomes null.
            BaseItem odBase = e.Od as BaseItem;
            BaseItem kBase = e.K as BaseItem;

            // When the source has HgmJakoObalKrivka, a link is refused if either end has Typ 11 or
            // 12.
            if (odBase.HgmJakoObalKrivka)
            {
                if (odBase.Typ == 12 || odBase.Typ == 11 || kBase.Typ == 12 || kBase.Typ == 11)
                {
                    MessageBox.Show(StringResource.LoadString("strNelzeVazbyObalKrivka"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
            }


            // A link from an item to itself is ignored without a message.
            if (odBase != kBase)
            {
                BaseVazby zalozVazbu = null;
                // Only STROM_ROZPOCTU creates a VazbyRozpocet. In other modules zalozVazbu stays
                // null, so no dialog opens and no repaint follows.
                switch (modul)
                {
                    case TYP_MODULU.STROM_ROZPOCTU:
                        zalozVazbu = new VazbyRozpocet(odBase, kBase);
                        zalozVazbu.Typ = (byte)e.Typ_vazby_od;
                        break;
                }


                if (zalozVazbu != null)
                {
                    VazbyVlastnosti noveV = new VazbyVlastnosti(zalozVazbu, e.Od_datum, e.K_datum);
                    if (noveV.ShowDialog() == DialogResult.OK)
                    {
                        TYP_VAZBY_CHYBY retval;
                        // When the dialog chose a milestone on either end (code greater than 0),
                        // the overload with both milestone codes is used.
                        if (noveV.KodMilnikuK > 0 || noveV.KodMilnikuOd > 0)
                        {
                            retval = noveV.Vazba.ZalozVazbu(noveV.KodMilnikuOd, noveV.KodMilnikuK);
                        }
                        else
                        {
                            retval = noveV.Vazba.ZalozVazbu();
                        }
                        // The touched kod_r_strom values are collected whatever result the
                        // creation reports.
                        retKodR_strom = noveV.Vazba.Vrat_retUpdateVazby();

                        // Only a clean result (NIC) reloads both ends and clears the link caches.
                        if (retval == TYP_VAZBY_CHYBY.NIC)
                        {
                            //načititání dat znovu, právě z toho důvodu abychom měli platný datum zahájení a dokončení a mohlo se správně vazba vykreslit.
                            odBase.NactiZnovuData();
                            kBase.NactiZnovuData();
                            pametV = new BaseVazby[0];
                            pametVZal = new BaseVazby[0];
                        }
                    }
                    grafika.RefreshSParametrem(true);
                }
            }
            return;
        }

        private void grafika_ZrusVazbu(object sender, MouseEventArgs e)
        {
            // The link under the pointer is searched in pametV only, not in pametVZal.
            int najdiVazbu = VyhledejVPametiVazeb(e.X, e.Y);
            if (najdiVazbu != -1)
            {
                BaseVazby najdVazbu = pametV[najdiVazbu];
                najdVazbu.ZrusVazbu();

                // An end whose item was not cached is null in the link, so each reload is guarded.
                if (najdVazbu.Od != null)
                    najdVazbu.Od.NactiZnovuData();
                if (najdVazbu.K != null)
                    najdVazbu.K.NactiZnovuData();

                //Odstranit vazby i v ostatních harmonogramech
                foreach (VazanyPrvek item in pamet)
                {
                    // Rows with the deleted link's kod are removed from the vazby table of each
                    // drawn or linked entry and accepted. Without this, the next rebuild of pametV
                    // would bring the link back from the items' own data.
                    if (item.Kresli || item.Vazba)
                    {
                        foreach (DataRow row in item.Prvek.dsData.Tables["vazby"].Select(String.Format("kod = {0}", najdVazbu.Kod)))
                        {
                            row.Delete();
                        }
                        item.Prvek.dsData.Tables["vazby"].AcceptChanges();
                    }
                }
                pametV = new BaseVazby[0];
                pametVZal = new BaseVazby[0];
                grafika.RefreshSParametrem(true);
            }
        }
        private void grafika_ZmenVazbu(object sender, MouseEventArgs e)
        {
            // Edits the link at the pointer. On success, both ends are reloaded through pametV
            // before the array is replaced.
            int najdiVazbu = VyhledejVPametiVazeb(e.X, e.Y);
            if (najdiVazbu != -1)
            {
                BaseVazby najdVazbu = pametV[najdiVazbu];
                VazbyVlastnosti updatedAppointment = new VazbyVlastnosti(najdVazbu);
                if (updatedAppointment.ShowDialog() == DialogResult.OK)
                {
                    if (updatedAppointment.Vazba.ZmenVazbu() == TYP_VAZBY_CHYBY.NIC)
                    {
                        retKodR_strom = updatedAppointment.Vazba.Vrat_retUpdateVazby();
                        pametV[najdiVazbu].K.NactiZnovuData();
                        pametV[najdiVazbu].Od.NactiZnovuData();
                        pametV = new BaseVazby[0];
                        pametVZal = new BaseVazby[0];
                    }
                }
                grafika.RefreshSParametrem(true);
            }
        }
        /// <summary>
        /// Metoda, která nám zajišťuje vymazání paměti, obsahující všechna data kreslení harmonogramu.
        /// </summary>
        private void VymazObsahPameti()
        {
            // Empties all three caches. The next row-change paint refetches the tree tables inside
            // NactiDataDoPameti and, with pamet empty, does a full load.
            pamet = new VazanyPrvek[0];
            pametV = new BaseVazby[0];
            pametVZal = new BaseVazby[0];
        }
        /// <summary>
        /// Metoda, która nám vyhledá vybraný kód s jeho typem podle toho v poli dokáže rozpoznat o jaký prvek se jedná.
        /// </summary>
        /// <param name="co">Pole hodnot obsahuje kod a typ prvku</param>
        /// <returns>Vrací pozici v paměti podle kódu a typu</returns>
        private int VyhledejVPameti(object[] co)
        {
            // The default form counts only entries that are drawn or take part in links.
            return VyhledejVPameti(co, true);
        }
        /// <summary>
        /// Compares elements 2 and 3 of the key with the item's UrceniProVazby; elements 0 and 1
        /// are ignored. The callers pass a link end's strom code and predecessor code there. It
        /// returns the first match, or −1, and outside STROM_ROZPOCTU it returns −1.
        /// </summary>
        private int VyhledejVPameti(object[] co, bool kontrolujPouziti)
        {
            switch (modul)
            {
                case TYP_MODULU.STROM_ROZPOCTU:
                    for (int i = 0; i < pamet.Length; i++)
                    {
                        VazanyPrvek vp = pamet[i];
                        // By operator precedence this reads (kontrolujPouziti && (Vazba ||
                        // Kresli)) || !kontrolujPouziti. With false, every entry is compared.
                        if ((kontrolujPouziti && (vp.Vazba || vp.Kresli) || !kontrolujPouziti))
                        {
                            object[] urceni = vp.Prvek.UrceniProVazby;
                            if ((int)urceni[2] == (int)co[2] && (int)urceni[3] == (int)co[3])
                                return i;
                        }
                    }
                    break;
            }
            return -1;
        }
        /// <summary>
        /// The same lookup against each item's Zaloha copy, using VazbaZal in place of Vazba.
        /// Entries without a Zaloha are skipped.
        /// </summary>
        private int VyhledejVPametiZaloha(object[] co, bool kontrolujPouziti)
        {
            switch (modul)
            {
                case TYP_MODULU.STROM_ROZPOCTU:
                    for (int i = 0; i < pamet.Length; i++)
                    {
                        VazanyPrvek vp = pamet[i];
                        if ((kontrolujPouziti && (vp.VazbaZal || vp.Kresli) || !kontrolujPouziti))
                            if (vp.Prvek.Zaloha != null)
                            {
                                object[] urceni = vp.Prvek.Zaloha.UrceniProVazby;
                                if ((int)urceni[2] == (int)co[2] && (int)urceni[3] == (int)co[3])
                                    return i;
                            }
                    }
                    break;
            }
            return -1;
        }
        /// <summary>
        /// Maps an axis row to the first drawn entry on that row. Entries that are not drawn are
        /// ignored even if their Radek still holds an older value.
        /// </summary>
        private int VyhledejVPameti(int radek)
        {
            if (pamet != null)
            {
                for (int i = 0; i < pamet.Length; i++)
                {
                    if (pamet[i].Kresli)
                    {
                        if (radek == pamet[i].Radek)
                        {
                            return i;
                        }
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// For each segment between consecutive Body points, it tests the box from the smaller to
        /// the larger x and y, widened by one pixel. For segment (10,50)-(80,50), the point (40,51)
        /// hits and (40,52) does not.
        /// </summary>
        private int VyhledejVPametiVazeb(int x, int y)
        {
            if (pametV != null)
            {
                for (int i = 0; i < pametV.Length; i++)
                {
                    BaseVazby vp = pametV[i];
                    // Links with a missing end are skipped, and a link needs at least two points
                    // to have a segment.
                    if (vp.Od != null && vp.K != null)
                    {
                        for (int j = 0; j < vp.Body.Length - 1; j++)
                        {
                            float x1;
                            float x2;
                            if (vp.Body[j].X < vp.Body[j + 1].X)
                            {
                                x1 = vp.Body[j].X;
                                x2 = vp.Body[j + 1].X;
                            }
                            else
                            {
                                x2 = vp.Body[j].X;
                                x1 = vp.Body[j + 1].X;
                            }
                            float y1;
                            float y2;
                            if (vp.Body[j].Y < vp.Body[j + 1].Y)
                            {
                                y1 = vp.Body[j].Y;
                                y2 = vp.Body[j + 1].Y;
                            }
                            else
                            {
                                y2 = vp.Body[j].Y;
                                y1 = vp.Body[j + 1].Y;
                            }
                            if (x1 - 1 <= x && x <= x2 + 1)
                            {
                                if (y1 - 1 <= y && y <= y2 + 1)
                                {
                                    return i;
                                }
                            }
                        }
                    }
                }
            }
            return -1;
        }
        /// <summary>
        /// Looks up a link by its code and returns the first index, or −1.
        /// </summary>
        private int VyhledejVPametiVazeb(int kod)
        {
            if (pametV != null)
            {
                for (int i = 0; i < pametV.Length; i++)
                {
                    if (pametV[i].Kod == kod)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }
        /// <summary>
        /// Metoda, která nám zajišťuje načtení dat, které vloží do globální proměnné
        /// </summary>
        private void nactiData(object _context, object status)
        {
            // Background callback for the first load. It fills elements first, because the link
            // rebuild reads the cached elements.
            try
            {
                NactiDataDoPameti(0);
                NactiDataDoPametiVazeb();
            }
            finally
            {
                // Hotovo is signalled in finally, so the progress operation ends even if loading
                // throws.
                if (hgmThread != null)
                    hgmThread.Hotovo();
            }
        }
        /// <summary>
        /// Naplňuje data pro kresleni.
        /// </summary>
        /// <param name="kteraPamet">0 Paměč Prvku; 1 Paměť Vazeb</param>
        private void NactiDataDoPameti(int kteraPamet)
        {
            ArrayList seznam = new ArrayList();
            DataRow[] drRunkProcentaViditelne;
            DataSet dsData;
            DataRow drRadek;

            // STROM_ROZPOCTU keeps and grows a cache keyed by item code and type.
            // OBLAST_HARMONOGRAMU rebuilds the cache from the visible rows on every call.
            switch (modul)
            {
                case TYP_MODULU.STROM_ROZPOCTU:
                    // On any load after the first, the tree tables are fetched here. On the first
                    // load BeforePaintRaster has already fetched them, so the flag is just
                    // cleared.
                    if (prvninacteni == false)
                    {
                        //Při refresh musíme : Načíst nová viditelná data znovu na straně serveru, což se provede uvolněním dat a jejich novým vytvořením, aby byla obnovená data podle ID
                        // 					  Následně pokud se řádek nachází v paměti prvků tak se aktualizují hodnoty pole kresleni a radek 
                        //					  Přenačítají se také vazby
                        //					  A vykreslit data tak, že se neprovede refresh prvků ale jen vykreslí se data z paměti.
                        this.dtVse = this.dtAll = this.dtShow = null;

                        // dtVse is fetched only with an empty cache, the same test as in
                        // BeforePaintRaster. Otherwise it stays null and no full load happens.
                        if (pamet.Length == 0)
                        {
                            this.dtVse = strom._VratDataOVsechUzlech2();
                        }
                        this.dtAll = strom._VratDataOVsechUzlech();
                        this.dtShow = strom._VratDataOViditelnychUzlech();
                    }
                    else
                    {
                        prvninacteni = false;
                    }
                    // Primary keys on (kod, typ) make Rows.Find with an object pair possible
                    // below. Both tables must have these columns.
                    DataColumn[] primary = new DataColumn[2];
                    // Make the ID column the primary key column.
                    primary[0] = dtAll.Columns["kod"];
                    primary[1] = dtAll.Columns["typ"];
                    dtAll.PrimaryKey = primary;

                    DataColumn[] dColumns2 = new DataColumn[2];
                    // Make the ID column the primary key column.
                    dColumns2[0] = dtShow.Columns["kod"];
                    dColumns2[1] = dtShow.Columns["typ"];

                    dtShow.PrimaryKey = dColumns2;

                    dsData = new DataSet();


                    // With an empty cache, NajdiDataTechCoNejsouVpameti removes only the RUNKOVANI
                    // rows and rows with kod −1, because there are no cached entries to match.
                    if (pamet.Length == 0 && dtVse != null)
                    {
                        dtVse = NajdiDataTechCoNejsouVpameti(dtVse, kteraPamet);

                        dtVse.AcceptChanges();
                    }

                    DataSet dsDataDataZal = null;

                    if (pamet.Length == 0 && dtVse != null)
                    {
                        // One server call returns the tables data, popisky, milniky, vazby,
                        // r_polozky_preruseni, cerpani and r_polozky_rozpis, which are split per
                        // row below.
                        dsData = ModulASPESpravce.VratModulRozpocet().VratDataProHarmonogram(dtVse);
                        if (ZobrazujZalohaHGM)
                        {
                            // With Zaloha display on, a second call with argument 4 fetches the
                            // Zaloha data. It is keyed by (kod_vety, typ) so each main row can
                            // find its counterpart through k_zaloha.
                            dsDataDataZal = ModulASPESpravce.VratModulRozpocet().VratDataProHarmonogram(dtVse, 4);
                            if (dsDataDataZal != null && dsDataDataZal.Tables.Contains("data"))
                            {
                                dsDataDataZal.Tables["data"].PrimaryKey = new DataColumn[] { dsDataDataZal.Tables["data"].Columns["kod_vety"], dsDataDataZal.Tables["data"].Columns["typ"] };
                            }
                        }
                        // The budget module is released straight after the calls that use it.
                        ModulASPESpravce.UvolniModulRozpocet();
                    }
                    else
                    {
                        //načítání z jejich kódu na kod_r_strom nesmí probíhat load jen po jednom
                        //ale po kompletních datech v dni a načítány první load.
                        if (retKodR_strom != null && retKodR_strom.Count > 0)
                        {
                            // Selective reload: each cached entry whose Kod_R_Strom is in
                            // retKodR_strom becomes a (k_vety, k_typ_uzlu) row of a request table.
                            // The table is sent with argument 1.
                            DataTable kodRstrom = new DataTable();
                            kodRstrom.Columns.Add("k_vety", typeof(int));
                            kodRstrom.Columns.Add("k_typ_uzlu", typeof(int));
                            VazanyPrvek[] pametSRadkama;
                            int cnt;

                            foreach (VazanyPrvek item in pamet)
                            {
                                if (retKodR_strom.Contains(item.Prvek.Kod_R_Strom))
                                {
                                    DataRow dr = kodRstrom.NewRow();
                                    dr["k_vety"] = item.Prvek.Kod;
                                    dr["k_typ_uzlu"] = item.Prvek.Typ;
                                    kodRstrom.Rows.Add(dr);
                                }
                            }

                            // The list is cleared and reused to hold the kod_r_strom values that
                            // actually came back.
                            retKodR_strom.Clear();

                            dsData = ModulASPESpravce.VratModulRozpocet().VratDataProHarmonogram(kodRstrom, 1);
                            if (ZobrazujZalohaHGM)
                            {
                                dsDataDataZal = ModulASPESpravce.VratModulRozpocet().VratDataProHarmonogram(kodRstrom, 4);
                                if (dsDataDataZal != null && dsDataDataZal.Tables.Contains("data"))
                                {
                                    dsDataDataZal.Tables["data"].PrimaryKey = new DataColumn[] { dsDataDataZal.Tables["data"].Columns["kod_vety"], dsDataDataZal.Tables["data"].Columns["typ"] };
                                }
                            }
                            ModulASPESpravce.UvolniModulRozpocet();

                            // jejich datumy nutné vymazat dle vráceného výsledku(retKodR_strom).
                            foreach (DataRow row in dsData.Tables["data"].Rows)
                            {
                                // retKodR_strom now lists the kod_r_strom of every returned row,
                                // which marks the cached entries to be replaced.
                                retKodR_strom.Add(row["kod_r_strom"]);
                            }

                            // The cache shrinks to the entries not being replaced. The size relies
                            // on each returned kod_r_strom matching one cached entry. With 10
                            // entries and 3 returned rows, 7 entries are kept and the 3 new items
                            // are appended later.
                            pametSRadkama = new VazanyPrvek[pamet.Length - retKodR_strom.Count];

                            cnt = 0;
                            foreach (VazanyPrvek item in pamet)
                            {
                                if (!retKodR_strom.Contains(item.Prvek.Kod_R_Strom))
                                {
                                    pametSRadkama[cnt] = item;
                                    cnt++;
                                }
                            }

                            pamet = pametSRadkama;

                            retKodR_strom.Clear();
                        }
                    }


                    // With no fresh data (no new rows and no selective reload), the else branch
                    // only renumbers the rows and resets the draw flags of cached entries.
                    if (dsData != null && dsData.Tables.Contains("data"))
                    {
                        DataSet dsRadek = dsData.Clone();
                        DataSet dsRadekZal = null;
                        if (dsDataDataZal != null)
                        {
                            dsRadekZal = dsDataDataZal.Clone();
                        }
                        DataTable _dtKontrolaUzaverky = null;

                        // Closing-check data come from PrechodnaData.PrvekStavby when it is set,
                        // otherwise from the first returned row matching typ = 11. An empty clone
                        // of the table is added to the per-row dataset so matching rows can be
                        // imported.
                        if (ZobrazujKontrolaUzaverky)
                        {
                            if (PrechodnaData.PrvekStavby == null)
                            {
                                DataRow[] row = dsData.Tables[0].Select("typ = 11");
                                if (row.Length != 0)
                                {
                                    IVarianta varianta = ModulASPESpravce.VratVariantu((Int32)row[0]["kod_vety"]);
                                    Object cerpani = varianta.VratVlastnost("termin_cerpani");

                                    _dtKontrolaUzaverky = varianta.KontrolaUzaverky(varianta.KodRStrom, (DateTime)cerpani).Tables[0];
                                }
                            }
                            else
                            {
                                IVarianta varianta = ModulASPESpravce.VratVariantu(PrechodnaData.PrvekStavby.Kod);
                                Object cerpani = varianta.VratVlastnost("termin_cerpani");

                                _dtKontrolaUzaverky = varianta.KontrolaUzaverky(varianta.KodRStrom, (DateTime)cerpani).Tables[0];
                            }

                            _dtKontrolaUzaverky.TableName = "KontrolaUzaverky";
                            dsRadek.Tables.Add(_dtKontrolaUzaverky.Clone());
                        }
                        DataRow[] drPopisky;
                        DataRow[] drVazby;
                        DataRow[] drCerpani;
                        DataRow[] drPreruseni;
                        String filtr;

                        // For each returned row: build a one-row dataset with its related rows,
                        // create the item, and record its tree row and flags.
                        foreach (DataRow rdr in dsData.Tables["data"].Rows)
                        {
                            Int32 radek = 0;
                            Boolean kresliceRadek = false;
                            Boolean vazbyRadek = false;
                            Boolean preruseniRadek = false;
                            Boolean vazbyRadekZal = false;
                            Boolean preruseniRadekZal = false;

                            //Kód rádku.
                            drRadek = dtAll.Rows.Find(new Object[] { rdr["kod_vety"], rdr["typ"] });
                            if (drRadek != null)
                            {
                                if (drRadek["radek"] is Int32)
                                {
                                    radek = (Int32)drRadek["radek"];
                                    drRunkProcentaViditelne = dtShow.Select("kod = " + (Int32)rdr["kod_vety"] + " AND typ = " + (Int32)rdr["typ"]);
                                    if (drRunkProcentaViditelne.Length != 0)
                                    {
                                        kresliceRadek = true;
                                    }
                                }
                                else
                                {
                                    radek = -1;
                                }
                            }
                            else
                            {
                                radek = -1;
                            }

                            // dsRadek is reused for every row. Clear empties all its tables before
                            // this row is imported, so an item that kept a reference to it would
                            // see its data replaced by the next row.
                            dsRadek.Clear();
                            dsRadek.AcceptChanges();
                            dsRadek.Tables["data"].ImportRow(rdr);
                            DataRow rdrRadekZal = null;
                            if (dsRadekZal != null)
                            {
                                dsRadekZal.Clear();
                                dsRadekZal.AcceptChanges();
                                // The Zaloha counterpart is found through the row's k_zaloha with
                                // the same typ. When there is none, the Zaloha dataset stays empty
                                // and VytvorBaseItem leaves Zaloha null.
                                rdrRadekZal = dsDataDataZal.Tables["data"].Rows.Find(new Object[] { rdr["k_zaloha"], rdr["typ"] });
                                if (rdrRadekZal != null)
                                {
                                    dsRadekZal.Tables["data"].ImportRow(rdrRadekZal);
                                }
                            }

                            //**********************
                            drPopisky = dsData.Tables["popisky"].Select(" k_strom=" + (Int32)rdr["kod_r_strom"] + " AND k_strom_predch =" + (Int32)rdr["kod_predch_r_strom"]);
                            foreach (DataRow rdrsub in drPopisky)
                            {
                                dsRadek.Tables["popisky"].ImportRow(rdrsub);
                            }
                            if (rdrRadekZal != null)
                            {
                                drPopisky = dsDataDataZal.Tables["popisky"].Select(" k_strom=" + (Int32)rdrRadekZal["kod_r_strom"] + " AND k_strom_predch =" + (Int32)rdrRadekZal["kod_predch_r_strom"]);
                                foreach (DataRow rdrsub in drPopisky)
                                {
                                    dsRadekZal.Tables["popisky"].ImportRow(rdrsub);
                                }
                            }
                            //**********************
                            drPopisky = dsData.Tables["milniky"].Select(" rs_k_predch = " + (Int32)rdr["kod_r_strom"]);
                            foreach (DataRow rdrsub in drPopisky)
                            {
                                dsRadek.Tables["milniky"].ImportRow(rdrsub);
                            }
                            if (rdrRadekZal != null)
                            {
                                drPopisky = dsDataDataZal.Tables["milniky"].Select(" rs_k_predch = " + (Int32)rdrRadekZal["kod_r_strom"]);
                                foreach (DataRow rdrsub in drPopisky)
                                {
                                    dsRadekZal.Tables["milniky"].ImportRow(rdrsub);
                                }
                            }
                            //********************** vazby na milniky jsou vedeny jako v_vazby



                            //Vlozi se pole se zobrazenimi viditelnymi
                            filtr = " k_strom_od =" + (Int32)rdr["kod_r_strom"] + " OR k_strom_do =" + (Int32)rdr["kod_r_strom"];
                            // Copies the links where this row is either end. vazbyRadek is set
                            // when there is at least one and the row exists in dtAll, so an entry
                            // off screen can still take part in links.
                            drVazby = dsData.Tables["vazby"].Select(filtr);
                            if (drVazby.Length != 0)
                            {
                                if (dtAll.Rows.Find(new Object[] { rdr["kod_vety"], rdr["typ"] }) != null)
                                {
                                    vazbyRadek = true;
                                }
                            }
                            foreach (DataRow rdrsub in drVazby)
                            {
                                dsRadek.Tables["vazby"].ImportRow(rdrsub);
                            }
                            if (rdrRadekZal != null)
                            {
                                String filtr1 = " k_strom_od =" + (Int32)rdrRadekZal["kod_r_strom"] + " OR k_strom_do =" + (Int32)rdrRadekZal["kod_r_strom"];
                                drVazby = dsDataDataZal.Tables["vazby"].Select(filtr1);
                                if (drVazby.Length != 0)
                                {
                                    vazbyRadekZal = true;
                                }
                                foreach (DataRow rdrsub in drVazby)
                                {
                                    dsRadekZal.Tables["vazby"].ImportRow(rdrsub);
                                }
                            }

                            // Interruptions are loaded only for budget-item rows, keyed by
                            // k_polozka = kod_vety. preruseniRadek records whether any were found.
                            if ((Int32)rdr["typ"] == (int)TYP_UZLU.POL_ROZPOCTU)
                            {
                                drPreruseni = dsData.Tables["r_polozky_preruseni"].Select(" k_polozka =" + (Int32)rdr["kod_vety"]);
                                if (drPreruseni.Length != 0)
                                {
                                    preruseniRadek = true;
                                }
                                foreach (DataRow rdrs in drPreruseni)
                                {
                                    dsRadek.Tables["r_polozky_preruseni"].ImportRow(rdrs);
                                }
                            }

                            if (rdrRadekZal != null && (Int32)rdrRadekZal["typ"] == (int)TYP_UZLU.POL_ROZPOCTU)
                            {
                                drPreruseni = dsDataDataZal.Tables["r_polozky_preruseni"].Select(" k_polozka =" + (Int32)rdrRadekZal["kod_vety"]);
                                if (drPreruseni.Length != 0)
                                {
                                    preruseniRadekZal = true;
                                }
                                foreach (DataRow rdrs in drPreruseni)
                                {
                                    dsRadekZal.Tables["r_polozky_preruseni"].ImportRow(rdrs);
                                }
                            }

                            //********************** MILNIKY
                            if ((Int32)rdr["typ"] == (int)TYP_UZLU.MILNIK)
                            {
                                // For a milestone row, its own milestone record (kod = kod_vety)
                                // is added, and only the first match is taken.
                                DataRow[] drMilniky = dsData.Tables["milniky"].Select("kod=" + rdr["kod_vety"]);
                                if (drMilniky.Length != 0)
                                {
                                    dsRadek.Tables["milniky"].ImportRow(drMilniky[0]);
                                }

                            }

                            if (rdrRadekZal != null && (Int32)rdrRadekZal["typ"] == (int)TYP_UZLU.MILNIK)
                            {
                                DataRow[] drMilniky = dsDataDataZal.Tables["milniky"].Select("kod=" + rdrRadekZal["kod_vety"]);
                                if (drMilniky.Length != 0)
                                {
                                    dsRadekZal.Tables["milniky"].ImportRow(drMilniky[0]);
                                }

                            }
                            //**********************
                            drCerpani = dsData.Tables["cerpani"].Select("kod = " + rdr["kod_r_strom"]);
                            foreach (DataRow rdrsub in drCerpani)
                            {
                                dsRadek.Tables["cerpani"].ImportRow(rdrsub);
                            }

                            //**********************přidání runkovani na kontrolu uzávěrky
                            if ((Int32)rdr["typ"] == (int)TYP_UZLU.POL_ROZPOCTU && _dtKontrolaUzaverky != null)
                            {
                                drCerpani = _dtKontrolaUzaverky.Select(" k_r_strom =" + (Int32)rdr["kod_r_strom"]);
                                foreach (DataRow rdrsub in drCerpani)
                                {
                                    dsRadek.Tables["KontrolaUzaverky"].ImportRow(rdrsub);
                                }
                            }

                            // Breakdown rows are matched by k_polozka = kod_vety.
                            drCerpani = dsData.Tables["r_polozky_rozpis"].Select(string.Format(" k_polozka =" + (Int32)rdr["kod_vety"]));
                            foreach (DataRow rdrsub in drCerpani)
                            {
                                dsRadek.Tables["r_polozky_rozpis"].ImportRow(rdrsub);
                            }

                            if (rdrRadekZal != null && (Int32)rdrRadekZal["typ"] == (int)TYP_UZLU.POL_ROZPOCTU)
                            {
                                drCerpani = dsDataDataZal.Tables["r_polozky_rozpis"].Select(string.Format(" k_polozka =" + (Int32)rdrRadekZal["kod_vety"]));
                                foreach (DataRow rdrsub in drCerpani)
                                {
                                    dsRadekZal.Tables["r_polozky_rozpis"].ImportRow(rdrsub);
                                }
                            }

                            dsRadek.AcceptChanges();
                            if (dsRadekZal != null)
                            {
                                dsRadekZal.AcceptChanges();
                            }



                            // Rows whose typ VytvorBaseItem does not handle give null and are
                            // skipped, so a returned row does not always become a cache entry.
                            BaseItem newBase = VytvorBaseItem(dsRadek, dsRadekZal);
                            if (newBase != null)
                            {
                                VazanyPrvek newVP = new VazanyPrvek();
                                newVP.Prvek = newBase;
                                newVP.Radek = radek;
                                newVP.Kresli = kresliceRadek;
                                newVP.Vazba = vazbyRadek;
                                newVP.Preruseni = preruseniRadek;
                                newVP.VazbaZal = vazbyRadekZal;
                                newVP.PreruseniZal = preruseniRadekZal;

                                seznam.Add(newVP);
                            }
                        }
                        // New entries are appended after the existing ones, so existing indices in
                        // pamet keep their meaning.
                        if (seznam.Count > 0)
                        {
                            int velikost = pamet.Length + seznam.Count;
                            VazanyPrvek[] docasna = new VazanyPrvek[velikost];
                            pamet.CopyTo(docasna, 0);

                            int pozice = pamet.Length;
                            foreach (VazanyPrvek item in seznam)
                            {
                                docasna[pozice] = item;
                                pozice++;
                            }
                            pamet = new VazanyPrvek[velikost];
                            docasna.CopyTo(pamet, 0);


                            // Each item and its Zaloha receive the current pamet array. An array
                            // assigned to pamet later is not seen by the items until this loop
                            // runs again.
                            foreach (VazanyPrvek item in pamet)
                            {
                                if (item != null)
                                    if (item.Prvek != null)
                                    {
                                        item.Prvek.pamet = this.pamet;
                                        if(item.Prvek.Zaloha != null)
                                        {
                                            item.Prvek.Zaloha.pamet = this.pamet;
                                        }
                                    }
                            }
                        }
                    }
                    else
                    {
                        // No fresh data: each cached entry is placed again from dtAll and dtShow.
                        // An entry still in dtAll but missing from dtShow keeps its data but is
                        // not drawn. An entry missing from dtAll gets row −1 and is neither drawn
                        // nor linked.
                        for (int i = 0; i < pamet.Length; i++)
                        {
                            drRadek = dtAll.Rows.Find(new object[] { pamet[i].Prvek.Kod, pamet[i].Prvek.Typ });
                            if (drRadek != null)
                            {
                                pamet[i].Radek = drRadek["radek"] is Int32 ? (Int32)drRadek["radek"] : -1;
                                drRadek = dtShow.Rows.Find(new Object[] { pamet[i].Prvek.Kod, pamet[i].Prvek.Typ });
                                if (drRadek != null)
                                {
                                    pamet[i].Kresli = true;
                                }
                                else
                                {
                                    pamet[i].Kresli = false;
                                }
                                // The link flag comes from the number of rows in the item's own
                                // Vazby table.
                                pamet[i].Vazba = pamet[i].Prvek.Vazby.Rows.Count > 0;
                            }
                            else
                            {
                                pamet[i].Vazba = false;
                                pamet[i].Radek = -1;
                                pamet[i].Kresli = false;
                            }
                        }
                    }
                    break;
                // Here dtVse is set to the visible rows and the cache is rebuilt from them.
                // VARIANTA and REGULACNI rows get a VyrPlanItem over the variant, and a variant
                // that cannot be fetched is skipped. Other rows get an item spanning the whole
                // drawing range.
                case TYP_MODULU.OBLAST_HARMONOGRAMU:
                    ArrayList seznamN = new ArrayList();
                    // Paired with UvolniModulAspe at the end of this branch.
                    ModulASPESpravce.VratModulAspe();
                    dtVse = strom._VratDataOViditelnychUzlech();
                    dtAll = strom._VratDataOVsechUzlech();

                    if (dtVse != null)
                    {
                        dtVse = NajdiDataTechCoNejsouVpameti(dtVse, kteraPamet);

                        foreach (DataRow row in dtVse.Rows)
                        {
                            Boolean addPrvek = true;
                            TYP_UZLU uzelTyp = (TYP_UZLU)row["typ"];
                            if (uzelTyp == TYP_UZLU.VARIANTA || uzelTyp == TYP_UZLU.REGULACNI)
                            {
                                IVarianta varianta = ModulASPESpravce.VratVariantu((Int32)row["kod"]);
                                if (varianta != null)
                                {
                                    seznamN.Add(new VazanyPrvek());
                                    ((VazanyPrvek)seznamN[seznamN.Count - 1]).Prvek = new VyrPlanItem(varianta);
                                }
                                else
                                {
                                    addPrvek = false;
                                }
                            }
                            else
                            {
                                seznamN.Add(new VazanyPrvek());
                                ((VazanyPrvek)seznamN[seznamN.Count - 1]).Prvek = new VyrPlanItem(grafika.ZacatekKresleni, grafika.ZacatekKresleni + grafika.Trvani, (AspeSdilene.Enums.TYP_UZLU)uzelTyp);
                            }

                            if (addPrvek == true)
                            {
                                ((VazanyPrvek)seznamN[seznamN.Count - 1]).Kresli = true;
                                ((VazanyPrvek)seznamN[seznamN.Count - 1]).Radek = (Int32)row["radek"];
                            }
                        }

                        pamet = new VazanyPrvek[seznamN.Count];
                        for (int i = 0; i < pamet.Length; i++)
                        {
                            pamet[i] = (VazanyPrvek)seznamN[i];
                        }
                    }
                    ModulASPESpravce.UvolniModulAspe();
                    break;
            }
        }
        /// <summary>
        /// Načte data vazeb do paměti. Vazba, jejíž prvek není v paměti, má tento prvek prázdný.
        /// </summary>
        private void NactiDataDoPametiVazeb()
        {
            // Rebuilds pametV, and pametVZal when Zaloha display is on, from the vazby tables of
            // entries that are drawn or linked. A link shows up at both of its ends, so each code
            // is added once.
            ArrayList seznamV = new ArrayList();
            ArrayList seznamVZal = new ArrayList();

            switch (modul)
            {
                case TYP_MODULU.STROM_ROZPOCTU:
                    foreach (VazanyPrvek item in pamet)
                    {
                        if (item.Kresli || item.Vazba)
                        {
                            for (int i = 0; i < item.Prvek.dsData.Tables["vazby"].Rows.Count; i++)
                            {
                                DataRow row = item.Prvek.dsData.Tables["vazby"].Rows[i];

                                Int32 kod = (Int32)row["k_strom_od"];
                                Int32 kod_predch = (Int32)row["k_strom_predch_od"];


                                //Vrací pole na místě kde má být uložen prvek typ a pozice. většinou se jedná o od.
                                Int32 najdiPocatek = VyhledejVPameti(new object[] { null, null, kod, kod_predch });
                                Int32 najdiKonec = VyhledejVPameti(new object[] { null, null, (Int32)row["k_strom_do"], (Int32)row["k_strom_predch_do"] });

                                // A main link is kept when at least one end is cached. The missing
                                // end gets a null item and row 0.
                                if (najdiKonec >= 0 || najdiPocatek >= 0)
                                {
                                    Boolean exist = false;
                                    // The duplicate check scans the list, so the rebuild grows
                                    // with the square of the number of links.
                                    foreach (BaseVazby obj in seznamV)
                                    {
                                        if (obj.Kod == (int)row["kod"])
                                        {
                                            exist = true;
                                            break;
                                        }
                                    }

                                    if (!exist)
                                    {
                                        //Natavení vazby jestli uzel (Od,K) nalezen tak založ vazbu s danými parametry.
                                        VazbyRozpocet newVazby = new VazbyRozpocet();
                                        newVazby.Od_kod = (int)row["k_strom_od"];
                                        newVazby.Od = najdiPocatek >= 0 ? pamet[najdiPocatek].Prvek : null;
                                        newVazby.Od_radek = najdiPocatek >= 0 ? pamet[najdiPocatek].Radek : 0;
                                        newVazby.K_kod = (int)row["k_strom_do"];
                                        newVazby.K = najdiKonec >= 0 ? pamet[najdiKonec].Prvek : null;
                                        newVazby.K_radek = najdiKonec >= 0 ? pamet[najdiKonec].Radek : 0;
                                        newVazby.Kod = (int)row["kod"];
                                        newVazby.Odstup = (int)row["odstup"];
                                        newVazby.Typ = (Byte)row["typ_vazby"];

                                        seznamV.Add(newVazby);
                                    }
                                }
                            }
                        }


                        // Zaloha links need both ends cached, unlike main links.
                        if (ZobrazujZalohaHGM)
                        {
                            if (item.Prvek.Zaloha != null)
                            {
                                if (item.Kresli || item.VazbaZal)
                                {
                                    for (int i = 0; i < item.Prvek.Zaloha.dsData.Tables["vazby"].Rows.Count; i++)
                                    {
                                        DataRow row = item.Prvek.Zaloha.dsData.Tables["vazby"].Rows[i];

                                        Int32 kod = (Int32)row["k_strom_od"];
                                        Int32 kod_predch = (Int32)row["k_strom_predch_od"];


                                        //Vrací pole na místě kde má být uložen prvek typ a pozice. většinou se jedná o od.
                                        Int32 najdiPocatek = VyhledejVPametiZaloha(new object[] { null, null, kod, kod_predch }, true);
                                        Int32 najdiKonec = VyhledejVPametiZaloha(new object[] { null, null, (Int32)row["k_strom_do"], (Int32)row["k_strom_predch_do"] }, true);

                                        if (najdiKonec >= 0 && najdiPocatek >= 0)
                                        {
                                            Boolean exist = false;
                                            foreach (BaseVazby obj in seznamVZal)
                                            {
                                                if (obj.Kod == (int)row["kod"])
                                                {
                                                    exist = true;
                                                    break;
                                                }
                                            }

                                            if (!exist)
                                            {
                                                //Natavení vazby jestli uzel (Od,K) nalezen tak založ vazbu s danými parametry.
                                                VazbyRozpocet newVazby = new VazbyRozpocet();
                                                newVazby.Od_kod = (int)row["k_strom_od"];
                                                // The ends point to the Zaloha items, and isZaloha
                                                // marks the link as a Zaloha link.
                                                newVazby.Od = najdiPocatek >= 0 ? pamet[najdiPocatek].Prvek.Zaloha : null;
                                                newVazby.Od_radek = najdiPocatek >= 0 ? pamet[najdiPocatek].Radek : 0;
                                                newVazby.K_kod = (int)row["k_strom_do"];
                                                newVazby.K = najdiKonec >= 0 ? pamet[najdiKonec].Prvek.Zaloha : null;
                                                newVazby.K_radek = najdiKonec >= 0 ? pamet[najdiKonec].Radek : 0;
                                                newVazby.Kod = (int)row["kod"];
                                                newVazby.Odstup = (int)row["odstup"];
                                                newVazby.Typ = (Byte)row["typ_vazby"];
                                                newVazby.isZaloha = true;
                                                seznamVZal.Add(newVazby);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }



                    //Okopírování dat do paměti
                    pametV = new BaseVazby[seznamV.Count];
                    pametVZal = new BaseVazby[seznamVZal.Count];
                    seznamV.CopyTo(pametV);
                    seznamVZal.CopyTo(pametVZal);
                    break;
            }
        }
        /// <summary>
        ///  Metoda, která počítá Nachází se data již v paměti, pokud neníme nastavíme ho na -1 jako že neexistuje.
        /// </summary>
        /// <param name="dt">Obsahuje všechna data, které byli načteny v metodě před načítáním</param>
        /// <param name="kteraPamet">Jestli se mají řešit prvky nebo vazby</param>
        /// <returns>Vrací datatabulku, která neobsahuje prvky s kódem, který se nachází v paměti</returns>
        private DataTable NajdiDataTechCoNejsouVpameti(DataTable dt, int kteraPamet)
        {
            //Pokud se hledají data na straně prvků.
            if (kteraPamet == 0)
            {
                // For element loads, all draw flags are cleared first, so only entries found in dt
                // are drawn afterwards.
                InitHodnotyVPameti();
            }
            DataRow[] pole_poctuPrvku;
            switch (modul)
            {
                case TYP_MODULU.STROM_ROZPOCTU:
                    //Vymazat všechny prvky co nechceme
                    //14 Runkování
                    pole_poctuPrvku = dt.Select(" k_typ_uzlu =" + (int)TYP_UZLU.RUNKOVANI + " OR kod = -1");
                    foreach (DataRow row in pole_poctuPrvku)
                    {
                        row.Delete();
                    }
                    dt.AcceptChanges();

                    // Each cached entry's rows in dt (by k_vety and k_typ_uzlu) mark it drawn, or
                    // linked when kteraPamet is not 0, give it that row's radek, and are deleted.
                    // With 5 rows of which 2 are cached, 3 rows remain to load.
                    for (int i = 0; i < pamet.Length; i++)
                    {
                        BaseItem vp = pamet[i].Prvek;
                        //Kolik se nám nachází prvků kod;typ
                        pole_poctuPrvku = dt.Select(" k_vety =" + vp.Kod + " AND k_typ_uzlu =" + vp.Typ);

                        for (int j = 0; j < pole_poctuPrvku.Length; j++)
                        {
                            //Pokud se jedná o kreslení, chcemme zobrazit.
                            if (kteraPamet == 0)
                            {
                                pamet[i].Kresli = true;
                            }
                            //jinak vypneme, protože se jedná o kreslení vazeb.
                            else
                            {
                                pamet[i].Vazba = true;
                            }
                            //U všech vložím existující radek.
                            pamet[i].Radek = pole_poctuPrvku[j]["radek"] is Int32 ? (Int32)pole_poctuPrvku[j]["radek"] : -1;
                            //Vymazání záznamu z datatabulky dt
                            pole_poctuPrvku[j].Delete();
                        }
                    }
                    break;
            }
            return dt;
        }
        /// <summary>
        /// Metoda, která nám zajišťuje, že se na 0 přepíše proměná kresli kvůli tomu, jestli se jedná o kresleni prvků nebo vazeb
        /// </summary>
        private void InitHodnotyVPameti()
        {
            // Resets only Kresli; Vazba and Radek keep their values until the caller sets them.
            for (int i = 0; i < pamet.Length; i++)
            {
                pamet[i].Kresli = false;
            }
        }
        /// <summary>
        /// Metoda, která nám zajišíťuje, která se stará o vytvoření objektu dle typu z datasetu, který obsahuje všechna pole datatabulky data, a tabulku vykreslení
        /// </summary>
        /// <param name="data">Dataset obsahující dta databulky</param>
        /// <returns>Vrací elementární prvek harmonogramu s vyplněnými daty</returns>
        private BaseItem VytvorBaseItem(DataSet data, DataSet dataZal)
        {
            // Builds the main item and, when Zaloha data are given, a second item marked isZaloha
            // that is stored in bi.Zaloha.
            BaseItem bi = VytvorBaseItem(data);
            if (dataZal != null)
            {
                bi.Zaloha = VytvorBaseItem(dataZal);
                if (bi.Zaloha != null)
                {
                    bi.Zaloha.isZaloha = true;
                }
            }
            return bi;
        }

        private BaseItem VytvorBaseItem(DataSet data)
        {
            if (data != null)
            {
                if (data.Tables.Contains("data") && data.Tables["data"].Rows.Count > 0)
                {
                    // The typ of the first data row selects the class. Only VARIANTA, OBJEKT,
                    // POL_ROZPOCTU and MILNIK produce an item; any other type gives null.
                    switch ((Int32)data.Tables["data"].Rows[0]["typ"])
                    {
                        case (int)TYP_UZLU.VARIANTA:
                            Varianta newVarianta = new Varianta(data);
                            // A variant is also stored in PrechodnaData.PrvekStavby together with
                            // its currency (mena). The closing check and KontrolaRozpisVsPreruseni
                            // read it from there.
                            PrechodnaData.PrvekStavby = newVarianta;
                            PrechodnaData.mena = data.Tables["data"].Rows[0]["mena"].ToString().Trim();
                            return newVarianta;
                        case (int)TYP_UZLU.OBJEKT:
                            Objekt newObjekt = new Objekt(data);
                            return newObjekt;
                        case (int)TYP_UZLU.POL_ROZPOCTU:
                            PolozkaRozpoctu newPolozka = new PolozkaRozpoctu(data);
                            return newPolozka;
                        case (int)TYP_UZLU.MILNIK:
                            Milnik newMilnik = new Milnik(data);
                            return newMilnik;
                        default:
                            return null;
                    }
                }
            }
            return null;
        }

        private void NastavPrvekNaZvyrazneny(int radek)
        {
            if (pamet != null)
            {
                for (int i = 0; i < pamet.Length; i++)
                {
                    VazanyPrvek vp = pamet[i];
                    // Every entry whose Radek equals the argument is highlighted, and every other
                    // entry is un-highlighted.
                    vp.Prvek.Zvyrazneni = vp.Radek == radek;

                    if (vp.Prvek.Zvyrazneni)
                    {
                        // For a milestone item the first milestone's date is used. Any other item
                        // counts as visible if its span overlaps the visible range.
                        if (vp.Prvek is Milnik && vp.Prvek.MilnikyPH.Length != 0)
                        {
                            if (grafika.PrvniViditelny > vp.Prvek.MilnikyPH[0].Datum || grafika.PosledniViditelny < vp.Prvek.MilnikyPH[0].Datum)
                            {
                                Int32 res = 0;
                                // Lead-in days per unit: Den 3, Tyden 7, Mesic 15, Ctvrtleti 30,
                                // Rok 90. In Mesic view, a hidden item starting on day D is shown
                                // from D−15.
                                switch (CasJenotka)
                                {
                                    case CasovaJednotka.Den:
                                        res = 3;
                                        break;
                                    case CasovaJednotka.Tyden:
                                        res = 7;
                                        break;
                                    case CasovaJednotka.Mesic:
                                        res = 15;
                                        break;
                                    case CasovaJednotka.Ctvrtleti:
                                        res = 30;
                                        break;
                                    case CasovaJednotka.Rok:
                                        res = 90;
                                        break;
                                }
                                grafika.SkocNaDatum(vp.Prvek.MilnikyPH[0].Datum.AddDays(-res));
                            }
                        }
                        else
                        {

                            if (grafika.PrvniViditelny > vp.Prvek.Dokonceni || grafika.PosledniViditelny < vp.Prvek.Zahajeni)
                            {
                                Int32 res = 0;
                                switch (CasJenotka)
                                {
                                    case CasovaJednotka.Den:
                                        res = 3;
                                        break;
                                    case CasovaJednotka.Tyden:
                                        res = 7;
                                        break;
                                    case CasovaJednotka.Mesic:
                                        res = 15;
                                        break;
                                    case CasovaJednotka.Ctvrtleti:
                                        res = 30;
                                        break;
                                    case CasovaJednotka.Rok:
                                        res = 90;
                                        break;
                                }
                                grafika.SkocNaDatum(vp.Prvek.Zahajeni.AddDays(-res));
                            }
                        }
                    }
                }
            }
        }

        private void KontrolaRozpisVsPreruseni()
        {

            // Needs PrechodnaData.PrvekStavby, which loading a variant sets. The server returns
            // dated conflicts between breakdowns and interruptions.
            DataSet ds = PrechodnaData.PrvekStavby.PrvekHarmonogram.KontrolaRozpisVsPreruseni();

            if (ds != null && ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    String text = "";
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        // Rows whose datum is not a DateTime are skipped. If none are left, no
                        // message is shown.
                        if (row["datum"] is DateTime)
                        {
                            text += row["znackanazev"].ToString() + " " + ((DateTime)row["datum"]).ToString("d") + "\n";
                        }
                    }
                    if (text.Length > 0)
                    {
                        text = String.Format(StringResource.LoadString("strRozpisVsPreruseni"), text);
                        MessageBox.Show(text, "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }
        private TreeNode ViditelnyUzelNaRadku(int radek)
        {
            int ulevo = 0;
            // Converts an axis row to a tree node by probing the tree at x 0 and y = row ×
            // ItemHeight. Row 3 with 20-pixel items probes y 60, and the result is null when no
            // node is there.
            int dolu = radek * strom.ItemHeight;

            return this.strom.GetNodeAt(ulevo, dolu);
        }
        private TreeNode[] VsechnyViditelneUzle()
        {
            int ulevo = 0;
            int dolu = 0;
            TreeNode nalezenyUzel;
            TreeNode[] neviditelne;

            ArrayList docasne = new ArrayList(strom.VisibleCount);
            // Probes every ItemHeight pixels from 0 up to and including the height, and collects
            // the nodes hit in display order. Height 100 with 20-pixel items gives 6 probes.
            while (dolu <= strom.Height)
            {
                nalezenyUzel = strom.GetNodeAt(ulevo, dolu);
                if (nalezenyUzel != null)
                {
                    docasne.Add(nalezenyUzel);
                }
                dolu += strom.ItemHeight;
            }
            neviditelne = new TreeNode[docasne.Count];
            docasne.CopyTo(neviditelne);
            docasne.Clear();
            return neviditelne;
        }
        /// <summary>
        /// Vrací projekt prvek harmonogram založený na jeho uzlu stromu
        /// </summary>
        /// <param name="uzel">Uzel stromu, ze kterého se má vrátit projekt prvek harmonogram</param>
        /// <returns>Vrací uzel dle nalezení v databázi</returns>
        private BaseItem VratPrvekHarmonogram(TreeNode uzel)
        {
            if (uzel != null)
            {
                Int32 kod;
                TYP_UZLU typUzlu;

                strom._VratKodATyp(uzel, out kod, out typUzlu);
                // Creates a fresh item by code. Only variant, object and budget-item nodes with a
                // positive code and a defined type produce one; any other node gives null.
                if (typUzlu != TYP_UZLU.NEDEFINOVANO && kod > 0)
                {
                    switch (typUzlu)
                    {
                        case TYP_UZLU.VARIANTA:
                            return new Varianta(kod);
                        case TYP_UZLU.OBJEKT:
                            return new Objekt(kod);
                        case TYP_UZLU.POL_ROZPOCTU:
                            return new PolozkaRozpoctu(kod);
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Začne čekati!
        /// </summary>
        /// <param name="c">Control co se nastaví na true.</param>
        /// <param name="Waiting">Zjistí uživatel pokud se Waiting nastaví na true tak se nastaví kursor na čekaní jinak se tam dá default</param>
        private void WaitingCursor(Control c, bool Waiting)
        {
            // The cursor is set on the top-level ancestor, so it shows over the whole window
            // rather than only the axis.
            while (c.Parent != null)
            {
                c = c.Parent;
            }
            if (c != null)
            {
                if (Waiting)
                {
                    c.Cursor = Cursors.WaitCursor;
                }
                else
                {
                    c.Cursor = Cursors.Default;
                }
            }
        }
        /// <summary>
        /// Znovu načítá data. Měla by se volat pokud se provede kompletní invalidate dat a nataháhni je znovu
        /// </summary>
        private void KompletniRefresh()
        {
            // Full reset: empties the element cache and resets the boundary marker. It then syncs
            // the row height, recomputes the critical dates and axis range, and sets prvninacteni
            // so the next row-change paint does the full load.
            pamet = new VazanyPrvek[0];
            _DatovaHranice = new DateTime(1, 1, 1);
            if (strom != null && grafika != null)
            {
                grafika.VyskaRadku = (byte)strom.ItemHeight;
                strom._NastavKritickeDatumy(ZobrazujZalohaHGM);
                grafika.NastavRozsahKresleni(PrechodnaData.Zahajeni_Min, true, PrechodnaData.Dokonceni_Max, true);
                prvninacteni = true;
                Object dotaz = Konfigurace.VratKonfiguraci("dotaz_na_posun_hgm");
                // A missing or non-boolean dotaz_na_posun_hgm setting counts as true, so moves are
                // confirmed.
                grafika.DotazNaPosun = dotaz is bool ? (Boolean)dotaz : true;
                ((Control)grafika).Refresh();
            }
        }
        /// <summary>
        /// Metoda, která nám jenom refreshuje časovou osu.
        /// </summary>
        private void Refreshovani(bool _zmenaRadku)
        {
            // Recomputes the critical dates, range and row height without touching the caches.
            // _zmenaRadku is passed on to the axis repaint.
            strom._NastavKritickeDatumy(ZobrazujZalohaHGM);
            grafika.NastavRozsahKresleni(PrechodnaData.Zahajeni_Min, true, PrechodnaData.Dokonceni_Max, true);
            grafika.VyskaRadku = (byte)strom.ItemHeight;
            grafika.RefreshSParametrem(_zmenaRadku);
        }
        /// <summary>
        /// Public metoda, která volá znovu načtení stromu
        /// </summary>
        public void Refresh()
        {
            KompletniRefresh();
        }
        public void RefreshGrafika()
        {
            grafika.RefreshSParametrem(false);
        }
        /// <summary>
        /// Metoda, která nám zajišťuje, že se na vybraném záznamu nastavý do vybrané harmonogramu. Slouží tato metoda při Add hodnoty do stromu.
        /// </summary>
        public void ZvyrazniVybrany(int radek)
        {
            // Highlights the entry on the given row, possibly scrolling the axis to it, and
            // repaints without a row reload.
            NastavPrvekNaZvyrazneny(radek);
            grafika.RefreshSParametrem(false);
        }
		/// <summary>
        /// Metoda, která zjistí kontrolu uzavěrky a zvyrazní to.
        /// </summary>
        public void ZvyrazniKontrolaUzaverky()
        {
			// Needs PrechodnaData.PrvekStavby. The check for its variant is fetched fresh each
			// time and mapped onto the cached items.
			IVarianta iv = ModulASPESpravce.VratVariantu(PrechodnaData.PrvekStavby.Kod);
			Object cerpani = iv.VratVlastnost("termin_cerpani");
			
			DataSet tabKontola = iv.KontrolaUzaverky(iv.KodRStrom, (DateTime)cerpani);
			
			
            if (tabKontola != null && tabKontola.Tables.Count > 0 && tabKontola.Tables[0].Rows.Count > 0)
            {
                if (pamet != null)
                {
                    // A primary key on k_r_strom allows Rows.Find by a single value. Duplicate
                    // k_r_strom values would make setting the key throw.
                    tabKontola.Tables[0].PrimaryKey = new DataColumn[] { tabKontola.Tables[0].Columns["k_r_strom"] };
                    for (int i = 0; i < pamet.Length; i++)
                    {
                        VazanyPrvek vp = pamet[i];
                        DataRow row = tabKontola.Tables[0].Rows.Find(vp.Prvek.Kod_R_Strom);
                        if (row != null)
                        {
							// The row's typ is copied to each matching item. Items without a row
							// keep their previous Kontrola_Uzaverky value.
							vp.Prvek.Kontrola_Uzaverky = Convert.ToInt32(row["typ"]);
                        }
                    }
                }
            }


			grafika.RefreshSParametrem(false);
        }
        /// <summary>
        /// Znovu načte harmonogram kvůli zobrazení zálohy.
        /// </summary>
        public void ZvyrazniZalohaHGM()
        {
            // Cached items keep the Zaloha they were built with, so switching the display needs
            // the full reset.
            Refresh();
        }

        /// <summary>
        /// Metoda, která nám zajišťuje, že se zjistí poslení řádek, který existuje.
        /// </summary>
        public int LastRow()
        {
            // Returns the pixel bottom of the lowest drawn row as (highest Radek + 1) ×
            // VyskaRadku. Rows 0–7 with height 18 give 144, and with nothing drawn the result is
            // one row height.
            Int32 pos = 0;

            if (pamet != null)
            {
                for (int i = 0; i < pamet.Length; i++)
                {
                    VazanyPrvek vp = pamet[i];
                    if (vp.Kresli)
                    {
                        pos = vp.Radek > pos ? vp.Radek : pos;
                    }
                }
            }
            return pos * grafika.VyskaRadku + grafika.VyskaRadku;
        }
        /// <summary>
        /// Nastaví kódy uzlů, jejichž data se mají při dalším načtení obnovit.
        /// </summary>
        public void NastavKodyProRefreshHGM(ArrayList ar)
        {
            // Stores the caller's list itself, not a copy. NactiDataDoPameti clears it after use,
            // so the caller's list is emptied as well.
            retKodR_strom = ar;
        }
        #region Třída vázaného prvku
        /// <summary>
        /// Pomocná třída která odkazuje na vazné prvky
        /// </summary>
        public class VazanyPrvek
        {
            /// <summary>
            /// Zdali se kreslí
            /// </summary>
            public bool Kresli;
            /// <summary>
            /// Pokud má vazby
            /// </summary>
            public bool Vazba;
            /// <summary>
            /// Prvek Harmonogram  - je třeba pro runk. Ležet v pameti i přes uvolnení prvku s Id.
            /// </summary>
            public BaseItem Prvek;
            /// <summary>
            /// Pozice vazného prvku
            /// </summary>
            public int Radek;

            /// <summary>
            /// Set during loading when interruption rows exist for the item.
            /// </summary>
            public bool Preruseni;

            /// <summary>
            /// Zaloha counterpart of Vazba, read by VyhledejVPametiZaloha and by the Zaloha link
            /// rebuild.
            /// </summary>
            public bool VazbaZal;

            /// <summary>
            /// Zaloha counterpart of Preruseni, set when the Zaloha row has interruption rows.
            /// </summary>
            public bool PreruseniZal;
        }
        #endregion
        /// <summary>
        /// Vlákno pro načítání a posun harmonogramu s průběhem.
        /// </summary>
        internal static HGMThread hgmThread;
    }
}
