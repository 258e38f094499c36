using System.Data.SqlClient;
using MagicLibrary;
using IAspeServer;

namespace AspeClient.Tools
{
}
