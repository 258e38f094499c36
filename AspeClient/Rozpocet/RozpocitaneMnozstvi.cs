/*
 * Holds a line's quantity as one decimal per calendar day from a start date to an end date, plus a
 * snapshot for change detection. Totals, dates and day values stay linked. Setting the start, the
 * end or the total redistributes the total evenly over working days from Kalendar, while editing
 * one day through the date indexer pads or trims the range and recomputes the total. Positional
 * access is private, so callers work by date. A guard method applies new dates only when the range
 * lies after the calculation's closing date.
 */
using System;
using System.Collections.Generic;
using System.Text;
using AspeSdilene;

namespace AspeClient.Rozpocet
{
    public sealed class RozpocitaneMnozstvi
    {
        /// <summary>
        /// Snapshot taken by NastavNezmeno; Zmeneno compares against it.
        /// </summary>
        private System.Collections.ArrayList _mnozstviPuvodni;
        private System.Collections.ArrayList _mnozstvi = new System.Collections.ArrayList();
        private DateTime _zahajeni;
        private DateTime _dokonceni;

        /// <summary>
        /// Total quantity, recomputed from the day values after a day edit, or spread over the days
        /// when it is set.
        /// </summary>
        private decimal _celkoveMnozstvi;

        /// <summary>
        /// The total is spread evenly over the range, and the result becomes the unchanged
        /// baseline.
        /// </summary>
        public RozpocitaneMnozstvi(DateTime zahajeni, DateTime dokonceni, decimal mnozstvi)
        {
            _zahajeni = zahajeni;
            _dokonceni = dokonceni;
            _celkoveMnozstvi = mnozstvi;
            RozpocitejMnozstviLinearne();
            NastavNezmeno();
        }

        /// <summary>
        /// Takes the given day values as they are; the end is the start plus the count minus one,
        /// and the total is their sum.
        /// </summary>
        public RozpocitaneMnozstvi(DateTime zahajeni, decimal[] rozpocitaneMnozstvi)
        {
            _mnozstvi.AddRange(rozpocitaneMnozstvi);
            _zahajeni = zahajeni;
            _dokonceni = zahajeni.AddDays(rozpocitaneMnozstvi.Length - 1);
            AktualizujMnozstvi();
            NastavNezmeno();
        }

        public void Clear()
        {
            _mnozstvi.Clear();
        }

        /// <summary>
        /// Otevreny index
        /// </summary>
        private decimal this[int index]
        {
            get { return (decimal)_mnozstvi[index]; }
            set { _mnozstvi[index] = value; }
        }

        public int Count
        {
            get { return _mnozstvi.Count; }
        }

        public void Add(decimal value)
        {
            _mnozstvi.Add(value);
        }

        /// <summary>
        /// A different length counts as changed; otherwise any day that differs from the snapshot
        /// does.
        /// </summary>
        public bool Zmeneno
        {
            get
            {
                bool ret = false;

                if (this.Count == _mnozstviPuvodni.Count)
                {
                    for (int i = 0; i < _mnozstvi.Count; i++)
                    {


                        if (this[i] != (decimal)_mnozstviPuvodni[i])
                        {
                            ret = true;
                            break;
                        }
                    }
                }
                else
                {
                    ret = true;
                }

                return ret;
            }
        }

        public void NastavNezmeno()
        {
            _mnozstviPuvodni = new System.Collections.ArrayList();
            foreach (decimal dec in _mnozstvi)
            {
                _mnozstviPuvodni.Add(dec);
            }
        }

        /// <summary>
        /// Setting either date or the total discards hand-edited days by redistributing linearly;
        /// Posun instead shifts both dates and keeps the values.
        /// </summary>
        public DateTime Zahajeni
        {
            set { _zahajeni = value; RozpocitejMnozstviLinearne(); }
            get { return _zahajeni; }
        }

        public DateTime Dokonceni
        {
            set { _dokonceni = value; RozpocitejMnozstviLinearne(); }
            get { return _dokonceni; }
        }

        public void Posun(int dni)
        {
            _zahajeni = _zahajeni.AddDays(dni);
            _dokonceni = _dokonceni.AddDays(dni);
        }

        public decimal MnozstviCelkove
        {
            set { _celkoveMnozstvi = value; RozpocitejMnozstviLinearne(); }
            get { return _celkoveMnozstvi; }
        }

        private void AktualizujMnozstvi()
        {
            _celkoveMnozstvi = 0;
            for (int i = 0; i < _mnozstvi.Count; i++)
            {
                _celkoveMnozstvi += this[i];
            }
        }

        /// <summary>
        /// Divides the total by the working-day count from Kalendar and gives that share to each
        /// non-free day, and 0 to free ones. For example, a total of 30 over five days that
        /// Kalendar counts as three working days gives 10 on each working day and 0 on the two free
        /// days. With no working days, every day is 0.
        /// </summary>
        public void RozpocitejMnozstviLinearne()
        {
            Clear();

            decimal prumer;

            int days = Kalendar.Instance.PocetPracovnichDni(Zahajeni, Dokonceni);
            if (days > 0)
            {
                prumer = MnozstviCelkove / days;
            }
            else
            {
                prumer = 0;
            }


            for (DateTime dt = Zahajeni; dt <= Dokonceni; dt = dt.AddDays(1))
            {
                if(Kalendar.Instance.JeVolnyDen(dt))
                {
                    Add(0);
                }
                else
                {
                    Add(prumer);
                }
            }
        }

        public decimal this[DateTime datum]
        {
            get
            {
                if (datum < this.Zahajeni || datum > this.Dokonceni)
                {
                    return 0;
                }
                else
                {
                    int index = this.DatumNaIndex(datum);
                    return this[index];
                }
            }
            // A date before the start inserts zero days in front: with a start on the 10th, a
            // value for the 8th adds 0 for the 9th, then the value, and moves the start to the
            // 8th. A date after the end pads at the back in the same way. Then leading and
            // trailing zero days are trimmed and the total is recomputed.
            set
            {
                if (datum < this.Zahajeni)
                {
                    DateTime dt = this.Zahajeni;
                    while ((dt = dt.AddDays(-1)) != datum)
                    {
                        this._mnozstvi.Insert(0, (decimal)0);
                    }
                    this._mnozstvi.Insert(0, value);
                    this._zahajeni = datum;
                }
                else if (datum > this.Dokonceni)
                {
                    DateTime dt = this.Dokonceni;
                    while ((dt = dt.AddDays(1)) != datum)
                    {
                        this._mnozstvi.Add((decimal)0);
                    }
                    this._mnozstvi.Add(value);
                    this._dokonceni = datum;
                }
                else
                {
                    int index = this.DatumNaIndex(datum);
                    this[index] = value;
                }

                NormalizujRozpocitaneMnozstvi();

                this.AktualizujMnozstvi();
            }
        }

        /// <summary>
        /// Counts days with a non-zero quantity, not calendar days, so free days inside the range
        /// are not counted.
        /// </summary>
        public int Doba
        {
            get
            {
                int ret = 0;
                for (int i = 0; i < this.Count; i++)
                {
                    if (this[i] != 0)
                    {
                        ret++;
                    }
                }
                return ret;
            }
        }

        /// <summary>
        /// Each leading zero removed moves the start forward a day, and each trailing zero pulls
        /// the end back. The range thus starts and ends on a non-zero day unless the list empties.
        /// </summary>
        private void NormalizujRozpocitaneMnozstvi()
        {
            DateTime noveZah = this.Zahajeni;
            while(_mnozstvi.Count > 0 && this[0] == 0) 
            {
                noveZah = noveZah.AddDays(1);
                _mnozstvi.RemoveAt(0);
            }
            if (noveZah != this.Zahajeni)
            {
                _zahajeni = noveZah;
            }


            while (_mnozstvi.Count > 0 && this[this.Count - 1] == 0)
            {
                this._mnozstvi.RemoveAt(_mnozstvi.Count - 1);
                this._dokonceni = this._dokonceni.AddDays(-1);
            }
        }

        /// <summary>
        /// Four-decimal day values joined by semicolons.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < this._mnozstvi.Count; i++)
            {
                sb.Append(this[i].ToString("f4"));
                sb.Append(";");
            }
            return sb.ToString().TrimEnd(';');
        }

        private int DatumNaIndex(DateTime datum)
        {
            return (datum - Zahajeni).Days;
        }

        public decimal[] ToArray()
        {
            return (decimal[])_mnozstvi.ToArray(typeof(decimal));
        }




        /// <summary>
        /// Uses the calculation's closing date as a lock. A range wholly after it accepts the new
        /// dates, with the start pushed to the day after closing if needed, and is redistributed
        /// and re-baselined; for example, closing on the 5th turns a requested start on the 3rd
        /// into the 6th. A range that spans the closing date or ends on or before it keeps its
        /// dates and values. Returns true when the request was adjusted or not applied.
        /// </summary>
        public bool RozpocitejMnozstviLinearneSKontrolouUzamceni(DateTime zah_new, DateTime dok_new)
        {
            bool upravenoPodleMiraze = false;
            DateTime miraz = Kalkulace.Instance.DatumUzaverky;


            if (_zahajeni > miraz)
            {
                if (zah_new <= miraz)
                {
                    zah_new = miraz.AddDays(1);
                    upravenoPodleMiraze = true;
                }
                _zahajeni = zah_new;
                _dokonceni = dok_new;
                RozpocitejMnozstviLinearne();
                NastavNezmeno();
            }
            else if (_zahajeni <= miraz && _dokonceni > miraz)
            {
                if (zah_new != _zahajeni || dok_new != _dokonceni)
                {
                    zah_new = _zahajeni;
                    upravenoPodleMiraze = true;
                }
            }
            else if (_dokonceni <= miraz)
            {
                upravenoPodleMiraze = true;
            }

            return upravenoPodleMiraze;
        }
    }
}
