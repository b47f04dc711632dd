/*
 * Turns a table of dependency rows into filter lists and a drawn graph. Opening or reloading a
 * file goes through ShowImported, which rebuilds both lists, empties the selected filters and
 * redraws. A double click on a list item toggles its value in Filter and redraws. BuildGraph is
 * the only code that draws, and it builds a fresh graph each time from DataAsset.Data and the two
 * filter lists that this view model owns.
 */
using GraphOfSystemDependencies.CustomControls;
using GraphOfSystemDependencies.GraphXVisualisation.Structures;
using GraphOfSystemDependencies.MVVM;
using GraphOfSystemDependencies.Structures;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace GraphOfSystemDependencies.Controllers
{
    /// <summary>
    /// Imports the dependency table, offers its systems and services as filters and draws the
    /// rows that the filter lets through.
    /// </summary>
    class MainViewModel : BaseViewModel
    {
        private readonly SoftwareDependeciesGraphArea _graphArea;

        public DataAssetForGraph DataAsset { get; } = new DataAssetForGraph();
        public Filter Filter { get; } = new Filter();
        public List<ListViewItemForFilters> SystemFilterItems { get; private set; }
        public List<ListViewItemForFilters> ServiceFilterItems { get; private set; }
        public RelayCommand OpenFileCommand { get; }
        public RelayCommand ReloadFileCommand { get; }

        public MainViewModel(SoftwareDependeciesGraphArea graphArea)
        {
            _graphArea = graphArea;
            OpenFileCommand = new RelayCommand(o => ShowImported(DataAsset.ImportFromNewFile()));
            // Reload stays disabled until a file path is set, and ImportFromNewFile sets one only
            // after a successful read.
            ReloadFileCommand = new RelayCommand(o => ShowImported(DataAsset.Import()), o => DataAsset.FilePath != null);
        }

        private void ShowImported(bool imported)
        {
            // A cancelled dialog or an unreadable file leaves the lists, filters and graph as they
            // were.
            if (!imported)
            {
                return;
            }
            // Each system item shows its id and the name from the first row with that id; the id
            // came from Data, so First always finds a row.
            SystemFilterItems = DataAsset.GetAllConsumersRisIds()
                .Select(id => CreateFilterItem(id + " " + DataAsset.Data.First(i => i.SystemRisId == id).SystemName, id))
                .ToList();
            ServiceFilterItems = DataAsset.GetAllServicesNames().Select(name => CreateFilterItem(name, name)).ToList();
            // The new items all start unselected, so old selections are dropped to match them.
            Filter.SystemRisIdsFilters.Clear();
            Filter.ServiceNamesFilters.Clear();
            BuildGraph();
            OnPropertyChanged();
        }

        /// <summary>
        /// The item's Tag holds the RIS id (int) or the service name (string) that it filters by.
        /// </summary>
        private ListViewItemForFilters CreateFilterItem(string content, object value)
        {
            return new ListViewItemForFilters(ListViewItemForFilters.ItemStatus.Unselected, content, FilterItem_MouseDoubleClick) { Tag = value };
        }

        private void FilterItem_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var item = (ListViewItemForFilters)sender;
            var selected = item.Status == ListViewItemForFilters.ItemStatus.Unselected;
            item.Status = selected ? ListViewItemForFilters.ItemStatus.Selected : ListViewItemForFilters.ItemStatus.Unselected;
            item.FontWeight = selected ? FontWeights.Bold : FontWeights.Normal;
            // An int Tag marks a system item and any other Tag a service name. An item adds its
            // value only when it was unselected, so each value is in a list at most once.
            if (item.Tag is int risId)
            {
                if (selected) Filter.SystemRisIdsFilters.Add(risId); else Filter.SystemRisIdsFilters.Remove(risId);
            }
            else
            {
                if (selected) Filter.ServiceNamesFilters.Add((string)item.Tag); else Filter.ServiceNamesFilters.Remove((string)item.Tag);
            }
            BuildGraph();
        }

        /// <summary>
        /// One vertex per system and per service, one edge from system to service per row; an
        /// empty filter list lets every row through.
        /// </summary>
        private void BuildGraph()
        {
            // Each query narrows by the other list. With rows 12→A, 12→B and 45→A, selecting
            // system 45 gives serviceNames {A} and risIds {12, 45}, so rows 12→A and 45→A are
            // drawn.
            var risIds = DataAsset.GetAllConsumersRisIds(Filter.ServiceNamesFilters);
            var serviceNames = DataAsset.GetAllServicesNames(Filter.SystemRisIdsFilters);
            var graph = new SoftwareDependenciesGraph();
            var systems = new Dictionary<int, SoftwareDataVertex>();
            var services = new Dictionary<string, SoftwareDataVertex>();
            foreach (var row in DataAsset.Data.Where(i => risIds.Contains(i.SystemRisId) && serviceNames.Contains(i.ServiceName)))
            {
                // Systems and services are kept in separate dictionaries, so a system and a
                // service with the same name still get separate vertices, while repeated rows
                // reuse the vertices already made.
                if (!systems.TryGetValue(row.SystemRisId, out var system))
                {
                    graph.AddVertex(systems[row.SystemRisId] = system = new SoftwareDataVertex(row.SystemName, row.SystemRisId));
                }
                if (!services.TryGetValue(row.ServiceName, out var service))
                {
                    graph.AddVertex(services[row.ServiceName] = service = new SoftwareDataVertex(row.ServiceName));
                }
                graph.AddEdge(new SoftwareDataEdge(system, service, row.IsCriticalLink));
            }
            // A new logic core replaces the previous graph, and GenerateGraph redraws the area
            // from it.
            _graphArea.LogicCore = new SoftwareDependenciesLogicCore { Graph = graph };
            _graphArea.GenerateGraph();
        }
    }
}
