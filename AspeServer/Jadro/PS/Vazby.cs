/*
 * Declares an empty public class that has no members and no behaviour.
 */
namespace AspeServer.Jadro.PS
{
    public class Vazby
    {

    }
}
