/*
 * Implements the interruption code-list page by plugging ucCisPreruseni into the inherited
 * pgsCisBs page. StartModul obtains the module from ModulASPESpravce before the base start, and
 * StopModul releases it after the base stop. SetXGridDS binds the grid to the
 * "CiselnikPreruseniConfig" configuration.
 */
using System;
using System.Windows.Forms;
using AspeClient.modulCiselniky.pgs;
using AspeServer.Interface;
using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;

namespace AspeClient.modulCiselniky._Midavo.Preruseni
{
    /// <summary>
    /// číselník přerušení
    /// </summary>
    public partial class pgsCisPreruseni : pgsCisBs
    {
        public pgsCisPreruseni()
        {
            InitializeComponent();
            // With a designer host present, _ucBase stays unassigned.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
                this._ucBase = this.ucCisPreruseni1;
        }

        #region - nad ICisAbs - 
        public override void StartModul()
        {
            modulCiselnik = ModulASPESpravce.VratModulCiselnikPreruseni();
            base.StartModul();
            PridejXGrid();
            // Records are identified by the znacka and nazev columns.
            identifikaceVety = new String[] { "znacka", "nazev" };
        }

        public override void StopModul()
        {
            base.StopModul();
            ModulASPESpravce.UvolniModulCiselnikPreruseni();
        }

        protected override void SetXGridDS()
        {
            CisXGrid = modulCiselnik.VratICisXGrid("CiselnikPreruseniConfig");
            xGrid.NastavArgumenty((Ixgrid)CisXGrid, "CiselnikPreruseniConfig");
            UpravXGrid();
        } 
        #endregion

    }
}
