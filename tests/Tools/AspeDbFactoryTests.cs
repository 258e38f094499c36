/*
 * Runs AspeDbFactory.exe from the test output folder as a child process, with a temp log file, and
 * checks that bad command lines end with the eInvalidCommandArgs exit code and a matching log
 * message. Spust builds the command line and waits for the process. Each test creates its own log
 * and deletes it afterwards.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace AspeTests.Tools
{
    public class AspeDbFactoryTests
    {
        /// <summary>Runs AspeDbFactory.exe as the server runs it, /C closes its window when done.</summary>
        private static int Spust(string logFile, string argumenty)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AspeDbFactory.exe");
            // Under Mono the exe is started through the mono host, with the quoted exe path as its
            // first argument; elsewhere it is started directly.
            bool mono = Type.GetType("Mono.Runtime") != null;
            // For example, without Mono, a log L and -NEZNAMY give the arguments /C -L "L"
            // -NEZNAMY.
            ProcessStartInfo psi = new ProcessStartInfo(mono ? "mono" : exe,
                (mono ? "\"" + exe + "\" " : "") + "/C -L \"" + logFile + "\" " + argumenty);
            psi.UseShellExecute = false;
            using (Process p = Process.Start(psi))
            {
                // Waits at most 60 seconds; a hung process fails the assertion, so ExitCode is
                // never read.
                Assert.True(p.WaitForExit(60000), "AspeDbFactory did not end");
                return p.ExitCode;
            }
        }

        [Fact]
        public void NeznamyArgumentKonciChybouArgumentu()
        {
            string log = Path.GetTempFileName();
            try
            {
                Assert.Equal((int)AspeDbFactory.EXcodes.eInvalidCommandArgs, Spust(log, "-NEZNAMY"));
                Assert.Contains("Invalid syntax", File.ReadAllText(log));
            }
            finally
            {
                // The finally block removes the log even when an assertion fails.
                File.Delete(log);
            }
        }

        [Fact]
        public void SouborDatabazeBezJmenaDatabazeSeOdmitne()
        {
            // -DF needs -D; the check comes before any database work.
            string log = Path.GetTempFileName();
            try
            {
                Assert.Equal((int)AspeDbFactory.EXcodes.eInvalidCommandArgs, Spust(log, "-DF test.mdf"));
                Assert.Contains("-D <database>", File.ReadAllText(log));
            }
            finally
            {
                File.Delete(log);
            }
        }
    }
}
