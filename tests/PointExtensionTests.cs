/*
 * Checks that PureLineEquation, run on the second point with the offset to the first, gives a
 * unit-normal line through both points.
 */
using System.Windows;
using Xunit;

namespace ElviLin.Tests
{
    public class PointExtensionTests
    {
        [Fact]
        public void EdgeLinePassesThroughBothEndsWithUnitNormal()
        {
            Point first = new Point(4, 1);
            Point second = new Point(1, 5);
            double A, B, C;

            second.PureLineEquation(first - second, out A, out B, out C);

            Assert.Equal(0, A * first.X + B * first.Y + C, 9);
            Assert.Equal(0, A * second.X + B * second.Y + C, 9);
            Assert.Equal(1, A * A + B * B, 9);
            // The points are offset by (3, 4), length 5, so 25 means Distance returns the squared
            // length.
            Assert.Equal(25, first.Distance(second), 9);
        }
    }
}
