using System.Reflection;
using System.Windows.Forms;
using System.Resources;


namespace AspeClient
{
    public class ThisModule
    {
        public static string GetModulePath()
        {
            string p = (string)(System.Reflection.Assembly.GetExecutingAssembly().GetModules(false)[0]).FullyQualifiedName.Clone();

            for (int i = p.Length - 1; i >= 0; i--)
            {
                if (p[i] == '\\')
                {
                    p = p.Remove(i + 1, p.Length - i - 1);
                    break;
                }

            }
            return p;
        }
    }
}
