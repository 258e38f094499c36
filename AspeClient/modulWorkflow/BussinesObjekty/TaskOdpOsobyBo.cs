using QuareNia;
using AspeServer.Interface.SharedDTO;
using AspeSdilene.Enums;

namespace AspeClient.modulWorkflow.BussinesObjekty
{
    /// <summary>
    /// Třída slouží viceuživatelskou komunikaci s DMS.
    /// </summary>
    [System.Serializable]
    public class TaskOdpOsobyBo : BussinesObjektBase<TaskOdpOsoby_dto>
    {
        #region Vlatnosit
        /// <summary>
        /// Odpovědná osoba úkolu.
        /// </summary>
        public UzivatelBo OdpOsoba
        {
            // Wraps the DTO in a new UzivatelBo on every read, so two reads give different
            // instances over the same DTO.
            get { return UzivatelBo.VytvorZDto(Dto.OdpOsoba); }
            set
            {
                // A null value is ignored, so the responsible person cannot be cleared through
                // this setter.
                if (value != null)
                {
                    var vazBoP4 = value.VratDto();
                    // A wrapper without a DTO leaves the current person unchanged.
                    if (vazBoP4 == null)
                        return;
                    else
                    if (Dto.OdpOsoba != null && Dto.OdpOsoba.Equals(vazBoP4))
                        return;

                    // Stores the wrapped DTO itself, so later changes to that user's DTO show up
                    // here too.
                    Dto.OdpOsoba = vazBoP4;
                    OnPropertyChanged("OdpOsoba", true);
                }
            }
        }

        /// <summary>
        /// Odpovědná skupina úkolu.
        /// </summary>
        public UzivateleSkupinaBo OdpSkupina
        {
            // Wraps the DTO in a new UzivateleSkupinaBo on every read, which rebuilds its member
            // list each time.
            get { return UzivateleSkupinaBo.VytvorZDto(Dto.OdpSkupina); }
            set
            {
                // A null value is ignored, so the responsible group cannot be cleared through this
                // setter.
                if (value != null)
                {
                    var vazBoP4 = value.VratDto();
                    if (vazBoP4 == null)
                        return;
                    else
                    if (Dto.OdpSkupina != null && Dto.OdpSkupina.Equals(vazBoP4))
                        return;

                    Dto.OdpSkupina = vazBoP4;
                    OnPropertyChanged("OdpSkupina", true);
                }
            }
        }
        #endregion

        /// <summary>
        /// Konstruktor s naplněním daty.
        /// vytvoří objekt z US DTO
        /// </summary>
        /// <param name="dto">Datová vrstva. Použije se pro načtení dat k této instanci třídy.</param>
        private TaskOdpOsobyBo(TaskOdpOsoby_dto dto)
            : base(dto)
        {
        }

        /// <summary>
        /// Vytvoří objekt z US DTO
        /// </summary>
        /// <param name="dto">Datová vrstva. Použije se pro načtení dat k této instanci třídy.</param>
        /// <returns>Vraci odpovědnou osobu úkolu</returns>
        public static TaskOdpOsobyBo VytvorZDto(TaskOdpOsoby_dto dto)
        {
            return new TaskOdpOsobyBo(dto);
        }

        /// <summary>
        /// Vytvoří nový Bo objekt odpovědné osoby pro komunikaci ve vícevrstvé aplikaci
        /// </summary>        
        /// <returns>Nová odpovědná osoba úkolu</returns>
        public static TaskOdpOsobyBo VytvorNovy()
        {
            // Each new object gets the next lower negative code, e.g. -1, then -2, so unsaved
            // entries never reuse a code within one process and never collide with positive codes.
            KodOdpOsoby--;
            return new TaskOdpOsobyBo(new TaskOdpOsoby_dto(KodOdpOsoby, StavObjektu.Nový, string.Empty));
        }
        public TaskOdpOsoby_dto VratDto()
        {
            return Dto;
        }

        /// <summary>
        /// Static counter shared by all instances, counting down from zero; it is not reset.
        /// </summary>
        static int KodOdpOsoby = 0;
    }
}
