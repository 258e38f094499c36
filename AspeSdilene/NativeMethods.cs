/*
 * P/Invoke declarations from shell32. ILCreateFromPathW turns a path into an item ID list for
 * SHOpenFolderAndSelectItems, and that list must afterwards be released with ILFree.
 */
using System;
using System.Runtime.InteropServices;

namespace AspeSdilene
{
	internal static class NativeMethods
	{
        [DllImport("shell32.dll", ExactSpelling = true)]
        public static extern void ILFree(IntPtr pidlList);
        [DllImport("shell32.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
        public static extern IntPtr ILCreateFromPathW(string pszPath);
        [DllImport("shell32.dll", ExactSpelling = true)]
        public static extern int SHOpenFolderAndSelectItems(
            IntPtr pidlList,
            uint cild,
            IntPtr children,
            uint dwFlags);
	}
}
