using System.Windows.Forms;
using C1.Win.C1Command;
using Xunit;

namespace AspeTests.Stubs
{
    public class C1CommandTests
    {
        [Fact]
        public void TlacitkoListyVyvolaClickPrikazuSUserData()
        {
            // The main window's toolbar: a click on a button reaches the command's Click with the
            // command as sender, its UserData still there (AppForm.ZalozkyModulu.cs onTBClicked).
            var holder = new C1CommandHolder();
            var cmd = new C1Command { Text = "Uložit", UserData = 7 };
            holder.Commands.Add(cmd);
            var link = new C1CommandLink { Command = cmd };
            var toolBar = new C1ToolBar { CommandHolder = holder };
            toolBar.CommandLinks.AddRange(new C1CommandLinkBase[] { link });

            object sender = null;
            ClickEventArgs args = null;
            cmd.Click += (s, e) => { sender = s; args = e; };
            C1Command holderCmd = null;
            holder.CommandClick += (s, e) => holderCmd = e.Command;

            ((ToolStripButton)toolBar.Items[0]).PerformClick();

            Assert.Same(cmd, sender);
            Assert.Equal(7, ((C1Command)sender).UserData);
            Assert.Same(link, args.CallerLink);
            Assert.Same(cmd, holderCmd);
        }
    }
}
