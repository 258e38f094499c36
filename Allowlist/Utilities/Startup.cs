namespace Utilities
{
    /// <summary>
    /// Start-up of the protected classes' runtime, called by their constructors after the licence
    /// check. The protection runtime it stands for has nothing to prepare in this build.
    /// </summary>
    public static class Startup
    {
        public static void Initialize()
        {
        }
    }
}
