using System;
using System.Runtime.InteropServices;

namespace Viewer3d
{
    /// <summary>
    /// Native entry points of the viewer: the C library's heap, the engine's pose, and (inherited)
    /// the OpenGL, GLU and wgl calls of the renderer.
    /// </summary>
    internal unsafe class NativeMethods : OpenGl.Gl
    {
        public static void* Allocate(uint pSize)
        {
            return Module1.@new(pSize);
        }

        public static void Free(void* pBlock)
        {
            Module1.delete(pBlock);
        }

        public static Pose3d* ConstructPose3d(Pose3d* pPose)
        {
            return Pose3d.Construct(pPose);
        }

        public static void DestructPose3d(Pose3d* pPose)
        {
        }

        public static void AssignPose3d(Pose3d* pDestination, Pose3d* pSource)
        {
            Pose3d.Assign(pDestination, pSource);
        }

        public static double* GetPose3dMatrix(Pose3d* pPose)
        {
            return Pose3d.Matrix(pPose);
        }
    }

    /// <summary>
    /// C++ new/delete (New/Delete) and malloc/free (Allocate/Free) of the mouse managers.
    /// </summary>
    internal static unsafe class NativeMemory
    {
        public static void* New(int pSize) { return Module1.@new((uint)pSize); }
        public static void* Allocate(int pSize) { return Module1.@new((uint)pSize); }
        public static void Delete(void* pBlock) { Module1.delete(pBlock); }
        public static void Free(void* pBlock) { Module1.delete(pBlock); }
    }

    /// <summary>
    /// C++ delete of the Aicon commands' native sets.
    /// </summary>
    internal static unsafe class NativeHeap
    {
        public static void Delete(void* pBlock) { Module1.delete(pBlock); }
    }
}
