using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Security.Cryptography;
using AspeClient.Forms;

namespace AspeClient.Tools
{
}
