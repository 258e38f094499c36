/*
 * Lists the users of a domain, lists a group's members and tests group membership through the
 * ActiveDs WinNT provider. The constructor binds a container for the domain and keeps the domain
 * name. GroupMembers and IsMember build their own WinNT paths from that name, while Users reuses
 * the bound container. Lists are joined into one string with a pilcrow and then split apart, and
 * each member swallows any error.
 */
namespace ADHelper
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;

    public class ADHelper
    {
        private ActiveDs.IADsContainer _cont;
        private string _domain;
        /// <summary>
        /// Separator between collected names; a name that itself contains this character would
        /// split into two entries.
        /// </summary>
        private const string DELIMITER = "¶";

        public ADHelper(string Domain)
        {
            try
            {
                this._cont = (ActiveDs.IADsContainer) Interaction.GetObject("WinNT://" + Domain, null);
            }
            catch (Exception exception1)
            {
                // If binding fails, _cont stays null and the error is cleared, so Users later
                // fails inside its own try and falls back to its empty result.
                ProjectData.SetProjectError(exception1);
                ProjectData.ClearProjectError();
            }
            this._domain = Domain;
        }

        public string[] GroupMembers(string Group)
        {
            ActiveDs.IADsMembers members;
            string str = null;
            try
            {
                ActiveDs.IADsGroup objectOrThrow = (ActiveDs.IADsGroup) Interaction.GetObject("WinNT://" + this._domain + "/" + Group, null);
                members = objectOrThrow.Members();
                IEnumerator enumerator = null;
                try
                {
                    enumerator = members.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        ActiveDs.IADs current = (ActiveDs.IADs) enumerator.Current;
                        // Members are collected as full ADsPath strings, unlike Users, which
                        // collects bare names.
                        str = str + current.ADsPath;
                        str = str + DELIMITER;
                    }
                }
                finally
                {
                    if (enumerator is IDisposable)
                    {
                        (enumerator as IDisposable).Dispose();
                    }
                }
                // With members A and B, "A¶B¶" becomes "A¶B" and splits to two entries; with no
                // members str is still null, so this throws and the catch takes over.
                str = str.TrimEnd(new char[] { '¶' });
            }
            catch (Exception exception1)
            {
                ProjectData.SetProjectError(exception1);
                Exception exception = exception1;
                str = "";
                ProjectData.ClearProjectError();
            }
            // On failure or an empty group the result is a one-element array holding "", not an
            // empty array.
            return str.Split(new char[] { '¶' });
        }

        public bool IsMember(string Group, string UserName)
        {
            bool flag;
            try
            {
                ActiveDs.IADsGroup objectOrThrow = (ActiveDs.IADsGroup) Interaction.GetObject("WinNT://" + this._domain + "/" + Group, null);
                flag = objectOrThrow.IsMember("WinNT://" + this._domain + "/" + UserName);
            }
            catch (Exception exception1)
            {
                ProjectData.SetProjectError(exception1);
                Exception exception = exception1;
                // A missing group or bad path also yields false, which cannot be told apart from
                // not being a member.
                flag = false;
                ProjectData.ClearProjectError();
            }
            return flag;
        }

        public string[] Users
        {
            get
            {
                string str = null;
                try
                {
                    ActiveDs.IADsContainer contOrThrow = this._cont;
                    // Setting the filter changes the shared container, so it stays set for later
                    // calls. It also lets the cast below assume user objects.
                    contOrThrow.Filter = new object[] { "user" };
                    IEnumerator enumerator = null;
                    try
                    {
                        enumerator = this._cont.GetEnumerator();
                        while (enumerator.MoveNext())
                        {
                            ActiveDs.IADsUser current = (ActiveDs.IADsUser) enumerator.Current;
                            str = str + current.Name;
                            str = str + DELIMITER;
                        }
                    }
                    finally
                    {
                        if (enumerator is IDisposable)
                        {
                            (enumerator as IDisposable).Dispose();
                        }
                    }
                    str = str.TrimEnd(new char[] { '¶' });
                }
                catch (Exception exception1)
                {
                    ProjectData.SetProjectError(exception1);
                    Exception exception = exception1;
                    str = "";
                    ProjectData.ClearProjectError();
                }
                return str.Split(new char[] { '¶' });
            }
        }
    }
}
