/*
 * Lets schema items expose a settable selection flag.
 */
namespace AspeClient.modulWorkflow.Komponenty.Schema
{
  public interface ISelectable
  {
    bool IsSelected { get; set; }
  }
}
