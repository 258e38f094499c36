/*
 * Updates a locally installed client program before starting it, while a form shows progress and a
 * worker thread does the work. The worker first looks in the registry for an installed client
 * whose install location equals this program's folder and that names an updater directory; if the
 * updater executable exists there, the worker runs it and waits. Otherwise it waits for running
 * client processes to exit and reads the server URL from the client's config file. It then
 * connects over TCP on port 8890 and compares the server's version number with the client
 * executable's file version; if the server's is higher, it downloads an executable to the temp
 * folder, runs it and deletes it. Last, it starts the client and exits the application, reporting
 * each stage through the static iAction field that a form timer polls.
 */
namespace AspeUpdate 
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Threading;
	using System.Net ;
	using System.Net.Sockets ;
	using System.Xml;
	using System.IO ;
	using System.Runtime.InteropServices;
	using System.Diagnostics ;
	using Microsoft.Win32 ;

	/// <summary>
	/// Summary description for UpdateForm.
	/// </summary>
	public class UpdateForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.Windows.Forms.Label CaptionLabel;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Timer timer1;
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// Stage code written by the worker thread and read by timer1_Tick: 0 waiting for the
		/// client to close, 1 connecting, 2 checking versions, 3 downloading, 4 running the
		/// updater, 5 deleting the temp file, 6 done.
		/// </summary>
		static int iAction = 1 ;

		private static Socket clientSocket ;

		private Thread ActionThread ;

		/// <summary>
		/// Each of these takes a byte array that callers fill with one byte per character plus a
		/// trailing zero, and with the default ANSI character set they bind to the ANSI exports.
		/// </summary>
		[DllImport("version.dll", EntryPoint = "GetFileVersionInfoSize")]
		public static extern int GetFileVersionInfoSizeA(byte[] lpFileName , out int lpdwHandle ) ;
		[DllImport("version.dll", EntryPoint = "GetFileVersionInfo")]
		public static extern int GetFileVersionInfoA(byte[] lpFileName , int dwHandle , int dwLen , byte[] lpData ) ;
		[DllImport("version.dll", EntryPoint = "VerQueryValue")]
		public unsafe static extern int VerQueryValueA(byte[] lpBlock , byte[] lpSubBlock , out byte* lplpBuffer , out int puLen ) ;

		public UpdateForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}



		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateForm));
			this.CaptionLabel = new System.Windows.Forms.Label();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// CaptionLabel
			// 
			this.CaptionLabel.Location = new System.Drawing.Point(8, 8);
			this.CaptionLabel.Name = "CaptionLabel";
			this.CaptionLabel.Size = new System.Drawing.Size(520, 16);
			this.CaptionLabel.TabIndex = 0;
			this.CaptionLabel.Text = "Action...";
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(8, 32);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(512, 23);
			this.progressBar1.TabIndex = 1;
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// UpdateForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(528, 69);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.CaptionLabel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "UpdateForm";
			this.Text = "Aspe Update";
			this.Load += new System.EventHandler(this.UpdateForm_Load);
			this.ResumeLayout(false);

		}
			
		

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new UpdateForm());
		}
		
		/// <summary>
		/// Cuts trailing folders off this program's folder path, keeping the trailing backslash.
		/// Example: for "C:\a\b\c\" and 1, the final backslash is skipped, the next one back leaves
		/// "C:\a\b\", and the count is then reached; with 2 the result is "C:\a\".
		/// </summary>
		public static string DirsUp(int iDirUpCount)
		{
			string temppath = ThisModule.GetModulePath();
			int count=0;
			for(int j=temppath.Length-1;j>=0;j--)
			{
				if(temppath[j]=='\\'&&j!=temppath.Length-1)
				{
					temppath=temppath.Remove((j+1),temppath.Length-j-1);
					count++;
				}
				if(count==iDirUpCount)
					break;
			}
			return temppath;
		}

		/// <summary>
		/// Runs on the worker thread started from UpdateForm_Load; each stage change is written to
		/// iAction before the work it names.
		/// </summary>
		private static void ThreadProc()
		{
			// test whether local updater exists
			string strUpdatePath = null;
			RegistryKey hklm = Registry.LocalMachine;

			// A subkey matches only if its InstallLocation equals this program's folder after
			// lowercasing, trailing backslash included, and it also has an UpdateExecutablePath
			// value. The search stops at the first match, even when the updater file is missing.
			RegistryKey regMivelioAppKey = hklm.OpenSubKey("Software\\Meldevio\\Aspe 9 Client", false);
			if (regMivelioAppKey != null)
			{
				string[] subkeyNames = regMivelioAppKey.GetSubKeyNames();
				for (int i=0; i<subkeyNames.Length; ++i)
				{
					RegistryKey regApp = regMivelioAppKey.OpenSubKey(subkeyNames[i]);
					bool bAppMatchesCurrentApp = false;
					object UpdateExecutablePath = null;
					if (regApp != null)
					{
						// IMPORTANT: Check if installed client is for current Aspe server instance - installation path must match.
						if (regApp.GetValue("InstallLocation") != null)
							bAppMatchesCurrentApp = regApp.GetValue("InstallLocation").ToString().ToLower() == ThisModule.GetModulePath().ToLower();

						string[] strValueNames = regApp.GetValueNames();
						foreach (string strValueName in strValueNames)
						{
							if (strValueName == "UpdateExecutablePath")
								UpdateExecutablePath = regApp.GetValue("UpdateExecutablePath").ToString();
						}

						regApp.Close();
					}

					if (bAppMatchesCurrentApp && UpdateExecutablePath != null)
					{
						strUpdatePath = UpdateExecutablePath.ToString() + @"\aspe_client_update.exe";
						if (!File.Exists(strUpdatePath))
							strUpdatePath = null;
						break;
					}
				}
				regMivelioAppKey.Close();
			}
			hklm.Close();

			if (strUpdatePath != null)
			{
				//
				// Start update through updater
				//
				iAction = 4 ;
				// spustit update
				ProcessStartInfo psi = new ProcessStartInfo(strUpdatePath);
				psi.Arguments = "";
				psi.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
				Process p = System.Diagnostics.Process.Start(psi);
				p.WaitForExit();
			}
			else
			{
				// The wait polls every millisecond until no process with the client's name is
				// running, so the download and the update never run against a running client.
				iAction = 0 ;
				while(Process.GetProcessesByName("AspeClient").Length > 0)
				{
					Thread.Sleep(1);
				}

				iAction = 1 ;
				XmlDocument doc = new XmlDocument();
				doc.Load(ThisModule.GetModulePath() + "\\AspeClient.exe.config");
				// nacteme adresu serveru
				string strServerAddress = doc.ChildNodes[1].ChildNodes[2].ChildNodes[0].ChildNodes[0].InnerXml;
				#region Parse server name from URL
				string strServerIP = "";
				bool bIPStarted = false;
				for(int i=strServerAddress.Length-1; i >= 0; i--)
				{
					if (strServerAddress[i] == ':') // http:
					{
						bIPStarted = true;
						continue;
					}
					if (bIPStarted)
					{
						if (strServerAddress[i] == '/')
							break;
						strServerIP = strServerIP.Insert(0, new String(strServerAddress[i],1));
					}
				}
				#endregion

				// vytvorit socket
				clientSocket = new Socket(AddressFamily.InterNetwork , SocketType.Stream , ProtocolType.Tcp) ;
				 
				// Get DNS host information.
				IPHostEntry hostInfo = Dns.Resolve(strServerIP);
				// Get the DNS IP addresses associated with the host.
				IPAddress srvip = hostInfo.AddressList[0];

				// Create an instance of IPEndPoint for port 8890.
				EndPoint ep = new IPEndPoint(srvip , 8890) ;
				// On a failed connect a message is shown and the worker returns without starting
				// the client.
				try
				{
					// Connect to the server.
					clientSocket.Connect(ep);
				}
				catch
				{
					MessageBox.Show("Nelze se připojit na server.","ASPE 9 Update");
					Application.Exit();
					return;
				}

				// The stream owns the socket, so closing either one closes both.
				NetworkStream stream = new NetworkStream(clientSocket,true);
				iAction = 2 ;

				// zjistit verzi
				byte[] buf = new byte[4];
				stream.Read(buf,0,buf.Length);
				// The first reply is a 4-byte little-endian integer. Below 65535 it is the length
				// of an error text that follows; otherwise it is the server's version number in
				// the same packed form as ver.
				int size = (int)buf[0] | ((int)buf[1] << 8) | ((int)buf[2] << 16) | ((int)buf[3] << 24) ;
				// zkontrolujeme, jestli to server poslal jenom string (chybu) a ne cislo
              
				if(size < 65535)
				{
					// je to string
					buf = new byte[size];
					stream.Read(buf,0,buf.Length);
					string txt = "";
					for(int i = 0;i < size;i++)
					{
						txt += (char)buf[i];
					}
					MessageBox.Show("Nenalezen aktualizační soubor. " + txt,"ASPE 9 Update");
					Application.Exit();
					return;
				}
				
				// nacteme assembly info
				string name = UpdateForm.GetAssemblyVersion(ThisModule.GetModulePath() + "\\AspeClient.exe");
				// pridame nuly za tecky
				int deccount = 0;
				for(int i=name.Length-1;i>=0;i--)
				{
					if(name[i]=='.')
					{
						if(deccount==1)
						{
							// je to X.X a ne X.X.X
							name=name.Insert(i+1,"0");
						}
						deccount = 0;
					}
					else
					{
						deccount++;
					}
				}
				// vymazeme tecky
				for(int i=0;i<name.Length;i++)
				{
					if(name[i]=='.')
					{
						name=name.Remove(i,1);
					}
				}

				int ver = int.Parse(name);
              
				// zkontrolovat, jestli je to verze nebo kod chyby
				if (size == 0)
				{
					MessageBox.Show("Nelze zjistit verzi serveru.","ASPE 9 Update");
					Application.Exit();
					return;
				}
				else
				{
					if (ver == 0)
					{
						MessageBox.Show("Nelze zjistit verzi klienta.","ASPE 9 Update");
						Application.Exit();
						return;
					}
				}

				// posleme jestli je to OK
				bool bOK = false;
				byte[] vi = new byte[1];
				// One byte tells the server whether to send the file: 1 only when the server's
				// version is strictly higher. Example: server 9011204 and client 9011203 give 1.
				vi[0] = ver < size ? (byte)1 : (byte)0;
				bOK = ver < size;
				stream.Write(vi,0,vi.Length);

				// jestli je OK
				if (bOK)
				{
					iAction = 3 ;
					// zjistime velikost souboru
					byte[] sizebuf = new byte[4];
					stream.Read(sizebuf,0,4);
					// The announced file length, in the same little-endian form, is checked only
					// after the download ends.
					int filesize = (int)sizebuf[0] | ((int)sizebuf[1] << 8) | ((int)sizebuf[2] << 16) | ((int)sizebuf[3] << 24) ;
					int received = 0;
                    
					// sestavime novej nazev souboru

					string path = Path.GetTempPath() + "\\aspe_client_update.exe";

					// otevreme pro zapis
					using (FileStream newfile = new FileStream(path,FileMode.Create))
					{
						// nacitame
						// nacitame do konce a pak porovname s ohlasenou velikosti
						int count = 2048;
						byte[] bf = new byte[2048];
						// Reads until the server closes the connection (Read returns 0), so the
						// server must close it after sending the file.
						while(true)
						{

							count = stream.Read(bf,0,bf.Length);                    
							if(count > 0)
							{
								// kdyz je vse ok zapiseme prectene bytu
								newfile.Write(bf,0,count);
								received += count;
							}
							else
							{
								break;
							}
						}
						// zavrit
						newfile.Close();
					}
					// A short or long download deletes the partial file and exits without starting
					// the client.
					if (received != filesize)
					{
						clientSocket.Close();
						File.Delete(path);
						MessageBox.Show("Stahování aktualizačního souboru selhalo.","ASPE 9 Update");
						Application.Exit();
						return;
					}
					iAction = 4 ;

					// spustit update
					ProcessStartInfo psi = new ProcessStartInfo(path);
					psi.Arguments = "";
					psi.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
					Process p = System.Diagnostics.Process.Start(psi);
					p.WaitForExit();

                    iAction = 5 ;

                    // smazat temp soubor
					File.Delete(path);
					iAction = 6 ;
				}
				clientSocket.Close();
			}

			// Run AspeClient
			ProcessStartInfo psiAspeClient = new ProcessStartInfo(ThisModule.GetModulePath() + "\\AspeClient.exe");
			// Reached after the local updater finishes, when no newer version exists, or after a
			// downloaded update has run; the error paths return before this point.
			psiAspeClient.Arguments = "";
			psiAspeClient.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
			System.Diagnostics.Process.Start(psiAspeClient);

			Application.Exit();
		}

		/// <summary>
		/// Integer power by repeated multiplication; y of 0 gives 1.
		/// </summary>
		private static int pow(int x,int y)
		{
			int result = 1;
			for(int i=0;i<y;i++)
			{
				result *= x;
			}
			return result;
		}

		/// <summary>
		/// Formats a value as exactly eight uppercase hex digits, most significant first. Example:
		/// 1234 gives 16^2=256, 1234/256=4, remainder 210; 210/16=13 → "D", remainder 2; so the
		/// result is "000004D2".
		/// </summary>
		private static string IntToHexaStr(int iNum)
		{
			string hexa = "" ;
			for(int i=7;i>=0;i--)
			{
				int ten2x = pow(16,i);
				int val = iNum / ten2x;
				if (val == 0)
					hexa += "0" ;
				else if (val == 1)
					hexa += "1" ;
				else if (val == 2)
					hexa += "2" ;
				else if (val == 3)
					hexa += "3" ;
				else if (val == 4)
					hexa += "4" ;
				else if (val == 5)
					hexa += "5" ;
				else if (val == 6)
					hexa += "6" ;
				else if (val == 7)
					hexa += "7" ;
				else if (val == 8)
					hexa += "8" ;
				else if (val == 9)
					hexa += "9" ;
				else if (val == 10)
					hexa += "A" ;
				else if (val == 11)
					hexa += "B" ;
				else if (val == 12)
					hexa += "C" ;
				else if (val == 13)
					hexa += "D" ;
				else if (val == 14)
					hexa += "E" ;
				else if (val == 15)
					hexa += "F" ;
				// Removing the digit already written leaves the remainder for the next lower power
				// of 16.
				iNum -= (val * ten2x) ;
			}
			return hexa ;
		}

		/// <summary>
		/// Reads the FileVersion string from a file's version resource and returns "" when the file
		/// has no translation entry or no such string. The first language/code-page pair from the
		/// Translation entry picks which StringFileInfo block is queried.
		/// </summary>
		private static unsafe string GetAssemblyVersion(string strFileName)
		{
			byte[] byFileInfo = new byte[strFileName.Length+1] ;
			for (int i=0 ; i<strFileName.Length ; ++i)
				byFileInfo[i] = (byte)strFileName[i] ;
			byFileInfo[strFileName.Length] = (byte)0 ;
			int iHandle = 0 ;
			int iSizeFileInfo = UpdateForm.GetFileVersionInfoSizeA(byFileInfo , out iHandle) ;
			byte[] byFileVersionInfo = new byte[iSizeFileInfo];
			UpdateForm.GetFileVersionInfoA(byFileInfo , 0 , iSizeFileInfo , byFileVersionInfo) ;
			int iTranslationInfoSize = 0 ;
			byte* pTranslationInfoBuff ;
			string strTranslationInfoStr = "\\VarFileInfo\\Translation" ;
			byte[] strTranslationInfo = new byte[strTranslationInfoStr.Length+1] ;
			for (int i=0 ; i<strTranslationInfoStr.Length ; ++i)
				strTranslationInfo[i] = (byte)strTranslationInfoStr[i] ;
			strTranslationInfo[strTranslationInfoStr.Length] = (byte)0 ;
			UpdateForm.VerQueryValueA(byFileVersionInfo , strTranslationInfo , out pTranslationInfoBuff , out iTranslationInfoSize) ;
			if (iTranslationInfoSize > 0)
			{
				int iTranslationInfo = 0 ;
				// The translation entry holds two little-endian 16-bit words, the language and
				// then the code page. The language goes in the high half and the code page in the
				// low half, so the hex text lists the language first, as the StringFileInfo block
				// name requires.
				iTranslationInfo = (((int)*((byte*)pTranslationInfoBuff+0)) << 16) | 
					(((int)*((byte*)pTranslationInfoBuff+1)) << 24) |
					(((int)*((byte*)pTranslationInfoBuff+2)) << 0) |
					(((int)*((byte*)pTranslationInfoBuff+3)) << 8); 
				string strVersionInfoReqStr = "\\StringFileInfo\\" + IntToHexaStr(iTranslationInfo) + "\\FileVersion" ;
				byte[] strVersionInfoReq = new byte[strVersionInfoReqStr.Length + 1] ;
				for (int i=0 ; i<strVersionInfoReqStr.Length ; ++i)
					strVersionInfoReq[i] = (byte)strVersionInfoReqStr[i] ;
				strVersionInfoReq[strVersionInfoReqStr.Length] = (byte)0 ;
				byte* strVersionInfo ;
				int iVersionInfoSize = 0 ;
				UpdateForm.VerQueryValueA(byFileVersionInfo, strVersionInfoReq , out strVersionInfo , out iVersionInfoSize) ;
				if (strVersionInfo != null)
				{
					string str = "" ;
					// Copies one byte per character and drops the last byte counted in the
					// returned length, the string's terminator.
					for (int i=0 ; i<iVersionInfoSize-1 ; ++i)
						str = str + (char)strVersionInfo[i] ;
					return str;
				}
			}
			return ("") ;
		}

		private void UpdateForm_Load(object sender, System.EventArgs e)
		{
			// The update runs off the UI thread so the timer can keep updating the label and the
			// progress bar.
			ActionThread = new Thread(new ThreadStart(ThreadProc));
			ActionThread.Start();
		}

		/// <summary>
		/// Shows the current stage on each tick; the timer is enabled in InitializeComponent with
		/// the default 100 ms interval.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			if(iAction == 0)
			{
				CaptionLabel.Text = "Čekání na ukončení klienta." ;
			}
			if(iAction == 1)
			{
				progressBar1.Value = 10 ;
				CaptionLabel.Text = "Připojování k serveru..." ;
			}
			if(iAction == 2)
			{
				progressBar1.Value = 20 ;
				CaptionLabel.Text = "Zjišťování verze..." ;
			}
			if(iAction == 3)
			{
				progressBar1.Value = 30 ;
				CaptionLabel.Text = "Stahování aktualizačního souboru..." ;
			}
			if(iAction == 4)
			{
				progressBar1.Value = 80 ;
				CaptionLabel.Text = "Spouštění aktualizace..." ;
			}
			if(iAction == 5)
			{
				progressBar1.Value = 90 ;
				CaptionLabel.Text = "Mazaní dočasných souborů..." ;
			}
			if(iAction == 6)
			{
				progressBar1.Value = 100 ;
				CaptionLabel.Text = "Aktualizace dokončena..." ;
			}
		}
	}

	public class ThisModule
	{
		public static string GetModulePath()
		{
			System.Reflection.Module[] Mods = System.Reflection.Assembly.GetExecutingAssembly().GetModules(false) ;
			System.Reflection.Module Mod = Mods[0] ;
			string strUpdatePath = string.Copy(Mod.FullyQualifiedName) ;
			for (int i=strUpdatePath.Length-1 ; i>=0 ; i--)
			{
				if (strUpdatePath[i] == '\\' || strUpdatePath[i] == Path.DirectorySeparatorChar)
				{
					strUpdatePath = strUpdatePath.Remove(i+1, strUpdatePath.Length-i-1) ;
					break ;
				}
			}
			return strUpdatePath ;
		}
	}
}
