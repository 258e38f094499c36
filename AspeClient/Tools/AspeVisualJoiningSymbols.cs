using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel.Design;

namespace AspeClient.Tools
{
}
