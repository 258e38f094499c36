using QuareNia;
using AspeServer.Interface.SharedDTO;

namespace AspeClient.modulWorkflow.BussinesObjekty
{
    /// <summary>
    /// Třída slouží viceuživatelskou komunikaci s DMS.
    /// </summary>
    [System.Serializable]
    public class UzivatelBo : BussinesObjektBase<Uzivatel_dto>
    {
        #region Properties


        /// <summary>
        /// Jméno uživatele
        /// </summary>
        public string Jmeno
        {
            get
            {
                // Reading tolerates a missing DTO, but the setter below dereferences Dto without a
                // check.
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
        /// Informace jestli je uživatel vybrán
        /// </summary>
        public bool Vybrano { get; set; }
        #endregion

        /// <summary>
        /// Konstruktor s naplněním daty.
        /// vytvoří objekt z US DTO
        /// </summary>
        /// <param name="dto">Datová vrstva. Použije se pro načtení dat k této instanci třídy.</param>
        private UzivatelBo(Uzivatel_dto dto)
            : base(dto)
        {
        }

        /// <summary>
        /// Vytvoří objekt z US DTO
        /// </summary>
        /// <param name="dto">Datová vrstva. Použije se pro načtení dat k této instanci třídy.</param>
        /// <returns>Vraci uživatele</returns>
        public static UzivatelBo VytvorZDto(Uzivatel_dto dto)
        {
            // No null check here, so a wrapper can exist around a null DTO.
            return new UzivatelBo(dto);
        }

        public Uzivatel_dto VratDto()
        {
            return Dto;
        }
    
    }
}
