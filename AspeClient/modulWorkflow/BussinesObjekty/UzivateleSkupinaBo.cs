using QuareNia;
using AspeServer.Interface.SharedDTO;
using System.Collections.ObjectModel;
using System.Linq;

namespace AspeClient.modulWorkflow.BussinesObjekty
{
    /// <summary>
    /// Třída slouží viceuživatelskou komunikaci s DMS.
    /// </summary>
    [System.Serializable]
    public class UzivateleSkupinaBo : BussinesObjektBase<UzivateleSkupina_dto>
    {
        #region Properties

        /// <summary>
        /// Značka skupiny
        /// </summary>
        public string Znacka
        {
            get
            {
                // Like Jmeno, this getter tolerates a missing DTO.
                if (Dto != null)
                    return Dto.Znacka;
                else
                    return null;
            }
            set
            {
                // Setting the same non-empty mark raises no change notification; an empty or null
                // current mark always counts as a change.
                if (!string.IsNullOrEmpty(Dto.Znacka) && Dto.Znacka.Equals(value))
                    return;
                Dto.Znacka = value;
                OnPropertyChanged("Znacka", true);
            }
        }
        /// <summary>
        /// Jméno skupiny
        /// </summary>
        public string Jmeno
        {
            get
            {
                if (Dto != null)
                    return Dto.Jmeno;
                else
                    return null;
            }
            set
            {
                // Setting the same non-empty name raises no change notification; an empty or null
                // current name always counts as a change.
                if (!string.IsNullOrEmpty(Dto.Jmeno) && Dto.Jmeno.Equals(value))
                    return;
                Dto.Jmeno = value;
                OnPropertyChanged("Jmeno", true);
            }
        }

        /// <summary>
        /// Informace jestli je skupina vybrána
        /// </summary>
        public bool Vybrano { get; set; }

        /// <summary>
        /// Seznam uživatelů ve skupině
        /// </summary>
        public ObservableCollection<UzivatelBo> SeznamOsobSkupiny { get; set; }
        #endregion

        /// <summary>
        /// Konstruktor s naplněním daty.
        /// vytvoří objekt z US DTO
        /// </summary>
        /// <param name="dto">Datová vrstva. Použije se pro načtení dat k této instanci třídy.</param>
        private UzivateleSkupinaBo(UzivateleSkupina_dto dto)
            : base(dto)
        {
            // The list always exists, even with no DTO or no members, so callers need no null
            // check.
            SeznamOsobSkupiny = new ObservableCollection<UzivatelBo>();
            if (Dto != null)
            {
                if (Dto.SeznamOsobSkupiny != null)
                {
                    // The members are copied once, when the object is built; later changes to this
                    // collection or to the DTO list are not reflected in the other.
                    Dto.SeznamOsobSkupiny.ToList().ForEach(X => SeznamOsobSkupiny.Add(UzivatelBo.VytvorZDto(X)));
                }
            }
        }

        /// <summary>
        /// Vytvoří objekt z US DTO
        /// </summary>
        /// <param name="dto">Datová vrstva. Použije se pro načtení dat k této instanci třídy.</param>
        /// <returns>Vraci skupinu uživatelů</returns>
        public static UzivateleSkupinaBo VytvorZDto(UzivateleSkupina_dto dto)
        {
            return new UzivateleSkupinaBo(dto);
        }
      
        public UzivateleSkupina_dto VratDto()
        {
            return Dto;
        }
    }
}
