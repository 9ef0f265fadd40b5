/*
 * Holds viewer commands built around a Scan pointer, plus the enums and sound flags used by these
 * and the mouse and viewpoint commands. The position-lost command renders its message into a
 * bitmap once, when it is constructed. On each ExecuteCommand it reads the scan's positioning
 * status and records the time at which the status became Lost or NotEnoughFeatures. Once the show
 * timeout has passed, it draws the bitmap centred in the viewport and starts a background thread
 * that plays a system sound. NeedRefresh turns a timed command off once the elapsed time passes
 * its timeout and asks for a redraw. The textured facets command keeps texture and quick models in
 * the Viewer3dCache under string keys, and rebuilds them when the scan model's Module1.ajz value
 * no longer matches the value stored when they were built.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;

namespace Viewer3d
{
    #region Unmanaged
    using BYTE = System.Byte;

    using float32 = System.Single;

    using int32 = System.Int32;
    #endregion
    
    #region Sucesseur de Viewer3dCommand.cpp
    /// <summary>
    /// Timed command whose only behaviour here is to expire after mTimeout milliseconds through
    /// NeedRefresh.
    /// </summary>
    public unsafe class DrawDistanceMeterCommand : Viewer3dCommandBase
    {
        private unsafe Scan* mpScan;

        public unsafe DrawDistanceMeterCommand(Scan* ppScan, int pTimeOutMs)
            : base(false)
        {
            // If anything in the body throws, base.Dispose(true) runs before the exception is
            // rethrown, so a command that was only partly built still releases its base resources.
            try
            {
                this.mpScan = ppScan;
                this.mTimeout = pTimeOutMs;
                // The command starts inactive; NeedRefresh only acts while mActiveCommand is true.
                this.mActiveCommand = false;

            }
            catch
            {
                base.Dispose(true);
                throw;
            }
       }

       public override void NeedRefresh (TimeSpan pEllapsedTime, bool* prNeedRefresh)
       {
           // Elapsed time must strictly exceed the timeout: with mTimeout 3000, 3000 ms leaves the
           // command active and 3001 ms turns it off and sets the refresh flag. If the test fails,
           // *prNeedRefresh is left untouched, so a flag already set by another command is kept.
           if ((this.mActiveCommand) && (pEllapsedTime.TotalMilliseconds > this.mTimeout))
            {
                this.mActiveCommand = false;
                *prNeedRefresh = true;
            }
        }
    }

    public unsafe class PositionLostCommand : Viewer3dCommandBase
    {
        private unsafe Scan* mpScan;
        private bool mShowImage;
        private bool mPlaySound;
        private int mShowTimeout;
        private int mHideTimeout;
        private int mTimeBetweenSound;
        private string mpMessage;
        /// <summary>
        /// Stays null when pShowImage is false, which makes ExecuteCommand skip drawing.
        /// </summary>
        private System.Drawing.Bitmap mpBitmap;
        /// <summary>
        /// Set only while a sound thread is running; StartPlaySound and PlayingSound set and clear
        /// it across two threads.
        /// </summary>
        private System.Threading.Thread mpPlaySoundThread;
        private bool mPlaySoundThreadRunning;
        /// <summary>
        /// Holds a boxed TimeSpan giving the time of day when positioning was first seen lost, or
        /// null while positioning is fine. Its sound counterpart below is set and cleared in the
        /// same places.
        /// </summary>
        private System.ValueType mpPositioningLostImage;
        private System.ValueType mpPositioningLostSound;

        /// <summary>
        /// Imports the winmm PlaySound function; PlayingSound ignores its return value.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("winmm.dll", EntryPoint = "PlaySound", SetLastError = true)]
        private static extern bool PlaySound(string ppSound, System.ValueType pHMod, SoundFlags sf);

        public unsafe PositionLostCommand(
            Scan* ppScan,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool pShowImage,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool pPlaySound,
            int pShowTimeoutMs,
            int pHideTimeoutMs,
            int pTimeBetweenSounds,
            string ppMessage)
            : base(false)
        {
            try
            {
                this.mpScan = ppScan;
                this.mShowImage = pShowImage;
                this.mPlaySound = pPlaySound;
                this.mShowTimeout = pShowTimeoutMs;
                this.mHideTimeout = pHideTimeoutMs;
                this.mTimeBetweenSound = pTimeBetweenSounds;
                this.mpMessage = ppMessage;
                this.mpBitmap = null;
                this.mpPlaySoundThread = null;
                this.mPlaySoundThreadRunning = false;
                this.mpPositioningLostImage = null;
                this.mpPositioningLostSound = null;

             
                // Without an image there is nothing to render, so the constructor stops here and
                // mpBitmap stays null.
                if (!this.mShowImage)
                {
                    return;
                }

                Graphics lGraphics;
                int32 lTextLeft;
                int32 lTextTop;
                Color lTextColor;
                SizeF lTextSizeForHeight;
                SizeF lTextSizeForWidth;
                int32 lTextWidth;
                int32 lTextHeight;
                Color lBackgroundColor;
                // The font size is given in pixels, so the text size does not depend on the screen
                // DPI.
                Font lFont = new System.Drawing.Font ("Microsoft Sans Serif", 15.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);

                // The 224 x 56 bitmap is created with the default 32 bpp ARGB format, which
                // matches the format that ExecuteCommand later locks.
                this.mpBitmap = new Bitmap(224, 56);
                lGraphics = System.Drawing.Graphics.FromImage (this.mpBitmap);
                
                lTextSizeForWidth = lGraphics.MeasureString(this.mpMessage, lFont);
                lTextWidth = (int)lTextSizeForWidth.Width;
                lTextSizeForHeight = lGraphics.MeasureString(this.mpMessage, lFont);
                lTextHeight = (int)lTextSizeForHeight.Height;

                // Centres the text on the bitmap's midpoint (112, 28): a message measured at 150 x
                // 18 px starts at (112 - 75, 28 - 9) = (37, 19). A message wider than 224 px gives
                // a negative left edge and is clipped on both sides.
                lTextLeft = (112 - lTextWidth / 2);
                lTextTop = (28 - lTextHeight / 2);

                lBackgroundColor = Color.White;

                lGraphics.Clear(lBackgroundColor);
                lGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                lGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                lTextColor = Color.Black;
                lGraphics.DrawString(this.mpMessage, lFont, new System.Drawing.SolidBrush(lTextColor), (float)lTextLeft, (float)lTextTop);
                lGraphics.Flush();

                // Rotate180FlipX is the same as a vertical flip, so the rows of pixels reach
                // DrawBitmap in reverse order.
                this.mpBitmap.RotateFlip(RotateFlipType.Rotate180FlipX);
            }
            catch
            {
                base.Dispose(true);
                throw;
            }

        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override bool ExecuteCommand(ViewpointManager ppViewpointManager, Viewer3dPainter ppPainter, Viewer3dMouseManagerBase ppMouseManager, Viewer3dCache ppCache)
        {
            Scan* lpScan;
            Rectangle lBitmapRectangle;
            BitmapData lBitmapData;
            BYTE* lpPixels;
            Bitmap lpBitmap;
            float32 lViewportHeight;
            float32 lViewportWidth;
            int32 lLeft;
            int32 lTop;

            lpScan = this.mpScan;
            if (lpScan == null)
            {
                // Both early exits return true, meaning that the frame produced nothing and did
                // not fail.
                return true;
            }
            if (!(this.mActiveCommand))
            {
                return true;
            }

            // A result of -1 is the only case where ExecuteCommand returns false; Module1.ala is
            // not called on this path.
            if (Module1.alb(lpScan, 0, 100000) == -1)
            {
                return false;
            }

            // On the null path Module1.ala is still called before returning. Every path that gets
            // past the Module1.alb check calls it exactly once.
            if (Module1.alc(this.mpScan) == null)
            {
                Module1.ala(this.mpScan);
                return true;
            }

            
            bool lShowImage = this.mShowImage;
            bool lPlaySound = this.mPlaySound;


            // Both statuses count as lost. The timestamp is written only while it is null, so it
            // keeps the moment the loss began rather than the time of the latest frame.
            if ((Module1.aoq(this.mpScan) == ScanCommand.PositioningStatus.Type.Lost) ||
                (Module1.aoq(this.mpScan) == ScanCommand.PositioningStatus.Type.NotEnoughFeatures))
            {
               if (this.mpPositioningLostImage == null)
               {
                   this.mpPositioningLostImage = DateTime.Now.TimeOfDay;
                }
                
                if (this.mpPositioningLostSound == null)
                {
                    this.mpPositioningLostSound = DateTime.Now.TimeOfDay;
                }
            }
            else
            {
                // Any other status clears both timestamps, so the next loss restarts the show
                // delay from zero.
                this.mpPositioningLostImage = null;
                this.mpPositioningLostSound = null;
            }

            Module1.ala(this.mpScan);

            if (this.mpPositioningLostImage != null)
            {
                // The image appears only after the loss has lasted longer than mShowTimeout. With
                // mShowTimeout 500 and a loss recorded at 10:00:00.000, frames up to 10:00:00.500
                // draw nothing.
                if (((DateTime.Now.TimeOfDay - (TimeSpan)this.mpPositioningLostImage).TotalMilliseconds > this.mShowTimeout) && lShowImage)
                {
                    lpBitmap = this.mpBitmap;
                    if (lpBitmap != null)
                    {
                        // Width and height are read as 32-bit integers at byte offsets 8 and 12 of
                        // the structure returned by GetViewport, then widened to float.
                        lViewportWidth = *(int32*)((byte*)ppPainter.GetViewport() + 8);
                        lViewportHeight = *(int32*)((byte*)ppPainter.GetViewport() + 12);

                        lBitmapRectangle = new Rectangle(0, 0, this.mpBitmap.Width, lpBitmap.Height);

                        // The pixels must stay locked while DrawBitmap reads from Scan0. For this
                        // bitmap each row is 224 * 4 = 896 bytes, laid out as B, G, R, A per
                        // pixel.
                        lBitmapData = this.mpBitmap.LockBits(lBitmapRectangle, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
                        lpPixels = (BYTE*)(void*)lBitmapData.Scan0;

                        // Centres the bitmap in the viewport: 800 px wide gives (800 - 224) * 0.5
                        // = 288. A viewport narrower than 224 px gives a negative value, which is
                        // clamped to 0 so the bitmap sticks to the left edge.
                        lLeft = (int32)(((double)lViewportWidth - (double)this.mpBitmap.Width) * 0.5);
                        if (lLeft < 0)
                        {
                            lLeft = 0;
                        }
                        lTop = (int32)(((double)lViewportHeight - (double)this.mpBitmap.Height) * 0.5);
                        if (lTop < 0)
                        {
                            lTop = 0;
                        }
                        ppPainter.DrawBitmap(lpPixels, lLeft, lTop, this.mpBitmap.Width, this.mpBitmap.Height);
                        this.mpBitmap.UnlockBits(lBitmapData);
                    }
                }
            }

            if (this.mpPositioningLostSound != null)
            {
                // The sound uses the same mShowTimeout delay as the image. StartPlaySound itself
                // stops a second thread from starting while one is already playing or waiting.
                if (((DateTime.Now.TimeOfDay - (TimeSpan)this.mpPositioningLostSound).TotalMilliseconds > this.mShowTimeout) && lPlaySound)
                {
                    this.StartPlaySound();
                }
            }
            return true;
        }
        
        public override void NeedRefresh(TimeSpan pEllapsedTime, bool* prNeedRefresh)
        {
            // Works like the distance meter's NeedRefresh but uses mHideTimeout, and writes true
            // into the flag through a byte pointer.
            if ((this.mActiveCommand) && (pEllapsedTime.TotalMilliseconds > this.mHideTimeout))
            {
                this.mActiveCommand = false;
                *(sbyte*)prNeedRefresh = 1;
            }
        }
        
        private void StartPlaySound()
        {
            // The running flag limits playback to one thread at a time; calls that arrive while a
            // thread runs are dropped and not queued.
            if (!(this.mPlaySoundThreadRunning))
            {
                this.mPlaySoundThreadRunning = true;
                Thread lpThread = new Thread(new ThreadStart(PlayingSound));
                this.mpPlaySoundThread = lpThread;
                lpThread.Start();
            }
        }

        private void PlayingSound()
        {
            // The flags hold only SND_NODEFAULT, and SND_SYNC is zero, so this call blocks until
            // the sound ends. Because of SND_NODEFAULT, nothing plays if the named sound cannot be
            // found.
            PlaySound("SystemAsterisk", null, SoundFlags.SND_NODEFAULT);
            // Clearing the flag only after this sleep spaces the sounds out: with a 2000 ms gap, a
            // new sound can start no sooner than 2000 ms after the previous one finished.
            Thread.Sleep(this.mTimeBetweenSound);
            this.mPlaySoundThreadRunning = false;
        }
    }
    public unsafe class DrawBoundariesCommand : Viewer3dCommandBase
    {
        private unsafe Scan* mpScan;

        /// <summary>
        /// Passes true to the base constructor, whereas the two timed commands above pass false.
        /// </summary>
        public unsafe DrawBoundariesCommand(Scan* ppScan)
            : base(true)
        {
            this.mpScan = ppScan;
        }
    }

    public unsafe class DrawTexturedFacetsCommand : DrawFacetsBaseCommand
    {
        private bool mUseTexture;
        private bool mDisable;
        private string mpTextureCacheKey;

        public unsafe DrawTexturedFacetsCommand(Scan* ppScan, Color3d ppFrontColor, Color3d ppBackColor,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool pSmoothShading,
            int pOffsetFactor, TriangleModelPrimitiveType pType, string ppCacheKey)
            : base(ppScan, ppFrontColor, ppBackColor, pSmoothShading, false, pOffsetFactor, pType)
        {
            // The three cache keys share the caller's prefix and differ only by suffix: "Scan1"
            // becomes "Scan1F", "Scan1Q" and "Scan1T".
            mUseTexture = true;
            mDisable = false;
            mpFlatCacheKey = ppCacheKey + "F";
            mpQuickCacheKey = ppCacheKey + "Q";
            mpTextureCacheKey = ppCacheKey + "T";
        }

        /// <summary>
        /// Fills the texture model from the scan's model; its triangle count marks it as built
        /// from that model.
        /// </summary>
        private unsafe void PopulateTextureFacetsModel(TriangleModelHeapAllocator* ppTriangleModel, Viewer3dTextureFacetsModel ppModel)
        {
            Module1.zq(ppModel.mpVertex);
            Module1.zq(ppModel.mpNormal);
            Module1.zr(ppModel.mpTexCoord);
            // The count is written after the arrays are filled, so the model matches the scan
            // model only once population has run.
            ppModel.mNbrTriangle = Module1.ajz((TriangleModelBase*)ppTriangleModel);
        }

        /// <summary>
        /// Fills the quick model of the scan's model at the octree's primary resolution.
        /// </summary>
        private unsafe void PopulateQuickTextureFacetsModel(TriangleModelHeapAllocator* ppTriangleModel, Octree* ppPrimaryOctree, Viewer3dQuickFacetsModel ppModel)
        {
            // Passes 0 for the resolution argument, together with the base class's mUseColorArray
            // and mFillTriangle settings.
            Viewer3dCommandsUtilities.PopulateQuickFacetsModel(ppTriangleModel, 0, ppModel, mUseColorArray, mFillTriangle);
        }

        private unsafe Viewer3dTextureFacetsModel GetTextureFacetsModel(TriangleModelHeapAllocator* ppTriangleModel, int pTriangleModelKey, Viewer3dPainter ppPainter, Viewer3dCache ppCache)
        {
            Viewer3dTextureFacetsModel pViewer3dTextureFacetsModel;
            string pString = null;
            bool lInCache = false;

            // The lookup key joins mpQuickCacheKey with the model key, so "Scan1Q" and 7 give
            // "Scan1Q7". When mpQuickCacheKey is null nothing is cached and the model is rebuilt
            // on every call.
            if (this.mpQuickCacheKey != null)
            {
                pString = this.mpQuickCacheKey + pTriangleModelKey.ToString();
                lInCache = ppCache.ContainItem(pString);
            }

            if (lInCache)
            {
                pViewer3dTextureFacetsModel = (Viewer3dTextureFacetsModel)ppCache.FetchItem(pString);
                // A cached model built from a different Module1.ajz value is out of date: its
                // texture is removed from the painter and a fresh model replaces it.
                if (Module1.ajz((TriangleModelBase*)ppTriangleModel) != pViewer3dTextureFacetsModel.mNbrTriangle)
                {
                    ppPainter.RemoveTextureModel(pViewer3dTextureFacetsModel);
                    pViewer3dTextureFacetsModel = new Viewer3dTextureFacetsModel();
                }
            }
            else
            {
                pViewer3dTextureFacetsModel = new Viewer3dTextureFacetsModel();
            }

            // A texture is created only when the model has no valid texture name yet. If creation
            // fails, the model is removed and null is returned, so callers must handle null.
            if (!pViewer3dTextureFacetsModel.mTextureNameValid &&
                !ppPainter.CreateTextureModel(pViewer3dTextureFacetsModel, Module1.aph((TriangleModelBase*)ppTriangleModel)))
            {
                ppPainter.RemoveTextureModel(pViewer3dTextureFacetsModel);
                return null;
            }

            // This also covers a cached model that was just replaced, which makes that model
            // populated and then stored.
            if (Module1.ajz((TriangleModelBase*)ppTriangleModel) != pViewer3dTextureFacetsModel.mNbrTriangle)
            {
                this.PopulateTextureFacetsModel(ppTriangleModel, pViewer3dTextureFacetsModel);
                if (pString != null)
                {
                    // ReplaceItem is used when the key already existed and AddItem otherwise, so
                    // the cache never sees two entries under one key.
                    if (lInCache)
                    {
                        ppCache.ReplaceItem(pString, pViewer3dTextureFacetsModel);
                    }
                    else
                    {
                        ppCache.AddItem(pString, pViewer3dTextureFacetsModel);
                    }
                }
            }

            return pViewer3dTextureFacetsModel;
        }

        private unsafe Viewer3dQuickFacetsModel GetQuickTextureFacetsModel(TriangleModelHeapAllocator* ppTriangleModel, int pTriangleModelKey, Octree* ppPrimaryOctree, Viewer3dCache ppCache)
        {
            Viewer3dQuickFacetsModel pViewer3dQuickFacetsModel;
            string pString = null;
            bool lInCache = false;

            if (this.mpQuickCacheKey != null)
            {
                pString = this.mpQuickCacheKey + pTriangleModelKey.ToString();
                lInCache = ppCache.ContainItem(pString);
            }

            if (lInCache)
            {
                pViewer3dQuickFacetsModel = (Viewer3dQuickFacetsModel)ppCache.FetchItem(pString);
                // A cached quick model is reused only when its stored mOriginalTriangleCount
                // equals the current Module1.ajz value; otherwise execution falls through to a
                // full rebuild.
                if (Module1.ajz((TriangleModelBase*)ppTriangleModel) == pViewer3dQuickFacetsModel.mOriginalTriangleCount)
                {
                    return pViewer3dQuickFacetsModel;
                }
            }

            pViewer3dQuickFacetsModel = new Viewer3dQuickFacetsModel();
            this.PopulateQuickTextureFacetsModel(ppTriangleModel, ppPrimaryOctree, pViewer3dQuickFacetsModel);
            // Stamped after population so the next call can recognise this model as current.
            pViewer3dQuickFacetsModel.mOriginalTriangleCount = Module1.ajz((TriangleModelBase*)ppTriangleModel);

            if (pString != null)
            {
                if (lInCache)
                {
                    ppCache.ReplaceItem(pString, pViewer3dQuickFacetsModel);
                }
                else
                {
                    ppCache.AddItem(pString, pViewer3dQuickFacetsModel);
                }
            }

            return pViewer3dQuickFacetsModel;
        }
    }



    public unsafe class DrawDeletedFacetsCommand : DrawFacetsBaseCommand
    {
        private bool mShowRemovedIsolatedPatchesOnly;
        private Color3d mpDeletedColor;
        private Color3d mpDeletedBlendedColor;

        public unsafe DrawDeletedFacetsCommand(Scan* ppScan, Color3d ppDeletedColor, Color3d ppDeletedBlendedColor,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool pShowRemovedIsolatedPatchesOnly,
            int pOffsetFactor, TriangleModelPrimitiveType pType)
            : base(ppScan, ppDeletedColor, ppDeletedColor, false, false, pOffsetFactor, pType)
        {
            mShowRemovedIsolatedPatchesOnly = pShowRemovedIsolatedPatchesOnly;
            mpDeletedColor = ppDeletedColor;
            mpDeletedBlendedColor = ppDeletedBlendedColor;
        }
    }

    public unsafe class DrawSelectedFacetsCommand : DrawFacetsBaseCommand
    {
        private bool mShowRemovedIsolatedPatches;
        private Color3d mpSelectedColor;
        private Color3d mpDimmedSelectedColor;

        public unsafe DrawSelectedFacetsCommand(Scan* ppScan, Color3d ppSelectedColor, Color3d ppDimmedSelectedColor,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool pShowRemovedIsolatedPatches,
            int pOffsetFactor, TriangleModelPrimitiveType pType)
            : base(ppScan, ppSelectedColor, ppSelectedColor, false, false, pOffsetFactor, pType)
        {
            mShowRemovedIsolatedPatches = pShowRemovedIsolatedPatches;
            mpSelectedColor = ppSelectedColor;
            mpDimmedSelectedColor = ppDimmedSelectedColor;
        }
    }
    #endregion
    #region Prédecesseur "Viewer3dCommand.h"
    public enum ModifierKey
    {
        MoveViewpoint = 3,
        ZoomOnRegion = 2,
        MoveObject = 1,
        Unselect = 0,
    }

    public enum MouseButtonUsed
    {
        /// <summary>
        /// The combined values are sums of the single buttons, although the enum is not marked
        /// Flags: Left 1 + Right 2 = LeftRight 3, Left 1 + Middle 4 = LeftMiddle 5, and Right 2 +
        /// Middle 4 = RightMiddle 6.
        /// </summary>
        RightMiddle = 6,
        LeftMiddle = 5,
        Middle = 4,
        LeftRight = 3,
        None = 0,
        Right = 2,
        Left = 1,
    }

    public enum MouseMode
    {
        Rapidform2006 = 4,
        PolyWorks = 3,
        Catia = 2,
        Geomagic = 1,
        VxScan = 0,
    }

    public unsafe class MouseMode2Command3d : MouseModeCommandBase
    {
        private Color3d mpCircleColor;

        /// <summary>
        /// Stores only the circle color; no other state is set here.
        /// </summary>
        public MouseMode2Command3d(Color3d ppCircleColor)
        {
            mpCircleColor = ppCircleColor;
        }
    }

    public unsafe class MouseMode3Command3d : MouseModeCommandBase
    {
        private Color3d mpCircleColor;

        public MouseMode3Command3d(Color3d ppCircleColor)
        {
            mpCircleColor = ppCircleColor;
        }
    }

    public enum MoveMode
    {
        Move3DMesure = 2,
        Move2D = 1,
        Move3D = 0,
    }

    public enum MoveViewpointTo
    {
        Back = 5,
        Front = 4,
        Right = 3,
        Left = 2,
        Bottom = 1,
        Top = 0,
    }

    public enum ResetViewpoint
    {
        FitToScreeen = 4,
        IfToCloseZoomOut = 3,
        ToCurrentViewpoint = 2,
        ToSensorViewpoint = 1,
        None = 0,
    }

    public enum SelectionMode
    {
        LargeBrush = 5,
        MediumBrush = 4,
        SmallBrush = 3,
        FreeForm = 2,
        NoSelection = 0,
        Rectangle = 1,
    }

    public unsafe class SetViewpointScanCommand : SetViewpointCommand
    {
        /// <summary>
        /// mLockViewpoint, mLockZoom and mLimitZoom are not set by the constructor, so they start
        /// out false.
        /// </summary>
        protected bool mLockViewpoint;
        protected bool mLockZoom;
        protected bool mLimitZoom;
        protected ResetViewpoint mResetViewpoint;
        protected unsafe Scan* mpScan;
        private bool mRunning;

        public unsafe SetViewpointScanCommand(Scan* ppScan, ResetViewpoint pResetViewpoint,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool pRunning)
            : base(true)
        {
            mpScan = ppScan;
            mResetViewpoint = pResetViewpoint;
            mRunning = pRunning;
        }
    }

    public enum TransformationMode
    {
        MoveObjectWithZoom = 3,
        MoveObject = 2,
        MoveViewpointAndArrows = 1,
        MoveViewpoint = 0,
    }

    /// <summary>
    /// Flags of the winmm PlaySound call.
    /// </summary>
    [Flags]
    public enum SoundFlags
    {
        /// <summary>
        /// SND_SYNC is zero, so adding it to other flags changes nothing, and a HasFlag test for it
        /// is always true.
        /// </summary>
        SND_SYNC = 0x0000,
        SND_ASYNC = 0x0001,
        SND_NODEFAULT = 0x0002,
        SND_NOWAIT = 0x2000,
    }
    #endregion
}
