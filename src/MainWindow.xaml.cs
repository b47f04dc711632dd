/*
 * Builds the window and hands its graph area to the view model that becomes its binding source.
 */
using GraphOfSystemDependencies.Controllers;
using System.Windows;

namespace GraphOfSystemDependencies
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            DataContext = new MainViewModel(GraphArea);
        }
    }
}
