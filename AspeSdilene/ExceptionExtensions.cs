/*
 * Turns an exception and every exception nested through InnerException into one multi-line text
 * report, outermost first. A SqlException adds one indexed block per SqlError. Any other exception
 * adds its message, type, source and stack trace, then a block of machine details whose OS name
 * comes from SystemInfo.FriendlyName. Tools.Publish writes this text into the log folder.
 */
using System;
using System.Net;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace AspeSdilene
{
    /// <summary>
    /// Trida ExceptionExtensions obsahuje rozsireni tridy Exception - metodu ToCompleteMessage(), ktera vraci detailni popis ex objektu.
    /// </summary>
    public static class ExceptionExtensions
    {
        /// <summary>
        /// Funkce vrati detaily o chybe, jehoz "objektem" je funkce volana
        /// </summary>
        /// <param name="exception"></param>
        /// <returns></returns>
        public static string ToCompleteMessage(this Exception exception)
        {
            Exception ex = exception;
            StringBuilder message = new StringBuilder();
            // Walks the chain from outermost to innermost; called on a null reference, the loop
            // never runs and the result is empty. Example: an InvalidOperationException wrapping a
            // SqlException with two errors gives one general block, then Index #0 and Index #1.
            while (ex != null)
            {
                SqlException sqlEx = ex as SqlException;
                // For SQL errors only the error collection is written, not the exception's own
                // message or stack trace.
                if (sqlEx != null)
                {
                    message.AppendLine("SQL error collection: ");
                    for (int i = 0; i < sqlEx.Errors.Count; i++)
                    {
                        message.AppendFormat("Index #{0}\r\n", i);
                        message.AppendFormat("\tMessage: {0} \r\n", sqlEx.Errors[i].Message);
                        message.AppendFormat("\tError Number: {0} \r\n", sqlEx.Errors[i].Number);
                        message.AppendFormat("\tLineNumber: {0} \r\n", sqlEx.Errors[i].LineNumber);
                        message.AppendFormat("\tServer: {0} \r\n", sqlEx.Errors[i].Server);
                        message.AppendFormat("\tProcedure: {0} \r\n", sqlEx.Errors[i].Procedure);
                        message.AppendLine();
                    }
                }
                else
                {
                    message.AppendLine("Message: " + ex.Message);
                    message.AppendLine("Exception type: " + ex.GetType().FullName);
                    message.AppendFormat("Source: {0} \r\n", ex.Source);
                    if (ex.StackTrace != null)
                    {
                        message.AppendLine(ex.StackTrace);
                        message.AppendLine();
                    }
                    // Machine details are recomputed for each non-SQL exception in the chain, so a
                    // chain of three ordinary exceptions prints them three times.
                    message.AppendLine("Additional Info:");
                    message.AppendFormat("\tHostName: {0} \r\n", Dns.GetHostName());
                    message.AppendFormat("\tAssembly: {0} ({1})\r\n", Application.ExecutablePath, Application.ProductVersion);
                    WindowsIdentity ident = WindowsIdentity.GetCurrent();
                    if (ident != null) message.AppendFormat("\tWindowsIdentity: {0}\r\n", ident.Name);
                    message.AppendFormat("\tOS: {0} \r\n", SystemInfo.FriendlyName());
                    message.AppendFormat("\tTime: {0} \r\n", DateTime.Now);
                    message.AppendFormat("\tCultureInfo: {0}\r\n", Application.CurrentCulture);
                    message.AppendLine();
                }
                ex = ex.InnerException;
            }

            return message.ToString();
        }

    }
}
