/*
 * Keeps a list of dependency rows together with a settings object and derives distinct id and
 * service-name lists from it.
 */
using GraphOfSystemDependencies.Entities;
using System.Collections.Generic;
using System.Linq;

namespace GraphOfSystemDependencies.Structures
{
    public class MainDataAsset
    {
        /// <summary>
        /// Backing list for ListOfDependencies; it is filled only through the setter.
        /// </summary>
        private List<ItSystemDependence> _listOfDependencies;
        public List<ItSystemDependence> ListOfDependencies
        {
            get
            {
                if (_listOfDependencies == null && Settings.IsAutoImportAllowed)
                {
                }
                return _listOfDependencies;
            }
            set
            {
                _listOfDependencies = value;
            }
        }

        private DataAssetSettings _settings;

        public DataAssetSettings Settings
        {
            get { return _settings; }
            set { _settings = value; }
        }
        #region Construct
        public MainDataAsset(DataAssetSettings settings = null)
        {
            Settings = settings;
        }
        #endregion

        /// <summary>
        /// ListOfDependencies must be set before either query runs. Distinct collapses repeats,
        /// e.g. rows with ids 5, 5 and 7 give 5 and 7.
        /// </summary>
        public List<int> GetAllRisIds()
        {
            return ListOfDependencies.Select(i => i.SystemRisId).Distinct().ToList();
        }

        public List<string> GetAllServicesNames()
        {
            // Distinct compares names by ordinary string equality, so names that differ only in
            // case or spacing stay separate entries.
            return ListOfDependencies.Select(i => i.ServiceName).Distinct().ToList();
        }
    }

    /// <summary>
    /// Settings whose only option is whether auto import is allowed; it is off unless the
    /// constructor is given true.
    /// </summary>
    public class DataAssetSettings
    {
        private bool _isAutoImportAllowed = false;

        public bool IsAutoImportAllowed
        {
            get { return _isAutoImportAllowed; }
            set { _isAutoImportAllowed = value; }
        }

        public DataAssetSettings(bool allowAutoImport = false)
        {
            IsAutoImportAllowed = allowAutoImport;
        }
    }
}
