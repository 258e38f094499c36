using System.IO;

namespace AspeDbFactory
{
    /// <summary>
    /// Cesta k adresari tohoto programu (s oddelovacem adresaru na konci).
    /// </summary>
    public class ThisModule
    {
        public static string GetModulePath()
        {
            string p = System.Reflection.Assembly.GetExecutingAssembly().GetModules(false)[0].FullyQualifiedName;
            // oddelovac je '\' na Windows a '/' pod Mono na Unixu
            for (int i = p.Length - 1; i >= 0; i--)
            {
                if (p[i] == Path.DirectorySeparatorChar)
                {
                    p = p.Remove(i + 1, p.Length - i - 1);
                    break;
                }
            }
            return p;
        }
    }
}
