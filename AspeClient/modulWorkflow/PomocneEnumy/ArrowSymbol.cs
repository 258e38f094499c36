/*
 * Lists arrow-end symbol choices; None is the default value 0.
 */
namespace AspeClient.modulWorkflow.PomocneEnumy
{
  public enum ArrowSymbol
  {
    None,
    Arrow,
    Diamond
  }
}
