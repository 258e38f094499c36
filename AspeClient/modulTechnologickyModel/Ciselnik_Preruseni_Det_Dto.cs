/*
 * Holds one interruption record whose validity period is stored as separate Den, Mesic and Rok
 * parts plus a day count, and exposes it as the derived dates PlatiOd and PlatiDo. Setting either
 * date rewrites the stored parts or Trvani and raises change notifications for the other, so bound
 * views stay in step. PlatiOd is produced only when TypPouziti is 1. Reflection-based helpers
 * compare, copy, back up and restore the writable public properties; comparing and copying skip
 * Kod and Razitko. Two small structs pair a record with a linkage or with a concrete start and
 * end.
 */
using System;
using AspeServer;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Reflection;
using System.Linq;
using System.Collections.Generic;
using WpfAspeControls;

namespace modulTechnologickyModel
{
    public class Ciselnik_Preruseni_Det_Dto : Ciselnik_Det_Dto_Base
    {
        #region Properties

        string znacka;
        /// <summary>
        /// The PlatiOd setter raises this event, with no arguments, when the new start is not
        /// before the derived end date, so that the subscriber can react.
        /// </summary>
        public delegate void PlatiOdArg();
        public event PlatiOdArg onPlatiOdSet;
        /// <summary>
        /// Length of the period in days, counted inclusively; 0 means there is no end date.
        /// </summary>
        int trvani = 0;


        /// <summary>
        /// Znaèka
        /// </summary>        
        public string Znacka
        {
            get
            {
                return znacka;
            }
            set
            {
                if (this.znacka != value)
                {
                    this.znacka = value;
                }
            }
        }

        /// <summary>
        /// Název
        /// </summary>        
        public string Nazev
        {
            get;
            set;
        }

        /// <summary>
        /// True, pokud je to pøedem známé pøerušení
        /// </summary>
        
        public bool Typ
        {
            get;
            set;
        }

        /// <summary>
        /// Den od
        /// </summary>
        
        public int? Den
        {
            get;
            set;
        }

        /// <summary>
        /// Mìsíc od
        /// </summary>
        
        public int? Mesic
        {
            get;
            set;
        }

        /// <summary>
        /// Rok od
        /// </summary>
        
        public int? Rok
        {
            get;
            set;
        }


        public int? WeekDay
        {
            get;
            set;
        }
        /// <summary>
        /// Doba trvání dnù
        /// </summary>        
        public int Trvani
        {
            get
            {
                return trvani;
            }
            set
            {
                if (this.trvani != value)
                {
                    this.trvani = value;
                }
                // Raised even when the value is unchanged, because PlatiDo is derived from Trvani
                // and bound views must refresh it.
                OnPropertyChanged(new PropertyChangedEventArgs("PlatiDo"));
            }
        }

        /// <summary>
        /// True, pokud je záznam pro typ spoleèný pro rùzné technlogické celky (v pøípadì aktualizace ho mùze aktualizovat pouze administrátor)
        /// </summary>                

        public bool Zakladni
        {
            get;
            set;
        }

        /// <summary>
        /// True, pokud lze provést úpravu záznamu
        /// </summary>                

        public bool AllowUpdate
        {
            get;
            set;
        }


        /// <summary>
        /// ID pøihlášeného uživatele provádìjícího zmìnu
        /// </summary>
        
        public Byte Zmena { get; set; }

        /// <summary>
        /// Razitko
        /// </summary>
       
        public string Razitko
        {
            get;
            set;
        }

        /// <summary>
        /// Typové použití - 1 = Datum, 2 = PDF, 3 = Text, 4 = Poèet dnù
        /// </summary>
        public byte TypPouziti
        {
            get;
            set;
        }
        #endregion



        /// <summary>
        /// Datum platnosti do
        /// </summary> 

        public DateTime? PlatiDo
        {
            get
            {
                // The range is inclusive: start day 10 with Trvani 3 gives day 12, and Trvani 1
                // gives the start day itself. Without a start, or with Trvani 0, there is no end
                // date.
                if (this.PlatiOd.HasValue && this.Trvani != 0)
                    return this.PlatiOd.Value.AddDays(this.Trvani - 1);
                else
                    return null;
            }
            set
            {
                // The end is stored only as an inclusive day count from the start, so an end set
                // while PlatiOd is null is dropped. Example: start day 10 and end day 12 give 2 +
                // 1 = 3. The Trvani notification is raised either way.
                if (this.PlatiOd.HasValue && value.HasValue)
                    this.Trvani = (int)(value.Value - this.PlatiOd.Value).TotalDays + 1;
                OnPropertyChanged(new PropertyChangedEventArgs("Trvani"));
            }
        }

        /// <summary>
        /// Datum platnosti od
        /// </summary>        

        public DateTime? PlatiOd
        {
            get
            {
                // A date is produced only for TypPouziti 1 with all three parts set. For other
                // usage types the parts may still hold values, but PlatiOd and PlatiDo read as
                // null. An impossible combination such as day 31 in month 2 makes the DateTime
                // constructor throw.
                if (TypPouziti == 1)
                if (this.Rok.HasValue)
                    if (this.Mesic.HasValue)
                        if (this.Den.HasValue)
                        {
                            //zadány den mìsíc rok
                            return new DateTime(this.Rok.Value, this.Mesic.Value, this.Den.Value);
                        }


                return null;
            }
            set
            {
                if (value.HasValue)
                {
                    // The parts are written before PlatiDo is read, so PlatiDo below is already
                    // computed from the new start and the existing Trvani.
                    this.Rok = value.Value.Year;
                    this.Mesic = value.Value.Month;
                    this.Den = value.Value.Day;

                    if (this.PlatiDo.HasValue)
                    {
                        // With a date-only value and Trvani 3, PlatiDo is the start plus 2 days,
                        // and Trvani recomputes to 2 + 1 = 3. The length is therefore kept and the
                        // end moves with the start. With Trvani 1 the end equals the start, so the
                        // event branch runs instead.
                        if (this.PlatiDo.Value.CompareTo(value.Value) > 0)
                        {
                            this.Trvani = (int)(this.PlatiDo.Value - value.Value).TotalDays + 1;
                            OnPropertyChanged(new PropertyChangedEventArgs("Trvani"));
                        }
                        else
                        {
                            //Pokud je datum do skoro stejné nebo menší než datum od je za nìm ještì posunuto o jeden den, je zde invalid v mesicniKalendar v rozcestniku
                            if (onPlatiOdSet != null)
                                onPlatiOdSet();
                        }
                    }
                }
                else
                {
                    // Clearing the start also clears the length. The empty property name in the
                    // notification tells listeners that every property may have changed.
                    this.Rok = null;
                    this.Mesic = null;
                    this.Den = null;
                    this.Trvani = 0;
                    OnPropertyChanged(new PropertyChangedEventArgs(""));
                }
            }
        }

        /// <summary>
        /// Returns true at the first writable public property, inherited ones included, whose value
        /// differs by Equals; null matches only null. Kod and Razitko are ignored, so two records
        /// that differ only in those compare as equal. The derived PlatiOd and PlatiDo are compared
        /// too, since they have setters.
        /// </summary>
        public bool IsDifferent(Ciselnik_Preruseni_Det_Dto data)
        {

            foreach (var prop in GetType().GetProperties().Where(x => x.CanWrite))
            {
                if (prop.Name == "Kod")
                    continue;
                if (prop.Name == "Razitko")
                    continue;
                var o = prop.GetValue(this, null);
                var n = prop.GetValue(data, null);
                
                if ((o == null && n != null) || (o != null && n == null) || ((o != null && !o.Equals(n))))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Zprenese data z clonu
        /// </summary>
        /// <param name="clone"></param>
        public void AcceptChanges(Ciselnik_Preruseni_Det_Dto clone)
        {

            // Values pass through the property setters in the order reflection returns them, so
            // the side effects of the PlatiOd, PlatiDo and Trvani setters run during the copy. Kod
            // and Razitko keep this object's values.
            foreach (var prop in GetType().GetProperties().Where(x => x.CanWrite))
            {
                if (prop.Name == "Kod")
                    continue;
                if (prop.Name == "Razitko")
                    continue;

                var val = prop.GetValue(clone, null);
                prop.SetValue(this, val, null);
            }
        }

        /// <summary>
        /// in case bude typ upravovan z pohledu
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, object> BackUp()
        {
            // Unlike IsDifferent and AcceptChanges, this also saves Kod and Razitko, so Restore
            // brings those back as well.
            var backUpD = new Dictionary<string, object>();

            foreach (var prop in this.GetType().GetProperties().Where(x => x.CanWrite && x.CanRead))
            {
                var val = prop.GetValue(this, null);
                backUpD.Add(prop.Name, val);
            }

            return backUpD;
        }
        /// <summary>
        /// Only names found in the dictionary are set, and missing keys leave their properties as
        /// they are. The setters run with their side effects, as in AcceptChanges.
        /// </summary>
        public void Restore(Dictionary<string, object> backUp)
        {
            foreach (var prop in this.GetType().GetProperties().Where(x => x.CanWrite && x.CanRead))
            {
                if (backUp.ContainsKey(prop.Name))
                    prop.SetValue(this, backUp[prop.Name], null);
            }
        }

    }
	
	/// <summary>
	/// Pairs an interruption record with its TerminationLinkage.
	/// </summary>
	public struct TerminationItem
    {
        public Ciselnik_Preruseni_Det_Dto Ciselnik { get; set; }
        public TerminationLinkage Termination { get; set; }
    }
    public struct TerminationStruct
    {
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public Ciselnik_Preruseni_Det_Dto TerminationInfo { get; set; }
        /// <summary>
        /// Inclusive day count, truncated: Start and End on the same day give 1, and Start at day 1
        /// with End at day 3 gives 3.
        /// </summary>
        public int Trvani { get { return (int)((this.End - this.Start).TotalDays + 1); } }
    }
}
