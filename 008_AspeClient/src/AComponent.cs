using System.Windows.Forms;
using UtilityLibrary;
using MagicLibrary;
using IAspeServer;
using AspeClient.Forms;

namespace AspeClient
{
}
