/*
 * Wraps a Tabulka_dto, forwarding Tabulka and Nazev to it and raising a change notification only
 * when a value actually changes; instances are created only through VytvorZDto.
 */
using AspeServer.Interface.SharedDTO;
using System;

namespace AspeClient.modulWorkflow.BussinesObjekty
{
  [Serializable]
  public class TabulkaBo : BussinesObjektBase<Tabulka_dto>
  {
    public string Tabulka
    {
      get
      {
        return ((Tabulka_dto) this.Dto).Tabulka;
      }
      set
      {
        // An equal value is ignored. While the stored value is null every assignment goes through
        // and notifies, even one of null.
        if (((Tabulka_dto) this.Dto).Tabulka != null && ((Tabulka_dto) this.Dto).Tabulka.Equals(value))
          return;
        ((Tabulka_dto) this.Dto).Tabulka = value;
        this.OnPropertyChanged("Tabulka", true);
      }
    }

    public string Nazev
    {
      get
      {
        try
        {
          // A NullReferenceException while reading, as when there is no DTO, yields an empty
          // string.
          return ((Tabulka_dto) this.Dto).Nazev;
        }
        catch (NullReferenceException)
        {
          return "";
        }
      }
      set
      {
        if (((Tabulka_dto) this.Dto).Nazev != null && ((Tabulka_dto) this.Dto).Nazev.Equals(value))
          return;
        ((Tabulka_dto) this.Dto).Nazev = value;
        this.OnPropertyChanged("Nazev", true);
      }
    }

    private TabulkaBo(Tabulka_dto dto)
      : base(dto)
    {
    }

    public Tabulka_dto VratDto()
    {
      return (Tabulka_dto) this.Dto;
    }

    public static TabulkaBo VytvorZDto(Tabulka_dto dto)
    {
      return new TabulkaBo(dto);
    }
  }
}
