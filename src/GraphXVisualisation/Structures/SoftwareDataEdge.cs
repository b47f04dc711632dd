/*
 * A GraphX edge between two vertices that carries notifying label text and a brush chosen once at
 * construction: red for critical links, green otherwise.
 */
using GraphX.Common.Models;
using System.ComponentModel;
using System.Windows.Media;

namespace GraphOfSystemDependencies.GraphXVisualisation.Structures
{
    class SoftwareDataEdge : EdgeBase<SoftwareDataVertex>, INotifyPropertyChanged
    {

        private string _text;

        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
                // Raises PropertyChanged on every set, even when the value is unchanged.
                OnPropertyChanged("Text");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// Brush has no notification, so reassigning it later is not announced to bindings.
        /// </summary>
        public Brush Brush { get; set; }


        public SoftwareDataEdge(SoftwareDataVertex source, SoftwareDataVertex target, bool isCritical = false, double weight = 1)
            : base(source, target, weight)
        {
            if(isCritical)
            {
                Brush = Brushes.Red;
            }
            else
            {
                Brush = Brushes.Green;
            }
        }

    }
}
