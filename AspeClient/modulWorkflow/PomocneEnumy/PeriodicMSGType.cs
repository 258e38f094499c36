using System;

namespace AspeClient.modulWorkflow.PomocneEnumy
{
  /// <summary>
  /// Enum reprezentuje způsob opakování periodické zprávy.
  ///  Daily - každý den v pracovní týden.
  ///  Weekly - každý týden ve stanovený den.
  ///  Monthly - každý měsíc ve stanovený den.
  /// </summary>
  public enum PeriodicMSGType
  {
    /// <summary>
    /// Values follow declaration order from zero, so inserting a member shifts any stored numbers.
    /// </summary>
    Daily,
    Weekly,
    Monthly
  }
}
