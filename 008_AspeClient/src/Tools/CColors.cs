namespace AspeClient.Tools
{
}
