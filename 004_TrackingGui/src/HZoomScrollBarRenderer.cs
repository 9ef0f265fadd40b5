/*
 * Paints the pieces of a horizontal zoom scroll bar onto a Graphics the caller supplies: the bar
 * background, the track shown while pressed, the thumb with a grip or handle image, and the left
 * and right arrow buttons. Each public Draw method stands alone and keeps no state between calls.
 * They share only the static color tables, which are indexed by a state row, and one resource
 * manager for the bitmaps. Every method throws on a null Graphics and draws nothing when its
 * rectangle misses the visible clip. All table colors are fully opaque, so whatever is painted
 * later covers earlier output in the same area.
 */
using System;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using UtilitiesGui;

namespace TrackingGui
{
    /// <summary>
    /// Holds no instance state; every drawing method reads only the static tables below and the
    /// arguments it is given.
    /// </summary>
    public class HZoomScrollBarRenderer
    {
        /// <summary>
        /// Shared lookup for the named bitmaps (grip, thumb handle, left and right arrows), passed
        /// by name to Utilities.GetBitmapFromStringTable.
        /// </summary>
        private static ResourceManager spImageManager = new ResourceManager("TrackingGui.ImageTable", Assembly.GetExecutingAssembly());
        
        /// <summary>
        /// Background shades by position: 0 for the lines at Top+1 and Bottom-2, 1 for the line at
        /// Top+2, 2 to 3 for the upper gradient and 3 to 4 for the lower one, so the two halves
        /// meet on color 3.
        /// </summary>
        private static Color[] mpBackgroundColors = new Color[5]
        {
            Color.FromArgb(235, 237, 239),
            Color.FromArgb(252, 252, 252),
            Color.FromArgb(247, 247, 247),
            Color.FromArgb(238, 238, 238),
            Color.FromArgb(240, 240, 240)
        };
        
        /// <summary>
        /// Start and end colors of the vertical gradient that DrawTrack fills while the bar is
        /// pressed.
        /// </summary>
        private static Color[] mpTrackColors = new Color[2]
        {
            Color.FromArgb(204, 204, 204),
            Color.FromArgb(220, 220, 220)
        };

        /// <summary>
        /// Thumb colors with one row per state (0 normal, 1 hot, 2 pressed) and columns by role: 0
        /// rounded outline, 1 to 2 upper-half gradient, 3 bottom line, 4 to 5 lower-half gradient,
        /// 6 midpoint of the normal lower blend, 7 top highlight line drawn only for hot and
        /// pressed.
        /// </summary>
        private static Color[,] mpThumbColors = new Color[3, 8]
        {
             {
              Color.FromArgb(96, 111, 148),
              Color.FromArgb(232, 233, 233),
              Color.FromArgb(230, 233, 241),
              Color.FromArgb(233, 237, 242),
              Color.FromArgb(209, 218, 228),
              Color.FromArgb(218, 227, 235),
              Color.FromArgb(190, 202, 219),
              Color.FromArgb(96, 11, 148)
             },
             {
              Color.FromArgb(60, 110, 176),
              Color.FromArgb(187, 204, 228),
              Color.FromArgb(205, 227, 254),
              Color.FromArgb(252, 253, 255),
              Color.FromArgb(170, 207, 247),
              Color.FromArgb(219, 232, 251),
              Color.FromArgb(190, 202, 219),
              Color.FromArgb(233, 233, 235)
             },
             {
              Color.FromArgb(23, 73, 138),
              Color.FromArgb(154, 184, 225),
              Color.FromArgb(166, 202, 250),
              Color.FromArgb(221, 235, 251),
              Color.FromArgb(110, 166, 240),
              Color.FromArgb(194, 218, 248),
              Color.FromArgb(190, 202, 219),
              Color.FromArgb(194, 211, 231)
             }
        };
        
        /// <summary>
        /// Arrow button face colors with one row per state (0 active, 1 hot, 2 pressed, matching
        /// the switch in DrawArrowButton). The columns are 0 to 1 for the inner upper band, 2 to 3
        /// for the outer upper band, 4 to 5 for the inner lower band and 6 to 7 for the outer lower
        /// band.
        /// </summary>
        private static Color[,] mpArrowColors = new Color[3, 8]
        {
            {
                Color.FromArgb(223, 236, 252),
                Color.FromArgb(207, 225, 248),
                Color.FromArgb(245, 249, 255),
                Color.FromArgb(237, 244, 252),
                Color.FromArgb(244, 249, 255),
                Color.FromArgb(244, 249, 255),
                Color.FromArgb(251, 253, 255),
                Color.FromArgb(251, 253, 255)
             },
             {
                Color.FromArgb(205, 222, 243),
                Color.FromArgb(186, 208, 235),
                Color.FromArgb(238, 244, 252),
                Color.FromArgb(229, 237, 247),
                Color.FromArgb(223, 234, 247),
                Color.FromArgb(241, 246, 254),
                Color.FromArgb(243, 247, 252),
                Color.FromArgb(250, 252, 255)
             },
             {
                Color.FromArgb(215, 220, 225),
                Color.FromArgb(195, 202, 210),
                Color.FromArgb(242, 244, 245),
                Color.FromArgb(232, 235, 238),
                Color.FromArgb(226, 228, 230),
                Color.FromArgb(230, 233, 236),
                Color.FromArgb(244, 245, 245),
                Color.FromArgb(245, 247, 248)
             }
        };

        /// <summary>
        /// Arrow button frame colors: 0 is the top line and the end of the side blend, 1 is the
        /// bottom line, 2 starts the side blend and 3 is its midpoint.
        /// </summary>
        private static Color[] mpArrowBorderColors = new Color[4]
        {
             Color.FromArgb(135, 146, 160),
             Color.FromArgb(140, 151, 165),
             Color.FromArgb(128, 139, 153),
             Color.FromArgb(99, 110, 125)
        };
        
        public HZoomScrollBarRenderer()
        {}
        /// <summary>
        /// Paints the bar's base: three one-pixel horizontal lines, then two stacked vertical
        /// gradients that make up the body below them.
        /// </summary>
        public void DrawBackground(Graphics ppGraphics, Rectangle pRectangle)
        {
            // Only the Graphics needs a null check, because Rectangle is a value type.
            if (ppGraphics == null)
            {
                throw new ArgumentNullException("ppGraphics");
            }
            // Rectangle.IsEmpty is true only when location and size are all zero. Whether anything
            // is painted is settled by the clip test below.
            if (!pRectangle.IsEmpty && !ppGraphics.IsVisibleClipEmpty)
            {
                // Rectangle converts implicitly to RectangleF so it can be compared with the float
                // clip bounds.
                RectangleF pRectF = pRectangle;
                RectangleF visibleClipBounds = ppGraphics.VisibleClipBounds;

                // Skips all drawing when the bar lies wholly outside the region being repainted.
                if (visibleClipBounds.IntersectsWith(pRectF))
                {
                    // Both dark lines are inset by one pixel at each end and sit just inside the
                    // top and bottom edges. For a bar at Y 0 with Height 17, they land on rows 1
                    // and 15.
                    Pen pen = new Pen(mpBackgroundColors[0]);
                    ppGraphics.DrawLine(pen, pRectangle.Left + 1, pRectangle.Top + 1, pRectangle.Right - 1, pRectangle.Top + 1);
                    ppGraphics.DrawLine(pen, pRectangle.Left + 1, pRectangle.Bottom - 2, pRectangle.Right - 1, pRectangle.Bottom - 2);
                    // Reuses the same pen with a new color for the lighter line on the row below
                    // the top line.
                    pen.Color = mpBackgroundColors[1];
                    ppGraphics.DrawLine(pen, pRectangle.Left + 1, pRectangle.Top + 2, pRectangle.Right - 1, pRectangle.Top + 2);

                    // The upper body starts under the three lines at Top+3. Height / 2 is an
                    // integer division done before the conversion, so Height 17 gives 8 and
                    // Ceiling has no effect. The upper half then covers rows 3 to 10.
                    Rectangle rectangle1 = new Rectangle(pRectangle.Left, pRectangle.Top + 3, pRectangle.Width, (int)Math.Ceiling((double)(pRectangle.Height / 2)));
                    Rectangle rectangle2=rectangle1;
                    // The lower half begins at rectangle2.Bottom - 1, so for the example above it
                    // starts on row 10 and shares one row with the upper half. No unpainted seam
                    // is left between the two gradients.
                    Rectangle rectangle3 = new Rectangle(rectangle2.Left, rectangle2.Bottom - 1, rectangle2.Width, (int)Math.Floor((double)(pRectangle.Height / 2)));
                    Rectangle rectangle4 = rectangle3;
                    LinearGradientBrush brush1 = new LinearGradientBrush(rectangle2, mpBackgroundColors[2], mpBackgroundColors[3], LinearGradientMode.Vertical);
                    ppGraphics.FillRectangle(brush1, rectangle2);
                    LinearGradientBrush brush2 = new LinearGradientBrush(rectangle2, mpBackgroundColors[3], mpBackgroundColors[4], LinearGradientMode.Vertical);
                    ppGraphics.FillRectangle(brush2, rectangle4);
                }
            }
        }

        /// <summary>
        /// Fills the track area with a vertical gradient. It paints only when the state is Pressed,
        /// so any other state leaves the area as the background drew it.
        /// </summary>
        public void DrawTrack(Graphics ppGraphics, Rectangle pRectangle, ZoomScrollBarState pState)
        {
            if (ppGraphics == null)
            {
                throw new ArgumentNullException("ppGraphics");
            }
            // Uses explicit positive width and height instead of IsEmpty, so a rectangle with zero
            // width at any location is also skipped.
            if (pRectangle.Width > 0 && pRectangle.Height > 0 && (pState == ZoomScrollBarState.Pressed && !ppGraphics.IsVisibleClipEmpty))
            {
                RectangleF pRectF = pRectangle;
                RectangleF visibleClipBounds = ppGraphics.VisibleClipBounds;

                if (visibleClipBounds.IntersectsWith(pRectF))
                {
                    // Leaves the top row unpainted: Y moves down by one and the height shrinks by
                    // one, so the bottom edge stays the same.
                    Rectangle rectangle1 = new Rectangle(pRectangle.Left, pRectangle.Top + 1, pRectangle.Width, pRectangle.Height - 1);
                    Rectangle pRectangle1 = rectangle1;
                    LinearGradientBrush brush = new LinearGradientBrush(pRectangle1, mpTrackColors[0], mpTrackColors[1], LinearGradientMode.Vertical);
                    ppGraphics.FillRectangle(brush, pRectangle1);
                }
            }
        }

        /// <summary>
        /// Paints the thumb body in two gradient halves, adds a bottom line (and a top highlight
        /// for hot or pressed), then strokes a rounded anti-aliased outline around the full
        /// rectangle.
        /// </summary>
        public void DrawThumb(Graphics ppGraphics, Rectangle pRectangle, ZoomScrollBarState pState)
        {
            if (ppGraphics == null)
            {
                throw new ArgumentNullException("ppGraphics");
            }
            if (!pRectangle.IsEmpty && !ppGraphics.IsVisibleClipEmpty)
            {
                RectangleF pRectF = pRectangle;
                RectangleF visibleClipBounds = ppGraphics.VisibleClipBounds;

                if (visibleClipBounds.IntersectsWith(pRectF))
                {
                    // Maps the state to a row of mpThumbColors: Hot gives 1, Pressed gives 2 and
                    // every other state, Disabled and Active included, gives 0.
                    int nState = 0;
                    if (pState != ZoomScrollBarState.Hot)
                    {
                        if (pState == ZoomScrollBarState.Pressed)
                        {
                            nState = 2;
                        }
                    }
                    else
                    {
                        nState = 1;
                    }

                    // The fill area is inset by one pixel on every side, leaving room for the
                    // outline. For example, (10,0,40,17) becomes (11,1,38,15).
                    Rectangle rectangle1 = pRectangle;
                    rectangle1.Inflate(-1, -1);
                    Rectangle rectangle2 = rectangle1;
                    // The upper half gets Height / 2 in integer division, so 15 gives 7 and it
                    // covers rows 1 to 7. The extra pixel of width reaches the column the outline
                    // passes through on the right.
                    rectangle2.Height = (int)Math.Floor((double)(rectangle1.Height / 2));
                    rectangle2.Width = rectangle2.Width + 1;
                    LinearGradientBrush brush1 = new LinearGradientBrush(rectangle2, mpThumbColors[nState, 1], mpThumbColors[nState, 2], LinearGradientMode.Vertical);
                    ppGraphics.FillRectangle(brush1, rectangle2);

                    // Moves the same rectangle down to start where the upper half ends (row 8 in
                    // the example), keeping its height. The lower half therefore ends at row 14,
                    // and rectangle1.Bottom (row 16) gets the bottom line.
                    rectangle2.Y = rectangle2.Bottom;
                    // The normal state uses a three-stop blend with color 6 in the middle. Hot and
                    // pressed use a plain two-color gradient plus a highlight line along the top
                    // of the inset area.
                    if (nState == 0)
                    {
                        LinearGradientBrush brush = new LinearGradientBrush(rectangle2, mpThumbColors[0, 4], mpThumbColors[0, 5], LinearGradientMode.Vertical);
                        Color[] colorArray1 = new Color[3]
                        {
                            mpThumbColors[0, 4],
                            mpThumbColors[0, 6],
                            mpThumbColors[0, 5]
                        };
                        float[] numArray= new float[3]
                        {
                            0.0f,
                            0.5f,
                            1f
                        };
                        ColorBlend colorBlend = new ColorBlend();
                        colorBlend.Colors = colorArray1;
                        colorBlend.Positions = numArray;
                        // Setting InterpolationColors replaces the brush's two constructor colors
                        // with the blend. Those colors only give the brush a valid starting state.
                        brush.InterpolationColors = colorBlend;
                        ppGraphics.FillRectangle((Brush)brush, rectangle2);
                    }
                    else
                    {
                        LinearGradientBrush brush = new LinearGradientBrush(rectangle2, mpThumbColors[nState, 4], mpThumbColors[nState, 5], LinearGradientMode.Vertical);
                        ppGraphics.FillRectangle(brush, rectangle2);
                        Pen pen = new Pen(mpThumbColors[nState, 7]);
                        ppGraphics.DrawLine(pen, rectangle1.X, rectangle1.Y, rectangle1.Right, rectangle1.Y);
                    }

                    Pen pen1 = new Pen(mpThumbColors[nState, 3]);
                    ppGraphics.DrawLine(pen1, rectangle1.X, rectangle1.Bottom, rectangle1.Right, rectangle1.Bottom);
                    // Anti-aliasing is switched on only for the curved outline. It is then set to
                    // None, not restored to its earlier value, so later drawing on the same
                    // Graphics runs without smoothing.
                    ppGraphics.SmoothingMode = SmoothingMode.AntiAlias;
                    Pen pen2 = new Pen(mpThumbColors[nState, 0]);
                    // The outline follows the full, uninset rectangle with corner radius 2, so it
                    // frames the gradient fill drawn one pixel inside it.
                    ppGraphics.DrawPath(pen2, CreateRoundPath(pRectangle, 2f, 2f));
                    ppGraphics.SmoothingMode = SmoothingMode.None;
                }
            }
        }

        /// <summary>
        /// Draws the grip bitmap centered on the thumb rectangle at its own pixel size.
        /// </summary>
        public void DrawThumbGrip(Graphics ppGraphics, Rectangle pRectangle)
        {
            if (ppGraphics == null)
            {
                throw new ArgumentNullException("ppGraphics");
            }
            if (!pRectangle.IsEmpty && !ppGraphics.IsVisibleClipEmpty)
            {
                RectangleF pRectF = pRectangle;
                RectangleF visibleClipBounds = ppGraphics.VisibleClipBounds;
                if (visibleClipBounds.IntersectsWith(pRectF))
                {
                    Bitmap bitmap1 = Utilities.GetBitmapFromStringTable("GripNormal", spImageManager);
                    Bitmap bitmap2 = new Bitmap(1, 1);
                    // The bitmap takes the resolution of a new 1x1 bitmap so that DrawImage with a
                    // target size does not rescale it by DPI.
                    // libgdiplus gives new bitmaps a resolution of 0, which SetResolution refuses
                    if (bitmap2.HorizontalResolution > 0)
                    bitmap1.SetResolution(bitmap2.HorizontalResolution, bitmap2.VerticalResolution);
                    bitmap2.Dispose();
                    Rectangle rectangle1 = pRectangle;
                    rectangle1.Inflate(-1, -1);
                    // Centering uses integer halves. A 7-pixel-wide bitmap on a 40-pixel thumb
                    // gives 40/2 - 7/2 = 20 - 3 = 17, so it starts 17 pixels in from pRectangle.X.
                    // The same arithmetic is applied vertically.
                    int num1 = bitmap1.Width / 2;
                    int num2 = pRectangle.Width / 2 - num1;
                    rectangle1.X = pRectangle.X + num2;
                    int num3 = bitmap1.Height / 2;
                    int num4 = pRectangle.Height / 2 - num3;
                    rectangle1.Y = pRectangle.Y + num4;
                    // Width and height are set to the bitmap's size, so DrawImage with this
                    // rectangle draws it without stretching.
                    rectangle1.Width = bitmap1.Width;
                    rectangle1.Height = bitmap1.Height;

                    float[][] colorMatrix = new float[5][]
                    {
                        new float[5],
                        new float[5],
                        new float[5],
                        new float[5],
                        new float[5]
                    };

                    float[] numArray1 = colorMatrix[0];
                    numArray1[0] = 1f;
                    numArray1[1] = 0.0f;
                    numArray1[2] = 0.0f;
                    numArray1[3] = 0.0f;
                    numArray1[4] = 0.0f;
                    float[] numArray2 = colorMatrix[1];
                    numArray2[0] = 0.0f;
                    numArray2[1] = 1f;
                    numArray2[2] = 0.0f;
                    numArray2[3] = 0.0f;
                    numArray2[4] = 0.0f;
                    float[] numArray3 = colorMatrix[2];
                    numArray3[0] = 0.0f;
                    numArray3[1] = 0.0f;
                    numArray3[2] = 1f;
                    numArray3[3] = 0.0f;
                    numArray3[4] = 0.0f;
                    float[] numArray4 = colorMatrix[3];
                    numArray4[0] = 0.0f;
                    numArray4[1] = 0.0f;
                    numArray4[2] = 0.0f;
                    numArray4[3] = 0.8f;
                    numArray4[4] = 0.0f;
                    float[] numArray5 = colorMatrix[4];
                    numArray5[0] = 0.0f;
                    numArray5[1] = 0.0f;
                    numArray5[2] = 0.0f;
                    numArray5[3] = 0.0f;
                    numArray5[4] = 1f;

                    ColorMatrix colorMatrix1 = new ColorMatrix(colorMatrix);
                    new ImageAttributes().SetColorMatrix(colorMatrix1, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                    // Draws the grip into the centered rectangle computed above.
                    ppGraphics.DrawImage(bitmap1, rectangle1);
                }
            }
        }

        /// <summary>
        /// Paints the same thumb body as DrawThumb, then centers the handle bitmap on top. In the
        /// Disabled state the bitmap is drawn grayed. Any change to the thumb look must be made in
        /// both methods to keep them matching.
        /// </summary>
        public void DrawThumbHandle(Graphics ppGraphics, Rectangle pRectangle, ZoomScrollBarState pState)
        {
            if (ppGraphics == null)
            {
                throw new ArgumentNullException("ppGraphics");
            }
            if (!pRectangle.IsEmpty && !ppGraphics.IsVisibleClipEmpty)
            {
                RectangleF pRectF = pRectangle;
                RectangleF visibleClipBounds = ppGraphics.VisibleClipBounds;

                if (visibleClipBounds.IntersectsWith(pRectF))
                {
                    // Same state-to-row mapping as DrawThumb. Disabled falls to row 0, so a
                    // disabled handle keeps the normal frame colors and only its image turns gray.
                    int nState=0;
                    if (pState != ZoomScrollBarState.Hot)
                    {
                        if (pState == ZoomScrollBarState.Pressed)
                        {
                            nState = 2;
                        }
                    }
                    else
                    {
                        nState = 1;
                    }

                    Rectangle rectangle1 = pRectangle;
                    rectangle1.Inflate(-1, -1);
                    Rectangle rectangle2 = rectangle1;
                    rectangle2.Height = (int)Math.Floor((double)(rectangle1.Height / 2));
                    rectangle2.Width = rectangle2.Width + 1;
                    LinearGradientBrush brush1 = new LinearGradientBrush(rectangle2, mpThumbColors[nState, 1], mpThumbColors[nState, 2], LinearGradientMode.Vertical);
                    ppGraphics.FillRectangle(brush1, rectangle2);

                    rectangle2.Y = rectangle2.Bottom;
                    if (nState == 0)
                    {
                        LinearGradientBrush brush = new LinearGradientBrush(rectangle2, mpThumbColors[0, 4], mpThumbColors[0, 5], LinearGradientMode.Vertical);
                        Color[] colorArray1 = new Color[3]
                        {
                            mpThumbColors[0, 4],
                            mpThumbColors[0, 6],
                            mpThumbColors[0, 5]
                        };
                        float[] numArray = new float[3]
                        {
                            0.0f,
                            0.5f,
                            1f
                        };
                        ColorBlend colorBlend = new ColorBlend();
                        colorBlend.Colors = colorArray1;
                        colorBlend.Positions = numArray;
                        brush.InterpolationColors = colorBlend;
                        ppGraphics.FillRectangle((Brush)brush, rectangle2);
                    }
                    else
                    {
                        LinearGradientBrush brush = new LinearGradientBrush(rectangle2, mpThumbColors[nState, 4], mpThumbColors[nState, 5], LinearGradientMode.Vertical);
                        ppGraphics.FillRectangle(brush, rectangle2);
                        Pen pen = new Pen(mpThumbColors[nState, 7]);
                        ppGraphics.DrawLine(pen, rectangle1.X, rectangle1.Y, rectangle1.Right, rectangle1.Y);
                    }

                    Pen pen1 = new Pen(mpThumbColors[nState, 3]);
                    ppGraphics.DrawLine(pen1, rectangle1.X, rectangle1.Bottom, rectangle1.Right, rectangle1.Bottom);
                    ppGraphics.SmoothingMode = SmoothingMode.AntiAlias;
                    Pen pen2 = new Pen((Color)mpThumbColors[nState, 0]);
                    ppGraphics.DrawPath(pen2, CreateRoundPath(pRectangle, 2f, 2f));
                    ppGraphics.SmoothingMode = SmoothingMode.None;
                    // The resolution step that follows makes DrawImage at a point draw the bitmap
                    // at its pixel size, not a size scaled by its stored DPI.
                    Bitmap bitmap1 = Utilities.GetBitmapFromStringTable("ThumbHandle", spImageManager);
                    Bitmap bitmap2 = new Bitmap(1, 1);
                    // libgdiplus gives new bitmaps a resolution of 0, which SetResolution refuses
                    if (bitmap2.HorizontalResolution > 0)
                    bitmap1.SetResolution(bitmap2.HorizontalResolution, bitmap2.VerticalResolution);
                    bitmap2.Dispose();
                    // Centering works the same way as in DrawThumbGrip, with truncating integer
                    // halves of both the rectangle and the bitmap.
                    int num3=bitmap1.Width / 2;
                    int num4 = pRectangle.Width / 2 - num3;
                    int num5 = pRectangle.X + num4;
                    int num6 = bitmap1.Height / 2;
                    int num7 = pRectangle.Height / 2 - num6;
                    int num8 = pRectangle.Y + num7;
                    // ControlPaint.DrawImageDisabled renders a grayed copy. Transparent is passed
                    // as the background color it blends toward.
                    if (pState == ZoomScrollBarState.Disabled)
                    {
                        Color color1 = Color.Transparent;
                        ControlPaint.DrawImageDisabled(ppGraphics, bitmap1, num5, num8, color1);
                    }
                    else
                    {
                        ppGraphics.DrawImage(bitmap1, num5, num8);
                    }
                }
            }
        }

        /// <summary>
        /// Paints an arrow button. In the Hot, Active and Pressed states it draws a framed face
        /// made of gradient bands; in any other state only the arrow icon is drawn. pLeftButton
        /// chooses the left- or right-pointing icon.
        /// </summary>
        public void DrawArrowButton(Graphics ppGraphics, Rectangle pRectangle, bool pLeftButton, ZoomScrollBarState pState)
        {
            if (ppGraphics == null)
            {
                throw new ArgumentNullException("ppGraphics");
            }
            if (!pRectangle.IsEmpty && !ppGraphics.IsVisibleClipEmpty)
            {
                RectangleF pRectF = pRectangle;
                RectangleF visibleClipBounds = ppGraphics.VisibleClipBounds;

                if (visibleClipBounds.IntersectsWith(pRectF))
                {
                    // Smoothing and interpolation are set here and left in place after the method
                    // returns.
                    ppGraphics.SmoothingMode = SmoothingMode.None;
                    ppGraphics.InterpolationMode = InterpolationMode.Low;
                    // -1 marks states with no face, such as Normal or Disabled, so the frame and
                    // bands below are skipped. The other values pick a row of mpArrowColors.
                    int num = -1;
                    switch (pState)
                    {
                        case ZoomScrollBarState.Hot:
                            num = 1;
                            break;
                        case ZoomScrollBarState.Active:
                            num = 0;
                            break;
                        case ZoomScrollBarState.Pressed:
                            num = 2;
                            break;
                    }

                    if (num >= 0)
                    {
                        Pen pen1 = new Pen((Color)mpArrowBorderColors[0]);
                        Pen pen2 = new Pen((Color)mpArrowBorderColors[1]);
                        // The top and bottom border lines run across the full width. Right - 1 and
                        // Bottom - 1 are the last pixel column and row that lie inside the
                        // rectangle.
                        ppGraphics.DrawLine(pen1, pRectangle.X, pRectangle.Y, pRectangle.Right - 1, pRectangle.Y);
                        ppGraphics.DrawLine(pen2, pRectangle.X, pRectangle.Bottom - 1, pRectangle.Right - 1, pRectangle.Bottom - 1);
                        Rectangle pRectangle1 = pRectangle;
                        // Takes one pixel off the top and bottom, so the side frame fills only the
                        // rows between the two border lines.
                        pRectangle1.Inflate(0, -1);
                        LinearGradientBrush brush1 = new LinearGradientBrush(pRectangle1, mpArrowBorderColors[2], mpArrowBorderColors[1], LinearGradientMode.Vertical);
                        Color[] colorArray1 = new Color[3]
                        {
                            mpArrowBorderColors[2],
                            mpArrowBorderColors[3],
                            mpArrowBorderColors[0]
                        };
                        float[] numArray1 = new float[3]
                        {
                            0.0f,
                            0.5f,
                            1f
                        };
                        ColorBlend colorBlend1 = new ColorBlend();
                        colorBlend1.Colors = colorArray1;
                        colorBlend1.Positions = numArray1;
                        // The blend runs color 2, then 3 at the middle, then 0 from top to bottom.
                        // The fill and the side lines drawn next share it.
                        brush1.InterpolationColors = colorBlend1;
                        ppGraphics.FillRectangle(brush1, pRectangle1);
                        // A pen made from the gradient brush gives the left and right edge lines
                        // the same vertical blend as the fill.
                        pen1 = new Pen(brush1);
                        ppGraphics.DrawLine(pen1, pRectangle1.X, pRectangle1.Y, pRectangle1.X, pRectangle1.Bottom - 1);
                        ppGraphics.DrawLine(pen1, pRectangle1.Right - 1, pRectangle1.Y, pRectangle1.Right - 1, pRectangle1.Bottom - 1);
                        Rectangle pRectangle2 = pRectangle;
                        // The outer upper band is inset one pixel from each side, starts one row
                        // below the top and is Height / 2 tall. For Height 17 that is 8 rows, 1 to
                        // 8.
                        pRectangle2.Inflate(-1, 0);
                        pRectangle2.Y = pRectangle2.Y + 1;
                        pRectangle2.Height = (int)Math.Ceiling((double)(pRectangle.Height / 2));
                        brush1 = new LinearGradientBrush(pRectangle2, mpArrowColors[num, 2], mpArrowColors[num, 3], LinearGradientMode.Vertical);
                        ppGraphics.FillRectangle(brush1, pRectangle2);
                        // The inner upper band is inset one more pixel per side and is one row
                        // shorter at the same Y. This leaves a one-pixel rim of the outer colors
                        // on its left, right and bottom.
                        pRectangle2.Inflate(-1, 0);
                        pRectangle2.Height = (int)Math.Ceiling((double)(pRectangle.Height / 2)) - 1;
                        brush1 = new LinearGradientBrush(pRectangle2, mpArrowColors[num, 0], mpArrowColors[num, 1], LinearGradientMode.Vertical);
                        ppGraphics.FillRectangle(brush1, pRectangle2);

                        Rectangle pRectangle3 = pRectangle;
                        pRectangle3.Inflate(-1, 0);
                        // The lower bands start at Height / 2, which is row 8 for Height 17, and
                        // are Height / 2 tall. Because they are painted after the upper bands,
                        // they cover any shared row.
                        pRectangle3.Y = pRectangle.Y + (int)Math.Floor((double)(pRectangle.Height / 2));
                        pRectangle3.Height = (int)Math.Floor((double)(pRectangle.Height / 2));
                        brush1 = new LinearGradientBrush(pRectangle3, mpArrowColors[num, 6], mpArrowColors[num, 7], LinearGradientMode.Vertical);
                        ppGraphics.FillRectangle(brush1, pRectangle3);
                        // The inner lower band is inset one more pixel per side but keeps the full
                        // height, so only the side rims show the outer colors.
                        pRectangle3.Inflate(-1, 0);
                        brush1 = new LinearGradientBrush(pRectangle3, mpArrowColors[num, 4], mpArrowColors[num, 5], LinearGradientMode.Vertical);
                        ppGraphics.FillRectangle(brush1, pRectangle3);
                    }

                    // The icon is drawn in every state, on top of the face when there is one.
                    Image image1 = GetArrowButtonIcon(pLeftButton);
                    
                    // Centered with truncating integer halves, like the thumb images.
                    int num3 = image1.Width / 2;
                    int num4 = pRectangle.Width / 2 - num3;
                    int num5 = pRectangle.X + num4;
                    int num6 = image1.Height / 2;
                    int num7 = pRectangle.Height / 2 - num6;
                    int num8 = pRectangle.Y + num7;
                    if (pState == ZoomScrollBarState.Disabled)
                    {
                        Color color1 = Color.Transparent;
                        ControlPaint.DrawImageDisabled(ppGraphics, image1, num5, num8, color1);
                    }
                    else
                    {
                        ppGraphics.DrawImage(image1, num5, num8);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a closed rounded-rectangle outline from four quarter arcs. They go clockwise from
        /// the top-left corner, and CloseFigure joins the last arc back to the first.
        /// </summary>
        private GraphicsPath CreateRoundPath(Rectangle pRectangle, float pRadiusX, float pRadiusY)
        {
            GraphicsPath graphicsPath = new GraphicsPath();
            // Each corner arc sits in an ellipse box twice the radius, capped at the rectangle's
            // size so small rectangles don't get arcs that overlap. With radius 2 on a 40x17
            // rectangle, the box is 4 by 4.
            PointF pointF1 = new PointF(Math.Min(pRadiusX * 2f, (float)pRectangle.Width), Math.Min(pRadiusY * 2f, (float)pRectangle.Height));
            PointF pointF2 = pointF1;
            // A floor of 1 keeps the arc box non-zero when the rectangle has zero width or height.
            pointF2.X = Math.Max(1f, pointF2.X);
            pointF2.Y = Math.Max(1f, pointF2.Y);
            // Start angle 180 with sweep 90 traces the top-left corner from its left side to its
            // top. The next calls use 270, 0 and 90 for the top-right, bottom-right and
            // bottom-left corners.
            graphicsPath.AddArc((float)pRectangle.X, (float)pRectangle.Y, pointF2.X, pointF2.Y, 180f, 90f);
            double num1 = pRectangle.Right;
            // The right-hand arcs end on pRectangle.Right, and the lower arcs on Bottom. Both lie
            // one past the last pixel column and row inside the rectangle.
            graphicsPath.AddArc((float)((double)(float)num1 - (double)pointF2.X), (float)pRectangle.Y, pointF2.X, pointF2.Y, 270f, 90f);
            double num2 = pRectangle.Bottom;
            double num3 = pRectangle.Right;
            graphicsPath.AddArc((float)((double)(float)num3 - (double)pointF2.X), (float)((double)(float)num2 - (double)pointF2.Y), pointF2.X, pointF2.Y, 0f, 90f);
            double num4 = pRectangle.Bottom;
            graphicsPath.AddArc((float)pRectangle.X, (float)((double)(float)num4 - (double)pointF2.Y), pointF2.X, pointF2.Y, 90f, 90f);
            graphicsPath.CloseFigure();
            return graphicsPath;
        }

        /// <summary>
        /// Returns the left-arrow bitmap when pLeftButton is true and the right-arrow bitmap
        /// otherwise. In both cases the bitmap is given the same resolution adjustment as the thumb
        /// images.
        /// </summary>
        private Image GetArrowButtonIcon(bool pLeftButton)
        {
            // The left bitmap is always loaded first, then replaced by the right one when
            // pLeftButton is false.
            Bitmap bitmap1 = Utilities.GetBitmapFromStringTable("ScrollBarArrowLeft", spImageManager);
            if (!pLeftButton)
            {
                bitmap1 = Utilities.GetBitmapFromStringTable("ScrollBarArrowRight", spImageManager);
            }
            Bitmap bitmap2 = new Bitmap(1, 1);
            // libgdiplus gives new bitmaps a resolution of 0, which SetResolution refuses
            if (bitmap2.HorizontalResolution > 0)
            bitmap1.SetResolution(bitmap2.HorizontalResolution, bitmap2.VerticalResolution);
            bitmap2.Dispose();
            // The caller receives the bitmap as an Image and draws it at a point, so the
            // resolution set above decides its drawn size.
            return (Image)bitmap1;
        }
    }
}
