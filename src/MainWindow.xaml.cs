/*
 * An interactive graph editor: the user places nodes on a canvas, joins them with edges, erases or
 * drags them, and colours them with one of two algorithms. The window keeps a symmetric boolean
 * adjacency matrix in step with the node list, the edge list and the canvas children, and treats a
 * node's position in the node list as its row in the matrix. A tool toggle only sets the cursor
 * when the mouse enters the canvas, and clicks are dispatched on that cursor. Drags attach a
 * MouseMove handler that removes itself once the left button is up. Save and Open rebuild the same
 * state through FileObject.
 */
namespace ElviLin
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using ElviLin.Properties;

    using Point = System.Windows.Point;

    public partial class MainWindow : Window
    {
        #region Fields

        /// <summary>
        /// Nodes in matrix order: nodes[i] is expected to have GraphIndex i, which Erase_Clicked
        /// and CreateAllLines rely on.
        /// </summary>
        private List<Node> nodes;
        private List<MyLine> lines;
        /// <summary>
        /// Square jagged adjacency matrix; an edge between a and b sets both graph[a][b] and
        /// graph[b][a].
        /// </summary>
        private bool[][] graph;
        private double radius;
        /// <summary>
        /// Node where an edge drag started; read again when the button is released.
        /// </summary>
        private Node nhitted;
        private Node moving;
        /// <summary>
        /// Rubber-band line shown while an edge is being dragged.
        /// </summary>
        private Line curline;
        /// <summary>
        /// Scratch endpoints shared by edge creation, UpdateLines and CreateAllLines; fpoint also
        /// holds the drag start between the click and the release.
        /// </summary>
        private Point fpoint;
        private Point spoint;
        private Cursor eraser;
        /// <summary>
        /// Label numbers freed by erasing, reused oldest first so labels stay small.
        /// </summary>
        private List<int> unusednum;
        /// <summary>
        /// One colour per group of intcolors, at the same index.
        /// </summary>
        private List<Color> colors;
        /// <summary>
        /// Colouring result: each inner array lists the graph indexes of one colour group; null
        /// until computed.
        /// </summary>
        private int[][] intcolors;
        private ShowSol sol;

        #endregion

        /// <summary>
        /// Starts with the same empty state that Clear_Clicked restores.
        /// </summary>
        public MainWindow()
        {
            this.InitializeComponent();
            this.nodes = new List<Node>();
            this.lines = new List<MyLine>();
            this.graph = new bool[0][];
            this.radius = 15;
            this.unusednum = new List<int>();
            this.colors = new List<Color>();
            this.intcolors = null;
        }

        #region Buttons

        /// <summary>
        /// Each Checked handler unchecks the other three tools, keeping the four toggles mutually
        /// exclusive.
        /// </summary>
        private void Node_Checked(object sender, RoutedEventArgs e)
        {
            this.togglePen.IsChecked = false;
            this.toggleEraser.IsChecked = false;
            this.toggleHand.IsChecked = false;
        }

        private void Pen_Checked(object sender, RoutedEventArgs e)
        {
            this.toggleNode.IsChecked = false;
            this.toggleEraser.IsChecked = false;
            this.toggleHand.IsChecked = false;
        }

        private void Eraser_Checked(object sender, RoutedEventArgs e)
        {
            this.toggleNode.IsChecked = false;
            this.togglePen.IsChecked = false;
            this.toggleHand.IsChecked = false;
        }

        private void Hand_Checked(object sender, RoutedEventArgs e)
        {
            this.toggleEraser.IsChecked = false;
            this.toggleNode.IsChecked = false;
            this.togglePen.IsChecked = false;
        }

        #endregion

        #region Toolbox

        /// <summary>
        /// Runs the algorithm picked in the combo box and stores its groups in intcolors; returns
        /// false only when the slow algorithm refuses the graph. Any index other than 1 uses
        /// GraphColoring.
        /// </summary>
        private bool AlgoInvoke()
        {
            GraphColoring coloring;

            switch (this.combobox.SelectedIndex)
            {

                case 1:
                    // The slow algorithm is refused when the graph has more than 11 nodes, and
                    // intcolors is left unchanged.
                    if (this.nodes.Count > 11)
                    {
                        MessageBox.Show("Less then 11 nodes expected in slow algorithm");
                        return false;
                    }

                    BeldanorsHardAlgo algo = new BeldanorsHardAlgo(this.graph);
                    this.intcolors = algo.GetColors();
                    return true;
                default:
                    coloring = new GraphColoring(this.graph);
                    this.intcolors = coloring.GetColors();
                    return true;
            }
        }

        /// <summary>
        /// Colors all colorable nodes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Calculate_Clicked(object sender, RoutedEventArgs e)
        {
            if (!this.AlgoInvoke())
            {
                return;
            }

            // Colours are rebuilt from scratch so colors[i] always matches group i.
            this.colors.Clear();
            Color colr;
            for (int i = 0; i < this.intcolors.Length; i++)
            {
                colr = ColorExtension.GetRandomColor(i);
                this.colors.Add(colr);
                for (int j = 0; j < this.intcolors[i].Length; j++)
                {
                    // Group entries are graph indexes, not list positions, so the node is found by
                    // GraphIndex. Example: with groups {{0,2},{1}}, the nodes with indexes 0 and 2
                    // get colour 0 and node 1 gets colour 1.
                    for (int p = 0; p < this.nodes.Count; p++)
                    {
                        if (this.nodes[p].GraphIndex == this.intcolors[i][j])
                        {
                            // The old ellipse is replaced, not restyled, because
                            // CreateFilledEllips builds a new shape.
                            this.canvas.Children.Remove(this.nodes[p].Ellipse);
                            this.nodes[p].Ellipse = this.CreateFilledEllips(this.nodes[p].Center, colr);
                            this.nodes[p].Color = colr;
                            this.canvas.Children.Add(this.nodes[p].Ellipse);
                            break;
                        }
                    }
                }
            }
        }

        #endregion

        #region Canvas

        private void Canvas_Mouse_Enter(object sender, MouseEventArgs e)
        {
            // The cursor doubles as the mode flag that Canvas_Clicked tests by reference, so a
            // tool change only takes effect the next time the mouse enters the canvas.
            if (this.togglePen.IsChecked == true)
            {
                this.Cursor = Cursors.Cross;
            }

            if (this.toggleNode.IsChecked == true)
            {
                this.Cursor = Cursors.Pen;
            }

            if (this.toggleEraser.IsChecked == true)
            {
                this.Cursor = this.eraser;
            }

            if (this.toggleHand.IsChecked == true)
            {
                this.Cursor = Cursors.Hand;
            }
        }

        private void Canvas_Mouse_Leave(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Handles a click according to the current cursor: pen adds a node, cross starts an edge,
        /// eraser removes, hand starts a move.
        /// </summary>
        private void Canvas_Clicked(object sender, MouseButtonEventArgs e)
        {
            Point click_point = e.GetPosition(this.canvas);
            if (ReferenceEquals(this.Cursor, Cursors.Pen))
            {
                // The matrix grows before the node is created, because CreateNode takes the last
                // row as the new node's index.
                if (this.graph.Length == 0)
                {
                    this.graph = new bool[1][];
                    this.graph[0] = new bool[] { true };
                }
                else
                {
                    this.graph = SomeMethods.AddGraphRange(this.graph, 1);
                }

                this.CreateNode(click_point);
            }
            else if (ReferenceEquals(this.Cursor, Cursors.Cross))
            {
                // Only the first node under the click starts a drag.
                for (int i = 0; i < this.nodes.Count; i++)
                {
                    if (this.nodes[i].IsHitted(click_point))
                    {
                        // The handler is attached here and removed by itself when the button is
                        // released.
                        this.MouseMove += this.LineCreation_MouseMove;
                        this.nhitted = this.nodes[i];
                        this.fpoint = this.nhitted.NearestOnCircle(click_point);
                        break;
                    }
                }
            }
            else if (ReferenceEquals(this.Cursor, this.eraser))
            {
                this.Erase_Clicked(click_point);
            }
            else if (ReferenceEquals(this.Cursor, Cursors.Hand))
            {
                for (int i = 0; i < this.nodes.Count; i++)
                {
                    if (this.nodes[i].IsHitted(click_point))
                    {
                        this.moving = this.nodes[i];
                        this.MouseMove += this.Node_Moving;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Redraws the dragged node at the mouse position while the left button is held. The
        /// release is only noticed on the next move with the button up, and then the handler
        /// detaches itself.
        /// </summary>
        private void Node_Moving(object sender, MouseEventArgs e)
        {
            Point mouse_pos = e.GetPosition(this.canvas);
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.moving.Center = mouse_pos;
                // The label text is read before the old TextBlock is dropped so it can be
                // recreated.
                string text = this.moving.Text.Text;
                this.canvas.Children.Remove(this.moving.Ellipse);
                this.canvas.Children.Remove(this.moving.Text);
                // Edges are redrawn from the new centre before the node's shapes are added back.
                this.UpdateLines(this.moving);
                // A coloured node keeps its fill while moving.
                if (this.moving.Hascolor)
                {
                    this.moving.Ellipse = this.CreateFilledEllips(mouse_pos, this.moving.Color);
                }
                else
                {
                    this.moving.Ellipse = this.CreateUnfilledEllipse(mouse_pos);
                }

                this.moving.Text = this.CreateText(mouse_pos, text);
                this.canvas.Children.Add(this.moving.Ellipse);
                this.canvas.Children.Add(this.moving.Text);
            }
            else
            {
                this.MouseMove -= this.Node_Moving;
            }
        }

        private void UpdateLines(Node nod)
        {
            // All edges of the node are removed first so they are not duplicated, then one is
            // drawn to each neighbour in its matrix row, skipping the diagonal.
            this.RemoveLinesOfAnode(nod);
            for (int i = 0; i < this.graph.Length; i++)
            {
                if (i != nod.GraphIndex && this.graph[nod.GraphIndex][i])
                {
                    this.fpoint = nod.NearestOnCircle(this.nodes[i].Center);
                    this.spoint = this.nodes[i].NearestOnCircle(nod.Center);
                    Line line = this.CreateLine(this.fpoint, this.spoint);
                    MyLine newline = new MyLine(nod, this.nodes[i], this.fpoint, this.spoint, line);
                    this.canvas.Children.Add(line);
                    this.lines.Add(newline);
                }
            }
        }

        /// <summary>
        /// Adds a node at pos whose graph index is the newest matrix row and whose label is a freed
        /// number or, if none is free, the current node count. Example: after erasing node "1" out
        /// of 0, 1 and 2, the next node is labelled "1" but gets graph index 2.
        /// </summary>
        private void CreateNode(Point pos)
        {
            int index;
            if (this.unusednum.Count != 0)
            {
                index = this.unusednum[0];
                this.unusednum.RemoveAt(0);
            }
            else
            {
                index = this.nodes.Count;
            }

            // The label and the graph index are independent, so labels need not match matrix
            // positions.
            Node nod = new Node(pos, this.graph.Length - 1, this.radius);
            nod.Ellipse = this.CreateUnfilledEllipse(pos);
            nod.Text = this.CreateText(pos, index.ToString());

            this.nodes.Add(nod);
            this.canvas.Children.Add(nod.Ellipse);
            this.canvas.Children.Add(nod.Text);
        }

        /// <summary>
        /// Removes the first node under pos, if any, and then the first edge under pos.
        /// </summary>
        private void Erase_Clicked(Point pos)
        {
            for (int i = 0; i < this.nodes.Count; i++)
            {
                if (this.nodes[i].IsHitted(pos))
                {
                    // Edges go before the node, while their endpoints can still be matched to it.
                    this.RemoveLinesOfAnode(this.nodes[i]);
                    this.canvas.Children.Remove(this.nodes[i].Ellipse);
                    this.canvas.Children.Remove(this.nodes[i].Text);
                    // The label is parsed back to a number so the next new node can reuse it.
                    this.unusednum.Add(int.Parse(this.nodes[i].Text.Text));
                    this.nodes.Remove(this.nodes[i]);
                    // The list position i is used as the matrix index here, which holds because
                    // nodes are kept in matrix order.
                    this.graph = SomeMethods.CutMatrixDimension(this.graph, i);
                    SomeMethods.UpdateGraphIndexes(this.nodes, i);

                    i--;
                    break;
                }
            }

            // Only the first edge hit is removed; both symmetric matrix entries are cleared so the
            // pair can be connected again.
            for (int i = 0; i < this.lines.Count; i++)
            {
                if (this.lines[i].Ishitted(pos))
                {
                    int ind1 = this.lines[i].FirstNode.GraphIndex;
                    int ind2 = this.lines[i].SecondNode.GraphIndex;
                    this.graph[ind1][ind2] = false;
                    this.graph[ind2][ind1] = false;
                    this.canvas.Children.Remove(this.lines[i].Line);
                    this.lines.Remove(this.lines[i]);
                    return;
                }
            }
        }

        /// <summary>
        /// Removes every edge touching nod from both the canvas and the list.
        /// </summary>
        private void RemoveLinesOfAnode(Node nod)
        {
            for (int i = 0; i < this.lines.Count; i++)
            {
                if (this.lines[i].FirstNode.Equals(nod))
                {
                    this.canvas.Children.Remove(this.lines[i].Line);
                    this.lines.Remove(this.lines[i]);
                    // Stepping back after a removal rechecks the entry that shifted into position
                    // i.
                    i--;
                    continue;
                }

                if (this.lines[i].SecondNode.Equals(nod))
                {
                    this.canvas.Children.Remove(this.lines[i].Line);
                    this.lines.Remove(this.lines[i]);
                    i--;
                }
            }
        }

        /// <summary>
        /// While the button is held, the rubber-band line is redrawn from the start point to the
        /// cursor. On release over a node, an edge is added if the pair was not already connected;
        /// on release elsewhere the drag is dropped.
        /// </summary>
        private void LineCreation_MouseMove(object sender, MouseEventArgs e)
        {
            Point tpoint = e.GetPosition(this.canvas);
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.canvas.Children.Remove(this.curline);
                this.curline = this.CreateLine(this.fpoint, e.GetPosition(this.canvas));
                this.canvas.Children.Add(this.curline);
            }
            else
            {
                this.canvas.Children.Remove(this.curline);
                for (int i = 0; i < this.nodes.Count; i++)
                {
                    if (this.nodes[i].IsHitted(tpoint))
                    {
                        // The final endpoints lie on both circles, facing each other, instead of
                        // at the cursor.
                        this.fpoint = this.nhitted.NearestOnCircle(this.nodes[i].Center);
                        this.spoint = this.nodes[i].NearestOnCircle(this.nhitted.Center);
                        this.curline = this.CreateLine(this.fpoint, this.spoint);
                        // checkNodes marks the edge in the matrix; a duplicate edge gets no line
                        // and no list entry.
                        if (this.checkNodes(this.nhitted, this.nodes[i]))
                        {
                            this.canvas.Children.Add(this.curline);
                            MyLine newline = new MyLine(
                                this.nhitted, this.nodes[i], this.fpoint, this.spoint, this.curline);
                            this.lines.Add(newline);
                        }

                        this.curline = null;
                        this.MouseMove -= this.LineCreation_MouseMove;
                        break;
                    }
                }

                this.curline = null;
                this.MouseMove -= this.LineCreation_MouseMove;
            }
        }

        /// <summary>
        /// Sets both symmetric matrix entries and returns true only if the pair was not yet
        /// connected.
        /// </summary>
        private bool checkNodes(Node first, Node second)
        {
            if (!this.graph[first.GraphIndex][second.GraphIndex])
            {
                this.graph[first.GraphIndex][second.GraphIndex] = this.graph[second.GraphIndex][first.GraphIndex] =
                                                                      true;
                return true;
            }

            return false;
        }

        #endregion

        #region Some Methods

        /// <summary>
        /// Builds a black segment from fp to sp, with a default thickness of 1.5.
        /// </summary>
        private Line CreateLine(Point fp, Point sp, double thick = 1.5)
        {
            Line newline = new Line();
            // If copying a coordinate throws, the line is returned with no stroke set.
            try
            {
                newline.X1 = fp.X;
                newline.X2 = sp.X;
                newline.Y1 = fp.Y;
                newline.Y2 = sp.Y;
            }
            catch
            {
                return newline;
            }

            newline.Stroke = Brushes.Black;
            newline.StrokeThickness = thick;
            return newline;
        }

        /// <summary>
        /// The circle is placed through its top-left margin. Example: radius 15 and centre (100,
        /// 50) give a 30 by 30 ellipse at margin (85, 35).
        /// </summary>
        private Ellipse CreateUnfilledEllipse(Point pos)
        {
            Ellipse ellipse = new Ellipse { Width = this.radius * 2, Height = this.radius * 2 };
            double x = pos.X - this.radius;
            double y = pos.Y - this.radius;
            ellipse.Stroke = Brushes.Red;
            ellipse.StrokeThickness = 2;
            ellipse.Margin = new Thickness(x, y, 0, 0);
            return ellipse;
        }

        private Ellipse CreateFilledEllips(Point pos, Color clr)
        {
            Ellipse ellipse = new Ellipse { Width = this.radius * 2, Height = this.radius * 2 };
            double x = pos.X - this.radius;
            double y = pos.Y - this.radius;
            ellipse.Stroke = Brushes.Red;
            ellipse.StrokeThickness = 2;
            ellipse.Margin = new Thickness(x, y, 0, 0);
            // Half opacity keeps the label readable through the fill.
            var color = new SolidColorBrush();
            color.Color = clr;
            color.Opacity = 0.5;
            ellipse.Fill = color;
            return ellipse;
        }

        /// <summary>
        /// Positions a label roughly centred on the circle, with smaller fonts for longer labels.
        /// Example: "7" at (100, 50) with radius 15 gets x = 100 − 15/2.4 = 93.75, y = 35 and font
        /// size 20. Labels longer than three characters keep margin (0, 0) and the default font.
        /// </summary>
        private TextBlock CreateText(Point center, string text)
        {
            TextBlock textbl = new TextBlock();
            textbl.Text = text;

            double y = 0;
            double x = 0;
            switch (text.Length)
            {
                case 1:
                    x = center.X - this.radius / 2.4;
                    y = center.Y - this.radius;
                    textbl.FontSize = 20;
                    break;
                case 2:
                    x = center.X - this.radius / 1.8;
                    y = center.Y - (this.radius / 1.1);
                    textbl.FontSize = 17;
                    break;
                case 3:
                    x = center.X - this.radius / 1.1;
                    y = center.Y - this.radius / 1.3;
                    textbl.FontSize = 15;
                    break;
            }

            textbl.Margin = new Thickness(x, y, 0, 0);
            return textbl;
        }

        private void WindowLoaded(object sender, RoutedEventArgs e)
        {
            // Selects the default algorithm and loads the eraser cursor, which stays null until
            // this runs.
            this.combobox.SelectedIndex = 0;
            Uri res = new Uri("eraser.cur", UriKind.Relative);
            using (var str = System.Windows.Application.GetResourceStream(res).Stream)
            {
                this.eraser = new Cursor(str);
            }
        }

        /// <summary>
        /// Keeps at most one solution window open, replacing it with a new one built from snapshots
        /// of the colours and nodes.
        /// </summary>
        private void ShowSolution_Clicked(object sender, RoutedEventArgs e)
        {
            if (this.sol != null)
            {
                this.sol.Close();
            }

            this.sol = new ShowSol(this.intcolors, this.colors.ToArray(), this.nodes.ToArray());
            this.sol.Show();
        }


        /// <summary>
        /// Resets all graph state to the constructor's empty values and empties the canvas; the
        /// radius and the solution window are kept.
        /// </summary>
        private void Clear_Clicked(object sender, RoutedEventArgs e)
        {
            this.nodes = new List<Node>();
            this.lines = new List<MyLine>();
            this.graph = new bool[0][];
            this.unusednum = new List<int>();
            this.colors = new List<Color>();
            this.intcolors = null;
            this.canvas.Children.Clear();
        }

        /// <summary>
        /// Packs the matrix, the colouring, the freed labels, the colours and each node's label,
        /// index, centre and fill into a FileObject and saves it.
        /// </summary>
        private void Save_Clicked(object sender, RoutedEventArgs e)
        {
            FileObject obj = new FileObject();
            byte[][] colorfrombytes = new byte[this.colors.Count][];

            for (int i = 0; i < this.colors.Count; i++)
            {
                colorfrombytes[i] = ColorExtension.ColorToBytes(this.colors[i]);
            }

            obj.Colors = colorfrombytes;
            obj.Graph = this.graph;
            obj.Intcolors = this.intcolors;
            obj.Unusednum = this.unusednum;
            List<NodeInfo> list = new List<NodeInfo>();

            for (int i = 0; i < this.nodes.Count; i++)
            {
                NodeInfo infnode = new NodeInfo();
                byte[] colorBytes = null;
                // A node's fill is stored as three bytes, R, G and B, and only when it has a
                // colour; otherwise the colour stays null.
                if ((infnode.Hascolor = this.nodes[i].Hascolor) == true)
                {
                    colorBytes = new byte[3] { this.nodes[i].Color.R, this.nodes[i].Color.G, this.nodes[i].Color.B };
                }

                infnode.Color = colorBytes;
                infnode.Text = this.nodes[i].Text.Text;
                infnode.GraphIndex = this.nodes[i].GraphIndex;
                infnode.Center = this.nodes[i].Center;

                list.Add(infnode);
            }

            obj.List = list;

            FileObject.SaveToChosenFolder(obj);
        }

        /// <summary>
        /// Replaces the current graph with one read from a file; a null result leaves everything as
        /// it was.
        /// </summary>
        private void Open_Clicked(object sender, RoutedEventArgs e)
        {
            FileObject obj = FileObject.GetObjFromFile();
            if (obj == null)
            {
                return;
            }

            // Clearing first ensures the loaded lists and canvas start empty.
            this.Clear_Clicked(null, null);
            this.graph = obj.Graph;
            this.intcolors = obj.Intcolors;
            this.unusednum = obj.Unusednum;

            for (int i = 0; i < obj.Colors.Length; i++)
            {
                this.colors.Add(ColorExtension.BytesToColor(obj.Colors[i]));
            }

            // Nodes are rebuilt in stored order so list positions line up with matrix rows for
            // CreateAllLines.
            for (int i = 0; i < obj.List.Count; i++)
            {
                NodeInfo inf = obj.List[i];
                Ellipse ellipse;
                TextBlock text;
                Node nod;
                if (inf.Hascolor)
                {
                    Color colr = ColorExtension.BytesToColor(inf.Color);
                    ellipse = this.CreateFilledEllips(inf.Center, colr);
                    text = this.CreateText(inf.Center, inf.Text);
                    nod = new Node(inf.Center, inf.GraphIndex, this.radius);
                    nod.Ellipse = ellipse;
                    nod.Text = text;
                    nod.Color = colr;
                }
                else
                {
                    ellipse = this.CreateUnfilledEllipse(inf.Center);
                    nod = new Node(inf.Center, inf.GraphIndex, this.radius);
                    text = this.CreateText(inf.Center, inf.Text);
                    nod.Ellipse = ellipse;
                    nod.Text = text;
                }

                this.nodes.Add(nod);
                this.canvas.Children.Add(nod.Ellipse);
                this.canvas.Children.Add(nod.Text);
            }

            // Lines are drawn only after every node exists, because endpoints come from both
            // nodes' circles.
            this.CreateAllLines();
            // A stored colouring is kept, so its groups match the stored colours and node fills.
            // Only a file without one gets the current algorithm's, and the result flag is ignored.
            if (this.intcolors == null)
            {
                this.AlgoInvoke();
            }
        }


        /// <summary>
        /// Draws one line per edge by scanning only the upper triangle (j &gt; i), which skips the
        /// diagonal and the mirrored entries. It relies on nodes[i] being the node for matrix row
        /// i.
        /// </summary>
        private void CreateAllLines()
        {
            for (int i = 0; i < this.graph.Length; i++)
            {
                for (int j = i + 1; j < this.graph[i].Length; j++)
                {
                    if (this.graph[i][j])
                    {
                        this.fpoint = this.nodes[i].NearestOnCircle(this.nodes[j].Center);
                        this.spoint = this.nodes[j].NearestOnCircle(this.nodes[i].Center);
                        Line line = this.CreateLine(this.fpoint, this.spoint);
                        MyLine newline = new MyLine(this.nodes[i], this.nodes[j], this.fpoint, this.spoint, line);
                        this.canvas.Children.Add(line);
                        this.lines.Add(newline);
                    }
                }
            }
        }

        #endregion
    }
}
