using System.Windows.Forms;
using MagicLibrary;
using System.Drawing.Design;
using System.ComponentModel.Design;

namespace AspeClient.Tools
{
}
