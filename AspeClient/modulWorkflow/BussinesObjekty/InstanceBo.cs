/*
 * Wraps one workflow-instance row DTO for the WPF client, exposing its fields as bindable
 * properties and deriving display text from them. Setters write straight into the wrapped DTO and
 * report through the base OnPropertyChanged with true, so the base marks the object MusiBytUlozen
 * unless its state is NeovlivnujeUlozeni. Instances come only from VytvorZDto, which also turns
 * the DTO's running tasks into TaskBo objects.
 */
using System;
using System.Linq;
using AspeServer.Interface.SharedDTO;
using AspeSdilene.Enums;
using System.Collections.ObjectModel;


namespace AspeClient.modulWorkflow.BussinesObjekty
{
    [Serializable]
    public class InstanceBo:BussinesObjektBase<InstancesRow_dto>
    {
        public int KVety
        {
            get{ return Dto.KVety;}
            set
            {
                // An equal value returns early, so no event fires and the object's state does not
                // move to MusiBytUlozen.
                if (Dto.KVety.Equals(value)) return;
                Dto.KVety = value;
                OnPropertyChanged("KVety", true);
            }
        }

        public ZnackaNazev_dto ZnackaNazev 
        {
            get { return Dto.ZnackaNazev; }
        }
        /// <summary>
        /// Datum zahájení workflow
        /// </summary>
        public DateTime Zahajeno
        {
            get { return Dto.DatumZahajeni; }
            set
            {
                if (Dto.DatumZahajeni.Equals(value)) return;

                Dto.DatumZahajeni = value;
                // The change is raised under the name of the text property DatumZahajeni, so
                // bindings to the formatted date refresh.
                OnPropertyChanged("DatumZahajeni", true);
            }
        }
        /// <summary>
        /// Datum dokončení workflow
        /// </summary>
        public DateTime? Dokonceno
        {
            get { return Dto.DatumDokonceni; }
            set
            {
                if (Dto.DatumDokonceni.Equals(value)) return;

                Dto.DatumDokonceni = value;
                OnPropertyChanged("DatumDokonceni", true);
            }
        }
        /// <summary>
        /// string reprezentace datumu zahájení workflow
        /// </summary>
        public string DatumZahajeni
        {
            get { return Zahajeno.ToString(System.Globalization.CultureInfo.CurrentCulture); }
            
        }

        /// <summary>
        /// string reprezentace datumu dokončení workflow
        /// </summary>
        public string DatumDokonceni
        {
            // A missing completion date gives an empty string rather than a formatted date.
            get { return Dokonceno == null ? "" : Dokonceno.Value.ToString(System.Globalization.CultureInfo.CurrentCulture); }
            
        }

        /// <summary>
        /// Příznak že nastala chyba při zpracování workflow:
        /// Vypršel časový limit pro uskutečnění jedné z úloh
        /// Workflow bylo nucene zastaveno aktorem
        /// Nastala systemová chyba při prováděné úlohy
        /// </summary>
        public int? Error
        {
            get { return Dto.Error; }
        }

        /// <summary>
        /// Derives a short status code: Error 0 gives "ERR", Error 1 gives "T-OUT", any other Error
        /// value gives "", and with no Error a set Dokonceno gives "OK". For example, Error null
        /// with Dokonceno set yields "OK", while both null yields "". This hides the base Stav of
        /// type StavObjektu, which the base class methods still read.
        /// </summary>
        public string Stav 
        {
            get 
            {
                if (Error.HasValue)
                {
                    if (Error.Value == 0)
                    {
                        return "ERR";
                    }
                    else if (Error.Value == 1)
                    {
                        return "T-OUT";
                    }
                }

                if (!Error.HasValue)
                {
                    if (Dokonceno != null)
                    {
                        return "OK";
                    }
                }
                return "";
            }
        } 

        public InstancesRow_dto VratDto()
        {
            return Dto;
        }

        /// <summary>
        /// Kolekce probíhající
        /// </summary>
        public ObservableCollection<TaskBo> ProbihajiciUlohy { get; set; }
        public string Workflow { get; set; }

        /// <summary>
        /// ProbihajiciUlohy always starts as a new collection, and it stays empty when the DTO list
        /// is null.
        /// </summary>
        private InstanceBo(InstancesRow_dto dto) : base(dto)
        {
            ProbihajiciUlohy  =  new ObservableCollection<TaskBo>();
            if (Dto.ProbihajiciUlohy != null)
            {
            //prevedem seznam v dto na seznam BO
            Dto.ProbihajiciUlohy.ToList().ForEach( X  => ProbihajiciUlohy.Add(TaskBo.VytvorZDto(X)));
            }


        }

        public static InstanceBo VytvorZDto(InstancesRow_dto dto)
        {
            return new InstanceBo(dto);
        }

        public override bool GetIsChanged()
        {
            // Any call throws NotSupportedException, so change checks on instances cannot go
            // through this method.
            throw new NotSupportedException();
        }


       
    }
}
