namespace AspeClient.Views
{
}
