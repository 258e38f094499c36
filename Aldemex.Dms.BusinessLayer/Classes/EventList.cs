/*
 * Extends List<T> so that Add, Remove and Clear raise an event before changing the list. OnAdd and
 * OnRemove handlers get the item wrapped in ListChangedEventArgs and can set Cancel to leave the
 * list untouched, while OnClear only announces the clear. The methods hide the base ones with new,
 * so only calls made through an EventList reference raise these events.
 */
using System;
using System.Collections.Generic;
using Aldemex.Dms.BusinessLayer.BusinessObjects;
using Aldemex.Dms.Shared.DataTransferObjects;

namespace Aldemex.Dms.BusinessLayer.Classes
{
    public class ListChangedEventArgs<T> : EventArgs where T : DtoBase
    {
        public BusinessObjectBase<T> BusinessObject { get; private set; }

        public Boolean Cancel { get; set; }

        public ListChangedEventArgs(BusinessObjectBase<T> businessObject)
        {
            this.BusinessObject = businessObject;
            this.Cancel = false;
        }
    }

    public class EventList<T, TDto> : List<T> where T : BusinessObjectBase<TDto> where TDto : DtoBase
    {
        public delegate void ListChangedEventHandler(object sender, ListChangedEventArgs<TDto> e);

        public event ListChangedEventHandler OnAdd;
        public event ListChangedEventHandler OnRemove;
        public event EventHandler OnClear;

        public new void Add(T item)
        {
            ListChangedEventArgs<TDto> args = new ListChangedEventArgs<TDto>(item);
            if (OnAdd != null) OnAdd(this, args);
            // All handlers share one args object, so the Cancel value left by the last handler
            // decides.
            if (args.Cancel) return;
            base.Add(item);
        }

        public new void Remove(T item)
        {
            ListChangedEventArgs<TDto> args = new ListChangedEventArgs<TDto>(item);
            if (OnRemove != null) OnRemove(this, args);
            if (args.Cancel) return;
            base.Remove(item);
        }

        public new void Clear()
        {
            if (OnClear != null) OnClear(this, EventArgs.Empty);
            base.Clear();
        }
    }
}
