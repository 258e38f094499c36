using System.Data.SqlClient;
using System.Windows.Forms;

namespace AspeClient.Tools
{
}
