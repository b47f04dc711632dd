using System.Windows;

namespace GraphOfSystemDependencies
{
    public partial class App : Application
    {
    }
}
