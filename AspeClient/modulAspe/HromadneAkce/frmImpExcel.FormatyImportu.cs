/*
 * Fills the import-format combo box with ten localized entries, selects the first one and clears
 * the cbZaloha check box, resetting the form's import choices.
 */
namespace AspeClient.modulAspe.HromadneAkce
{
    public partial class frmImpExcel : Tools.AspeBaseForm
    {
        #region Common Methods

        private void NaplnComboBox()
        {
			// Each entry's index follows the order of these Add calls, so inserting or reordering
			// one shifts the index of every later entry.
			comboBox1.Items.Add(StringResource.GetString("strDSE"));
            comboBox1.Items.Add(StringResource.GetString("strDSES"));
            comboBox1.Items.Add(StringResource.GetString("strDSEPKV"));
            comboBox1.Items.Add(StringResource.GetString("strDSESPKV"));
            comboBox1.Items.Add(StringResource.GetString("strDSEZ"));
            comboBox1.Items.Add(StringResource.GetString("strDSEZaokr"));
            comboBox1.Items.Add(StringResource.GetString("strASPE10"));            
            comboBox1.Items.Add(StringResource.GetString("strASPE230"));
            comboBox1.Items.Add(StringResource.GetString("strASPESZDC"));
            comboBox1.Items.Add(StringResource.GetString("strASPESZDC05"));
            // Index 0 is the strDSE entry added first.
            comboBox1.SelectedIndex = 0;
            cbZaloha.Checked = false;            
        }
        #endregion
    }
}
