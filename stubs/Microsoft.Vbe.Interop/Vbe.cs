// Stand-in for Microsoft.Vbe.Interop, the COM interop of the VBA editor of Microsoft Office. There is no
// Office and no VBA here: a workbook's VBA project keeps the modules added to it and the code added to
// their code modules (029 frmRizikovaKomiseExpExcel adds a standard module with its macros); nothing runs it.
namespace Microsoft.Vbe.Interop
{
    using System.Collections.Generic;
    using System.Text;

    public enum vbext_ComponentType
    {
        vbext_ct_StdModule = 1,
        vbext_ct_ClassModule = 2,
        vbext_ct_MSForm = 3,
        vbext_ct_Document = 100
    }

    public class VBProject
    {
        private readonly _VBComponents komponenty = new _VBComponents();
        public _VBComponents VBComponents { get { return komponenty; } }
    }

    public class _VBComponents
    {
        private readonly List<VBComponent> seznam = new List<VBComponent>();

        public VBComponent Add(vbext_ComponentType ComponentType)
        {
            VBComponent c = new VBComponent();
            seznam.Add(c);
            return c;
        }
    }

    public class VBComponent
    {
        private readonly CodeModule modul = new CodeModule();
        public CodeModule CodeModule { get { return modul; } }
    }

    public class CodeModule
    {
        private readonly StringBuilder kod = new StringBuilder();

        public void AddFromString(string String)
        {
            kod.Append(String);
            if (String.Length > 0 && !String.EndsWith("\n")) kod.Append('\n');
        }
    }
}
