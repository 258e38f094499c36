/*
 * A user control that edits the schedules of two database maintenance tasks for one firm, picked
 * in cbType, and can start the picked task at once or open the maintenance log. Each task keeps
 * its settings in its own ActionManagemenTools object. UpdateData loads both objects from one
 * database row, and SaveToDB writes them back together in one call. The picked task is held in
 * selectedType, which the control handlers use to send each edit to the matching object, and
 * SaveToIS stores it under a key built from the firm name. FirmCode and FirmName must be set
 * before UpdateData runs; until it runs both objects are null and edits are not recorded.
 */
using System;
using System.Windows.Forms;
using System.Runtime.Serialization;
using AspeServer.Interface;
using AspeClient.Tools;
using AspeClient.SdileneCtrls.TextBoxs;
using System.Data;
using System.Diagnostics;
using System.IO;
using AspeSdilene.Enums;
using AspeSdilene;

namespace AspeClient.Spravce
{
    public partial class FirmManagementTools : UserControl
    {
        /// <summary>
        /// The cbType index cast to the enum; the handlers below switch on it to choose which
        /// object an edit goes to.
        /// </summary>
        private TypeActionManagementTools selectedType { get; set; } //typ údržby databáze, které se upravuje

        public int FirmCode { get; set; }

        public string FirmName { get; set; }

        /// <summary>
        /// True when either loaded object has unsaved edits; false before the first load, when both
        /// objects are null.
        /// </summary>
        public bool IsChanged
        {
            get
            {
                if (recoverySIDto == null && shrinkDto == null) return false;
                if (recoverySIDto == null) return shrinkDto.IsChanged;
                if (shrinkDto == null) return recoverySIDto.IsChanged;
                else return recoverySIDto.IsChanged || shrinkDto.IsChanged;
            }
        }

        /// <summary>
        /// Modul spravce asynchroniho volani
        /// </summary>
        private ImodulSpravce modulSpravce;

        /// <summary>
        /// Suffix appended to FirmName to form the per-firm configuration key used by loadFromIS
        /// and SaveToIS.
        /// </summary>
        private const string _IS = "_MTools";
        /// <summary>
        /// File name of the log that btnLog opens, inside the shared log folder.
        /// </summary>
        private const string _LOG = "Udrzba_databaze.log";

        /// <summary>
        /// Settings read from and saved to the statistics columns; edits go here while selectedType
        /// is Recovery.
        /// </summary>
        ActionManagemenTools recoverySIDto;
        /// <summary>
        /// Settings read from and saved to the shrink columns; edits go here while selectedType is
        /// Shrink.
        /// </summary>
        ActionManagemenTools shrinkDto;
        /// <summary>
        /// Reused holder for the picked type; it is filled and written out by SaveToIS.
        /// </summary>
        ISFroManagementTools isolatedStorage;

        /// <summary>
        /// The designer controls must exist before myInit runs, because it reads cbType and
        /// reformats dtStartTime.
        /// </summary>
        public FirmManagementTools()
        {
            InitializeComponent();
            myInit();

        }
        #region Init
        /// <summary>
        /// Zakladni maximalni nastaveni
        /// </summary>
        private void myInit()
        {
            isolatedStorage = new ISFroManagementTools();
            modulSpravce = SdileneObjekty.ModulASPESpravce;
            // cbType has no selection yet, so this casts its index of -1; UpdateData sets the real
            // value later.
            selectedType = (TypeActionManagementTools)cbType.SelectedIndex;
            

            // Replaces the designer's hh pattern with HH, so times show on a 24-hour clock; the
            // inner box and the wrapper get the same format.
            dtStartTime.box.CustomFormat = "dd.MM.yyyy v HH:mm";
            dtStartTime.CustomFormat = "dd.MM.yyyy v HH:mm";
            dtStartTime.box.Format = DateTimePickerFormat.Custom;
            dtStartTime.Format = DateTimePickerFormat.Custom;
        }
        #endregion
        #region Prace s daty
        /// <summary>
        ///Načtení dat z DTO do prislusnych controlu
        /// </summary>
        /// <param name="dto"></param>
        private void loadDataFromDto(ActionManagemenTools dto)
        {
            // A null object leaves the controls unchanged. Setting a control here can fire its
            // change handler, which writes the value back into the object for selectedType and
            // sets IsChanged. The repeat value must be -1 or an index of the four repeat items (0
            // to 3), or setting SelectedIndex throws.
            if (dto != null)
            {
                chbPlan.Checked = dto.StartPlan;
                dtStartTime.box.Value = dto.StartTime;
                cbRepeatOption.SelectedIndex = (int)dto.RepeatOption;
            }
        }

        /// <summary>
        /// Zapnuti a vypnuti prislulsnych controlu ve vztahu k checkboxu
        /// </summary>
        /// <param name="isEnable"></param>
        private void enableChangedControls(bool isEnable)
        {
            // The start time and repeat controls can be edited only while planned running is
            // checked.
            dtStartTime.Enabled = isEnable;
            cbRepeatOption.Enabled = isEnable;
        }
        #endregion
        #region Prace s DB
        /// <summary>
        /// Nacteni kofigurace z databaze
        /// </summary>
        private void loadFromDB()
        {
            //nacitani dat z db
            DataRow row = modulSpravce.GetDataForManagementTools(FirmCode).Tables[0].Rows[0];

            //priprava pro shrink

            recoverySIDto = new ActionManagemenTools();
            // Both objects are rebuilt from the single row returned for FirmCode. A NULL column
            // reads as empty text and gives false, the current time or repeat value 0; any other
            // text must parse, or the call throws.
            shrinkDto = new ActionManagemenTools();
            shrinkDto.FirmCode = FirmCode;
            // bool.Parse accepts True or False in any letter case; for example "True" gives true.
            shrinkDto.StartPlan = (row["shrink"].ToString() == "" ? false : bool.Parse(row["shrink"].ToString()));
            // Parsed with the current culture's date rules.
            shrinkDto.StartTime = (row["shrink_cas"].ToString() == "" ? DateTime.Now : DateTime.Parse(row["shrink_cas"].ToString()));
            // The stored integer is cast straight to the enum; for example "2" gives value 2,
            // which loadDataFromDto then uses as the repeat combo index.
            shrinkDto.RepeatOption = (RepeaterManagementTools)(row["shrink_frekvence"].ToString() == "" ? 0 : int.Parse(row["shrink_frekvence"].ToString()));
            //priprava pro recovery
            recoverySIDto.FirmCode = FirmCode;
            // The recovery settings come from the statistics columns by the same rules.
            recoverySIDto.StartPlan = (row["statistics"].ToString() == "" ? false : bool.Parse(row["statistics"].ToString()));
            recoverySIDto.StartTime = (row["statistics_cas"].ToString() == "" ? DateTime.Now : DateTime.Parse(row["statistics_cas"].ToString()));
            recoverySIDto.RepeatOption = (RepeaterManagementTools)(row["statistics_frekvence"].ToString() == "" ? 0 : int.Parse(row["statistics_frekvence"].ToString()));

            //uprava GUI
            cbType.SelectedIndex = (int)selectedType;
            // Cleared after cbType is reselected above, because that fires
            // cbType_SelectedIndexChanged, whose loading of the controls sets IsChanged through
            // their handlers.
            recoverySIDto.IsChanged = false;
            shrinkDto.IsChanged = false;
        }

        /// <summary>
        /// Sends the shrink array and then the recovery array in one call and clears both change
        /// flags; both objects must have been loaded by UpdateData first.
        /// </summary>
        public void SaveToDB()
        {
            modulSpravce.UpdateDataForManagementTools(this.FirmCode, shrinkDto.GetArrayForUpdate(), recoverySIDto.GetArrayForUpdate());
            shrinkDto.IsChanged = false;
            recoverySIDto.IsChanged = false;
        }
        #endregion
        #region Prace s isolated storage
        /// <summary>
        /// nacitani konfigurace z isolated storage
        /// </summary>
        private void loadFromIS()
        {
            // If reading fails with a serialization error, or returns null so that reading
            // SelectedType throws NullReferenceException, Recovery is used instead.
            try
            {
                object obj = Konfigurace.VratKonfiguraci(FirmName + _IS);
                selectedType = ((ISFroManagementTools)obj).SelectedType;

            }
            catch (SerializationException)
            {
                selectedType = TypeActionManagementTools.Recovery;
            }
            catch (NullReferenceException)
            {
                selectedType = TypeActionManagementTools.Recovery;
            }
        }

        /// <summary>
        ///  save isolated storage
        /// </summary>
        public void SaveToIS()
        {
            // Copies the current pick into the reused holder, then stores it under the per-firm
            // key.
            isolatedStorage.SelectedType = this.selectedType;
            Konfigurace.ZapisKonfiguraci(FirmName + _IS, isolatedStorage, true);
        }

        /// <summary>
        /// Resets the controls before a firm's data is loaded. cbType is reset first; its handler
        /// then sets selectedType to the cast -1.
        /// </summary>
        private void clearControls()
        {
            cbType.SelectedIndex = -1;
            chbPlan.Checked = false;
            dtStartTime.box.Value = DateTime.Now;
            cbRepeatOption.SelectedIndex = -1;
        }
        #endregion
        #region Metody pro firms control
        /// <summary>
        /// Aktualizace dat control
        /// </summary>
        public void UpdateData()
        {
            // Reloads when nothing is loaded yet, or when FirmCode no longer matches the loaded
            // objects. For example, objects loaded for firm 5 with FirmCode now 7 cause a reload.
            // Otherwise it only reselects the stored type in cbType.
            if (recoverySIDto == null && shrinkDto == null)
            {
                // The order matters: loadFromIS replaces this default with the stored pick, and
                // loadFromDB then selects cbType from it.
                selectedType = TypeActionManagementTools.Recovery;
                clearControls();
                this.loadFromIS();
                this.loadFromDB();
            }
            else if (!this.recoverySIDto.FirmCode.Equals(this.FirmCode) || !this.shrinkDto.FirmCode.Equals(this.FirmCode))
            {
                selectedType = TypeActionManagementTools.Recovery;
                clearControls();
                this.loadFromIS();
                this.loadFromDB();
            }
            else cbType.SelectedIndex = (int)selectedType;
            // Runs in every branch because setting Checked to the value it already has fires no
            // event, so the enabling would otherwise stay stale.
            enableChangedControls(chbPlan.Checked);
        }

        #endregion
        #region Metody pro touru v comboboxu
        /// <summary>
        /// Zmena povoleni planovani
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chbPlan_CheckedChanged(object sender, EventArgs e)
        {
            // Writes the new checkbox state into the object for the picked task and marks it
            // changed. With nothing loaded, only the enabling of the controls follows the
            // checkbox.
            switch (selectedType)
            {
                case TypeActionManagementTools.Recovery:
                    if (recoverySIDto != null)
                    {
                        recoverySIDto.StartPlan = (sender as CheckBox).Checked;
                        recoverySIDto.IsChanged = true;
                    }
                    break;
                case TypeActionManagementTools.Shrink:
                    if (shrinkDto != null)
                    {
                        shrinkDto.StartPlan = (sender as CheckBox).Checked;
                        shrinkDto.IsChanged = true;
                    }
                    break;
            }
            enableChangedControls(chbPlan.Checked);
        }

        /// <summary>
        /// Zmena casu spusteni
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dtStartTime_ValueChanged(object sender, EventArgs e)
        {
            // Same routing as the checkbox handler, for the start time.
            switch (selectedType)
            {
                case TypeActionManagementTools.Recovery:
                    if (recoverySIDto != null)
                    {
                        recoverySIDto.StartTime = (sender as DateTimePicker).Value;
                        recoverySIDto.IsChanged = true;
                    }
                    break;
                case TypeActionManagementTools.Shrink:
                    if (shrinkDto != null)
                    {
                        shrinkDto.StartTime = (sender as DateTimePicker).Value;
                        shrinkDto.IsChanged = true;
                    }
                    break;

            }
        }

        /// <summary>
        /// Zmena frekvence opakovani
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbRepeatOption_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo index is cast straight to the repeat enum, the reverse of loadDataFromDto,
            // so the order of the items and the enum values must line up.
            switch (selectedType)
            {
                case TypeActionManagementTools.Recovery:
                    if (recoverySIDto != null)
                    {
                        recoverySIDto.RepeatOption = (RepeaterManagementTools)(sender as ComboBox).SelectedIndex;
                        recoverySIDto.IsChanged = true;
                    }
                    break;
                case TypeActionManagementTools.Shrink:
                    if (shrinkDto != null)
                    {
                        shrinkDto.RepeatOption = (RepeaterManagementTools)(sender as ComboBox).SelectedIndex;
                        shrinkDto.IsChanged = true;
                    }
                    break;
            }
        }
        #endregion
        #region Udalosti button
        /// <summary>
        /// Manualni spusteni akce
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRun_Click(object sender, EventArgs e)
        {
            // Sends the run request through modulSpravce for this firm and the picked task, then
            // shows a confirmation built from the firm name and the combo text.
            modulSpravce.RunManualyTaskOfManagementTools(this.FirmCode, this.selectedType);
            MessageBox.Show(string.Format(StringResource.GetString("strRunActionManagementTools"), this.FirmName, this.cbType.Text), "Aspe");
        }

        /// <summary>
        /// Otevreni logovaciho souboru pres notepad
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLog_Click(object sender, EventArgs e)
        {
            // Opens the log with the shell's default handler. A missing file can surface as either
            // exception below, and both show the same message.
            string path = AspeSdilene.Tools.CestaProUkladaniLogu;
            try { Process.Start(path + "\\" + _LOG); }
            catch (FileNotFoundException) { MessageBox.Show("Nebyl nalezen žádný log soubor.", "Aspe"); }
            catch (System.ComponentModel.Win32Exception) { MessageBox.Show("Nebyl nalezen žádný log soubor.", "Aspe"); }
        }
        #endregion
        #region Zmena naplanovane akce
        /// <summary>
        /// Zmena naplanovane akce
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Writes only when the index differs, so choosing the same type again just reloads its
            // values into the controls.
            if ((int)selectedType != (sender as ComboBox).SelectedIndex)
                selectedType = (TypeActionManagementTools)(sender as ComboBox).SelectedIndex;
            // Loading an object here fires the other handlers, which now send their writes to that
            // same object.
            switch (selectedType)
            {
                case TypeActionManagementTools.Recovery:
                    loadDataFromDto(recoverySIDto);
                    break;
                case TypeActionManagementTools.Shrink:
                    loadDataFromDto(shrinkDto);
                    break;
            }
        }
        #endregion

    }
}
