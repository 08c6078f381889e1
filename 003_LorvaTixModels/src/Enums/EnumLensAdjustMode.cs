namespace LorvaTix.Models.Enums
{
    /// <summary>
    /// Lower-case names; their text matters if stored by name.
    /// </summary>
    public enum EnumLensAdjustMode
    {
        line,
        surface
    }
}
