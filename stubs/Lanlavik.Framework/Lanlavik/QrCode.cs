// Stand-in for the maker's framework (Lanlavik): writes the QR code of a text as an image file,
// drawn with the QRCoder library.
using System.Drawing.Imaging;
using QRCoder;

namespace Lanlavik
{
    public static partial class QrCodeHelper
    {
        /// <summary>Writes the QR code of data to the file filePath, in the given image format.</summary>
        public static void CreateImageFromData(string data, string filePath, ImageFormat format)
        {
            using (var generator = new QRCodeGenerator())
            using (var codeData = generator.CreateQrCode(data, QRCodeGenerator.ECCLevel.M))
            using (var code = new QRCode(codeData))
            using (var image = code.GetGraphic(10))
            {
                image.Save(filePath, format);
            }
        }
    }
}
