// Strongly typed access to Properties/Resources.resx (texts of the console window and the SQL templates).
namespace AspeDbFactory.Properties
{
    using System.Globalization;
    using System.Resources;

    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("AspeDbFactory.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string AU
        {
            get { return ResourceManager.GetString("AU", resourceCulture); }
        }

        internal static string U
        {
            get { return ResourceManager.GetString("U", resourceCulture); }
        }

        internal static string DF
        {
            get { return ResourceManager.GetString("DF", resourceCulture); }
        }

        internal static string D
        {
            get { return ResourceManager.GetString("D", resourceCulture); }
        }

        internal static string File
        {
            get { return ResourceManager.GetString("File", resourceCulture); }
        }

        internal static string Found
        {
            get { return ResourceManager.GetString("Found", resourceCulture); }
        }

        internal static string Server
        {
            get { return ResourceManager.GetString("Server", resourceCulture); }
        }

        internal static string Autoupdate
        {
            get { return ResourceManager.GetString("Autoupdate", resourceCulture); }
        }

        internal static string TheFile
        {
            get { return ResourceManager.GetString("TheFile", resourceCulture); }
        }

        internal static string Exist
        {
            get { return ResourceManager.GetString("Exist", resourceCulture); }
        }

        internal static string Script
        {
            get { return ResourceManager.GetString("Script", resourceCulture); }
        }

        internal static string Database
        {
            get { return ResourceManager.GetString("Database", resourceCulture); }
        }

        internal static string FromFile
        {
            get { return ResourceManager.GetString("FromFile", resourceCulture); }
        }

        internal static string Online
        {
            get { return ResourceManager.GetString("Online", resourceCulture); }
        }

        internal static string CreateDatabase
        {
            get { return ResourceManager.GetString("CreateDatabase", resourceCulture); }
        }

        internal static string Renaming
        {
            get { return ResourceManager.GetString("Renaming", resourceCulture); }
        }

        internal static string RegisterDatabase
        {
            get { return ResourceManager.GetString("RegisterDatabase", resourceCulture); }
        }

        internal static string SQLServer
        {
            get { return ResourceManager.GetString("SQLServer", resourceCulture); }
        }

        internal static string KopieDB
        {
            get { return ResourceManager.GetString("KopieDB", resourceCulture); }
        }

        internal static string ProcessingFile
        {
            get { return ResourceManager.GetString("ProcessingFile", resourceCulture); }
        }

        internal static string Minutes
        {
            get { return ResourceManager.GetString("Minutes", resourceCulture); }
        }

        internal static string On
        {
            get { return ResourceManager.GetString("On", resourceCulture); }
        }

        internal static string InvalidUserOrPwd
        {
            get { return ResourceManager.GetString("InvalidUserOrPwd", resourceCulture); }
        }

        internal static string OldSQLVersion
        {
            get { return ResourceManager.GetString("OldSQLVersion", resourceCulture); }
        }

        internal static string Starting
        {
            get { return ResourceManager.GetString("Starting", resourceCulture); }
        }

        internal static string Failed
        {
            get { return ResourceManager.GetString("Failed", resourceCulture); }
        }

        internal static string RepairDatabases
        {
            get { return ResourceManager.GetString("RepairDatabases", resourceCulture); }
        }

        internal static string Prerusit
        {
            get { return ResourceManager.GetString("Prerusit", resourceCulture); }
        }

        internal static string Operace
        {
            get { return ResourceManager.GetString("Operace", resourceCulture); }
        }

        internal static string Operation
        {
            get { return ResourceManager.GetString("Operation", resourceCulture); }
        }

        internal static string template_backup
        {
            get { return ResourceManager.GetString("template_backup", resourceCulture); }
        }

        internal static string template_restore
        {
            get { return ResourceManager.GetString("template_restore", resourceCulture); }
        }

        internal static string template_newDBAlter
        {
            get { return ResourceManager.GetString("template_newDBAlter", resourceCulture); }
        }
    }
}
