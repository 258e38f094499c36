using System.Collections.ObjectModel;

namespace AspeClient.modulWorkflow.Komponenty.Schema
{
    /// <summary>
    /// Výběr prvků schématu workflow: prvky, které jsou právě vybrané (přetahují se spolu,
    /// okno spuštění workflow sleduje jejich změnu).
    /// </summary>
    public class SelectionService
    {
        private readonly ObservableCollection<ISelectable> currentSelection = new ObservableCollection<ISelectable>();

        public ObservableCollection<ISelectable> CurrentSelection
        {
            get { return currentSelection; }
        }
    }
}
