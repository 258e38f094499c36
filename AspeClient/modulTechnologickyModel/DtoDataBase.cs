/*
 * Gives data objects property-change notification and reflection-based change tracking over their
 * writable public properties. AcceptChanges snapshots current values, recursing into nested
 * DtoDataBase values and collections of them, where only the collection's item count is stored.
 * ReleaseChanges restores scalar values from that snapshot, Changed compares against it, and
 * GetOriginalValue reads single entries from it. Until AcceptChanges has run, ReleaseChanges does
 * nothing, GetOriginalValue finds nothing and Changed reports true. Clone builds a deep copy of
 * nested objects and collections but shares every other reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace modulTechnologickyModel
{
    public class DtoDataBase : DtoDataBaseValidate, System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The delegate is null when nobody has subscribed, so invoking it unguarded would
            // throw.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, e);
            }
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        protected void RaisePropertyChangedForAllProperties()
        {
            // Includes read-only properties such as Changed and PovolenZapis, so bound views
            // re-read every value.
            foreach (PropertyInfo pi in GetType().GetProperties())
            {
                RaisePropertyChanged(pi.Name);
            }
        }

        public void Refresh()
        {           
            RaisePropertyChangedForAllProperties();
        }

        public void Refresh(string name)
        {            
            RaisePropertyChanged(name);
        }

        /// <summary>
        /// Keys are property names, or the name plus ".Count" for collection properties. The field
        /// stays null until the first AcceptChanges.
        /// </summary>
        private Dictionary<string, object> originalValues;

        public void AcceptChanges()
        {
            if (originalValues == null)
            {
                originalValues = new Dictionary<string, object>();
            }
            else
            {
                originalValues.Clear();
            }
            // Only writable properties are walked, so computed getters like Changed are never
            // evaluated here.
            foreach (PropertyInfo pi in GetType().GetProperties().Where<PropertyInfo>(x => x.CanWrite))
            {
                object value = pi.GetValue(this, null);
                // A nested object keeps its own snapshot and gets no entry here. A null value
                // falls through to the last branch and is stored as null.
                if (value is DtoDataBase)
                {
                    ((DtoDataBase)value).AcceptChanges();
                }
                else if (value is IEnumerable<DtoDataBase>)
                {
                    // Only the item count is recorded, not the items or their order. A list of 3
                    // items under property Items yields key "Items.Count" with value 3.
                    originalValues.Add(pi.Name + ".Count", (value as IEnumerable<DtoDataBase>).Count());
                    foreach (DtoDataBase child in value as IEnumerable<DtoDataBase>)
                    {
                        child.AcceptChanges();
                    }
                }
                else
                {
                    // Reference-type values are stored as references, so changes made inside such
                    // an object are not visible to Changed.
                    originalValues.Add(pi.Name, value);
                }
            }
        }

        public void ReleaseChanges()
        {
            if (originalValues == null)
            {
                return;
            }
            foreach (PropertyInfo pi in GetType().GetProperties().Where<PropertyInfo>(x => x.CanWrite))
            {
                object value = pi.GetValue(this, null);
                if (value is DtoDataBase)
                {
                    ((DtoDataBase)value).ReleaseChanges();
                }
                else if (value is IEnumerable<DtoDataBase>)
                {
                    // Children are reverted, but the collection's membership is not. Items added
                    // or removed since the snapshot stay.
                    foreach (DtoDataBase child in value as IEnumerable<DtoDataBase>)
                    {
                        child.ReleaseChanges();
                    }
                }
                else if (originalValues.ContainsKey(pi.Name))
                {
                    pi.SetValue(this, originalValues[pi.Name], null);
                }
            }
        }

        public bool Changed
        {
            get
            {
                // An object never accepted, such as a freshly built or cloned one, counts as
                // changed.
                if (originalValues == null)
                {
                    return true;
                }
                foreach (PropertyInfo pi in GetType().GetProperties().Where<PropertyInfo>(x => x.CanWrite))
                {
                    object value = pi.GetValue(this, null);
                    if (value is DtoDataBase)
                    {
                        if (((DtoDataBase)value).Changed)
                            return true;
                        else 
                            continue;
                    }
                    else if (value is IEnumerable<DtoDataBase>)
                    {
                        // The count entry exists only if the property held a collection at
                        // snapshot time. Snapshot count 3 and current count 2 means changed.
                        if (originalValues.ContainsKey(pi.Name + ".Count") && (value as IEnumerable<DtoDataBase>).Count() != (int)originalValues[pi.Name + ".Count"])
                        {
                            return true;
                        }
                        foreach (DtoDataBase child in value as IEnumerable<DtoDataBase>)
                        {
                            if (child.Changed)
                            {
                                return true;
                            }
                        }
                    }
                    else
                    {
                        // Properties marked with NehlidejZmenuAttribute are still snapshotted and
                        // restored, but never count as a change.
                        object[] poleAtribut = pi.GetCustomAttributes(typeof(NehlidejZmenuAttribute), true);
                        if ((poleAtribut == null) || (poleAtribut.Count<object>() == 0))
                        {
                            if (originalValues.ContainsKey(pi.Name))
                            {
                                // Null now and non-null before means changed, while both null
                                // means unchanged. Non-null now and null before reaches
                                // Equals(null), which is false, so it counts as changed.
                                if (value == null)
                                {
                                    if (originalValues[pi.Name] != null)
                                    {
                                        return true;
                                    }
                                    continue;
                                }
                                // Boxed value types and strings compare by value. Other classes
                                // compare by reference unless they override Equals.
                                if (!value.Equals(originalValues[pi.Name]))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Returns false if no snapshot exists or the name has no entry. Nested objects have no
        /// entry, and collections are found only under "Name.Count".
        /// </summary>
        public bool GetOriginalValue(string propertyName, out object value)
        {
            value = null;
            if (originalValues == null)
            {
                return false;
            }
            if (originalValues.ContainsKey(propertyName))
            {
                value = originalValues[propertyName];
                return true;
            }

            return false;
        }

        public object Clone()
        {
            Type t = GetType();
            // Needs a public parameterless constructor. Otherwise GetConstructor returns null and
            // the Invoke call throws.
            object clone = t.GetConstructor(new Type[0]).Invoke(null);
            foreach (PropertyInfo pi in t.GetProperties().Where<PropertyInfo>(x => x.CanWrite))
            {
                object value = pi.GetValue(this, null);
                if (value is DtoDataBase)
                {
                    pi.SetValue(clone, ((DtoDataBase)value).Clone(),null);
                }
                else if (value is IEnumerable<DtoDataBase>)
                {
                    // Builds an empty collection of the same runtime type, which must have a
                    // parameterless constructor and implement IList.
                    System.Collections.IList list = (System.Collections.IList)value.GetType().GetConstructor(new Type[0]).Invoke(null);
                    foreach (DtoDataBase child in value as IEnumerable<DtoDataBase>)
                    {
                        list.Add(child.Clone());
                    }
                    pi.SetValue(clone, list, null);
                }
                else
                {
                    // Values other than DtoDataBase instances and collections of them are copied
                    // shallowly. The clone's snapshot is not copied, so its Changed is true.
                    pi.SetValue(clone, value, null);
                }
            }
            return clone;
        }

        /// <summary>
        /// Null means the flag has never been set, which the getter reports as writing being
        /// allowed.
        /// </summary>
        private bool? povolenZapis = null;
        public bool PovolenZapis
        {
            get 
            {
                return povolenZapis ?? true;
            }
            set 
            {
                povolenZapis = value;
            }
        }
    }
}
