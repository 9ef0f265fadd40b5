/*
 * Lays out a 12-byte native vector of three floats. The vector has an empty destructor and a
 * copy-assignment that copies each float from source to destination.
 */
using System.Runtime.InteropServices;

namespace tvmet {
    [StructLayout(LayoutKind.Sequential, Size = 12)]
    [System.Runtime.CompilerServices.NativeCppClass]
    unsafe public struct Vector3f
    {
        [System.Runtime.CompilerServices.SpecialName]
        public static void __dtor(Vector3f* ptr)
        {

        }

        /// <summary>
        /// Copies elements 0, 1 and 2 in order, so dst ends up with src's three floats.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public static void __copyasgn(Vector3f* dst, Vector3f* src)
        {
            *(((float*)dst)) = *((float*)src);
            float num;
            float num2 = ((float*)src)[1];
            ((float*)dst)[1] = num2;
            num = ((float*)src)[2];
            ((float*)dst)[2] = num;
        }
	}
}
