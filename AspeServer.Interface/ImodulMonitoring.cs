/*
 * Declares the monitoring contract: variant lookup, table reads, reading and updating monitoring
 * rows as DataSets, copying and an integrity check.
 */
using System;
using System.Text;

using AspeServer;
using System.Data;

namespace AspeServer.Interface
{
    public interface ImodulMonitoring
    {
        IVarianta VratVariantu(Int32 kodVarianty);
        DataSet VratDataZTabulky(string NazevTabulky, string[] pole, string podminka);
        DataSet VratPolozkyMonitoring(int varianta);
        /// <summary>
        /// Returns a bool result for an update passed in as a whole DataSet.
        /// </summary>
        bool AktualizujVetyPolozkyMonitoring(DataSet ds_hodnoty);
        DataSet VratMonitoring(int kodVarianty);
        void kopirujMonitoringJakoMatrici(Int32 k_mon_kop, string zn, string naz);
        /// <summary>
        /// The log is passed by ref, so an implementation can append to the caller's builder or
        /// replace the reference itself.
        /// </summary>
        void MonKontrolaIntegrity(int kRstrom, int k_mon, ref System.Text.StringBuilder log);
    }
}
