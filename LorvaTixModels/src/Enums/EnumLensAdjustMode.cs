namespace LorvaTix.Models.Enums
{
    /// <summary>
    /// The names are written by name to the .hdr header (lens adjust mode).
    /// </summary>
    public enum EnumLensAdjustMode
    {
        Curve,
        Surface
    }
}
