/*
 * Carries one import's outcome: a success flag, the error messages shown together on failure, and
 * on success the rebuilt tree whose single root goes to the chart.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using WpfAspeControls.GanttChart;

namespace modulTechnologickyModel.ImportMSProject.DataModels
{
    internal class ImportBackgroundWorkerResultDataModel
    {
        public ImportBackgroundWorkerResultDataModel()
        {
            // ErrorList starts empty, so callers can add messages without a null check.
            ErrorList = new List<string>();
        }

        public bool Success { get; set; }

        public List<string> ErrorList { get; set; }

        public ObservableCollection<Node> GanttCollection { get; set; }
    }
}
