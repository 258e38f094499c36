/*
 * Gives toolbar buttons fixed numeric keys from 100 to 103, so int casts map predictably.
 */
namespace AspeClient.modulWorkflow.PomocneEnumy
{
  internal enum LocalToolBarButtonKeys
  {
    RefDocSprava=100,
    RefDocZpracovani=101,
    Import=102,
    Export=103
  }
}
