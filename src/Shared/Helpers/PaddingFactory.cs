namespace GalteTec.Primitives
{
    /// <summary>
    /// Paddings and sizes the views share
    /// </summary>
    public static class PaddingFactory
    {
        public const float TopBarInset = 64;
        public const float DefaultInset = 16;
        public const float MaxControlHeight = 44;
    }
}
