/*
 * Converts WPF colours to and from 3-byte RGB arrays and derives palette colours from an index.
 * GetColor turns the index into three levels with getPattern, spreads each level over 0–255 by bit
 * reversal in getElement, and packs them in getRGB. GetRandomColor averages such a colour with a
 * random one.
 */
using System;
using System.Windows.Media;

namespace ElviLin
{
    public static class ColorExtension
    {
        private static Random random = new Random();

        public static Color BytesToColor(byte[] bytes)
        {
            if (bytes.Length != 3)
                throw new ArgumentException("invalid dimension");
            return Color.FromRgb(bytes[0], bytes[1], bytes[2]);
        }

        public static byte[] ColorToBytes(Color color)
        {
            return new byte[] { color.R, color.G, color.B };
        }

        public static Color GetRandomColor(int i)
        {
            Color baseColor = ColorExtension.GetColor(i);
            byte red = (byte)ColorExtension.random.Next(byte.MaxValue + 1);
            byte green = (byte)ColorExtension.random.Next(byte.MaxValue + 1);
            byte blue = (byte)ColorExtension.random.Next(byte.MaxValue + 1);
            // Precedence makes this (red + base) >> 1, the average of two channels, which always
            // fits in a byte.
            byte mixedRed = (byte)(red + baseColor.R >> 1);
            byte mixedGreen = (byte)(green + baseColor.G >> 1);
            byte mixedBlue = (byte)(blue + baseColor.B >> 1);
            return Color.FromRgb(mixedRed, mixedGreen, mixedBlue);
        }

        public static Color GetColor(int i)
        {
            // Unpacks the 0xRRGGBB value from getRGB, lowest byte first.
            int rgb = ColorExtension.getRGB(i);
            byte blue = (byte)rgb;
            rgb >>= 8;
            byte green = (byte)rgb;
            rgb >>= 8;
            byte red = (byte)rgb;
            return Color.FromRgb(red, green, blue);
        }

        private static int getRGB(int index)
        {
            int[] pattern = ColorExtension.getPattern(index);
            return ColorExtension.getElement(pattern[0]) << 16 | ColorExtension.getElement(pattern[1]) << 8 | ColorExtension.getElement(pattern[2]);
        }

        private static int getElement(int index)
        {
            // Reverses the low 8 bits of index − 1, so levels 1, 2, 3, 4 give 0, 128, 64, 192, and
            // later levels fall between earlier ones; level 0 gives 255.
            int value = index - 1;
            int result = 0;
            int bit = 0;
            do
            {
                result |= value & 1;
                result <<= 1;
                value >>= 1;
                ++bit;
            }
            while (bit <= 7);
            return result >> 1 & byte.MaxValue;
        }

        private static int[] getPattern(int index)
        {
            // Example: index 2 has root 1 and remainder 1, so position 0 drops to level 0, giving
            // (0,1,1) and colour (255,0,0). Index 0 yields (0,0,0), white; index 1 yields (1,1,1),
            // black.
            int root = (int)Math.Pow(index, 1.0 / 3.0);
            index -= root * root * root;
            int[] pattern = new int[3];
            int k = 0;
            do
            {
                pattern[k] = root;
                ++k;
            }
            while (k <= 2);
            if (index == 0)
                return pattern;
            int rest = index - 1;
            int position = rest % 3;
            int step = rest / 3;
            // Larger remainders change two components, e.g. index 5 gives (0,0,1), which is
            // yellow.
            if (step < root)
            {
                pattern[position] = step % root;
                return pattern;
            }
            else
            {
                int offset = step - root;
                pattern[position] = offset / root;
                pattern[(position + 1) % 3] = offset % root;
                return pattern;
            }
        }
    }
}
