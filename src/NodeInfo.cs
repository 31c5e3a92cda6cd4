/*
 * A serialisable snapshot of a Node, with its colour as RGB bytes plus a flag, its matrix index,
 * its centre and its label text, held in FileObject's List.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ElviLin
{
    [Serializable]
    public class NodeInfo
    {
        private bool hascolor;
        /// <summary>
        /// ColorExtension.BytesToColor accepts only arrays of exactly three bytes.
        /// </summary>
        private byte[] color;
        private int graphIndex;
        private Point center;
        private string text;

        #region Properties
        public bool Hascolor
        {
            get { return hascolor; }
            set { hascolor = value; }
        }
        public byte[] Color
        {
            get { return color; }
            set { color = value; }
        }

        public int GraphIndex
        {
            get { return graphIndex; }
            set { graphIndex = value; }
        }

        public Point Center
        {
            get { return center; }
            set { center = value; }
        }

        public string Text
        {
            get { return text; }
            set { text = value; }
        }
        #endregion
    }
}
