/*
 * Holds the outcome of an import run in the background: a success flag, error messages, the
 * resulting Gantt nodes and the import parameters.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using WpfAspeControls.GanttChart;

namespace modulHGM.ImportMSProject.DataModels
{
    class ImportBackgroundWorkerResultDataModel
    {
        public ImportBackgroundWorkerResultDataModel()
        {
            // Starts as an empty list so messages can be added without a null check.
            ErrorList = new List<String>();
        }

        public bool Success { get; set; }

        public List<String> ErrorList { get; set; }

        public ObservableCollection<Node> GanttCollection { get; set; }

        public ImportWinParamsDataModel ImportParams { get; set; }
    }
}
