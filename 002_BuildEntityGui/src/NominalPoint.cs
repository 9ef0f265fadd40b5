/*
 * Plain data holder pairing an EntitySelectorItem with single-precision X, Y, Z.
 */
namespace BuildEntityGui
{
    using ConfigurationGui;

    internal class NominalPoint
    {
        public EntitySelectorItem EntitySelectorItem;
        public float X;
        public float Y;
        public float Z;
    }
}
