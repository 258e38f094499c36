/*
 * Defines a contract through which a type exposes its own read-only context help identifier.
 */
namespace AspeClient.Tools.ContextHelp
{
    public interface IContextHelp
    {
        string ContextHelpID 
        { 
            get; 
        }
    }
}
