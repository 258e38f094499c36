/*
 * Wraps a running task instance DTO as a business object for the workflow client, exposing its
 * fields as properties and writing edits back into the DTO with change notifications. The
 * constructor builds the task wrapper and two document sets from the DTO. Required documents are
 * mirrored back into the DTO through a collection-changed handler, and free documents that are not
 * already required are added alongside them in one combined Dokument list.
 * UpdatePozadovaneDokumenty rebuilds both sets from the current DTO. Nazev, SeznamVystupu,
 * CanChangeData and SmiPrevzit read through Task, so they need a DTO that carries a task.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using AspeClient.modulWorkflow.PomocneTridy;
using AspeSdilene.Enums;
using AspeServer.Interface.SharedDTO;
using Aldemex.Dms.BusinessLayer.BusinessObjects;
using Aldemex.Dms.Shared.DataTransferObjects;

namespace AspeClient.modulWorkflow.BussinesObjekty {
    [Serializable]
    public class RunningTaskBo : BussinesObjektBase<AspeServer.Interface.SharedDTO.RunningTask_dto> {

        #region Fields

        private TaskBo _task;

        private List<AspeServer.Interface.SharedDTO.TaskOutputs_dto> _seznamVystupu;
        private ObservableCollection<TaskInstanceReqDocBo> _pozadovaneDokumenty;
        private ObservableCollection<DocumentBo> _ostatniDokumenty;

        private ObservableCollection<Dokument> _dokumenty;
        #endregion

        #region Properties
        public int KTask{
            get { return Dto.KTask; }
        }

        public TaskBo Task {
            get { return _task; }
            set { _task = value; } 
        }

        public AspeServer.Interface.SharedDTO.Tabulka_dto Tabulka{
            get { return Dto.Tabulka; }
        }

        public string Znacka{
            get { return Dto.Znacka; }
        }

        public string Nazev {
            get { return Task.Nazev; }
        }

        public string ZnackaWF{
            get { return Dto.ZnackaWF; }
        }

        public int KVety {
            get { return Dto.KodVety; }
        }

        public AspeServer.Interface.SharedDTO.ZnackaNazev_dto ZnackaNazev {
            get { return Dto.ZnackaNazev; }
        }

        /// <summary>
        /// Reads Dto.ZnackaNazev without a null check, so ZnackaNazev must be set. A non-blank path
        /// name is added on its own line under the path.
        /// </summary>
        public string Cesta{
            get { 
                if (!String.IsNullOrWhiteSpace(Dto.ZnackaNazev.CestaNazev))
                    return Dto.ZnackaNazev.Cesta + System.Environment.NewLine + Dto.ZnackaNazev.CestaNazev;
                return Dto.ZnackaNazev.Cesta; 
            }
        }

        /// <summary>
        /// Joins mark and name with a dash: ZnackaZaznam "A1" and NazevZaznam "Alpha" give "A1 -
        /// Alpha". A blank name gives "A1" alone.
        /// </summary>
        public string Zaznam{
            get{
                if (!String.IsNullOrWhiteSpace(Dto.ZnackaNazev.NazevZaznam))
                    return Dto.ZnackaNazev.ZnackaZaznam + " - " + Dto.ZnackaNazev.NazevZaznam;
                return Dto.ZnackaNazev.ZnackaZaznam;
            }
        }

        public int KodWorkflow{
            get { return Dto.KodWorkflow; }
        }

        public int KodInstance{
            get { return Dto.KodInstance; }
        }

        public DateTime? Spusteno{
            get { return Dto.Spusteno; }
            set {
                // The early return only happens when a value is already stored and equal. When the
                // stored value is null, even assigning null stores it and raises the notification.
                if ((Dto.Spusteno.HasValue && Dto.Spusteno.Equals(value)))
                    return;
                Dto.Spusteno = value;
                OnPropertyChanged("Spusteno", true);
            }
        }

        public string Komentar{
            get { return Dto.Komentar; }
            set {
                if (Dto.Komentar != null && Dto.Komentar.Equals(value))
                    return;
                Dto.Komentar = value;
                OnPropertyChanged("Komentar", true);
            }
        }

        public DateTime? DatumDokonceno{
            get { return Dto.DatumDokonceno; }
            set {
                if ((Dto.DatumDokonceno.HasValue && Dto.DatumDokonceno.Equals(value)))
                    return;
                Dto.DatumDokonceno = value;
                OnPropertyChanged("DatumDokonceno", true);
            }
        }

        public UzivatelBo OdpOsoba{
            // Each read builds a new UzivatelBo from the DTO.
            get { return UzivatelBo.VytvorZDto(Dto.OdpOsoba); }
            set {
                // Null users and users without a DTO are ignored, so this setter cannot clear the
                // responsible person.
                if (value == null)
                    return;
                var temp = value.VratDto();
                if (temp == null)
                    return;
                if (Dto.OdpOsoba != null && Dto.OdpOsoba.Equals(temp))
                    return;
                Dto.OdpOsoba = temp;
                OnPropertyChanged("OdpOsoba", true);
            }
        }

        public DateTime? Termin{
            get{ return Dto.Termin; }
            set{
                // The lifted comparison is false when either value or Spusteno is null, and also
                // when the deadline is on or before the start, so these values are ignored. The
                // day count uses dates only. Start 1 March 15:00 and deadline 4 March 09:00 give
                // TerminDny 3, while Termin keeps the full value.
                if(value > Spusteno) {
                    DateTime val = value.Value.Date;
                    var rozdil = val - Spusteno.Value.Date;
                    // Only the day count is compared, so a new time on the same day is not stored.
                    if (Dto.TerminDny == rozdil.TotalDays)
                        return;
                    Dto.TerminDny = (int)rozdil.TotalDays;
                    Dto.Termin = value;
                    OnPropertyChanged("TerminDny", true);
                }
                
            }
        }

        public string TerminZpracovani{
            // An empty string is returned when no deadline is set.
            get { return Termin.HasValue ? Termin.Value.ToString(System.Globalization.CultureInfo.CurrentCulture) : ""; }
        }

        public string DatumSpusteni{
            get { return Spusteno.HasValue ? Spusteno.Value.ToString(System.Globalization.CultureInfo.CurrentCulture) : ""; }
        }

        public List<AspeServer.Interface.SharedDTO.TaskOutputs_dto> SeznamVystupu{
            get {
                // Computed once and cached. Later changes to Dto.LoopCount or to the task's
                // connections do not refresh it. It keeps the non-error outputs of the task type
                // whose type code appears among the task's outgoing connections and whose
                // LoopCount is 0 or greater than the instance's. With Dto.LoopCount 2, outputs
                // with LoopCount 3 or 0 stay and one with 2 is dropped.
                if (_seznamVystupu == null)
                    _seznamVystupu = Task.TypUlohy.SeznamVystupu.Where(X => !X.TypVystupu.Err && ((X.LoopCount > Dto.LoopCount || X.LoopCount == 0) && Task.VystupujiciSpojeni.Select(Y => Y.TypVystupu.Kod).Contains(X.TypVystupu.Kod))).ToList();
                return _seznamVystupu;
            }
        }

        public ObservableCollection<TaskInstanceReqDocBo> PozadovaneDokumenty{
            get { return _pozadovaneDokumenty; }
        }

        internal ObservableCollection<Dokument> Dokumenty {
            get { return _dokumenty; }
        }

        public int PocetDokChybi{
            // A required document counts as missing when it has no document code or a negative
            // one.
            get { return PozadovaneDokumenty.Count(X => ((X.KDoc == null || X.KDoc < 0))); }
        }

        public ObservableCollection<TaskOdpOsobyBo> SmiPrevzit{
            get { return _task.OdpovedneOsobyUlohy; }
        }
        #endregion

        #region Methods

        public static RunningTaskBo VytvorZDto(AspeServer.Interface.SharedDTO.RunningTask_dto dto){
            return dto != null ? new RunningTaskBo(dto) : null;
        }

        public AspeServer.Interface.SharedDTO.RunningTask_dto VratDto(){
            return Dto;    
        }

        public bool SP_HasItems{
            get { return SmiPrevzit.Count > 0; }
        }

        public bool CanChangeData{
            get{
                // Editing is open only on a manual task that has been started and not finished,
                // and only to the current user when that user is the responsible person.
                if (!Task.TypUlohy.JeAutomaticka && Spusteno.HasValue && !DatumDokonceno.HasValue)
                    return OdpOsoba.Kod.Equals(DataHolder.KodAktualnihoUzivatele);
                return false;
            }
        }

        private RunningTaskBo(AspeServer.Interface.SharedDTO.RunningTask_dto dto) : base(dto) {
            // Both helpers add to _dokumenty, so it must exist first. Required documents are
            // loaded before free ones because nastavOstatniDokumenty skips any free document that
            // is already required.
            _dokumenty = new ObservableCollection<Dokument>();
            if (Dto.Task != null)
                _task = TaskBo.VytvorZDto(Dto.Task);
            nastavPozadovaneDokumenty();
            nastavOstatniDokumenty();
        }

        public void UpdatePozadovaneDokumenty(){
            // nastavPozadovaneDokumenty replaces PozadovaneDokumenty with a new collection, so
            // anything bound to the old instance stops seeing changes.
            _dokumenty.Clear();
            nastavPozadovaneDokumenty();
            nastavOstatniDokumenty();
        }

        private void nastavOstatniDokumenty(){
            if(Dto.VolneDokumenty == null)
                return;
            foreach (DocumentRowDto doc in Dto.VolneDokumenty) {
                // Matches a free document's Code against each required document's KDoc, so a
                // document appears only once in Dokumenty.
                if(PozadovaneDokumenty.Any(X => X.KDoc.Equals(doc.Code)))
                    continue;
                _dokumenty.Add(new Dokument(doc));
            }
        }

        private void nastavPozadovaneDokumenty(){
            _pozadovaneDokumenty = new ObservableCollection<TaskInstanceReqDocBo>();
            // The handler is attached before the loop, so every Add below runs it. The DTO already
            // holds these items, and the Kod check in the handler stops them from being added
            // twice.
            _pozadovaneDokumenty.CollectionChanged += _pozadovaneDokumenty_CollectionChanged;
            if(Dto.PozadovaneDokumenty == null)
                return;
            foreach (AspeServer.Interface.SharedDTO.TaskInstanceReqDocument_dto poz in Dto.PozadovaneDokumenty) {
                var temp = TaskInstanceReqDocBo.VytvorZDto(poz);
                    temp.TaskInstance = this;
                PozadovaneDokumenty.Add(temp);
                _dokumenty.Add(new Dokument(temp));
            }
        }

        private void _pozadovaneDokumenty_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) {
            switch(e.Action){
                case NotifyCollectionChangedAction.Add:
                    // Only the first of NewItems is handled. Its DTO is appended unless one with
                    // the same Kod is already present, and the item is linked back to this
                    // instance.
                    var tNovy = (e.NewItems[0] as TaskInstanceReqDocBo).VratDto();
                    if(!Dto.PozadovaneDokumenty.Any(X => X.Kod.Equals(tNovy.Kod)))
                        Dto.PozadovaneDokumenty.Add(tNovy);
                    (e.NewItems[0] as TaskInstanceReqDocBo).TaskInstance = this;
                    break;
                case NotifyCollectionChangedAction.Remove:
                    (e.OldItems[0] as TaskInstanceReqDocBo).VratDto().Stav = StavObjektu.Smazan;
                    break;

            }
        }

        #endregion
    }
}
