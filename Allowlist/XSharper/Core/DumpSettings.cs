/*
 * Holds dump limits as public fields. Construction passes the license check and
 * Startup.Initialize, then sets MaxItems to 50 and MaxDepth to 5, leaving DisplayPrivate and
 * UseFullClassNames false.
 */
using Licensing;
using Utilities;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using XSharper.Core;
namespace XSharper.Core
{
  [LicenseProvider(typeof (LicenseKeyProvider))]
  public class DumpSettings
  {
    public int MaxItems;
    public bool DisplayPrivate;
    public int MaxDepth;
    public bool UseFullClassNames;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public DumpSettings()
    {
      LicenseManager.Validate(typeof (DumpSettings));
      Startup.Initialize();
      this.MaxItems = 50;
      this.MaxDepth = 5;
    }
  }
}
