using System.Windows.Forms;
using Excel;
using System.Data.SqlClient;
using IAspeServer;
using UtilityLibrary;

namespace AspeClient.Tools
{
}
