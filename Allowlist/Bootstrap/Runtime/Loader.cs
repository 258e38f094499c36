using System;

namespace Bootstrap.Runtime
{
    /// <summary>
    /// Loader of the strings that the protected classes keep hidden (by offset). The hidden
    /// strings and their decoding are not part of this code and are not reproduced: a request
    /// ends with NotSupportedException. Callers reach it only after the licence check passed.
    /// </summary>
    public static class Loader
    {
        public static string LoadEncryptedString(int offset)
        {
            throw new NotSupportedException("The protected string at offset " + offset + " is not available in this build.");
        }
    }
}
