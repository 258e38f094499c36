using System;
using System.Collections.Generic;

namespace AspeClient.Tools
{
    /// <summary>
    /// Uživatelská nastavení oken a modulů (velikosti, rozložení) podle modulu a klíče.
    /// Load je čte z konfigurace (Konfigurace, podle firmy), Save nejdřív nechá okna zapsat
    /// své hodnoty (OnSaveAppSettingsEvent) a pak je uloží.
    /// </summary>
    public class AppSettings
    {
        private const string KLIC = "AppSettings";

        public delegate void SaveAppSettings(object sender, EventArgs args);

        public event SaveAppSettings OnSaveAppSettingsEvent;

        private Dictionary<string, Dictionary<string, object>> _hodnoty = new Dictionary<string, Dictionary<string, object>>();

        public void NastavHodnotu(string modul, string klic, object hodnota)
        {
            Dictionary<string, object> m;
            if (!_hodnoty.TryGetValue(modul, out m))
            {
                m = new Dictionary<string, object>();
                _hodnoty[modul] = m;
            }
            m[klic] = hodnota;
        }

        /// <summary>Uložená hodnota, null když není.</summary>
        public object VratHodnotu(string modul, string klic)
        {
            Dictionary<string, object> m;
            object hodnota;
            if (_hodnoty.TryGetValue(modul, out m) && m.TryGetValue(klic, out hodnota))
                return hodnota;
            return null;
        }

        public void Load()
        {
            Dictionary<string, Dictionary<string, object>> ulozene = null;
            try
            {
                ulozene = Konfigurace.VratKonfiguraci(KLIC) as Dictionary<string, Dictionary<string, object>>;
            }
            catch (Exception)
            {
            }
            _hodnoty = ulozene ?? new Dictionary<string, Dictionary<string, object>>();
        }

        public void Save()
        {
            if (OnSaveAppSettingsEvent != null)
                OnSaveAppSettingsEvent(this, EventArgs.Empty);
            Konfigurace.ZapisKonfiguraci(KLIC, _hodnoty, true);
        }
    }
}
