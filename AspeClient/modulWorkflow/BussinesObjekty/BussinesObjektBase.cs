using System;
using System.ComponentModel;

using AspeServer.Interface.SharedDTO;

using AspeSdilene.Enums;

namespace AspeClient.modulWorkflow.BussinesObjekty
{
    /// <summary>
    /// Rodičovský objekt pro podřadné bussinesObjekty reprezentující data
    /// Jedná o abstraktní třídu
    /// Tato třída implementuje informace o aktuálním stavu objeku a informace
    /// potřebné pro korektní zobrazování WPF GUI, pomocí implementace 
    /// rozhraní INotifyPropertyChanged.
    /// </summary>
    [Serializable]
    public abstract class BussinesObjektBase<TDto> : INotifyPropertyChanged where TDto : DtoBase
    {
     
        #region Low-level properties

        /// <summary>
        /// Obsahuje DtoObejckt obalený tímto BussinesObjektem
        /// </summary>
        protected TDto Dto { get; set; }


        /// <summary>
        /// slouží k rozlišení v DB
        /// </summary>
        public int Kod 
        {
            get
            {
                return Dto.Kod;
            }
        }


        /// <summary>
        /// použije se k optimistic vyřešení kolize 
        /// </summary>
        public string Razitko
        {
            get 
            {
                return Dto.Razitko;
            
            }
        }

        /// <summary>
        /// Určuje aktulaní stav objektu, abychom věděli zda se objekt
        /// musí aktualizovat,realně uložit,stornovat...
        /// </summary>
        public StavObjektu Stav
        {
            get
            {
                return Dto.Stav;
            }
        }

        #endregion

        /// <summary>
        /// The dto is stored as given; Kod, Razitko and Stav read it directly, so it must not be
        /// null.
        /// </summary>
        protected BussinesObjektBase(TDto dto)
        {
            Dto=dto;
        }

        

        #region INotifyPropertyChanged Members

   
        /// <summary>
        /// .NET typově silná událost, která je odeslaná pokaždé když je nastavován 
        /// stav objektu.
        /// </summary>
        [field:NonSerializedAttribute()]
        public event PropertyChangedEventHandler PropertyChanged;


        /// <summary>
        /// Metodu je potřeba volat pro zaručení správného fungování
        /// frameworku a aplikace
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="callSetObjectState"></param>
        protected virtual void OnPropertyChanged(string propertyName, bool callSetObjectState)
        {
            // Any tracked change marks the object for saving, except when its state does not
            // affect saving.
            if (callSetObjectState && Stav!= StavObjektu.NeovlivnujeUlozeni) 
            {
                nastavStavObjektu(StavObjektu.MusiBytUlozen); //musí být vždy aktualizován pokud není jinak určeno
            } 

            // Null when nothing is subscribed.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Metoda, která nastavuje takový stav, který má danou prioritu 
        /// je použita např. pouze pokud se nemá mazat nebo ukládat jinými slovy v základním stavu jinak v na ostatní
        /// metoda musí vždy kontrolovat zda se stav objektu vůbec mění
        /// </summary>
        /// <param name="stav">Nový stav objektu</param>
        protected virtual void nastavStavObjektu(StavObjektu stav)
        {
            // Returning here also skips the Stav notification when nothing changes.
            if (Dto.Stav == stav) return; //stav se nemění vyskakujeme

            // Transitions: from Hotov any new state is taken; from MusiBytUlozen any except
            // MusiBytSmazán; NeovlivnujeUlozeni and MusiBytSmazán never change.
            switch (Dto.Stav)
            {

                case StavObjektu.Hotov:
                    Dto.Stav = stav;
                    break;
                case StavObjektu.MusiBytUlozen:
                    if (stav == StavObjektu.MusiBytSmazán)
                        return;         //objet se nesmí mazat pouze pokud je plně hotov tedy Stav=StavObjektu.Hotov
                    else
                        Dto.Stav = stav;
                    break;
                case StavObjektu.NeovlivnujeUlozeni:
                case StavObjektu.MusiBytSmazán:
                    return;

            }

            // Passed false so the notification does not call back into this method.
            OnPropertyChanged("Stav", false);
        }


        #endregion

        /// <summary>
        /// Funkce která určuje je schránka schránka dokaždé pokud je objekt 
        /// uložen ve stavu "Hotov" a zadvřen a nebo je ve stavu "NeovlivnujeUlozeni"
        /// </summary>
        /// <returns></returns>


        public virtual bool GetIsChanged()
        {
            return Stav != StavObjektu.Hotov && Stav != StavObjektu.NeovlivnujeUlozeni;
        }

    }
}
