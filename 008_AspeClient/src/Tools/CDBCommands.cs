using System.Data.SqlClient;
using IAspeServer;
using System.Windows.Forms;

namespace AspeClient.Tools
{
}
