/*
 * Runs this page's lifetime and record deletion. StartModul takes the module from ModulASPESpravce
 * before the base start and then adds the grid, and StopModul hands it back. SetXGridDS builds the
 * grid's data source and filter. SmazVetu either cancels an unsaved new record or deletes, after
 * confirmation, the grid's checked rows or the current record, then refreshes the grid and shows
 * the list tab.
 */
using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Threading;
using System.Data;
using System.Data.OleDb;
using QuareNia.Tools;
using static AspeClient.Tools.SdileneObjekty;
using AspeClient.modulCiselniky.ucCis;
using AspeSdilene;

namespace AspeClient.modulCiselniky.pgs
{
    public partial class pgsCisKVTypy : pgsCisBs
    {
        /// <summary>
        /// Публічнені методы
        /// </summary>
        #region Public

        /// <summary> 
        /// Частный метод Пуск модуля
        /// </summary>
        public override void StartModul()
        {
            // Assigned before base.StartModul so modulCiselnik is set for anything the base start
            // runs; StopModul releases it with the matching call.
            this.modulCiselnik = ModulASPESpravce.VratModulCiselnikKVTypy();
            base.StartModul();
            PridejXGrid();

           // Printing is switched off after the base start has set up the toolbar.
           this.tlbTisk.Enabled = false;
        }

        /// <summary> 
        /// Частный метод Остановка модуля
        /// </summary>
        public override void StopModul()
        {
            ModulASPESpravce.UvolniModulCiselnikKVTypy();
            base.StopModul();
        }

        /// <summary> 
        /// Частный метод Смазывает запись
        /// </summary>
        protected override void SmazVetu()
        {
            //Если new запись то возвращаемся в состояние до нажатия New
            if (asNew)
            { 
                // On an unsaved new record nothing is deleted: the toolbar returns to its state
                // before New, with New enabled per the user's NovaVeta right.
                tlbNovy.Enabled = U_Práva.NovaVeta;
                tlbUndo.Enabled = true;
                NavigationBtnEnabled = true;
                asNew = false;
            }
            else
            {
                // Without the Mazani right the user gets a message and nothing is deleted; a null
                // Veta returns silently.
                if (!U_Práva.Mazani)
                {
                    MessageBox.Show( StringResource.GetString("strYouAreNotAllowedToDelete") );
                    return;
                }
                if (Veta == null)
                {
                    return;
                }

                // Group deletion needs a grid showing checkboxes, at least one checked row, and
                // the list tab selected; with two rows checked while tabPageUdaje is showing, only
                // the current record is deleted.
                bool bVybratSkupinu = xGrid != null && xGrid.ZobrazitCheckboxy && xGrid.vyberVratOznacene().Count > 0 && tabControl1.SelectedTab == tabPageSeznam;

                string mesg = "";
                
                if (bVybratSkupinu)
                    mesg = StringResource.GetString("strReallyDeleteAllSelectedRecords_RN");
                else
                    mesg = StringResource.GetString("strReallyDeleteRecord_RN") + VratPopisVety();

                if (MessageBox.Show(mesg, StringResource.GetString("strRemovingRecord_s"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    try
                    {
                        if (bVybratSkupinu)
                        {
                            // A false result shows a warning instead of throwing, and the grid is
                            // still refreshed below.
                            if (!this.modulCiselnik.SmazVetyKVTyp(xGrid.vyberVratOznacene()))
                                System.Windows.Forms.MessageBox.Show(StringResource.GetString("strDeleteItemsWithoutDescendants")
                                    , "Aldemex", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        }
                        else
                            _ucBase.SmazVetu();

                        // The grid is reloaded and m_KodVety takes the code of the row now
                        // selected.
                        if (xGrid != null)
                        {
                            xGrid.Obnov();
                            m_KodVety = xGrid.KodVybranehoRadku;
                        }
                        tabControl1.SelectedIndex = 0;
                        tabControl1.SelectedTab = this.tabPageSeznam;
                    }
                    catch (AspeException e)
                    {
                        // A delete error whose message contains REFERENCE at a position above zero
                        // shows the consistency message; other delete errors and update errors
                        // show the server message; anything else goes to the shared error handler.
                        if (e.ID == ErrorID.delete) //delete полюбе - смотреть контроллер!
                        {
                            if (e.Message.IndexOf("REFERENCE") > 0)
                            {
                                MessageBox.Show( StringResource.GetString("strReason_DataConsistenceWouldBeBroken")
                                                , StringResource.GetString("strErrorCannotDeleteRecord") );
                            }
                            else
                            {
                                MessageBox.Show(e.Message,
                                                StringResource.GetString("strErrorCannotDeleteRecord"));
                            }
                        }
                        else if (e.ID == ErrorID.update) // KNOState.NOKNOW     выбрана запись с измененным кодом, которая ранее была либо удалена, либо изменена другим пользователем 
                        {
                            MessageBox.Show(e.Message, StringResource.GetString("strErrorCannotDeleteRecord"));
                        }
                        else
                        {
                            AspeClient.Tools.AspeZpracovaniChyby.ZpracujChybu(this, new ThreadExceptionEventArgs(e));
                        }
                    }
                }
            }
        }

        /// <summary> 
        /// Частный метод Установка датасета в контрол xGrid
        /// </summary>
        protected override void SetXGridDS()
        {
            //Возврат xgrid с общей структурой
            CisXGrid = modulCiselnik.VratICisXGrid("CiselnikKVTypyXGrid151106");
            
            // A positive TypCiselnikuDefault overrides GridWhere, e.g. 3 gives " typ_ciselniku =
            // 3"; otherwise only a non-empty GridWhere is applied.
            if (TypCiselnikuDefault > 0)
                CisXGrid.GridWhere = string.Format(" typ_ciselniku =  {0}", TypCiselnikuDefault);
            else
            {
                if (GridWhere != null && GridWhere != "")
                    CisXGrid.GridWhere = GridWhere;
            }
                
            // Passes the same layout name as VratICisXGrid.
            xGrid.NastavArgumenty(CisXGrid, "CiselnikKVTypyXGrid151106");
        }


        #endregion Public
    }
}
