/*
 * Holds the native buffers of a textured triangle model: vertices, normals and texture
 * coordinates. It also carries the triangle count and texture settings, which the filling code
 * sets. The constructor allocates three 36-byte blocks with nine-slot initialisation and
 * null-tolerant handling. recover releases the blocks through zq or zr and delete, and Dispose is
 * the only caller of recover.
 */
using System;
using System.Windows.Forms;
using tvmet;
// using Utilities; (no such namespace: nothing of it is used here)
using System.Resources;
using UtilitiesGui;



namespace Viewer3d
{
    public class Viewer3dTextureFacetsModel : IDisposable
    {

        #region fields
        /// <summary>
        /// Starts at 0; nothing in this class changes it.
        /// </summary>
        public uint mNbrTriangle;
        public unsafe _vector_Tvect3_int_4_4_Huge* mpVertex;
        public unsafe _vector_Tvect3_int_4_4_Huge* mpNormal;
        public unsafe _vector_int_4_4_Huge* mpTexCoord;
        /// <summary>
        /// mTextureName is not set here, and mTextureNameValid starts false; both are left to the
        /// filling code.
        /// </summary>
        public uint mTextureName;
        public bool mTextureNameValid;
        /// <summary>
        /// mUse3d, mTextureHeight, mTextureDepth and mRatioTexture keep their default false or zero
        /// until a caller sets them.
        /// </summary>
        public bool mUse3d;
        public uint mTextureHeight;
        public uint mTextureDepth;
        public uint mRatioTexture;
        #endregion fields

        #region constructor/destructor

        /// <summary>
        /// Allocates three 36-byte blocks in the order vertex, normal, texture coordinates. Each
        /// block gets the same nine int slots written, and a null allocation leaves its field null.
        /// </summary>
        public unsafe Viewer3dTextureFacetsModel()
        {
            mNbrTriangle = 0;
            mTextureNameValid = false;

            _vector_Tvect3_int_4_4_Huge* pvectorTvect3Int4_4Huge;
            _vector_Tvect3_int_4_4_Huge* vertex;

            pvectorTvect3Int4_4Huge = (_vector_Tvect3_int_4_4_Huge*)
                Module1.@new(36u);
            // hasThrown is set once the block is initialised or found to be null. The finally
            // block deletes the allocation only if an exception escapes before then.
            bool hasThrown = false;
            try
            {
                if (pvectorTvect3Int4_4Huge != null)
                {
                    ((int*)pvectorTvect3Int4_4Huge)[0] = 0;
                    ((int*)pvectorTvect3Int4_4Huge)[2] = 0;
                    ((int*)pvectorTvect3Int4_4Huge)[3] = 0;
                    ((int*)pvectorTvect3Int4_4Huge)[4] = 0;
                    ((int*)pvectorTvect3Int4_4Huge)[5] = 0x400;
                    ((int*)pvectorTvect3Int4_4Huge)[6] = 10;
                    ((int*)pvectorTvect3Int4_4Huge)[7] = 0;
                    ((int*)pvectorTvect3Int4_4Huge)[1] = 0;
                    ((int*)pvectorTvect3Int4_4Huge)[8] = -1;
                    vertex = pvectorTvect3Int4_4Huge;
                    hasThrown = true;
                }
                else
                {
                    vertex = null;
                    hasThrown = true;
                }
            }
            finally
            {
                if (!hasThrown)
                {
                    Module1.delete(pvectorTvect3Int4_4Huge);
                }
            }

            // Assigned after the finally block, so an exception during initialisation leaves
            // mpVertex null.
            mpVertex = vertex;

            _vector_Tvect3_int_4_4_Huge* pvectorTvect3Int4_4Huge_1;
            _vector_Tvect3_int_4_4_Huge* normal;

            pvectorTvect3Int4_4Huge_1 = (_vector_Tvect3_int_4_4_Huge*)
                Module1.@new(36u);
            bool hasThrown_1 = false;
            try
            {
                if (pvectorTvect3Int4_4Huge_1 != null)
                {
                    ((int*)pvectorTvect3Int4_4Huge_1)[0] = 0;
                    ((int*)pvectorTvect3Int4_4Huge_1)[2] = 0;
                    ((int*)pvectorTvect3Int4_4Huge_1)[3] = 0;
                    ((int*)pvectorTvect3Int4_4Huge_1)[4] = 0;
                    ((int*)pvectorTvect3Int4_4Huge_1)[5] = 0x400;
                    ((int*)pvectorTvect3Int4_4Huge_1)[6] = 10;
                    ((int*)pvectorTvect3Int4_4Huge_1)[7] = 0;
                    ((int*)pvectorTvect3Int4_4Huge_1)[1] = 0;
                    ((int*)pvectorTvect3Int4_4Huge_1)[8] = -1;
                    normal = pvectorTvect3Int4_4Huge_1;
                    hasThrown_1 = true;
                }
                else
                {
                    normal = null;
                    hasThrown_1 = true;
                }
            }
            finally
            {
                if (!hasThrown_1)
                {
                    Module1.delete(pvectorTvect3Int4_4Huge_1);
                }
            }

            mpNormal = normal;

            _vector_int_4_4_Huge* pvectorInt4_4Huge;
            _vector_int_4_4_Huge* texCoord;

            // The texture-coordinate block has a different pointer type but the same 36-byte size
            // and the same starting values.
            pvectorInt4_4Huge = (_vector_int_4_4_Huge*)
                Module1.@new(36u);
            bool hasThrown_2 = false;
            try
            {
                if (pvectorInt4_4Huge != null)
                {
                    ((int*)pvectorInt4_4Huge)[0] = 0;
                    ((int*)pvectorInt4_4Huge)[2] = 0;
                    ((int*)pvectorInt4_4Huge)[3] = 0;
                    ((int*)pvectorInt4_4Huge)[4] = 0;
                    ((int*)pvectorInt4_4Huge)[5] = 0x400;
                    ((int*)pvectorInt4_4Huge)[6] = 10;
                    ((int*)pvectorInt4_4Huge)[7] = 0;
                    ((int*)pvectorInt4_4Huge)[1] = 0;
                    ((int*)pvectorInt4_4Huge)[8] = -1;
                    texCoord = pvectorInt4_4Huge;
                    hasThrown_2 = true;
                }
                else
                {
                    texCoord = null;
                    hasThrown_2 = true;
                }
            }
            finally
            {
                if (!hasThrown_2)
                {
                    Module1.delete(pvectorInt4_4Huge);
                }
            }

            mpTexCoord = texCoord;
        }

        /// <summary>
        /// Vertex and normal blocks go through zq, and the texture-coordinate block through zr,
        /// matching their pointer types. Each block goes through that call twice before delete.
        /// Every field is then nulled, so repeated calls free nothing more.
        /// </summary>
        private unsafe void recover()
        {
            _vector_Tvect3_int_4_4_Huge* vertex;
            _vector_Tvect3_int_4_4_Huge* normal;
            _vector_int_4_4_Huge* texCoord;
            if (mpVertex != null)
            {
                Module1.zq(mpVertex);
                vertex = mpVertex;
                if (vertex != null)
                {
                    Module1.zq(vertex);
                    Module1.delete((void*)vertex);
                }
                mpVertex = null;
            }
            if (mpNormal != null)
            {
                Module1.zq(mpNormal);
                normal = mpNormal;
                if (normal != null)
                {
                    Module1.zq(normal);
                    Module1.delete((void*)normal);
                }
                mpNormal = null;
            }
            if (mpTexCoord != null)
            {
                Module1.zr(mpTexCoord);
                texCoord = mpTexCoord;
                if (texCoord != null)
                {
                    Module1.zr(texCoord);
                    Module1.delete((void*)texCoord);
                }
                mpTexCoord = null;
            }
        }

        /// <summary>
        /// Buffers are freed only when disposing is true. No finalizer is declared here, so only an
        /// explicit Dispose releases them.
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
            GC.SuppressFinalize(this);
        }
        #endregion constructor/destructor
    }
}
