/*
 * Reads a loosely written flag as a bool. After trimming and lower-casing, only true, t, 1, yes
 * and y give true. Null, any other text, or a thrown exception give false, so " Yes " is true and
 * "no" is false.
 */
namespace modulTechnologickyModel.ImportMSProject
{
    public static class BoolParser
    {
        public static bool GetValue(string value)
        {
            return IsTrue(value);
        }

        public static bool IsTrue(string value)
        {
            try
            {
                if (value == null) { return false; }
                value = value.Trim();
                value = value.ToLower();

                if (value == "true") { return true; }
                if (value == "t") { return true; }
                if (value == "1") { return true; }
                if (value == "yes") { return true; }
                if (value == "y") { return true; }

                return false;
            }
            catch
            {
                return false;
            }
        }
    }
}
