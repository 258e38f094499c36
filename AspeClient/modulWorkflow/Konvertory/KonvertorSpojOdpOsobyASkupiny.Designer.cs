using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using AspeClient.modulWorkflow.BussinesObjekty;
using AspeClient.modulWorkflow.PomocneTridy;
using System.Windows.Data;
using System.Windows;

namespace AspeClient.modulWorkflow.Konvertory
{
    public class KonvertorSpojOdpOsobyASkupiny : IValueConverter
    {
        /// <summary>
        /// Spoji sebe do jednoho zdroje odpovìdné osoby zdrojù a jejich skupiny, odstraní duplicakty
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            ObservableCollection<TaskOdpOsobyBo> upraveneDetailTasku = value as ObservableCollection<TaskOdpOsobyBo>;
            List<UzivatelBo> upravenyIteamSource = new List<UzivatelBo>();
            foreach (TaskOdpOsobyBo item in upraveneDetailTasku)
			{
                if (item.OdpSkupina.VratDto() != null)
                {
                    foreach (UzivatelBo uzivatel in item.OdpSkupina.SeznamOsobSkupiny)
                    {
                        if (!upravenyIteamSource.Any(X => X.Kod.Equals(uzivatel.Kod)))
                        {
                            upravenyIteamSource.Add(uzivatel);
                        }
                    }
                }
                else
                {
                    if (!upravenyIteamSource.Any(X => X.Kod.Equals(item.OdpOsoba.Kod)))
                    {
                        upravenyIteamSource.Add(item.OdpOsoba);
                    }
                }
			}

            upravenyIteamSource = upravenyIteamSource.OrderBy(X => X.Jmeno).ToList<UzivatelBo>();

            return upravenyIteamSource;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
