/*
 * Checks the matrix-resizing helpers by comparing DisplayMatrix text: each cell is written as 1 or
 * 0 plus a space, and each row ends in CRLF.
 */
using Xunit;

namespace ElviLin.Tests
{
    public class SomeMethodsTests
    {
        [Fact]
        public void AddingAVertexKeepsEdgesAndAddsAnUnlinkedRow()
        {
            bool[][] graph = { new[] { true, true }, new[] { true, true } };

            // The grown matrix keeps the old cells; the new row and column are false except the
            // new diagonal cell.
            bool[][] grown = SomeMethods.AddGraphRange(graph, 1);

            Assert.Equal("1 1 0 \r\n1 1 0 \r\n0 0 1 \r\n", SomeMethods.DisplayMatrix(grown));
        }

        [Fact]
        public void ErasingAVertexDropsItsRowAndColumn()
        {
            bool[][] graph =
            {
                new[] { true, true, false, true },
                new[] { true, true, true, false },
                new[] { false, true, true, false },
                new[] { true, false, false, true },
            };

            // Removing index 1 drops its row and column; rows 0, 2 and 3 keep their mutual cells,
            // such as the 0–3 edge.
            bool[][] cut = SomeMethods.CutMatrixDimension(graph, 1);

            Assert.Equal("1 0 1 \r\n0 1 0 \r\n1 0 1 \r\n", SomeMethods.DisplayMatrix(cut));
        }
    }
}
