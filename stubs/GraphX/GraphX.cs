// Stand-in for the GraphX library, which no package registry here serves: only the members that
// the program calls, drawing plainly (vertices on a circle, edges as straight lines).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using GraphX.Logic.Models;
using QuikGraph;

namespace GraphX.Common.Models
{
    public abstract class VertexBase { }

    public abstract class EdgeBase<TVertex> : IEdge<TVertex>
    {
        protected EdgeBase(TVertex source, TVertex target, double weight = 1)
        {
            Source = source;
            Target = target;
            Weight = weight;
        }

        public TVertex Source { get; }
        public TVertex Target { get; }
        public double Weight { get; }
    }
}

namespace GraphX.Logic.Models
{
    public class GXLogicCore<TVertex, TEdge, TGraph>
        where TEdge : IEdge<TVertex>
        where TGraph : IVertexAndEdgeListGraph<TVertex, TEdge>
    {
        public TGraph Graph { get; set; }
    }
}

namespace GraphX.Controls
{
    /// <summary>
    /// Each vertex is a ContentControl whose Content is the vertex, each edge a Line whose
    /// DataContext is the edge, so the window's templates and styles decide how they look.
    /// </summary>
    public class GraphArea<TVertex, TEdge, TGraph> : Canvas
        where TEdge : IEdge<TVertex>
        where TGraph : IVertexAndEdgeListGraph<TVertex, TEdge>
    {
        public GXLogicCore<TVertex, TEdge, TGraph> LogicCore { get; set; }

        public void GenerateGraph()
        {
            Children.Clear();
            var vertices = LogicCore.Graph.Vertices.ToList();
            var radius = 100 + 30 * vertices.Count / Math.PI;
            var positions = new Dictionary<TVertex, Point>();
            for (var i = 0; i < vertices.Count; i++)
            {
                var angle = 2 * Math.PI * i / vertices.Count;
                positions[vertices[i]] = new Point(radius * (1 + Math.Cos(angle)), radius * (1 + Math.Sin(angle)));
            }
            foreach (var edge in LogicCore.Graph.Edges)
            {
                var from = positions[edge.Source];
                var to = positions[edge.Target];
                Children.Add(new Line { X1 = from.X, Y1 = from.Y, X2 = to.X, Y2 = to.Y, DataContext = edge });
            }
            foreach (var position in positions)
            {
                var control = new ContentControl { Content = position.Key };
                SetLeft(control, position.Value.X);
                SetTop(control, position.Value.Y);
                Children.Add(control);
            }
            Width = Height = 2 * radius + 200;
        }
    }
}
