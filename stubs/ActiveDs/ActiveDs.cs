// Stand-in for the ActiveDs COM type library (Active Directory Service Interfaces, "Interop.ActiveDs").
// It holds only the interfaces that ADHelper calls; the objects behind them come from a directory
// provider (WinNT://), which does not exist off Windows, so nothing here implements them.
namespace ActiveDs
{
    using System.Collections;

    public interface IADs
    {
        string Name { get; }
        string ADsPath { get; }
    }

    public interface IADsUser : IADs
    {
    }

    public interface IADsContainer : IEnumerable
    {
        object Filter { get; set; }
    }

    public interface IADsMembers : IEnumerable
    {
    }

    public interface IADsGroup : IADs
    {
        IADsMembers Members();
        bool IsMember(string bstrMember);
    }
}
