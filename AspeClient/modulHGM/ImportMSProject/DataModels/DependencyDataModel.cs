using System;
using WpfAspeControls.GanttChart;

namespace modulHGM.ImportMSProject.DataModels
{
    /// <summary>
    /// One dependency link of a task, held as the predecessor's UID rather than a node reference,
    /// so the predecessor need not be loaded yet when the link is read.
    /// </summary>
    class DependencyDataModel
    {
        /// <summary>
        /// Unikatni cislo nadrazeneho tasku
        /// </summary>
        public int PredecessorUID { get; set; }
        /// <summary>
        /// Typ zavislosti
        /// </summary>
        public DependencyTypes Type { get; set; }
        /// <summary>
        /// Reseni vazby mezi projekty 
        /// </summary>
        public int CrossProject { get; set; }
        /// <summary>
        /// Hodnota doby trvani
        /// </summary>
        public int LinkLag { get; set; }
        /// <summary>
        /// Format doby trvani, napr. minuty, hodiny, dny, tydny a podobne
        /// </summary>
        public int LagFormat { get; set; }
    }
}
