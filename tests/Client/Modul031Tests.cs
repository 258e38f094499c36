/*
 * Works the backup and module-administration controls as a user would, with windows shown so their
 * child controls exist and can be found by name or type. ServerSeZalohou returns an ISecurity
 * describing one drive C:\, one directory Zalohy and one file a.bak. frmServerDirectories asks it
 * for a tree level when a node is expanded. The FirmBackup and ModulControl tests check that
 * values set from code raise no change, while edits in the child controls do.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using AspeClient.Spravce;
using AspeClient.Spravce.DirectoryTreeHost;
using AspeServer.Interface;
using Xunit;

namespace AspeTests.Client
{
    /// <summary>
    /// Správce (031): okno správce přepíná části správy (modulSpravceControl); databáze firem
    /// nastavují zálohování (FirmBackup) a vybírají adresář či soubor zálohy na SQL serveru
    /// (frmServerDirectories přes ISecurity). Server zastupuje proxy, která odpovídá podle jména
    /// metody a zapisuje volání.
    /// </summary>
    public class Modul031Tests
    {
        /// <summary>Disk C: serveru s adresářem Zalohy, v něm soubor zálohy a.bak.</summary>
        private static Server<ISecurity> ServerSeZalohou()
        {
            Server<ISecurity> server = new Server<ISecurity>();
            server.Odpovedi["GetSQLDrives"] = a => new ArrayList { "C:\\" };
            // Handlers read the path from the second argument; the first is the connection string
            // given to the window, as the recorded GetSQLDirectories(spojeni,C:\\Zalohy) shows.
            server.Odpovedi["GetSQLDirectories"] = a => (string)a[1] == "C:\\" ? new ArrayList { "Zalohy" } : new ArrayList();
            // Files exist only in C:\\Zalohy; any other path gets an empty list.
            server.Odpovedi["GetSQLBackupFiles"] = a => (string)a[1] == "C:\\Zalohy" ? new ArrayList { "a.bak" } : new ArrayList();
            return server;
        }

        [Fact]
        public void ZalohaSouboru_StromAdresaruServeruVybereSoubor()
        {
            Server<ISecurity> server = ServerSeZalohou();
            // The last argument true puts the window in file mode, where only a file can be
            // confirmed; AdresarZaloh passes false.
            using (frmServerDirectories okno = new frmServerDirectories(server.Rozhrani, "SQL1", "spojeni", "Záloha", "Soubor zálohy", true))
            {
                // Showing the window creates its controls, so Controls["tvAdresare"] and the root
                // nodes are available.
                okno.Show();
                TreeView strom = (TreeView)okno.Controls["tvAdresare"];
                TreeNode disk = strom.Nodes[0];
                disk.Expand();
                TreeNode zalohy = disk.Nodes[0];
                // Expanding Zalohy makes the window query the server for that path, which the
                // Volani assertion checks.
                zalohy.Expand();

                Assert.Equal("Zalohy", zalohy.Text);
                Assert.Contains("GetSQLDirectories(spojeni,C:\\Zalohy)", server.Volani);
                // Adresář se v režimu souborů vybrat nedá: OK okno nezavře.
                strom.SelectedNode = zalohy;
                ((Button)okno.Controls["btnOK"]).PerformClick();
                Assert.Equal(DialogResult.None, okno.DialogResult);

                strom.SelectedNode = zalohy.Nodes[0];
                ((Button)okno.Controls["btnOK"]).PerformClick();
                // A file node is accepted, so the dialog result becomes OK.
                Assert.Equal(DialogResult.OK, okno.DialogResult);
                // Cesta stromu má za diskem dvě "\", volající (SelectBackupForm) jedno odebere.
                Assert.Equal("C:\\Zalohy\\a.bak", okno.SelectedPath.Remove(2, 1));
            }
        }

        [Fact]
        public void AdresarZaloh_BezSouboruVybereAdresar()
        {
            using (frmServerDirectories okno = new frmServerDirectories(ServerSeZalohou().Rozhrani, "SQL1", "spojeni", "Adresář", "Adresář záloh", false))
            {
                okno.Show();
                TreeView strom = (TreeView)okno.Controls["tvAdresare"];
                strom.Nodes[0].Expand();
                TreeNode zalohy = strom.Nodes[0].Nodes[0];
                zalohy.Expand();
                // In directory mode a.bak is not listed, so Zalohy has no child nodes.
                Assert.Equal(0, zalohy.Nodes.Count);
                strom.SelectedNode = zalohy;
                ((Button)okno.Controls["btnOK"]).PerformClick();
                Assert.Equal(DialogResult.OK, okno.DialogResult);
                Assert.Equal("C:\\Zalohy", okno.SelectedPath.Remove(2, 1));
            }
        }

        [Fact]
        public void NastaveniZalohy_NacteniFirmyNeniZmenaUpravaUzivatelemAno()
        {
            FirmBackup zaloha = new FirmBackup();
            int zmen = 0;
            zaloha.OnDataChanged += delegate { zmen++; };

            // Values set from code, as when a firm is loaded, raise no OnDataChanged.
            zaloha.Zalohovat = true;
            zaloha.Adresar = "D:\\Zalohy";
            zaloha.PocetZaloh = 150;
            zaloha.Opakovani = 7;
            zaloha.DalsiSpusteni = new DateTime(2026, 1, 2, 3, 0, 0);
            Assert.Equal(0, zmen);
            // PocetZaloh is capped at 100, so the 150 set above reads back as 100.
            Assert.Equal(100, zaloha.PocetZaloh);

            NumericUpDown pocet = null;
            foreach (Control c in zaloha.Controls)
                if (c is NumericUpDown && ((NumericUpDown)c).Maximum == 100) pocet = (NumericUpDown)c;
            // Changing the control's value, as a user does, raises exactly one change and updates
            // PocetZaloh.
            pocet.Value = 5;
            Assert.Equal(1, zmen);
            Assert.Equal(5, zaloha.PocetZaloh);
        }

        [Fact]
        public void SpravceZalohy_ZalohaAObnovaPodlePrav()
        {
            using (Form okno = new Form())
            {
                FirmBackup zaloha = new FirmBackup();
                okno.Controls.Add(zaloha);
                okno.Show();
                List<string> stisknuto = new List<string>();
                zaloha.OnZalohaStisknuto += delegate { stisknuto.Add("zaloha"); };
                zaloha.OnObnovaStisknuto += delegate { stisknuto.Add("obnova"); };
                // Role SPR_Backup, ale vybraná je právě používaná firma: obnova nejde.
                zaloha.SetButtons(true, false);
                // Clicks every enabled button; with restore disabled, only the backup event fires.
                foreach (Control c in zaloha.Controls)
                    if (c is Button && c.Enabled) ((Button)c).PerformClick();
                Assert.Equal(new[] { "zaloha" }, stisknuto);
            }
        }

        [Fact]
        public void Modul_UpravaJenPopisuJeZmena()
        {
            using (ModulControl modul = new ModulControl())
            {
                modul.NazevModulu = "Rozpočet";
                modul.PopisModulu = "Popis";
                // Setting the name and description from code does not count as a change.
                Assert.False(modul.Zmeneno);

                // uživatel upraví jen popis v panelu popisu
                foreach (Control c in modul.Controls)
                    if (c is AspeClient.SdileneCtrls.AspeDescriptionDDP)
                        ((AspeClient.SdileneCtrls.AspeDescriptionDDP)c).txtBox.Text = "Nový popis";
                // Typing into the description panel's text box marks the module changed and
                // updates PopisModulu.
                Assert.True(modul.Zmeneno);
                Assert.Equal("Nový popis", modul.PopisModulu);
            }
        }
    }
}
