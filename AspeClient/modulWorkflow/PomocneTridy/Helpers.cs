/*
 * Provides three helpers for the workflow module. The first is a generic deep copy that
 * round-trips any serializable object through BinaryFormatter in memory. The second is a bindable
 * set of visibility flags for the document context-menu items. The third is a read-only row
 * adapter that shows either a DMS document or a requested-document record to a data grid through
 * one set of properties. The three types share no state. The adapter gets its source from one of
 * its two constructors or its setters, and this must happen before its display properties are
 * read.
 */
using System;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows;
using System.Windows.Media;
using AspeClient.modulWorkflow.BussinesObjekty;
using AspeServer.Interface.SharedDTO;
using Aldemex.Dms.Shared.DataTransferObjects;

namespace AspeClient.modulWorkflow.PomocneTridy
{
    #region Clonning
    internal static class Clonning
    {
        // http://msdn.microsoft.com/en-us/library/ms173109
        internal static T Clone<T>(this T source)
        {
            // The check uses the static type argument T, not the runtime type of source. It also
            // runs before the null check, so a null argument of a non-serializable T still throws.
            if (!typeof(T).IsSerializable)
            {
                throw new ArgumentException("The type must be serializable.", "source");
            }


            // A null source yields default(T) without touching the formatter.
            if (ReferenceEquals(source, null))
            {
                return default(T);
            }

            IFormatter formatter = new BinaryFormatter();
            // The whole object graph reachable from source is serialized, so every referenced
            // object must also be serializable or Serialize throws. The returned copy shares no
            // references with the source.
            Stream stream = new MemoryStream();
            using (stream)
            {
                formatter.Serialize(stream, source);
                // Serialize leaves the position at the end of the stream. Rewinding to the start
                // lets Deserialize read the bytes just written instead of finding nothing.
                stream.Seek(0, SeekOrigin.Begin);
                return (T)formatter.Deserialize(stream);
            }
        }
    }
    #endregion

    

    /// <summary>
    /// Holds one visibility flag per context-menu action on documents. All flags start as true, so
    /// every item is shown until a caller hides it.
    /// </summary>
    internal class CMItemVisibility : BindovaciObjekt
    {
        private bool _isVisibleNovyPozDok = true;
        private bool _isVisibleNovyDok = true;
        private bool _isVisiblePripojitDok = true;
        private bool _isVisibleOdpojitDok = true;
        private bool _isVisibleSmazatDok = true;
        private bool _isVisibleZobrazitDok = true;
        private bool _isVisibleSchvalovani = true;
        private bool _isVisibleNovaVerzeDok = true;
        private bool _isVisiblePozadovatDok = true;

        #region public properties

        public bool IsVisibleNovyPozDok
        {
            get { return _isVisibleNovyPozDok; }
            set
            {
                // Assigning the current value returns early, so listeners are notified only on a
                // real change. The same pattern repeats in every setter below, and each setter
                // raises the name of its own property.
                if (_isVisibleNovyPozDok == value) return;
                _isVisibleNovyPozDok = value;
                OnPropertyChanged("IsVisibleNovyPozDok");
            }
        }

        public bool IsVisibleNovyDok
        {
            get { return _isVisibleNovyDok; }
            set
            {
                if (_isVisibleNovyDok == value) return;
                _isVisibleNovyDok = value;
                OnPropertyChanged("IsVisibleNovyDok");
            }
        }

        public bool IsVisiblePripojitDok
        {
            get { return _isVisiblePripojitDok; }
            set
            {
                if (_isVisiblePripojitDok == value) return;
                _isVisiblePripojitDok = value;
                OnPropertyChanged("IsVisiblePripojitDok");
            }
        }

        public bool IsVisibleOdpojitDok
        {
            get { return _isVisibleOdpojitDok; }
            set
            {
                if (_isVisibleOdpojitDok == value) return;
                _isVisibleOdpojitDok = value;
                OnPropertyChanged("IsVisibleOdpojitDok");
            }
        }

        public bool IsVisibleSmazatDok
        {
            get { return _isVisibleSmazatDok; }
            set
            {
                if (_isVisibleSmazatDok == value) return;
                _isVisibleSmazatDok = value;
                OnPropertyChanged("IsVisibleSmazatDok");
            }
        }

        public bool IsVisibleZobrazitDok
        {
            get { return _isVisibleZobrazitDok; }
            set
            {
                if (_isVisibleZobrazitDok == value) return;
                _isVisibleZobrazitDok = value;
                OnPropertyChanged("IsVisibleZobrazitDok");
            }
        }

        public bool IsVisibleSchvalovani
        {
            get { return _isVisibleSchvalovani; }
            set
            {
                if (_isVisibleSchvalovani == value) return;
                _isVisibleSchvalovani = value;
                OnPropertyChanged("IsVisibleSchvalovani");
            }
        }

        public bool IsVisibleNovaVerzeDok
        {
            get { return _isVisibleNovaVerzeDok; }
            set
            {
                if (_isVisibleNovaVerzeDok == value) return;
                _isVisibleNovaVerzeDok = value;
                OnPropertyChanged("IsVisibleNovaVerzeDok");
            }
        }

        public bool IsVisiblePozadovatDok
        {
            get { return _isVisiblePozadovatDok; }
            set
            {
                if (_isVisiblePozadovatDok == value) return;
                _isVisiblePozadovatDok = value;
                OnPropertyChanged("IsVisiblePozadovatDok");
            }
        }

        #endregion
    }

    /// <summary>
    /// Wraps one of two sources for a grid row. Display getters that test DmsDoc use it when
    /// present and otherwise read ReqDoc, so at least one source must be set before they are read.
    /// </summary>
    internal class Dokument
    {
        private DocumentRowDto _dmsDoc;
        private TaskInstanceReqDocBo _reqDoc;

        /// <summary>
        /// Dokument pro datovou mřížku v tabu předání / produkty.
        /// </summary>
        /// <param name="dmsDoc">Připojený DMS dokument.</param>
        internal Dokument(DocumentRowDto dmsDoc)
        {
            _dmsDoc = dmsDoc;
        }
        /// <summary>
        /// Dokument pro datovou mřížku v tabu předání / produkty.
        /// </summary>
        /// <param name="reqDoc">Požadovaný nebo připojený dokument - záznam z tabulky TaskInstanceReqDoc.</param>
        internal Dokument(TaskInstanceReqDocBo reqDoc)
        {
            _reqDoc = reqDoc;
        }

        #region properties

        /// <summary>
        /// DMS dokument - v databázi existující, pro zobrazení svých Properties a akci "Náhled".
        /// </summary>
        internal DocumentRowDto DmsDoc
        {
            get { return _dmsDoc; }
            set { _dmsDoc = value; }
        }

        /// <summary>
        /// Dokument - záznam z tabulky TaskInstanceReqDoc.
        /// </summary>
        internal TaskInstanceReqDocBo ReqDoc
        {
            get { return _reqDoc; }
            set { _reqDoc = value; }
        }


        /// <summary>
        /// (P)Popis dokumentu
        /// </summary>
        public string Popis
        {
            // Like most getters here, this checks DmsDoc first, so when both sources are set the
            // DMS values win.
            get { return DmsDoc != null ? DmsDoc.Description : ReqDoc.Popis; }
        }

        /// <summary>
        /// (P)Název dokumentu
        /// </summary>
        public string DokNazev
        {
            get { return DmsDoc != null ? DmsDoc.Name : ReqDoc.DokNazev; }
        }

        /// <summary>
        /// (P)Odpovedna Osoba
        /// </summary>
        public UzivatelBo OdpOsobaDef
        {
            // For a DMS document, the responsible person is looked up from the creator code
            // through DataHolder.VratUzivatele.
            get { return DmsDoc != null ? DataHolder.VratUzivatele(DmsDoc.CreatedByCode) : ReqDoc.OdpOsobaDef; }
        }

        /// <summary>
        /// (P)Datum vkladani dokumentu
        /// </summary>
        public string DtmZahajeni
        {
            // A DMS document has no start date and shows an empty string here, while Termin below
            // returns null for the same case.
            get { return DmsDoc != null ? "" : ReqDoc.DtmZahajeni; }
        }

        public string Termin
        {
            get { return DmsDoc != null ? null : ReqDoc.DtmTermin; }
        }

        /// <summary>
        /// Stav termínu dokumentu - vlastní objekt TaskInstanceReqDoc.
        /// </summary>
        public bool TerminStav
        {
            // This getter and the two after it test ReqDoc instead of DmsDoc, so when both sources
            // are set they follow ReqDoc. For a DMS-only row, TerminStav is true, ColorStav is
            // black and the exclamation mark is collapsed.
            get { return ReqDoc == null || ReqDoc.TerminStav; }
        }

        /// <summary>
        /// (P) Datum dokonceni prace dokumentu 
        /// </summary>
        public string DtmDokonceni
        {
            // The creation time is formatted with the current culture, so the same date gives
            // different text in different locales.
            get { return DmsDoc != null ? DmsDoc.Created.ToString(CultureInfo.CurrentCulture) : ReqDoc.DtmDokonceni; }
        }

        /// <summary>
        /// (P) Stav dokumentu
        /// </summary>
        public string Stav
        {
            get { return DmsDoc != null ? "" : ReqDoc.Stav; }
        }

        /// <summary>
        /// Barva stavu dokumentu.
        /// </summary>
        public Brush ColorStav
        {
            get { return ReqDoc != null ? ReqDoc.ColorStav: Brushes.Black; }
        }

        /// <summary>
        /// Viditelnost symbolu "vykřičníku" .
        /// </summary>
        public Visibility ExclamationVisibility
        {
            // The mark is visible for every row that carries a ReqDoc record, whatever that
            // record's state.
            get { return ReqDoc != null ? Visibility.Visible : Visibility.Collapsed; }
        }

        #endregion

    }


}
