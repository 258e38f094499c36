/*
 * Holds one predecessor link read from the project XML: the predecessor's UID, the link type and
 * the raw lag values.
 */
using WpfAspeControls.GanttChart;

namespace modulTechnologickyModel.ImportMSProject.DataModels
{
    internal class DependencyDataModel
    {
        public int PredecessorUID { get; set; }

        public DependencyTypes Type { get; set; }

        public int CrossProject { get; set; }

        public int LinkLag { get; set; }

        public int LagFormat { get; set; }
    }
}
