namespace modulSouhrnyRozpocet.Properties
{
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
  [System.Diagnostics.DebuggerNonUserCodeAttribute()]
  internal class Resources
  {
    private static System.Resources.ResourceManager resourceMan;

    private static System.Globalization.CultureInfo resourceCulture;

    internal Resources()
    {
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static System.Resources.ResourceManager ResourceManager
    {
      get
      {
        if (resourceMan == null)
        {
          resourceMan = new System.Resources.ResourceManager("modulSouhrnyRozpocet.Properties.Resources", typeof(Resources).Assembly);
        }
        return resourceMan;
      }
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static System.Globalization.CultureInfo Culture
    {
      get { return resourceCulture; }
      set { resourceCulture = value; }
    }

    internal static System.Drawing.Bitmap aspe_ikony_30
    {
      get { return (System.Drawing.Bitmap)ResourceManager.GetObject("aspe-ikony_30", resourceCulture); }
    }

    internal static System.Drawing.Bitmap aspe_ikony_32
    {
      get { return (System.Drawing.Bitmap)ResourceManager.GetObject("aspe-ikony_32", resourceCulture); }
    }

    internal static System.Drawing.Bitmap aspe_ikony_34
    {
      get { return (System.Drawing.Bitmap)ResourceManager.GetObject("aspe-ikony_34", resourceCulture); }
    }

    internal static System.Drawing.Bitmap aspe_ikony_38
    {
      get { return (System.Drawing.Bitmap)ResourceManager.GetObject("aspe-ikony_38", resourceCulture); }
    }

    internal static System.Drawing.Bitmap aspe_logo_66x66
    {
      get { return (System.Drawing.Bitmap)ResourceManager.GetObject("aspe_logo_66x66", resourceCulture); }
    }

    internal static System.Drawing.Bitmap souhrnny_rozpocet_ikony_03
    {
      get { return (System.Drawing.Bitmap)ResourceManager.GetObject("souhrnny-rozpocet-ikony_03", resourceCulture); }
    }

    internal static System.Drawing.Bitmap souhrnny_rozpocet_ikony_05
    {
      get { return (System.Drawing.Bitmap)ResourceManager.GetObject("souhrnny-rozpocet-ikony_05", resourceCulture); }
    }

    internal static System.Drawing.Bitmap souhrnny_rozpocet_ikony_07
    {
      get { return (System.Drawing.Bitmap)ResourceManager.GetObject("souhrnny-rozpocet-ikony_07", resourceCulture); }
    }

    internal static System.Drawing.Bitmap souhrnny_rozpocet_ikony_09
    {
      get { return (System.Drawing.Bitmap)ResourceManager.GetObject("souhrnny-rozpocet-ikony_09", resourceCulture); }
    }

    internal static System.Drawing.Bitmap souhrnny_rozpocet_ikony_11
    {
      get { return (System.Drawing.Bitmap)ResourceManager.GetObject("souhrnny-rozpocet-ikony_11", resourceCulture); }
    }
  }
}
