/*
 * Camera back-ends, numbered from MVCamera at 0 upward. Each Description is a plain name rather
 * than a "key_" lookup key.
 */
using System.ComponentModel;

namespace ImageSpec
{
    /// <summary>
    ///相机类型
    /// </summary>
    public enum EnumCameraType
    {
        [Description("Hikvision")]
        MVCamera = 0,
        [Description("Basler")]
        Basler,
        [Description("EtherCamera")]
        EtherCamera,
        [Description("PFCamera")]
        PFCamera,
        [Description("ToupCamera")]
        ToupCamera
    }
}
