using IAspeServer;

namespace AspeClient.Tools
{
}
