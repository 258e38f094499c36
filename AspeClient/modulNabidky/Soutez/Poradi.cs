/*
 * Groups three integers, kodVar, kodKrit and body, as one value type copied on assignment.
 */
namespace AspeClient.modulNabidky.Soutez
{
    public struct Poradi
    {
        public int kodVar;
        public int kodKrit;
        public int body;
    }
}
