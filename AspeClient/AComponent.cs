using System.Windows.Forms;
using AspeClient.Forms;

namespace AspeClient
{
}
