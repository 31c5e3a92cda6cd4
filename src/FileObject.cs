/*
 * Holds the serialisable state of a coloured graph: node info, adjacency matrix, colour groups,
 * colour bytes and the Unusednum list. It reads or writes that state as a .chr file picked in a
 * file dialog, using BinaryFormatter. Loading goes through FileObjectBinder, which resolves each
 * type named in the stream and rejects any whose innermost element type is neither primitive nor
 * listed. The last path opened or saved is kept in a static property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.IO;
using System.Runtime.Serialization;

namespace ElviLin
{
    /// <summary>
    /// BinaryFormatter stores the private fields by name, so renaming or retyping one makes
    /// existing .chr files unreadable.
    /// </summary>
    [Serializable]
    public class FileObject
    {
        private List<NodeInfo> list;
        private bool[][] graph;
        private int[][] intcolor;
        private byte[][] colors;

        private List<int> unusednum;
        /// <summary>
        /// Set on each successful open or save; static, so all instances share it.
        /// </summary>
        private static string CurrentFile {get;set;}
        #region Properties

        public List<NodeInfo> List
        {
            get { return list; }
            set { list = value; }
        }

        public bool[][] Graph
        {
            get { return graph; }
            set { graph = value; }
        }

        public int[][] Intcolors
        {
            get { return intcolor; }
            set { intcolor = value; }
        }
        public List<int> Unusednum
        {
            get { return unusednum; }
            set { unusednum = value; }
        }

        public byte[][] Colors
        {
            get { return colors; }
            set { colors = value; }
        }

        #endregion

        public static FileObject GetObjFromFile()
        {
            // Stays null when the dialog is cancelled or the stream holds another type, since 'as'
            // yields null instead of throwing.
            FileObject obj = null;
            System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
            openFileDialog.Filter = "coloring graphs files|*.chr";
            var res = openFileDialog.ShowDialog();
            if (res == System.Windows.Forms.DialogResult.OK)
            {
                CurrentFile = openFileDialog.FileName;

                using (var sr = new BinaryReader(File.Open(CurrentFile, FileMode.Open, FileAccess.Read, FileShare.Read)))
                {
                    System.Console.WriteLine(CurrentFile);
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    // The binder limits which types the stream may instantiate during
                    // deserialisation.
                    bf.Binder = new FileObjectBinder();
                    obj = bf.Deserialize(sr.BaseStream) as FileObject;
                }
            }
            return obj;
        }

        public static void SaveToChosenFolder(FileObject obj)
        {

            System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            saveFileDialog.Filter = "coloring graphs files|*.chr";
            var res = saveFileDialog.ShowDialog();
            if (res == System.Windows.Forms.DialogResult.OK)
            {
                CurrentFile = saveFileDialog.FileName;
                // FileMode.Create overwrites an existing file of that name.
                using (BinaryWriter bw = new BinaryWriter(File.Open(CurrentFile, FileMode.Create)))
                {
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    bf.Serialize(bw.BaseStream, obj);
                    bw.Flush();
                }
            }
        }

        private sealed class FileObjectBinder : SerializationBinder
        {
            private static readonly Type[] allowedTypes =
            {
                typeof(FileObject),
                typeof(NodeInfo),
                typeof(List<NodeInfo>),
                typeof(List<int>),
                typeof(Point)
            };

            /// <summary>
            /// Arrays are unwrapped to their innermost element type, so bool[][], int[][] and
            /// byte[][] pass as primitives.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName);
                Type elementType = type;
                while (elementType != null && elementType.IsArray)
                    elementType = elementType.GetElementType();
                // A name that does not resolve gives null and is rejected too.
                if (elementType == null || !(elementType.IsPrimitive || allowedTypes.Contains(elementType)))
                    throw new SerializationException("unexpected type in file");
                return type;
            }
        }
    }
}
