/*
 * Holds the serializable Gantt chart settings, one static price rounding factor, and explicit
 * IAspeModul properties that read or write the matching members of the base AspeControl.
 */
using System;
using System.Windows;
using Microsoft.Win32.SafeHandles;
using System.Collections.Generic;
using AspeServer.Interface;
using AspeClient.Tools;
using System.Windows.Controls;
using System.Windows.Forms;
using WpfAspeControls.GanttChart;
using WpfAspeControls.FinPlan.FinancniPlan;

namespace AspeClient.modulHGM
{
    public partial class modulHGMControl : AspeControl, IAspeModul
    {
        #region Settings
        /// <summary>
        /// Marked for runtime serialization, so all public fields here are saved and restored
        /// together.
        /// </summary>
        [Serializable]
        public class GanttSeting
        {
            public bool CenaVisible;
            public bool RealPriceFPVisible;
            public TimeUnits Meritko;
            public List<int> RozbaleneUzly;
            public int VybranyUzel;
        }
        [Serializable]
        public class GanttSettingGlobal
        {
            public GanttChartWidthSetting GanttChartWidth;
        }
        #endregion Settings

        #region Declarations

        /// <summary>
        /// Static, so every modulHGMControl instance shares this one factor and a change applies to
        /// all of them.
        /// </summary>
        public static decimal fZaokrouhleniCeny = Zaokrouhlovani.GetFaktor(FaktorZaokrouhleni.Cele);   //variabilní nastavení zaokrouhlení ceny IGridTreeRow.Cena,  
        #endregion Declarations

        #region ComplicatedProperties

        /// <summary>
        /// Explicit interface implementations are reachable only through an IAspeModul reference,
        /// not directly on the control.
        /// </summary>
        System.Windows.Forms.Panel AspeClient.Tools.IAspeModul.ZalozkaVlevo
        {
            get { return base.ZalozkaVlevo; }

        }

        TabPage[] AspeClient.Tools.IAspeModul.ZalozkyVpravo
        {
            get { return base.ZalozkyVpravo; }
        }

        AspeBaseTabControl AspeClient.Tools.IAspeModul.PravyTabControl
        {
            get { return base.PravyTabControl; }
        }

        AspeBaseTabControl AspeClient.Tools.IAspeModul.TabControlHlavni
        {
            get { return base.TabControlHlavni; }
            // Writes through to the base member, so the interface and the base class always see
            // the same tab control.
            set { base.TabControlHlavni = value; }
        }
        #endregion ComplicatedProperties
    }
}
