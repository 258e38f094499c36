using System.Windows.Forms;
using AspeClient.Tools.ContextHelp;

namespace AspeClient.Forms
{
}
