using System;
using System.Collections.Generic;
using System.Linq;

namespace ElviLin
{
    /// <summary>
    /// Greedy colouring over an adjacency matrix where true means connected; each returned array is
    /// one colour group of vertex indexes.
    /// </summary>
    public class GraphColoring
    {
        private bool[][] graph;
        private int len;
        private int colorsNum;

        /// <summary>
        /// Copies the matrix; GetColors ORs rows into a copy of each group's first row, so neither
        /// graph changes.
        /// </summary>
        public GraphColoring(bool[][] graph)
        {
            this.graph = new bool[graph.Length][];
            len = graph.Length;
            for (int i = 0; i < len; i++)
            {
                this.graph[i] = new bool[len];
                for (int j = 0; j < len; j++)
                    this.graph[i][j] = graph[i][j];
            }
            colorsNum = 0;
        }

        /// <summary>
        /// ORs second into first in place; lengths must match.
        /// </summary>
        private static void Sum(bool[] first, bool[] second)
        {
            if (first.Length != second.Length)
                throw new ArgumentException("dimensions");

            for (int i = 0; i < first.Length; i++)
                first[i] = first[i] || second[i];
        }

        public int[][] GetColors()
        {
            bool[] sumed = new bool[len];
            List<int[]> output = new List<int[]>();
            for (int i = 0; i < len; i++)
            {
                if (!sumed[i])
                {
                    List<int> colorGroup = new List<int>();
                    colorGroup.Add(i);
                    bool[] row = (bool[])graph[i].Clone();
                    // A vertex joins the group only if it is not adjacent to any earlier member,
                    // since each member's row is merged into a copy of row i.
                    for (int j = i + 1; j < len; j++)
                    {
                        if (!row[j] && !sumed[j])
                        {
                            Sum(row, graph[j]);
                            sumed[j] = true;
                            colorGroup.Add(j);
                        }
                    }
                    sumed[i] = true;
                    output.Add(colorGroup.ToArray());
                }
            }
            return output.ToArray(); 
        }
    }
}
