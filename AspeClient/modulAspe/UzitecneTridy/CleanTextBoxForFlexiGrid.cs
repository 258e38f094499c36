using C1.Win.C1FlexGrid;

namespace AspeClient.modulAspe.UzitecneTridy
{
    /// <summary>
    /// Editor buňky gridu výrobního plánu (částky subdodávek a bodů křivky, ucSubdodavky, frmEditaceKVP): editor
    /// TextBoxNewodCleanTextBox, který navíc umí editaci ukončit z kódu (EndEditing) tak, jako když z něj odejde
    /// fokus: hodnota se zapíše do buňky přes AfterEdit a editor se skryje. Napsáno podle volajících.
    /// </summary>
    public class CleanTextBoxForFlexiGrid : TextBoxNewodCleanTextBox
    {
        public CleanTextBoxForFlexiGrid(C1FlexGrid owner, ISkeletAfter skelet)
            : base(owner, skelet)
        {
        }

        /// <summary>Ukončí editaci: fokus přejde na grid a OnLeave zapíše hodnotu.</summary>
        public void EndEditing()
        {
            if (!Focused)
                Focus();
            Parent.Focus();
        }
    }
}
