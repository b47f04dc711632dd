/*
 * Closes the GraphX area, the logic core and the QuikGraph bidirectional graph over the software
 * vertex and edge types. This gives named types with no added members.
 */
using System.Windows;
using GraphX;
using GraphX.Controls;
using GraphX.Logic.Models;
using QuikGraph;

namespace GraphOfSystemDependencies.GraphXVisualisation.Structures
{
    class SoftwareDependeciesGraphArea : GraphArea<SoftwareDataVertex, SoftwareDataEdge, BidirectionalGraph<SoftwareDataVertex, SoftwareDataEdge>> { }

    class SoftwareDependenciesGraph : BidirectionalGraph<SoftwareDataVertex, SoftwareDataEdge> { }

    class SoftwareDependenciesLogicCore : GXLogicCore<SoftwareDataVertex, SoftwareDataEdge, BidirectionalGraph<SoftwareDataVertex, SoftwareDataEdge>> { }
}
