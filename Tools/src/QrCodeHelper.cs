using QRCoder;

namespace Tools
{
    /// <summary>
    /// 二维码（QRCoder）
    /// </summary>
    public class QrCodeHelper
    {
        /// <summary>
        /// 生成二维码PNG图片字节，边长取不超过width、height的整模块倍数
        /// </summary>
        public static byte[] QrCodeBuffer(string content, int width, int height)
        {
            using (QRCodeGenerator generator = new QRCodeGenerator())
            using (QRCodeData data = generator.CreateQrCode(content ?? "", QRCodeGenerator.ECCLevel.M))
            {
                int modules = data.ModuleMatrix.Count;
                // Example: 29 modules and a 400×300 box give 300 / 29 = 10 pixels per module. A
                // box smaller than the code still gets 1.
                int pixelsPerModule = System.Math.Max(1, System.Math.Min(width, height) / modules);
                return new PngByteQRCode(data).GetGraphic(pixelsPerModule);
            }
        }
    }
}
