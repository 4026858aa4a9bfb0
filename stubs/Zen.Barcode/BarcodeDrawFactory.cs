// Stand-in for the Zen.Barcode library, which NuGet does not serve: only the Code 39 drawer that the
// print service calls. The bars are encoded by ZXing.Net.
using System.Drawing;
using ZXing;
using ZXing.Common;

namespace Zen.Barcode
{
    /// <summary>
    /// Draws barcodes of one symbology.
    /// </summary>
    public class BarcodeDraw
    {
        private readonly BarcodeFormat format;

        internal BarcodeDraw(BarcodeFormat format)
        {
            this.format = format;
        }

        /// <summary>
        /// Draws the bars of the text, one pixel a module, maxBarHeight pixels tall.
        /// </summary>
        public Image Draw(string text, int maxBarHeight)
        {
            BarcodeWriter writer = new BarcodeWriter
            {
                Format = this.format,
                Options = new EncodingOptions { Height = maxBarHeight, Margin = 0, PureBarcode = true }
            };
            return writer.Write(text);
        }
    }

    /// <summary>
    /// The drawers by symbology.
    /// </summary>
    public static class BarcodeDrawFactory
    {
        /// <summary>
        /// Code 39 without check digit.
        /// </summary>
        public static BarcodeDraw Code39WithoutChecksum { get; } = new BarcodeDraw(BarcodeFormat.CODE_39);
    }
}
