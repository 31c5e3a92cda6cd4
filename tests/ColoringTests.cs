/*
 * Tests two colouring classes on small symmetric matrices built by Graph and Crown.
 * AssertProperColoring checks each result: the groups must cover every vertex exactly once, and no
 * two joined vertices may share a group. GraphColoring must give three groups on the crown, leave
 * its input matrix unchanged, return the same groups on repeated calls and still work once the
 * diagonal is cleared. BeldanorsHardAlgo must find the two-group minimum, handle large, edgeless
 * and isolated-vertex graphs, and reject a ragged matrix.
 */
using System;
using System.Linq;
using Xunit;

namespace ElviLin.Tests
{
    public class ColoringTests
    {
        // Symmetric matrix with a true diagonal, as MainWindow keeps it.
        private static bool[][] Graph(int n, params int[][] edges)
        {
            // Each row is its own array, so setting one cell never aliases another row.
            bool[][] graph = Enumerable.Range(0, n).Select(i => new bool[n]).ToArray();
            for (int i = 0; i < n; i++)
                graph[i][i] = true;
            foreach (int[] e in edges)
                graph[e[0]][e[1]] = graph[e[1]][e[0]] = true;
            return graph;
        }

        // a0 b0 a1 b1 a2 b2, ai joined to bj for i != j.
        private static bool[][] Crown()
        {
            // Vertex ai sits at index 2i and bj at 2j+1, so pair {0, 3} joins a0 to b1. The graph
            // is bipartite (even against odd indices), so two groups suffice.
            return Graph(6, new[] { 0, 3 }, new[] { 0, 5 }, new[] { 2, 1 }, new[] { 2, 5 }, new[] { 4, 1 }, new[] { 4, 3 });
        }

        private static void AssertProperColoring(bool[][] graph, int[][] groups)
        {
            // Sorting the union and comparing it to 0..n-1 fails on a missing vertex and on one
            // placed in two groups.
            Assert.Equal(Enumerable.Range(0, graph.Length), groups.SelectMany(g => g).OrderBy(v => v));
            foreach (int[] group in groups)
                foreach (int a in group)
                    Assert.DoesNotContain(group, b => a != b && graph[a][b]);
        }

        [Fact]
        public void FastAlgorithmColorsEveryVertexOnceAndLeavesTheGraph()
        {
            bool[][] graph = Crown();
            string before = SomeMethods.DisplayMatrix(graph);

            int[][] groups = new GraphColoring(graph).GetColors();

            AssertProperColoring(graph, groups);
            // The crown needs only two groups, so this fixes GraphColoring's result at three.
            Assert.Equal(3, groups.Length);
            // GetColors must not write into the caller's matrix.
            Assert.Equal(before, SomeMethods.DisplayMatrix(graph));

            GraphColoring coloring = new GraphColoring(graph);
            Assert.Equal(SomeMethods.DisplayMatrix(coloring.GetColors()), SomeMethods.DisplayMatrix(coloring.GetColors()));

            // With self-loops removed, colouring must still be proper.
            for (int i = 0; i < graph.Length; i++)
                graph[i][i] = false;
            AssertProperColoring(graph, new GraphColoring(graph).GetColors());
        }

        [Fact]
        public void ExactAlgorithmFindsFewestColors()
        {
            bool[][] graph = Crown();

            int[][] groups = new BeldanorsHardAlgo(graph).GetColors();

            AssertProperColoring(graph, groups);
            Assert.Equal(2, groups.Length);

            // Vertex 76 is the 77th character from '*', the letter 'v'.
            bool[][] large = Graph(77, new[] { 0, 76 });
            // 77 vertices with one edge, 0 to 76, still need just two groups.
            groups = new BeldanorsHardAlgo(large).GetColors();
            AssertProperColoring(large, groups);
            Assert.Equal(2, groups.Length);
        }

        [Fact]
        public void ExactAlgorithmEdgelessIsolatedAndInvalidGraphs()
        {
            int[][] edgeless = new BeldanorsHardAlgo(Graph(3)).GetColors();
            // With no edges, all vertices share one group, in ascending order.
            Assert.Equal(new[] { 0, 1, 2 }, Assert.Single(edgeless));

            bool[][] withIsolated = Graph(4, new[] { 0, 1 }, new[] { 1, 2 });
            int[][] groups = new BeldanorsHardAlgo(withIsolated).GetColors();
            AssertProperColoring(withIsolated, groups);
            Assert.Equal(2, groups.Length);
            // Isolated vertex 3 must land in the first group.
            Assert.Contains(3, groups[0]);

            // Rows of lengths 2 and 3 are rejected in the constructor, before GetColors.
            Assert.Throws<ArgumentException>(() => new BeldanorsHardAlgo(new[] { new bool[2], new bool[3] }));
        }
    }
}
