/*
 * Window listing a colouring: one row per colour, with a small swatch and the labels of that
 * class's vertices, bound to the list control lst through ItemsSource.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace ElviLin
{
    /// <summary>
    /// Логика взаимодействия для ShowSol.xaml
    /// </summary>
    public partial class ShowSol : Window
    {
        private List<Data> data = new List<Data>();
        public ShowSol(int[][] vertexes, Color[] clr, Node[] nodes)
        {
            InitializeComponent();
            // Driven by clr.Length, so vertexes needs at least that many entries; extra classes
            // are not shown.
            for (int i = 0; i < clr.Length; i++)
            {
                data.Add(new Data(vertexes[i], clr[i], nodes));
            }
            lst.ItemsSource = data;
        }

        private class Data
        {
            private Canvas cnv;
            private string vertex;

            public Brush Color
            {
                get { return cnv.Background; }
                set { cnv.Background = value; }
            }

            public string Vertexes
            {
                get { return vertex; }
                set { vertex = value; }
            }

            public Data(int[] ar, Color clr, Node[] nodes)
            {
                string str = "";
                for (int i = 0; i < ar.Length; i++)
                {
                    // Indices at or beyond nodes.Length are skipped instead of throwing; each
                    // label is followed by a space.
                    if(ar[i] < nodes.Length)
                        str += nodes[ar[i]].Text.Text + " ";
                }
                // Each row owns a 30×20 Canvas whose Background is the swatch; the Color property
                // reads and writes that brush.
                cnv = new Canvas();
                cnv.Width = 30;
                cnv.Height = 20;
                cnv.Background = new SolidColorBrush(clr);
                vertex = str;
            }
        }
    }
}
