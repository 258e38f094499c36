/*
 * Exposes an item's fixed ID, a group flag and a settable parent ID.
 */
using System;

namespace AspeClient.modulWorkflow.Komponenty.Schema
{
  public interface IGroupable
  {
    System.Guid ID { get; }
    bool IsGroup { get; set; }
    System.Guid ParentID { get; set; }
  }
}
