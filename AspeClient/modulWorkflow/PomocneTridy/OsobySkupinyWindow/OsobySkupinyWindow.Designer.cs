using System;
using System.Collections;
using System.Collections.Generic;
using AspeClient.modulWorkflow.BussinesObjekty;
using AspeClient.modulWorkflow.PomocneTridy;

namespace AspeClient.modulWorkflow.PomocneTridy.OsobySkupinyWindow
{
    class GridItemsSource : PomocneTridy.BindovaciObjekt
    {
        private System.Collections.IEnumerable _itemsSource;
        public System.Collections.IEnumerable ItemsSource
        {
            get { return _itemsSource; }
            set
            {
                if (_itemsSource == value) return;
                _itemsSource = value;
                OnPropertyChanged("ItemsSource");
            }
        }
    }
    class PrepinacVyberOsob : PomocneTridy.BindovaciObjekt
    {
        private Nullable<bool> _vybranoOsoby;
        public Nullable<bool> VybranoOsoby
        {
            get { return _vybranoOsoby; }
            set
            {
                if (_vybranoOsoby == value) return;
                _vybranoOsoby = value;
                OnPropertyChanged("VybranoOsoby");
            }
        }
    }
    class PrepinacVyberSkupin : PomocneTridy.BindovaciObjekt
    {
        private Nullable<bool> _vybranoSkupiny;
        public Nullable<bool> VybranoSkupiny
        {
            get { return _vybranoSkupiny; }
            set
            {
                if (_vybranoSkupiny == value) return;
                _vybranoSkupiny = value;
                OnPropertyChanged("VybranoSkupiny");
            }
        }
    }
    class PrepinacVyber : PomocneTridy.BindovaciObjekt
    {
        private bool _zobrazvyber;
        public bool ZobrazVyber
        {
            get { return _zobrazvyber; }
            set
            {
                if (_zobrazvyber == value) return;
                _zobrazvyber = value;
                OnPropertyChanged("ZobrazVyber");
            }
        }
    }
    class PrepinacOsoby : PomocneTridy.BindovaciObjekt
    {
        private bool _jeToOsoba;
        public bool JeToOsoba
        {
            get { return _jeToOsoba; }
            set
            {
                if (_jeToOsoba == value) return;
                _jeToOsoba = value;
                OnPropertyChanged("JeToOsoba");
            }
        }
    }
}
