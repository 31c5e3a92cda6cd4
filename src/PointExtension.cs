/*
 * Point helpers: a squared distance, and two line equations through a point along a direction
 * vector, normalised by default.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace ElviLin
{
    public static class PointExtension
    {
        public static double Distance(this Point pnt, Point p)
        {
            // Returns the squared distance: (0,0) and (3,4) give 25, not 5.
            return Math.Abs(Math.Pow(p.X - pnt.X, 2) + Math.Pow(p.Y - pnt.Y, 2));
        }

        public static void LineEquation(this Point pnt, Vector vec, out double A, out double B, out double C, bool normalize = true)
        {
            if(normalize)
                vec.Normalize();
            A = vec.Y;
            B = vec.X;
            C = -pnt.Y * vec.X - pnt.X * vec.Y;
        }
        
        /// <summary>
        /// Normal (vy, −vx); direction (1,0) through (0,2) gives 0·x − y + 2 = 0.
        /// </summary>
        public static void PureLineEquation(this Point pnt, Vector vec, out double A, out double B, out double C, bool normalize = true)
        {
            if(normalize)
                vec.Normalize();
            A = vec.Y;
            B = -vec.X;
            C = pnt.Y * vec.X - pnt.X * vec.Y;
        }
    }
}
