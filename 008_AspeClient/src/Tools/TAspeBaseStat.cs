
namespace AspeClient.Tools
{
}
