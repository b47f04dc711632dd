/*
 * Holds the current consumer-id and service-name filter selections and notifies listeners whenever
 * either list is replaced.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace GraphOfSystemDependencies.Structures
{
    public class Filter : INotifyPropertyChanged
    {
        /// <summary>
        /// Both lists start empty, so the getters never return null, even before any assignment.
        /// </summary>
        private List<int> _systemRisIdsFilters = new List<int>();
        private List<string> _serviceNamesFilters = new List<string>();
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Adding to or removing from the returned list in place raises no notification; only
        /// assigning a new list does.
        /// </summary>
        public List<int> SystemRisIdsFilters 
        {
            get
            {
                return _systemRisIdsFilters;
            }
            set 
            {
                // Null is swapped for an empty list so readers never see null, and the
                // notification fires in either case.
                if(value == null)
                {
                    _systemRisIdsFilters = new List<int>();
                }
                else 
                    _systemRisIdsFilters = value;
                OnPropertyChanged("SystemRisIdsFilters");
            }
        }
        public List<string> ServiceNamesFilters
        {
            get
            {
                return _serviceNamesFilters;
            }
            set
            {
                // Same null handling as the id list, so both filters behave alike when cleared by
                // assigning null.
                if (value == null)
                {
                    _serviceNamesFilters = new List<string>();
                }
                else
                    _serviceNamesFilters = value;
                OnPropertyChanged("ServiceNamesFilters");
            }
        }

        /// <summary>
        /// Both setters call this, so replacing a filter list notifies bound views.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
