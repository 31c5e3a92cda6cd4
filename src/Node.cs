/*
 * Represents a drawn vertex: its TextBlock and Ellipse, centre, radius, index in the adjacency
 * matrix and an optional colour. A hit is any point closer to the centre than the radius.
 * NearestOnCircle computes two candidate points from a line through the centre and the circle
 * equation, and returns the one nearer the given point.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Media;

namespace ElviLin
{
    public class Node
    {
        private TextBlock text;
        private Ellipse ellipse;

        private Point center;
        private int graphIndex;

        private double radius;

        private Color color;
        /// <summary>
        /// Changed only by the Color setter, so a node starts uncoloured.
        /// </summary>
        private bool hascolor;
        #region Properties
        public TextBlock Text
        {
            get { return text; }
            set { text = value; }
        }

        public Ellipse Ellipse
        {
            get { return ellipse; }
            set { ellipse = value; }
        }

        public Point Center
        {
            get { return center; }
            set { center = value; }
        }

        public int GraphIndex
        {
            get { return graphIndex; }
            set { graphIndex = value; }
        }

        public double Radius
        {
            get { return radius; }
            set { radius = value; }
        }

        public Color Color
        {
            get { return color; }
            // Assigning any colour, even the default one, marks the node as coloured.
            set { color = value; hascolor = true; }
        }

        public bool Hascolor
        {
            get { return hascolor; }
        }
        #endregion

        public Node(Point position, int graphIndex, double radius)
        {
            center = position;
            this.graphIndex = graphIndex;
            this.radius = radius;
        }

        /// <summary>
        /// Leaves centre (0,0) and radius 0, so IsHitted is false for every point until Radius is
        /// set.
        /// </summary>
        public Node()
        { 
        
        }

        public bool IsHitted(Point hit)
        {
            // Strict comparison: a point exactly on the rim is not a hit.
            return Distance(hit) < this.radius;
        }

        public double Distance(Point hit)
        {
            // Takes the square root, unlike PointExtension.Distance, so this is a true length.
            return Math.Sqrt(Math.Pow(hit.X - center.X,2) + Math.Pow(hit.Y - center.Y,2));
        }

        public Point NearestOnCircle(Point hit)
        {
            Vector vec = hit - center;
            double A, B, C, X, Y, a, b, c, numerator = 0;
            double x0 = center.X, y0 = center.Y, r = this.radius;
            PointExtension.LineEquation(center, vec, out A, out B, out C);

            numerator = B * B * x0 - A * C - A * B * y0;
            // Taking the root of the absolute value gives a number instead of NaN when the
            // discriminant is negative.
            Y = B * Math.Sqrt(Math.Abs(-A * A * x0 * x0 + A * A * r * r - 2 * A * B * x0 * y0 - 2 * A * C * x0 - B * B * y0 * y0 + B * B * r * r - 2 * B * C * y0 - C * C));
            double norm = Math.Sqrt(A * A + B * B);

            a = (numerator + Y) / norm;
            c = (numerator - Y) / norm;

            numerator = A * A * y0 - B * C - A * B * x0;
            X = A * Math.Sqrt(Math.Abs(-A * A * x0 * x0 + A * A * r * r - 2 * A * B * x0 * y0 - 2 * A * C * x0 - B * B * y0 * y0 + B * B * r * r - 2 * B * C * y0 - C * C));

            b = (numerator + X) / norm;
            numerator = (numerator - X) / norm;

            Point o1 = new Point(a, b);
            Point o2 = new Point(c, numerator);

            // Squared distances keep the ordering, so the closer candidate is still chosen.
            if(o1.Distance(hit) < o2.Distance(hit))
                return o1;
            else
                return o2;
        }
    }
}
