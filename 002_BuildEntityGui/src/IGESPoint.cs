/*
 * Plain data holder with a name, five integer fields and single-precision X, Y and Z coordinates;
 * it has no behavior.
 */
namespace BuildEntityGui
{
    internal class IgesPoint
    {
        public string Name;
        public int DirectoryNumber;
        public int DirectoryType;
        public int FloatGottenCount;
        public int TransformationMatrix;
        public int NameDirectory;
        public float X;
        public float Y;
        public float Z;
    }
}
