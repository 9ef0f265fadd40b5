/*
 * Owns six natively allocated blocks: points, normals and colours, plus a high-resolution
 * counterpart for each. The blocks are filled by PopulateQuickFacetsModel and read through the
 * raw-pointer getters and public fields. The constructor allocates and initialises each block.
 * recover frees each block and nulls its field, and Dispose is the only path into recover. The
 * caller sets mOriginalTriangleCount after filling, and GetQuickFacetsModel compares it to decide
 * whether a cached instance must be rebuilt.
 */
using System;
using System.Windows.Forms;
using tvmet;
// using Utilities; (no such namespace: nothing of it is used here)
using System.Resources;
using UtilitiesGui;

namespace Viewer3d
{
	public class Viewer3dQuickFacetsModel : IDisposable
	{
        #region fields
        /// <summary>
        /// Raw pointers into native memory obtained from Module1.@new. Each is null after Dispose,
        /// and also when its allocation returned null.
        /// </summary>
        public unsafe _quick_model* mpQuickPoints;
        public unsafe _quick_model* mpQuickNormals;
        public unsafe _quick_model* mpQuickColor;
        /// <summary>
        /// The high-resolution blocks have no getter here and are reached only through these public
        /// fields.
        /// </summary>
        public unsafe _quick_model* mpQuickHighResPoints;
        public unsafe _quick_model* mpQuickHighResNormals;
        public unsafe _quick_model* mpQuickHighResColor;
        /// <summary>
        /// Stays 0 until the builder stores the source model's ajz result after population.
        /// </summary>
        public uint mOriginalTriangleCount;
        #endregion fields

        #region constructor/destructor

        public unsafe Viewer3dQuickFacetsModel()
		{
			mOriginalTriangleCount = 0;

            _quick_model* pquick_model;
            _quick_model* quickPoints;

            pquick_model = (_quick_model*)Module1.@new(36u);
            // hasThrown becomes true once the block is initialised or found to be null. The
            // finally block deletes the allocation only if an exception leaves the try before that
            // point, so a partly initialised block is never stored.
            bool hasThrown = false;
            try
            {
                // All nine slots, indices 0 to 8, are written, so no slot keeps the contents @new
                // returned; slot 1 is written after slots 2 to 7.
                if (pquick_model != null)
                {
                    ((int*)pquick_model)[0] = 0;
                    ((int*)pquick_model)[2] = 0;
                    ((int*)pquick_model)[3] = 0;
                    ((int*)pquick_model)[4] = 0;
                    ((int*)pquick_model)[5] = 0x400;
                    ((int*)pquick_model)[6] = 10;
                    ((int*)pquick_model)[7] = 0;
                    ((int*)pquick_model)[1] = 0;
                    ((int*)pquick_model)[8] = -1;
                    quickPoints = pquick_model;
                    hasThrown = true;
                }
                else
                {
                    quickPoints = null;
                    hasThrown = true;
                }
            }
            finally
            {
                if (!hasThrown)
                {
                    Module1.delete(pquick_model);
                }
            }

            // The field is assigned only after the finally block, so an exception during
            // initialisation leaves it at its default null.
            mpQuickPoints = quickPoints;

            _quick_model* pquick_model_1;
            _quick_model* quickNormals;

            pquick_model_1 = (_quick_model*)Module1.@new(36u);
            bool hasThrown_1 = false;
            try
            {
                if (pquick_model_1 != null)
                {
                    ((int*)pquick_model_1)[0] = 0;
                    ((int*)pquick_model_1)[2] = 0;
                    ((int*)pquick_model_1)[3] = 0;
                    ((int*)pquick_model_1)[4] = 0;
                    ((int*)pquick_model_1)[5] = 0x400;
                    ((int*)pquick_model_1)[6] = 10;
                    ((int*)pquick_model_1)[7] = 0;
                    ((int*)pquick_model_1)[1] = 0;
                    ((int*)pquick_model_1)[8] = -1;
                    quickNormals = pquick_model_1;
                    hasThrown_1 = true;
                }
                else
                {
                    quickNormals = null;
                    hasThrown_1 = true;
                }
            }
            finally
            {
                if (!hasThrown_1)
                {
                    Module1.delete(pquick_model_1);
                }
            }

            mpQuickNormals = quickNormals;

            _quick_model* pquick_model_2;
            _quick_model* quickHighResPoints;

            pquick_model_2 = (_quick_model*)Module1.@new(36u);
            bool hasThrown_2 = false;
            try
            {
                if (pquick_model_2 != null)
                {
                    ((int*)pquick_model_2)[0] = 0;
                    ((int*)pquick_model_2)[2] = 0;
                    ((int*)pquick_model_2)[3] = 0;
                    ((int*)pquick_model_2)[4] = 0;
                    ((int*)pquick_model_2)[5] = 0x400;
                    ((int*)pquick_model_2)[6] = 10;
                    ((int*)pquick_model_2)[7] = 0;
                    ((int*)pquick_model_2)[1] = 0;
                    ((int*)pquick_model_2)[8] = -1;
                    quickHighResPoints = pquick_model_2;
                    hasThrown_2 = true;
                }
                else
                {
                    quickHighResPoints = null;
                    hasThrown_2 = true;
                }
            }
            finally
            {
                if (!hasThrown_2)
                {
                    Module1.delete(pquick_model_2);
                }
            }

            mpQuickHighResPoints = quickHighResPoints;

            _quick_model* pquick_model_3;
            _quick_model* quickHighResNormals;

            pquick_model_3 = (_quick_model*)Module1.@new(36u);
            bool hasThrown_3 = false;
            try
            {
                if (pquick_model_3 != null)
                {
                    ((int*)pquick_model_3)[0] = 0;
                    ((int*)pquick_model_3)[2] = 0;
                    ((int*)pquick_model_3)[3] = 0;
                    ((int*)pquick_model_3)[4] = 0;
                    ((int*)pquick_model_3)[5] = 0x400;
                    ((int*)pquick_model_3)[6] = 10;
                    ((int*)pquick_model_3)[7] = 0;
                    ((int*)pquick_model_3)[1] = 0;
                    ((int*)pquick_model_3)[8] = -1;
                    quickHighResNormals = pquick_model_3;
                    hasThrown_3 = true;
                }
                else
                {
                    quickHighResNormals = null;
                    hasThrown_3 = true;
                }
            }
            finally
            {
                if (!hasThrown_3)
                {
                    Module1.delete(pquick_model_3);
                }
            }

            mpQuickHighResNormals = quickHighResNormals;

            _quick_model* pquick_model_5;
            _quick_model* quickColor;

            // The colour block is allocated after both high-resolution point and normal blocks,
            // using the same nine-slot initialisation.
            pquick_model_5 = (_quick_model*)Module1.@new(36u);
            bool hasThrown_5 = false;
            try
            {
                if (pquick_model_5 != null)
                {
                    ((int*)pquick_model_5)[0] = 0;
                    ((int*)pquick_model_5)[2] = 0;
                    ((int*)pquick_model_5)[3] = 0;
                    ((int*)pquick_model_5)[4] = 0;
                    ((int*)pquick_model_5)[5] = 0x400;
                    ((int*)pquick_model_5)[6] = 10;
                    ((int*)pquick_model_5)[7] = 0;
                    ((int*)pquick_model_5)[1] = 0;
                    ((int*)pquick_model_5)[8] = -1;
                    quickColor = pquick_model_5;
                    hasThrown_5 = true;
                }
                else
                {
                    quickColor = null;
                    hasThrown_5 = true;
                }
            }
            finally
            {
                if (!hasThrown_5)
                {
                    Module1.delete(pquick_model_5);
                }
            }

            mpQuickColor = quickColor;

            _quick_model* pquick_model_4;
            _quick_model* quickHighResColor;

            pquick_model_4 = (_quick_model*)Module1.@new(36u);
            bool hasThrown_4 = false;
            try
            {
                if (pquick_model_4 != null)
                {
                    ((int*)pquick_model_4)[0] = 0;
                    ((int*)pquick_model_4)[2] = 0;
                    ((int*)pquick_model_4)[3] = 0;
                    ((int*)pquick_model_4)[4] = 0;
                    ((int*)pquick_model_4)[5] = 0x400;
                    ((int*)pquick_model_4)[6] = 10;
                    ((int*)pquick_model_4)[7] = 0;
                    ((int*)pquick_model_4)[1] = 0;
                    ((int*)pquick_model_4)[8] = -1;
                    quickHighResColor = pquick_model_4;
                    hasThrown_4 = true;
                }
                else
                {
                    quickHighResColor = null;
                    hasThrown_4 = true;
                }
            }
            finally
            {
                if (!hasThrown_4)
                {
                    Module1.delete(pquick_model_4);
                }
            }

            mpQuickHighResColor = quickHighResColor;
        }


        #region private void recover()
        /// <summary>
        /// Frees each non-null block. The block is passed to zc; the inner null check repeats the
        /// outer one, so the same pointer goes through zc again and then to delete. Finally the
        /// field is set to null. Because every field is nulled, a second call finds nothing to
        /// free.
        /// </summary>
        private unsafe void recover()
        {
            _quick_model* points;
            _quick_model* normals;
            _quick_model* color;
            _quick_model* highResPoints;
            _quick_model* highResNormals;
            _quick_model* highResColor;
            if (mpQuickPoints != null)
            {
                Module1.zc(mpQuickPoints);
                points = mpQuickPoints;
                if (points != null)
                {
                    Module1.zc(points);
                    Module1.delete((void*)points);
                }
                mpQuickPoints = null;
            }
            if (mpQuickNormals != null)
            {
                Module1.zc(mpQuickNormals);
                normals = mpQuickNormals;
                if (normals != null)
                {
                    Module1.zc(normals);
                    Module1.delete((void*)normals);
                }
                mpQuickNormals = null;
            }
            if (mpQuickColor != null)
            {
                Module1.zc(mpQuickColor);
                color = mpQuickColor;
                if (color != null)
                {
                    Module1.zc(color);
                    Module1.delete((void*)color);
                }
                mpQuickColor = null;
            }
            if (mpQuickHighResPoints != null)
            {
                Module1.zc(mpQuickHighResPoints);
                highResPoints = mpQuickHighResPoints;
                if (highResPoints != null)
                {
                    Module1.zc(highResPoints);
                    Module1.delete((void*)highResPoints);
                }
                mpQuickHighResPoints = null;
            }
            if (mpQuickHighResNormals != null)
            {
                Module1.zc(mpQuickHighResNormals);
                highResNormals = mpQuickHighResNormals;
                if (highResNormals != null)
                {
                    Module1.zc(highResNormals);
                    Module1.delete((void*)highResNormals);
                }
                mpQuickHighResNormals = null;
            }
            if (mpQuickHighResColor != null)
            {
                Module1.zc(mpQuickHighResColor);
                highResColor = mpQuickHighResColor;
                if (highResColor != null)
                {
                    Module1.zc(highResColor);
                    Module1.delete((void*)highResColor);
                }
                mpQuickHighResColor = null;
            }
        }
        #endregion

        /// <summary>
        /// Returns the raw block pointer, which is null after Dispose. The caller must not use it
        /// once this object is disposed.
        /// </summary>
        public unsafe void* GetQuickPoints()
		{
			return (void*)mpQuickPoints;
        }

        public unsafe void* GetQuickNormals()
        {
        	return (void*)mpQuickNormals;
        }

        public unsafe void* GetQuickColor()
        {
        	return (void*)mpQuickColor;
        }

        /// <summary>
        /// Native blocks are freed only when disposing is true. This class declares no finalizer,
        /// so the blocks are released only by an explicit Dispose call.
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                recover();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            // Tells the runtime to skip any finalizer for this object, since its blocks have
            // already been freed.
            GC.SuppressFinalize(this);
        }
        #endregion constructor/destructor
    }
}
