/*
 * Extends Ixgrid with a GridWhere string that callers can set but never read back.
 */
namespace AspeServer.Interface
{
    public interface ICisXGrid : Ixgrid
    {
        string GridWhere { set; }
    }
}
