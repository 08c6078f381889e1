namespace ImageSpec
{
    /// <summary>
    /// The motor direction as translated forward/reverse text: true is forward (正向, rdo1 in
    /// FormSimpleSetting), false is reverse (反向).
    /// </summary>
    public class DirectionConverter : BoolConverter
    {
        protected override string TrueKey { get { return "key_forward"; } }
        protected override string FalseKey { get { return "key_reverse"; } }
    }
}
