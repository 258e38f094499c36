/*
 * Models a link from one branch's end to a termination node on another branch, with a distance, an
 * optional validity period and flags. Each property except Kod and Node raises PropertyChanged
 * only when its value actually changes. Three copy paths sit side by side: the copy constructor, a
 * JSON round trip, and reflection over public properties. Reflection also drives the undo snapshot
 * (Clone/Restore) and the edit tracking (AcceptChanges/ReleaseChanges/Changed). AcceptChanges()
 * must run before Changed can report anything but true.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace modulTechnologickyModel
{
    /// <summary>
    /// Vztah mezi UZ na konci větve jiné větve
    /// </summary>
    public class TerminationLinkage : INotifyPropertyChanged
    {
        /// <summary>
        /// Nullable, so the link can stay in a third, unset state besides the two modes described
        /// on KeepEnd.
        /// </summary>
        private bool? keepend;
        private int distance;
        private DateTime? from;
        private DateTime? to;
        private bool disable;
        private bool varianta;
        private int terminationKod;

        /// <summary>
        /// Kod vztahu 
        /// </summary>
        public int Kod { get; set; }

        /// <summary>
        /// Kód UZ na který se napojuje tato větev
        /// </summary>
        public int TerminationKod
        {
            get
            {
                return terminationKod;
            }
            set
            {
                // Setters compare before assigning, so writing the same value raises no event.
                if (terminationKod != value)
                {
                    terminationKod = value;
                    RaisePropertyChanged(new PropertyChangedEventArgs("Termination"));
                }
            }
        }

        /// <summary>
        /// Přiřazení plánovacího uzlu větve 
        /// </summary>
        public int? Node { get; set; }

        /// <summary>
        /// TRUE - propojení s nejvzdálenějším koncem, 
        /// FALSE -  propojení s prvopočáteční délkou
        /// </summary>
        public bool? KeepEnd
        {
            get
            {
                return keepend;
            }
            set
            {
                // The lifted != on bool? treats two nulls as equal, so null to null raises
                // nothing, while null to false does.
                if (keepend != value )
                {
                    keepend = value;
                    RaisePropertyChanged(new PropertyChangedEventArgs("KeepEnd"));
                }
            }
        }

        /// <summary>
        /// Vzdálenost od počátku větve v  metrech
        /// </summary>
        public int Distance
        {
            get
            {
                return distance;
            }
            set
            {
                if (distance != value)
                {
                    distance = value;
                    RaisePropertyChanged(new PropertyChangedEventArgs("Distance"));
                }
            }
        }

        /// <summary>
        /// Datum od kdy plati
        /// </summary>
        public DateTime? From
        {
            get
            {
                return from;
            }
            set
            {
                // Nullable DateTime comparison: null and a value differ, and two nulls are equal.
                if (from != value)
                {
                    from = value;
                    RaisePropertyChanged(new PropertyChangedEventArgs("From"));
                }
            }
        }

        /// <summary>
        /// Datum do kdy plati
        /// </summary>
        public DateTime? To
        {
            get
            {
                return to;
            }
            set
            {
                if (to != value)
                {
                    to = value;
                    RaisePropertyChanged(new PropertyChangedEventArgs("To"));
                }
            }
        }

        /// <summary>
        /// Příznak existence
        /// </summary>
        public bool Disable
        {
            get
            {
                return disable;
            }
            set
            {
                if (disable != value)
                {
                    disable = value;
                    RaisePropertyChanged(new PropertyChangedEventArgs("Disable"));
                }
            }
        }

        /// <summary>
        ///  varianta propojeni skrytá v technologickém modelu
        /// </summary>
        public bool Varianta
        {
            get
            {
                return varianta;
            }
            set
            {
                if (varianta != value)
                {
                    varianta = value;
                    RaisePropertyChanged(new PropertyChangedEventArgs("Varianta"));
                }
            }
        }


        /// <summary>
        /// Konstruktor
        /// </summary>
        public TerminationLinkage()
        {

        }

        /// <summary>
        /// Konstruktor pro klonování
        /// </summary>
        /// <param name="terminationLinkage">Vztah ke klonování</param>
        public TerminationLinkage(TerminationLinkage terminationLinkage)
        {
            // Copies everything except Kod, which stays 0 in the new instance. Events go through
            // RaisePropertyChanged, but a freshly built object has no subscribers yet.
            TerminationKod = terminationLinkage.TerminationKod;
            Varianta = terminationLinkage.Varianta;
            Node = terminationLinkage.Node;
            KeepEnd = terminationLinkage.KeepEnd;
            Distance = terminationLinkage.Distance;
            From = terminationLinkage.From;
            To = terminationLinkage.To;
            Disable = terminationLinkage.Disable;
        }

        /// <summary>
        /// Clone for edit
        /// </summary>
        /// <returns></returns>
        public TerminationLinkage CloneForEdit()
        {
            // Copies through JsonHelper, serializing and then deserializing as UTF-8. The copy
            // holds exactly what that serializer writes and reads back, and it has no link to this
            // instance.
            var result = JsonHelper.Serialize(this);
            var res = JsonHelper.DeserializeUTF8<TerminationLinkage>(result);
            return res;
        }

        public event PropertyChangedEventHandler PropertyChanged;


        protected void RaisePropertyChanged(PropertyChangedEventArgs e)
        {
            // The handler is read twice, so the null check guards only against having no
            // subscribers at all.
            if (PropertyChanged != null)
                PropertyChanged(this, e);
        }

        /// <summary>
        /// Clones basic properties for history and undo
        /// </summary>
        /// <returns>Items to restore the previous values</returns>
        public Dictionary<string, object> Clone()
        {
            var dic = new Dictionary<string, object>();
            // Reflection takes every public property that has both a getter and a setter, so Kod
            // is included. Changed is left out because it has no setter.
            foreach (var property in GetType().GetProperties().Where(x => x.CanWrite && x.CanRead))
            {
                    object oo = property.GetValue(this, null);
                    // Values that are instances of this Gantt chart type are left out of the
                    // snapshot, so Restore never writes them back.
                    if (!(oo is WpfAspeControls.GanttChart.Node))
                        dic.Add(property.Name, oo);
            }

            return dic;
        }

        /// <summary>
        /// Restores the values
        /// </summary>
        /// <param name="backUp">values to restore</param>
        public void Restore(Dictionary<string, object> backUp)
        {
            foreach (var property in GetType().GetProperties().Where(x => x.CanWrite && x.CanRead))
            {
                // Only the keys in the backup are written. Properties missing from the dictionary
                // keep their current values, and each restored property goes through its setter
                // and may raise PropertyChanged.
                if (backUp.ContainsKey(property.Name))
                {
                    property.SetValue(this, backUp[property.Name], null);
                }
            }
        }

        /// <summary>
        /// Import values from other state
        /// </summary>
        /// <param name="clone">update values</param>
        public void AcceptChanges(TerminationLinkage clone)
        {
            // Copies the editable values but not Kod or TerminationKod, so the identity and the
            // target node of this instance are kept. This pairs with CloneForEdit: edit the copy,
            // then accept it here.
            this.Node = clone.Node;
            this.KeepEnd = clone.KeepEnd;
            this.Distance = clone.Distance;
            this.From = clone.From;
            this.To = clone.To;
            this.Disable = clone.Disable;
            this.Varianta = clone.Varianta;
        }

        /// <summary>
        /// Snapshot taken by AcceptChanges(). It stays null until the first call, and Changed and
        /// ReleaseChanges test for that null.
        /// </summary>
        private Dictionary<string, object> originalValues;

        /// <summary>
        /// Accepts the changes and stores the actual values as original ones
        /// </summary>
        public void AcceptChanges()
        {
            // The dictionary is reused and cleared rather than replaced, so each call holds only
            // the latest snapshot.
            if (originalValues == null)
            {
                originalValues = new Dictionary<string, object>();
            }
            else
            {
                originalValues.Clear();
            }
            // Unlike Clone, this filter needs only a setter, and it leaves out Kod and any
            // property named Razitko.
            foreach (var property in GetType().GetProperties().Where(x => x.CanWrite))
            {
                if (property.Name == "Kod") continue;
                if (property.Name == "Razitko") continue;//obsolute

                object oo = property.GetValue(this, null);
                originalValues.Add(property.Name, oo);
            }
        }

        /// <summary>
        /// Releases after changes
        /// </summary>
        public void ReleaseChanges()
        {
            // If no snapshot has been taken, there is nothing to return to and the call does
            // nothing.
            if (originalValues == null) return;
            foreach (var property in GetType().GetProperties().Where(x => x.CanWrite))
            {
                if (property.Name == "Kod") continue;
                if (property.Name == "Razitko") continue;//obsolute
                if (originalValues.ContainsKey(property.Name))
                {
                    // Writes back through the setters, so each reverted value raises
                    // PropertyChanged. The snapshot is not cleared, so further calls revert to the
                    // same state again.
                    property.SetValue(this, originalValues[property.Name], null);
                }
            }
        }

        /// <summary>
        /// Determines whether some non ID property was changed after AcceptChanges or ReleaseChanges
        /// </summary>
        public bool Changed
        {
            get
            {
                // Without a snapshot, the object counts as changed. A freshly built or
                // deserialized instance reports true until AcceptChanges() is called.
                if (originalValues == null) return true;
                foreach (var property in GetType().GetProperties().Where(x => x.CanWrite))
                {
                    object oo = property.GetValue(this, null);
                    if (property.Name == "Kod") continue;
                    if (property.Name == "Razitko") continue;//obsolute
                    if (originalValues.ContainsKey(property.Name))
                    {
                        // A null current value is equal only to a null original. This check also
                        // keeps oo.Equals below from being called on null.
                        if (oo == null)
                        {
                            if (originalValues[property.Name] == null)
                                continue;
                            else
                                return true;
                        }
                        // Boxed values compare by value. For example, with Distance 100 in the
                        // snapshot and 150 now, the boxed ints differ and the result is true.
                        if (!oo.Equals(originalValues[property.Name]))
                        {
                            return true;
                        }
                    }


                }
                return false;
            }
        }

        /// <summary>
        /// differences except kod
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool IsDifferent(TerminationLinkage data)
        {
            // Reads the same property from both instances, so data must not be null.
            foreach (var property in GetType().GetProperties().Where(x => x.CanWrite))
            {
                object oo = property.GetValue(this, null); 
                object oo2 = property.GetValue(data, null);

                if (property.Name == "Kod") continue;
                if (property.Name == "Razitko") continue;//obsolute
                // The static object.Equals handles nulls on either side and compares boxed values
                // by value. The first difference found ends the loop.
                if (!Equals(oo, oo2))
                    return true;
            }
            return false;

        }

    }
}
