/*
 * Reads the non-public RootDirectory property of an isolated storage file by reflection to get the
 * store's folder on disk; a null reference is thrown if the property cannot be found.
 */
using System.IO.IsolatedStorage;
using System.Reflection;

namespace AspeClient.Tools
{
    public static class IsolatedStorageFileExtensions
    {
        public static string GetRootDirectory(this IsolatedStorageFile isf)
        {
            return (string)isf.GetType().GetProperty("RootDirectory",
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.GetProperty).GetValue(isf, null);
        }
    }
}
