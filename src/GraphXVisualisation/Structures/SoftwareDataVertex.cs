using System;
using System.Windows;
using System.Windows.Controls;
using GraphX.Common.Models;

namespace GraphOfSystemDependencies.GraphXVisualisation.Structures
{
    /// <summary>
    /// A graph vertex for either a system or a service. A RIS id makes it a System with the
    /// computer-and-gear icon; no id makes it a Service with the gears icon.
    /// </summary>
    class SoftwareDataVertex : VertexBase
    {
        public String Name { get; set; }
        public SoftwareType Type { get; set; }

        public int? RisId { get; set; }
        public Label Icon { get; set; }

        public SoftwareDataVertex(string name, int? risId = null)
        {
            // Null or empty names get a fixed placeholder, so ToString never returns null or
            // empty.
            Name = String.IsNullOrEmpty(name) ? "Неизвестная система" : name;
            RisId = risId;
            Icon = new Label();
            // Each constructed vertex loads its own ResourceDictionary from the relative icon XAML
            // path.
            var icons = new ResourceDictionary();
            icons.Source = new Uri("GraphXVisualisation/Templates/Icons.xaml", UriKind.Relative);
            if (risId!=null)
            {
                Type = SoftwareType.System;
                Icon.Content = icons["ComputerWithGear_Icon"];
            }
            else
            {
                Type = SoftwareType.Service;
                Icon.Content = icons["Gears_Icon"];
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
