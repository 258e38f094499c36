using System.ComponentModel;
using System.Windows.Forms;

namespace AspeClient.Tools
{
    /// <summary>
    /// Chybový poskytovatel ovládacích prvků klienta (AspeBaseControl.errorProvider). Pod Mono
    /// ErrorProvider kreslí ikonu chyby oknem, které přidá mezi prvky rodiče; rodičem stránky
    /// záložek je TabControl, který jiné prvky než stránky nepřijme a vyhodí výjimku (i když návrhář
    /// stránku do TabControlu přidá až po nastavení chyby: okno se přidá, jakmile stránka rodiče dostane).
    /// Návrháře stránkám záložek nastavují prázdnou chybu a umístění ikony: to se u stránky záložek vynechá
    /// (stránka nemá co ukázat), skutečná chyba (neprázdný text) i ostatní prvky jdou beze změny.
    /// </summary>
    public class AspeErrorProvider : ErrorProvider
    {
        public AspeErrorProvider(IContainer container) : base(container)
        {
        }

        public new void SetError(Control control, string value)
        {
            if (string.IsNullOrEmpty(value) && JeStrankaZalozek(control))
                return;
            base.SetError(control, value);
        }

        public new void SetIconAlignment(Control control, ErrorIconAlignment value)
        {
            if (JeStrankaZalozek(control))
                return;
            base.SetIconAlignment(control, value);
        }

        public new void SetIconPadding(Control control, int padding)
        {
            if (JeStrankaZalozek(control))
                return;
            base.SetIconPadding(control, padding);
        }

        private static bool JeStrankaZalozek(Control control)
        {
            return control is TabPage;
        }
    }
}
