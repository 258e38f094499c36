using System;
using System.Collections;
using System.Collections.Generic;

using AspeClient.modulWorkflow.BussinesObjekty;
using AspeServer.Interface.SharedDTO;

namespace AspeClient.modulWorkflow.PomocneTridy
{
    class SelectedItemWF : BindovaciObjekt
    {
        private WorkflowRow_dto _selectedItem;

        public WorkflowRow_dto Selected
        {
            get { return _selectedItem; }
            set
            {
                if (_selectedItem == value) return;
                _selectedItem = value;
                OnPropertyChanged("Selected");
            }
        }
    }
    class SelectedItemRT : BindovaciObjekt
    {
        private RunningTaskBo _selectedItem;

        public RunningTaskBo Selected
        {
            get { return _selectedItem; }
            set
            {
                if (_selectedItem == value) return;
                _selectedItem = value;
                OnPropertyChanged("Selected");
            }
        }
    }

    class DropData
    {
        internal System.IO.FileInfo FileInfo { get; set; }
        internal Int32 Kod { get; set; }
        internal String Tabulka { get; set; }

    }

    class PrepinacUlohyDetSab : BindovaciObjekt
    {
        private bool _isAuto;
        public bool IsAuto
        {
            get { return _isAuto; }
            set
            {
                if (_isAuto == value) return;
                _isAuto = value;
                OnPropertyChanged("IsAuto");
            }
        }
    }
    class UzivUlohyDesigner : PomocneTridy.BindovaciObjekt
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
    class OutputTypesItemsSource : PomocneTridy.BindovaciObjekt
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
}
