/*
 * Holds a string passed at construction and the local time the instance was created, both assigned
 * once in the constructor.
 */
using System;
using System.Data.SqlClient;

namespace AspeServer
{
    public class SQLLogs
    {
        private DateTime posledniCas;
        string firma;

        public SQLLogs(string Firma)
        {
            this.firma = Firma;
            // Uses local time, not UTC; no other member of the class assigns this field.
            posledniCas = DateTime.Now;
        }

        ~SQLLogs()
        {
           
        }

        public void Write(string user, string text)
        {
           
        }
    }

}
