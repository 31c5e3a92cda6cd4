/*
 * Colours a graph exactly with Boolean algebra on strings. The constructor writes one OR-group per
 * edge. SimplifyEquation multiplies the groups out and drops absorbed terms, which leaves the
 * minimal vertex covers; GetIntersectionSets turns their complements into independent sets.
 * GetColorCondition then requires each vertex to lie in a chosen set, SimplifyEquation multiplies
 * that out too, and GetAnyMinimalSet takes a shortest term, which is the fewest sets covering
 * every vertex. GroupByColor makes those sets disjoint, and GetColors maps them back to indices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace ElviLin
{
    /// <summary>
    /// Exact colouring that rewrites adjacency as a product of sums and multiplies it out; vertex i
    /// is the character '*' + i.
    /// </summary>
    public class BeldanorsHardAlgo
    {
        private bool[][] map;
        private char[] nodes;
        /// <summary>
        /// Vertices with no edge to another vertex; they occur in no edge group, so GetColors adds
        /// them to the first colour class.
        /// </summary>
        List<char> unconnectedNodes = new List<char>();
        /// <summary>
        /// Concatenated edge groups, e.g. "(*#+)(+#*)" for one edge between vertices 0 and 1; empty
        /// when there are no edges.
        /// </summary>
        private string adjacencyEquation = "";

        public int[][] GetColors()
        {
            // When every vertex is isolated the equation is empty, and SimplifyEquation needs at
            // least one group, so all vertices form a single class; a 0×0 map also ends here and
            // yields one empty class.
            if (unconnectedNodes.Count == map.Length)
            {
                var tempouts = new int[1][];
                tempouts[0] = new int[unconnectedNodes.Count];
                checked
                {
                    for (int i = 0; i < unconnectedNodes.Count; i++)
                        tempouts[0][i] = unconnectedNodes[i] - '*';

                }

                return tempouts;
            }

            string simplifiedEquation  = SimplifyEquation(adjacencyEquation);
            // Example, path 0–1–2 named '*', '+', ',': the edges reduce to "(+#*,)", giving the
            // sets {'*', ','} and {'+'}.
            char[][] sets = GetIntersectionSets(simplifiedEquation, nodes);
            // Set j is named '*' + j, like a vertex; for the path the condition is "(*)(+)(*)",
            // which reduces to "(*+)", so both sets are chosen and two colours are used.
            string colorcondition = GetColorCondition(sets, nodes);
            char[][] minimalSet = GetAnyMinimalSet(sets, colorcondition);
            char[][] colors = GroupByColor(minimalSet);
            colors[0] = colors[0].Union(unconnectedNodes).ToArray();
            var outputint = new int[colors.Length][];
            checked
            {
                for (int i = 0; i < colors.Length; i++)
                {
                    outputint[i] = new int[colors[i].Length];
                    for (int j = 0; j < colors[i].Length; j++)
                    {
                        outputint[i][j] = colors[i][j] - '*';
                    }
                }
                return outputint;
            }
        }

        /// <summary>
        /// Rows must be square; each edge adds a term "(a#b)", both directions included for a
        /// symmetric matrix. The separator '#' lies below '*', so no vertex or set name equals it.
        /// </summary>
        public BeldanorsHardAlgo(bool[][] map)
        {
            this.map = map;
            this.nodes = new char[map.Length];
            for (int i = 0; i < map.Length; i++)
            {
                if (map[i].Length != map.Length)
                    throw new ArgumentException("invalid matrix dimension");
                checked
                {
                    // Inside checked the cast throws OverflowException once '*' + i exceeds
                    // char.MaxValue, which caps the vertex count.
                    this.nodes[i] = (char)('*' + i);
                    bool hasEdge = false;
                    for (int j = 0; j < map[i].Length; j++)
                    {
                        // Diagonal entries are ignored, so a vertex whose only true entry is on
                        // the diagonal counts as unconnected.
                        if (map[i][j] && i != j)
                        {
                            this.adjacencyEquation = this.adjacencyEquation + "(" + (char)('*' + i) + "#" + (char)('*' + j) + ")";
                            hasEdge = true;
                        }
                    }
                    if (!hasEdge)
                    {
                        unconnectedNodes.Add((char)('*' + i));
                    }
                }

            }
        }

        /// <summary>
        /// vertexxes must be simple
        /// </summary>
        private static char[][] GroupByColor(char[][] optimalSet)
        {
            char[][] groupedSets = new char[optimalSet.Length][];
            char[] temparr = new char[0];
            checked
            {
                for (int i = 0; i < optimalSet.Length; i++)
                {

                    // Keeps only vertices not placed by an earlier set, with temparr holding the
                    // union so far; {0,2},{0,1} become {0,2},{1}.
                    groupedSets[i] = optimalSet[i].Except(temparr).ToArray();
                    temparr = temparr.Union(optimalSet[i]).ToArray();
                }
            }
            return groupedSets;
        }

        /// <summary>
        /// Multiplies out a string of groups "(t#t#…)", where '#' is OR and each term t is the AND
        /// of its characters, until one group remains; any term containing a shorter term is
        /// dropped.
        /// </summary>
        private static string SimplifyEquation(string str)
        {
            // Names start at '*', above '(', ')' and '#', so they never end a group or split a
            // term.
            Regex reg = new Regex(@"\([^\)]*\)");
            MatchCollection matches;
            checked
            {
                while ((matches = reg.Matches(str)).Count != 1)
                {
                    //generate cut sets equals to a*b
                    List<string> cutsetofcuts = new List<string>();
                    // The string holds only groups, so the first two matches sit at its very
                    // start, which the Remove below relies on.
                    string[] outCutA = matches[0].Value.TrimEnd(')').TrimStart('(').Split('#');
                    string[] outCutB = matches[1].Value.TrimEnd(')').TrimStart('(').Split('#');
                    for (int i = 0; i < outCutA.Length; i++)
                    {
                        for (int j = 0; j < outCutB.Length; j++)
                        {
                            // x + intersection + y is the union of the two terms, each character
                            // once: "*+" and "+," give "*+,".
                            string x = (new string(outCutA[i].Except(outCutB[j]).ToArray()));
                            string y = (new string(outCutB[j].Except(outCutA[i]).ToArray()));
                            string intersection = (new string(outCutA[i].Intersect(outCutB[j]).ToArray()));
                            if (x + intersection + y != "")
                                cutsetofcuts.Add(x + intersection + y);
                        }
                    }
                    for (int i = 0; i < cutsetofcuts.Count; i++)
                    {
                        cutsetofcuts[i] = new string(cutsetofcuts[i].OrderBy(x => x).ToArray());
                    }
                    cutsetofcuts.Sort(delegate (string x, string y)
                    {
                        if (x.Length > y.Length)
                            return 1;
                        else if (x.Length == y.Length)
                            return 0;
                        else
                            return -1;
                    });
                    for (int i = 0; i < cutsetofcuts.Count; i++)
                    {
                        for (int j = i + 1; j < cutsetofcuts.Count; j++)
                        {
                            // Term i is a subset of term j, so j adds nothing (a OR ab = a) and is
                            // removed; j-- revisits the slot the next term shifted into. Equal
                            // terms also match, which removes duplicates.
                            if (cutsetofcuts[i].Except(cutsetofcuts[j]).Count() == 0)
                            {
                                cutsetofcuts.RemoveAt(j);
                                j--;
                            }
                        }
                    }
                    str = str.Remove(0, matches[0].Value.Length + matches[1].Value.Length);
                    string simplifiedbraces = "(" + string.Join("#", cutsetofcuts) + ")";
                    str = str.Insert(0, simplifiedbraces);
                }
            }
            return str;
        }

        /// <summary>
        /// Reads the single group SimplifyEquation leaves; each term is a vertex cover, and its
        /// complement in nodes, an independent set, becomes a candidate colour class.
        /// </summary>
        private static char[][] GetIntersectionSets(string constancyEquation, char[] nodes)
        {
            checked
            {
                string[] setsOfIntersected = constancyEquation.TrimEnd(')').TrimStart('(').Split('#');
                char[][] outputarray = new char[setsOfIntersected.Length][];

                for (int i = 0; i < setsOfIntersected.Length; i++)
                {
                    outputarray[i] = nodes.Except(setsOfIntersected[i]).ToArray();
                }
                return outputarray;
            }
        }


        /// <summary>
        /// One group per vertex lists the names of the sets containing it, so the product of groups
        /// demands that every vertex lie in some chosen set.
        /// </summary>
        private static string GetColorCondition(char[][] sets, char[] nodes)
        {
            string str = "";
            checked
            {
                for (int i = 0; i < nodes.Length; i++)
                {
                    str += "(";
                    for (int j = 0; j < sets.Length; j++)
                    {
                        if (sets[j].Contains(nodes[i]))
                            str += (char)('*' + j) + "#";
                    }
                    str = str.TrimEnd('#');
                    str += ")";
                }
                return str;
            }
        }

        /// <summary>
        /// Each term of the reduced condition is a minimal choice of sets covering all vertices;
        /// the first shortest one is returned as its sets, so its length is the colour count.
        /// </summary>
        private static char[][] GetAnyMinimalSet(char[][] sets, string colorcondition)
        {
            string simplifiedCondition = SimplifyEquation(colorcondition);
            string[] outCut = simplifiedCondition.TrimEnd(')').TrimStart('(').Split('#');
            checked
            {
                int minLen = outCut.Min(x => x.Length);
                for (int i = 0; i < outCut.Length; i++)
                {
                    if (outCut[i].Length == minLen)
                    {
                        char[][] optimalVertexSet = new char[minLen][];
                        for (int j = 0; j < outCut[i].Length; j++)
                        {
                            int setInd = outCut[i][j] - '*';
                            optimalVertexSet[j] = sets[setInd];
                        }
                        return optimalVertexSet;
                    }
                }
            }
            throw new ArgumentException("nothing is found");
        }
    }
}
