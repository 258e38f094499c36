// Stand-in for the DMS storage service (outside the tree): the program that hosts StorageService at the address
// of its App.config ("adresa", the one AspeServer.exe.config names) with the files in the folder "slozka";
// both may be given as arguments instead. It runs until it is ended (Ctrl+C, kill).
using System;
using System.Configuration;
using System.IO;
using System.Threading;

namespace DmsStorageService
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["adresa"];
            string folder = args.Length > 1 ? args[1] : ConfigurationManager.AppSettings["slozka"];
            folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder);

            StorageService.Start(address, folder);
            Console.WriteLine("DMS storage service: " + address + ", files in " + Path.GetFullPath(folder));
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
