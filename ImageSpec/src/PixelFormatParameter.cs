/*
 * Pixel format choices, numbered 0 to 4 in declaration order.
 */
namespace ImageSpec
{
    /// <summary>
    /// 像素格式
    /// </summary>
    public enum PixelFormatParameter
    {
        Mono8,
        Mono12,
        Mono12p,
        Mono14,
        Mono16
    }
}
