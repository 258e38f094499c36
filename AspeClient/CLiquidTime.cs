using System.Windows.Forms;

namespace AspeClient
{
}
