using System.Windows.Forms;

namespace AspeClient.SdileneCtrls
{
    /// <summary>
    /// Další funkce mřížky C1FlexGrid_RememberSupport, které dodávají data výpočtu (KV):
    /// zvýraznění buňky, kurzor a bublina nad buňkou, akce po kliknutí na buňku.
    /// </summary>
    public interface IDalsiFceFlexu
    {
        bool ZvyraznitCell(int row, int col);

        Cursor VybratCursorNadCellem(int row, int col, out string TextBalon);

        void ProvedAkciProStiskMouse(int row, int col);
    }
}
