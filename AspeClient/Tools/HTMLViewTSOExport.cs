using System.Data.SqlClient;

namespace AspeClient.Tools
{
}
