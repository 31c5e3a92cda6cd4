/*
 * Opens the assembly's compiled WPF resource bundle. It checks that the bundle holds the compiled
 * main window and an eraser cursor starting with the expected header bytes.
 */
using System.Collections;
using System.IO;
using System.Linq;
using System.Resources;
using Xunit;

namespace ElviLin.Tests
{
    public class ResourceTests
    {
        [Fact]
        public void EraserCursorIsBuiltBesideTheMainWindow()
        {
            var assembly = typeof(GraphColoring).Assembly;
            using (var reader = new ResourceReader(assembly.GetManifestResourceStream("ElviLin.g.resources")))
            {
                // Keys are the resource names in lower case; each value is read as a stream.
                var entries = reader.Cast<DictionaryEntry>().ToDictionary(e => (string)e.Key, e => e.Value);
                Assert.Contains("mainwindow.baml", entries.Keys);
                var cursor = new byte[4];
                ((Stream)entries["eraser.cur"]).Read(cursor, 0, 4);
                // Only the first four bytes are compared.
                Assert.Equal(new byte[] { 0, 0, 2, 0 }, cursor);
            }
        }
    }
}
