/*
 * Static helpers for adjacency matrices stored as bool[][]. They generate a random symmetric
 * graph, grow a matrix, remove one vertex's row and column, print matrices to the console or a
 * string, and shift Node.GraphIndex after a removal.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;


namespace ElviLin
{
    public class SomeMethods
    {

        static Random rnd = new Random();

        public static bool[][] GenerateGraph(int dim)
        {
            bool[][] array = new bool[dim][];
            checked
            {
                for (int i = 0; i <= dim - 1; ++i)
                {
                    array[i] = new bool[dim];
                    for (int j = 0; j <= dim - 1; ++j)
                    {
                        // The diagonal is true; BeldanorsHardAlgo ignores diagonal entries.
                        if (i == j)
                        {
                            array[i][j] = true;
                        }
                        else
                        {
                            // Each off-diagonal entry is true with probability one half before
                            // symmetrising.
                            array[i][j] = (rnd.Next(2) == 1);
                        }
                    }
                }
                // Copies the lower triangle over the upper: for j > i the entry takes array[j][i],
                // and for j < i it was already set equal, so the result is symmetric.
                for (int i = 0; i <= dim - 1; ++i)
                {
                    for (int j = 0; j <= dim - 1; ++j)
                    {
                        array[i][j] = array[j][i];
                    }
                }
                return array;
            }
        }
        public static bool[][] AddGraphRange(bool[][] graph, int range = 1)
        {
            // Grows to (n + range) square; old entries keep their positions, and new rows and
            // columns start false.
            bool[][] array = new bool[graph.Length + range][];
            checked
            {
                int index;
                for (index = 0; index <= graph.Length - 1; ++index)
                {
                    array[index] = new bool[graph.Length + range];
                    for (int j = 0; j <= graph.Length - 1; ++j)
                    {
                        array[index][j] = graph[index][j];
                    }
                }
                for (index = graph.Length; index <= graph.Length + range - 1; ++index)
                {
                    array[index] = new bool[graph.Length + range];
                }
                // Only the last vertex gets a true diagonal entry; with the default range 1 that
                // is the single added vertex, and with range 0 it is the last old one.
                array[array.Length - 1][array.Length - 1] = true;
            }
            return array;
        }
        public static void ConsoleDisplayMatrix(bool[][] matrix)
        {
            for (int i = 0; i < matrix.Length; i++)
            {
                for (int j = 0; j < matrix[i].Length; j++)
                    Console.Write((matrix[i][j] ? 1 : 0) +" ");
                Console.WriteLine();
            }
        }

        public static void ConsoleDisplayMatrix(char[][] matrix)
        {
            for (int i = 0; i < matrix.Length; i++)
            {
                for (int j = 0; j < matrix[i].Length; j++)
                    Console.Write(matrix[i][j] + " ");
                Console.WriteLine();
            }
        }
        /// <summary>
        /// Rows become "1"/"0" tokens followed by spaces, each row ending in CRLF; {{true,false}}
        /// gives "1 0 \r\n".
        /// </summary>
        public static string DisplayMatrix(bool[][] matrix)
        {
            string str = "";
            for (int i = 0; i < matrix.Length; i++)
            {
                for (int j = 0; j < matrix[i].Length; j++)
                    str += ((matrix[i][j] ? 1 : 0) + " ");
                str += "\r\n";
            }
            return str;
        }

        public static string DisplayMatrix(int[][] matrix)
        {
            string str = "";
            for (int i = 0; i < matrix.Length; i++)
            {
                for (int j = 0; j < matrix[i].Length; j++)
                    str += (matrix[i][j] + " ");
                str += "\r\n";

            }
            return str;
        }

        /// <summary>
        /// Drops row and column dim: a walks the source and i the output, with i held back (i--)
        /// when a == dim; b and j do the same for columns. Removing 1 from a 3×3 matrix keeps
        /// indices 0 and 2.
        /// </summary>
        public static bool[][] CutMatrixDimension(bool[][] matrix, int dim)
        {
            bool[][] output = new bool[matrix.Length - 1][];

            for (int i = 0, a = 0; a < output.Length + 1; i++, a++)
            {
                if (a != dim)
                {
                    output[i] = new bool[output.Length];
                    for (int j = 0, b = 0; b < output.Length + 1; j++, b++)
                    {
                        if(b != dim)
                            output[i][j] = matrix[a][b];
                        else
                            j--;
                    }
                }
                else
                    i--;
            }
            return output;

        }

        /// <summary>
        /// Expects list position k to hold the node with GraphIndex k, and expects the removed node
        /// to be gone already, so every later node moves down by one.
        /// </summary>
        public static void UpdateGraphIndexes(List<Node> nodes, int cutteddim)
        {
            for (int i = cutteddim; i < nodes.Count; i++)
            {
                nodes[i].GraphIndex = nodes[i].GraphIndex - 1;
            }
        }
    }
}
