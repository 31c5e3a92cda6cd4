/*
 * Ties a WPF Line to the two Nodes it joins and decides whether a point is near enough to count as
 * hitting it. The constructor derives the normalised equation A·x + B·y + C = 0 from the
 * endpoints. Distance uses it, falling back to the nearer endpoint when the foot of the
 * perpendicular lies outside the segment.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace ElviLin
{
    public class MyLine
    {
        private Node firstNode;
        private Node secondNode;
        private Line line;

        private Point firstPoint;
        private Point secondPoint;

        private double thick;

        /// <summary>
        /// Unit-normal coefficients of the line through both points, from PureLineEquation.
        /// </summary>
        private double A;
        private double B;
        private double C;

        private Vector vec;

        #region Properties

        internal Node FirstNode
        {
            get { return firstNode; }
            set { firstNode = value; }
        }

        internal Node SecondNode
        {
            get { return secondNode; }
            set { secondNode = value; }
        }

        public Line Line
        {
            get { return line; }
            set { line = value; }
        }
        #endregion 

        public MyLine(Node firstNode, Node secondNode, Point firstPoint, Point secondPoint, Line line)
        {
            this.firstNode = firstNode;
            this.secondNode = secondNode;
            this.line = line;
            this.thick = line.StrokeThickness;
            this.firstPoint = firstPoint;
            this.secondPoint = secondPoint;

            this.vec = firstPoint - secondPoint;
            PointExtension.PureLineEquation(secondPoint, vec, out A, out B, out C);
        }
        public MyLine()
        { 
        
        }
        public bool Ishitted(Point hit)
        {
            return Distance(hit) <= 8;
        }

        public double Distance(Point hit)
        {
            double dist = Math.Abs(hit.X * A + hit.Y * B + C) / Math.Sqrt(A * A + B * B);
            double dist1 = PointExtension.Distance(firstPoint, hit);
            double dist2 = PointExtension.Distance(secondPoint, hit);
            double rA, rB, rC;
            // (A, B) is normal to the segment, so this is the perpendicular through hit; x and y
            // solve both equations by Cramer's rule for its foot.
            Vector vec = new Vector(A, B);
            PointExtension.PureLineEquation(hit, vec, out rA, out rB, out rC);

            double x = (  B * rC - rB * C) / (A * rB - rA*B);
            double y = (rA * C - A*rC) / (A*rB - rA*B);
            Point res = new Point(x, y);
            // PointExtension.Distance returns squared lengths, so both sides are squared; the foot
            // is outside the segment exactly when it is farther from one end than the segment is
            // long.
            double maxDist = Math.Max(res.Distance(firstPoint), res.Distance(secondPoint));
            double dist2points = firstPoint.Distance(secondPoint);
            if (maxDist > dist2points)
                return Math.Sqrt(Math.Min(dist1, dist2));
            else
                return dist;
        }
    }
}
