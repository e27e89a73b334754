/*
 * Converts between 16-bit ARGB1555 values and System.Drawing colours; the ColorConverter argument
 * only lets these be called as extensions.
 */
using System.Drawing;

namespace lite.iscoutfmm2017.dalleno.FMMUtils
{
    public static class ColorConverterExtension
    {
        /// <summary>
        /// Alpha is all or nothing from bit 15. Each 5-bit channel moves to the top of its byte and
        /// its top 3 bits are copied into the low 3, so 0x1F becomes 0xFF, and 0xFFFF gives
        /// 0xFFFFFFFF.
        /// </summary>
        public static Color FromARGB1555(this ColorConverter colorConverter, ushort c)
        {
            int a = (c & 0x8000) != 0 ? 0xff : 0;
            uint r = (uint)((c & 0x7C00) << 9);
            uint g = (uint)((c & 0x03E0) << 6);
            uint b = (uint)((c & 0x001F) << 3);
            return Color.FromArgb(a << 24 | (int)(r | g | b | (r >> 5 & 0x070000) | (g >> 5 & 0x000700) | (b >> 5 & 0x000007)));
        }

        /// <summary>
        /// Keeps the top alpha bit and the top 5 bits of each channel, so converting a FromARGB1555
        /// result back returns the original value.
        /// </summary>
        public static ushort ToARGB1555(this ColorConverter colorConverter, Color color)
        {
            int c = color.ToArgb();
            return (ushort)(((c >> 16) & 0x8000) | ((c >> 9) & 0x7C00) | ((c >> 6) & 0x03E0) | ((c >> 3) & 0x001F));
        }
    }
}
