using System;
using System.Data;
using System.Windows.Forms;
using AspeClient.Tools;
using AspeServer.Interface;

namespace AspeClient.modulAspe.Komponenty.VELNEVIO
{
    /// <summary>
    /// Záložka faktur VELNEVIO (ucVELNEVIO.tabPageInvoices) u realizované varianty s pevnou cenou: faktury
    /// varianty (IVarianta.VelnevioInvoicesData, tabulka f_faktury) v upravitelné mřížce. Uložení pošle
    /// serveru nové, změněné a smazané řádky (CreateInvoicesData, UpdateInvoicesData, DeleteInvoicesData).
    /// </summary>
    public class ucVelnevioInvoices : UserControl
    {
        private IVarianta varianta;
        private DataSet data;
        private readonly DataGridView grid = new DataGridView();

        public ucVelnevioInvoices()
        {
            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = true;
            grid.AllowUserToDeleteRows = true;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            grid.DataBindingComplete += delegate
            {
                foreach (string skryty in new string[] { "kod", "k_varianta", "razitko" })
                    if (grid.Columns.Contains(skryty)) grid.Columns[skryty].Visible = false;
            };
            Controls.Add(grid);
        }

        /// <summary>Varianta, jejíž faktury záložka ukazuje.</summary>
        public void Init(IVarianta var)
        {
            varianta = var;
        }

        /// <summary>Načte faktury varianty znovu (neuložené změny zahodí).</summary>
        public void LoadData()
        {
            if (varianta == null)
                return;
            data = varianta.VelnevioInvoicesData();
            DataTable dt = data != null && data.Tables.Count > 0 ? data.Tables[0] : null;
            if (dt != null && dt.Columns.Contains("k_varianta"))
                dt.Columns["k_varianta"].DefaultValue = varianta.KodVety;
            grid.DataSource = dt;
        }

        public void RefreshData()
        {
            LoadData();
        }

        /// <summary>Úpravy faktur povoleny / zakázány (podle stavu ukládání údajů VELNEVIO).</summary>
        public void EnableAll(bool enable)
        {
            grid.ReadOnly = !enable;
            grid.AllowUserToAddRows = enable;
            grid.AllowUserToDeleteRows = enable;
        }

        /// <summary>
        /// Uloží změny faktur. sDotazem: nejdřív se zeptá (Ne změny zahodí); poNacist: po uložení data načte znovu.
        /// </summary>
        public void SaveData(bool sDotazem, bool poNacist)
        {
            if (varianta == null || data == null || data.Tables.Count == 0)
                return;
            grid.EndEdit();
            BindingContext[grid.DataSource].EndCurrentEdit();
            DataTable dt = data.Tables[0];
            if (dt.GetChanges() == null)
                return;
            if (sDotazem && MessageBox.Show(StringResource.GetString("strUlozitZmeny"), StringResource.GetString("strASPE"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                dt.RejectChanges();
                return;
            }
            DataTable nove = dt.GetChanges(DataRowState.Added);
            DataTable zmenene = dt.GetChanges(DataRowState.Modified);
            DataTable smazane = dt.GetChanges(DataRowState.Deleted);
            if (smazane != null)
            {
                smazane.RejectChanges();
                varianta.DeleteInvoicesData(smazane);
            }
            if (zmenene != null)
                varianta.UpdateInvoicesData(zmenene);
            if (nove != null)
                varianta.CreateInvoicesData(nove);
            dt.AcceptChanges();
            if (poNacist)
                LoadData();
        }
    }
}
