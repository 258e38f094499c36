/*
 * Lists the four sides plus None, which is the default value 0.
 */
namespace AspeClient.modulWorkflow.PomocneEnumy
{
  public enum ConnectorOrientation
  {
    None,
    Left,
    Top,
    Right,
    Bottom
  }
}
