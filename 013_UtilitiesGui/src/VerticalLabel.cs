/*
 * Draws a text label turned a quarter turn, so it reads bottom-to-top or top-to-bottom, with a
 * one-pixel border and a lighter background while the mouse is over it. Each paint builds the
 * whole image in a cached bitmap and then copies it to the screen. CreateRegions rebuilds the
 * border path and drops that bitmap whenever the size or text direction changes, so the next paint
 * allocates one at the new size. MinimumHeight measures the text to give the height the control
 * needs. A left click inside the control raises VerticalLabelMouseClickEvent with the control's
 * Tag, and VerticalLabelCollection holds these labels in a typed list.
 */
using System;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace UtilitiesGui
{
    public class VerticalLabel : System.Windows.Forms.UserControl
    {

        /// <summary>
        /// Chooses the rotation in OnPaint and the side CreateRegions leaves without a border:
        /// FromBottom reads upward with the left side open, FromTop reads downward with the right
        /// side open.
        /// </summary>
        public enum TextStart
        {
            FromTop = 1,
            FromBottom = 0
        }

        public delegate void VerticalLabelMouseClickDelegate(object ppTag);
        public event VerticalLabelMouseClickDelegate VerticalLabelMouseClickEvent;

        #region Atributos
        private static string spEllipsisChars = "...";
        private bool mAvailable;

        private bool mMouseOver;

        private int mVerticalLabelID;
        private string mVerticalLabelNameID;

        private TextStart mTextStart;
        private bool mTransparentBackGround;

        private int mMinimumHeight;

        /// <summary>
        /// Reused from paint to paint; CreateRegions disposes it and OnPaint recreates it at Width
        /// x Height, so it always matches the size at the time of the first paint after a change.
        /// </summary>
        private Bitmap mpBackBuffer;
        /// <summary>
        /// Built by CreateRegions and stroked on each paint; it is an open outline, so one side of
        /// the control has no border line.
        /// </summary>
        private GraphicsPath mpMainPath;

        private TextRenderingHint mRenderMode;
        #endregion

        #region Componentes
        private string mpLabelText;
        private System.ComponentModel.Container components = null;
        #endregion

        #region Métodos
        /// <summary>
        /// Same steps as the other constructors plus a starting background color; the mouse
        /// handlers later replace BackColor with system colors.
        /// </summary>
        public VerticalLabel(string ppText, Color pColor)
            : base()
        {

            mAvailable = true;
            mMouseOver = false;
            mVerticalLabelID = -1;
            mVerticalLabelNameID = "";
            mTextStart = TextStart.FromBottom;
            mTransparentBackGround = false;
            mRenderMode = TextRenderingHint.SystemDefault;

            //Initialization of propertys

            mpLabelText = ppText;
            mpBackBuffer = null;
            mpMainPath = null;

            //Creates the control and initializes components.
            try {
                CreateControl();
                InitializeComponent();

                // The bitmap must exist before Height is set, because MinimumHeight falls back to
                // the current Height when there is none; the resulting height change runs
                // OnSizeChanged, which builds the border path and releases the 1x1 bitmap.
                BackColor = pColor;

                //Uses a minimal picture in the Backbuffer to measure before painting.
                mpBackBuffer = new Bitmap(1, 1);

                //Initial height.
                Height = MinimumHeight;

                // Opaque skips the system background paint since OnPaint covers every pixel from
                // the bitmap; the buffering styles send all drawing through one off-screen pass.
                SetStyle(ControlStyles.Opaque, true);
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                SetStyle(ControlStyles.DoubleBuffer, true);
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            } catch {
                // Calls the base Dispose directly, so DisposeResources does not run here, and then
                // rethrows the original exception.
                base.Dispose(true);
                throw;
            }

        }

        public VerticalLabel(string ppText)
            : base()
        {

            mAvailable = true;
            mMouseOver = false;
            mVerticalLabelID = -1;
            mVerticalLabelNameID = "";
            mTextStart = TextStart.FromBottom;
            mTransparentBackGround = false;
            mRenderMode = TextRenderingHint.SystemDefault;

            //Initialization of propertys

            mpLabelText = ppText;
            mpBackBuffer = null;
            mpMainPath = null;

            //Creates the control and initializes components.
            try {

                CreateControl();

                InitializeComponent();

                //Uses a minimal picture in the Backbuffer to measure before painting.
                mpBackBuffer = new Bitmap(1, 1);

                //Initial height.
                Height = MinimumHeight;

                SetStyle(ControlStyles.Opaque, true);
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                SetStyle(ControlStyles.DoubleBuffer, true);
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            } catch {
                base.Dispose(true);
                throw;
            }

        }

        public VerticalLabel()
            : base()
        {


            mAvailable = true;
            mMouseOver = false;
            mVerticalLabelID = -1;
            mVerticalLabelNameID = "";
            mTextStart = TextStart.FromBottom;
            mTransparentBackGround = false;
            mRenderMode = TextRenderingHint.SystemDefault;

            //Initialization of propertys

            mpLabelText = "Vertical Label";
            mpBackBuffer = null;
            mpMainPath = null;

            //Creates the control and initializes components.
            try {
                CreateControl();

                InitializeComponent();

                //Uses a minimal picture in the Backbuffer to measure before painting.
                mpBackBuffer = new Bitmap(1, 1);

                //Initial height.
                Height = MinimumHeight;

                SetStyle(ControlStyles.Opaque, true);
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                SetStyle(ControlStyles.DoubleBuffer, true);
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            } catch {
                base.Dispose(true);
                throw;
            }

        }

        #region Propiedades

        [Category("VerticalLabel")]
        [Description("Rendering mode.")]
        public TextRenderingHint RenderingMode {
            get { return mRenderMode; }
            // The hint is applied to the bitmap's Graphics on every paint, so Invalidate is enough
            // for a change to show.
            set {
                mRenderMode = value;
                Invalidate();
            }
        }

        [Category("VerticalLabel")]
        [Description("Text is displayed vertically in container.")]
        [DefaultValue("VerticalLabel")]
        public string LabelText {
            // Only repaints: Height is left as it is, so text longer than the control is cut down
            // by CompactString until a new size is applied, as VerticalLabelsPanel.UpdateLayout
            // does.
            set {
                mpLabelText = value;
                Invalidate();
            }
            get { return mpLabelText; }
        }

        [Category("VerticalLabel")]
        [Description("Whether the text will be drawn from Bottom or from Top.")]
        public TextStart TextFrom {
            set {
                mTextStart = value;
                CreateRegions();
                Invalidate();
            }
            get { return mTextStart;}
        }

        [Category("VerticalLabel")]
        [Description("Vertical Label ID")]
        public int ID {
            set { mVerticalLabelID = value; }
            get { return mVerticalLabelID;  }
        }

        [Category("VerticalLabel")]
        [Description("Vertical Label Name ID")]
        [DefaultValue("VerticalLabel")]
        public string NameID {
            set { mVerticalLabelNameID = value; }
            get { return mVerticalLabelNameID; }
        }

        [Category("VerticalLabel")]
        [Description("Vertical Label ID")]
        public Int32 MinimumHeight {
            // The text is drawn turned, so its unrotated width is the length it needs along the
            // control's height: the measured width plus 8, rounded up, e.g. 63.4 gives 72. With no
            // bitmap (after CreateRegions, before the next paint) the current Height is returned
            // instead.
            get {
                mMinimumHeight = Height;

                Bitmap lpBackBuffer = mpBackBuffer;
                if(lpBackBuffer != null) {
                    Graphics lpGraphics = Graphics.FromImage(lpBackBuffer);
                    SizeF lpMinSize = lpGraphics.MeasureString(mpLabelText, Font);
                    mMinimumHeight = (int)Math.Ceiling(lpMinSize.Width + 8);
                }
                return mMinimumHeight;
            }

        }

        [Category("VerticalLabel")]
        [Description("Vertical Label Available to be draw")]
        public Boolean Available {
            get {
                return mAvailable;
            }
            set {
                mAvailable = value;
            }
        }
        #endregion

        /// <summary>
        /// Called from Dispose(true); the path and bitmap fields are cleared after release so they
        /// are not disposed twice.
        /// </summary>
        private void DisposeResources()
        {
            //Dispose buffers and paths.
            GraphicsPath lpMainPath = mpMainPath;
            if (lpMainPath != null) {
                lpMainPath.Dispose();
                mpMainPath = null;
            }

            Bitmap lpBackBuffer = mpBackBuffer;
            if (lpBackBuffer != null) {
                lpBackBuffer.Dispose();
                mpBackBuffer = null;
            }

            IContainer lpComponents = components;
            if (lpComponents != null) {
                lpComponents.Dispose();
            }
        }

        /// <summary>
        /// The bitmap is cleared to the system control color, filled with the background brush,
        /// stroked with the border, then the coordinate system is turned and the shortened text
        /// drawn; the result is copied unscaled, so the bitmap's size decides what appears.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            SolidBrush lpTextBrush = new SolidBrush(this.ForeColor);

            //Máscara de transparencia
            Color ltclrBackground = this.BackColor;
            SolidBrush lpBackground;
            // Color.Empty has zero alpha, so the fill below leaves the control color from Clear
            // showing instead of BackColor.
            if (mTransparentBackGround) {
                lpBackground = new SolidBrush(Color.Empty);
            }
            else {
                lpBackground = new SolidBrush(ltclrBackground);
            }
            
            SizeF lpMinSize;
            Color ltclrTextColor = lpTextBrush.Color;
            Color ltclrBrushControlDark = System.Drawing.SystemColors.ControlDark;
            // Per-channel average of ControlDark and the text color at full alpha; for example
            // (160,160,160) with black text gives (80,80,80).
            Color ltclrPenDark = Color.FromArgb(255, (ltclrBrushControlDark.R + ltclrTextColor.R) / 2, (ltclrBrushControlDark.G + ltclrTextColor.G) / 2, (ltclrBrushControlDark.B + ltclrTextColor.B) / 2);
            Pen lbPen = new Pen(ltclrPenDark);
            if (mpBackBuffer == null) {
                mpBackBuffer = new Bitmap(Width, Height);
            }
            Graphics lpGraphics = Graphics.FromImage(mpBackBuffer);
            Color ltclrBackgraundControl = System.Drawing.SystemColors.Control;
            lpGraphics.Clear(ltclrBackgraundControl);

            double lbWidth = mpBackBuffer.Width;
            double lbHeight = mpBackBuffer.Height;
            //Califica el texto a la medida del control
            string lbText = CompactString(mpLabelText, mpBackBuffer.Height - 6, lpGraphics, this.Font);
            // lbText was shortened to fit the bitmap height minus 6; its measured width, rounded
            // up, is the space it takes along the control's height once turned.
            lpMinSize = lpGraphics.MeasureString(lbText, this.Font);
            Int32 liFontHeight = (int)Math.Ceiling(lpMinSize.Width);

            //Calcular la posición del texto a partir de la medida del control
            Int32 liLeftMargin = (int)((this.Height - liFontHeight) / 2 + 2);

            // In the turned coordinates x runs along the control's height and y across its width,
            // so the margin above centers the text lengthwise plus 2 and the one below centers its
            // line height: Height 123, Width 41, text 71 long and 15 high gives x = (123-71)/2+2 =
            // 28 and y = (41-15)/2 = 13.
            Int32 liFontWidth = (int)Math.Ceiling(lpMinSize.Height);
            Int32 liTopMargin = (this.Width - liFontWidth) / 2;

            lpGraphics.TextRenderingHint = mRenderMode;
            lpGraphics.SmoothingMode = SmoothingMode.HighQuality;

            //Dibuja la máscara del control
            lpGraphics.FillRectangle(lpBackground, 0, 0, Width, Height);

            //Dibuja el borde del control
            lpGraphics.DrawPath(lbPen, mpMainPath);

            //Transforma el texto de manera vertical
            if (mTextStart == TextStart.FromBottom) {
                // Origin at the bottom-left corner and a 270-degree turn make x point up and y
                // point right, so the text starts near the bottom and reads upward.
                lpGraphics.TranslateTransform(0, (float)(lbHeight));
                lpGraphics.RotateTransform(270.0f);
            }
            else {
                // Origin at the top-right corner and a 90-degree turn make x point down and y
                // point left, so the text starts near the top and reads downward, measured in from
                // the right edge.
                lpGraphics.TranslateTransform((float)lbWidth, 0);
                lpGraphics.RotateTransform(90.0f);
            }

            //Dibuja el texto sobre el mpBackBuffer
            lpGraphics.DrawString(lbText, Font, lpTextBrush, liLeftMargin, liTopMargin, StringFormat.GenericTypographic);

            lpGraphics.ResetTransform();

            //Pasa lo dibujado en el mpBackBuffer a la pantalla.
            e.Graphics.DrawImageUnscaled(mpBackBuffer, 0, 0);

            lpGraphics.Dispose();
            lbPen.Dispose();
            lpBackground.Dispose();
            lpTextBrush.Dispose();
        }

        /// <summary>
        /// A new size needs a new border path and a new bitmap; CreateRegions handles both and
        /// already repaints with Refresh.
        /// </summary>
        protected override void OnSizeChanged(System.EventArgs e)
        {
            CreateRegions();
            Invalidate();
        }

        protected override CreateParams CreateParams {
            get {
                //Utilice la clase CreateParams para acceder a WS_EX_TRANSPARENT.
                CreateParams cp = base.CreateParams;
                //Establece el bit de CreateParams.ExStyle para WS_EX_TRANSPARENT
                //con el operador OR para obtener una concatenación de bits.
                cp.ExStyle = cp.ExStyle | 0x00000020;
                //Return el CreateParams actualizado.
                return cp;
            }
        }

        /// <summary>
        /// Returns ppString unchanged when TextRenderer says it fits within pMaximun pixels;
        /// otherwise returns the longest prefix that fits with "..." appended, or "..." alone when
        /// no prefix fits or the string has at most one character.
        /// </summary>
        private string CompactString(string ppString, Int32 pMaximun, Graphics ppGraphics, Font ppFont)
        {
            //Se obtiene el tamaño del texto para ver si se necesario reducirlo.
            Size liSize = TextRenderer.MeasureText(ppGraphics, ppString, ppFont);
            if (liSize.Width <= pMaximun) {
                return ppString;
            }
            //Optimice la localización del punto que se puede sustituir.
            //Inicialmente, least = 0, longest = ppString.Length:
            Int32 liLongest = ppString.Length;
            Int32 liLeast = 0;
            int liNewString;
            int liLength;
            string lpMiddle;
            string aux = "";

            if (liLongest > 1) {
                do {
                    // Steps shrink as n - n/2 and the prefix grows by each step whose candidate
                    // fits, a binary search: for 10 characters where 6 fit but 7 do not, the
                    // lengths tried are 5 (fits), 8, 7, 6 (fits).
                    liLongest = liLongest - liLongest / 2;
                    liNewString = liLeast + liLongest;
                    liLength = ppString.Length;
                    if (liNewString <= liLength) {

                        // Substring at the string's length adds nothing, so the candidate is the
                        // prefix plus the ellipsis.
                        lpMiddle = ppString.Substring(0, liNewString) + spEllipsisChars + ppString.Substring(liLength);
                        liSize = TextRenderer.MeasureText(ppGraphics, lpMiddle, ppFont);

                        // The candidate counts as fitting only when its measured width plus 2
                        // stays within pMaximun.
                        liSize.Width = liSize.Width + 2;

                        if (liSize.Width <= pMaximun) {
                            liLeast = liLeast + liLongest;
                            // Prefix lengths only grow, so aux holds the longest candidate
                            // accepted so far.
                            aux = lpMiddle;
                        }
                    }
                } while (liLongest > 1);

                if (liLeast != 0) {
                    return aux;
                }
            }
            return spEllipsisChars;
        }

        /// <summary>
        /// Drops the bitmap so the next paint allocates one at the current size, then rebuilds the
        /// border as an open outline with one-pixel stepped corners; Refresh at the end repaints at
        /// once.
        /// </summary>
        private void CreateRegions()
        {
            Int32 liWidth = Width;
            Int32 liHeight = Height;
            Bitmap lpBackBuffer = mpBackBuffer;

            if (lpBackBuffer != null) {
                lpBackBuffer.Dispose();
                mpBackBuffer = null;
            }

            if (mpMainPath == null) {
                mpMainPath = new GraphicsPath();
            }
            mpMainPath.Reset();

            // Start point - Top Left
            Int32 x = liWidth;
            Int32 y = liHeight;
            if (mTextStart == TextStart.FromBottom) {
                // Top edge, right side and bottom edge, leaving the left side open: with Width 41
                // the top edge runs from x 2 to 38, steps through (39,1) to (40,2), and the right
                // edge runs down x 40.
                mpMainPath.AddLine(2, 0, x - 3, 0);

                mpMainPath.AddLine(x - 3, 0, x - 3, 1);
                mpMainPath.AddLine(x - 3, 1, x - 2, 1);
                mpMainPath.AddLine(x - 2, 1, x - 2, 2);
                mpMainPath.AddLine(x - 2, 2, x - 1, 2);

                int y1 = y - 3;
                mpMainPath.AddLine(x - 1, 2, x - 1, y1);
                mpMainPath.AddLine(x - 1, y1, x - 2, y1);

                int y2 = y - 2;
                mpMainPath.AddLine(x - 2, y1, x - 2, y2);
                mpMainPath.AddLine(x - 2, y2, x - 3, y2);

                int y3 = y - 1;
                mpMainPath.AddLine(x - 3, y2, x - 3, y3);
                mpMainPath.AddLine(x - 3, y3, 2, y3);
            }
            else {
                // Mirror image: bottom edge, left side and top edge, leaving the right side open;
                // here the horizontal edges reach the last column x - 1.
                int y3 = y - 1;
                int _x = x - 1;
                mpMainPath.AddLine(_x, y3, 2, y3);

                int y2 = y - 2;
                mpMainPath.AddLine(2, y3, 2, y2);
                mpMainPath.AddLine(2, y2, 1, y2);

                int y1 = y - 3;
                mpMainPath.AddLine(1, y2, 1, y1);
                mpMainPath.AddLine(1, y1, 0, y1);

                mpMainPath.AddLine(0, y1, 0, 2);
                mpMainPath.AddLine(0, 2, 1, 2);
                mpMainPath.AddLine(1, 2, 1, 1);
                mpMainPath.AddLine(1, 1, 2, 1);
                mpMainPath.AddLine(2, 1, 2, 0);
                mpMainPath.AddLine(2, 0, _x, 0);
            }
            Refresh();
        }

        /// <summary>
        /// Highlight is the per-channel average of the system control color and white, e.g.
        /// (240,240,240) becomes (247,247,247) with integer division.
        /// </summary>
        private void VerticalLabel_MouseEnter(object sender, System.EventArgs e)
        {
            Color ltclrBackControl = System.Drawing.SystemColors.Control;
            Color lpNewBackColor = Color.FromArgb(255, (ltclrBackControl.R + 255) / 2, (ltclrBackControl.G + 255) / 2, (ltclrBackControl.B + 255) / 2);
            this.BackColor = lpNewBackColor;
            mMouseOver = true;
        }

        private void VerticalLabel_MouseLeave(object sender, System.EventArgs e)
        {
            mMouseOver = false;
            Color ltclrBackControl = System.Drawing.SystemColors.Control;
            this.BackColor = ltclrBackControl;
        }

        /// <summary>
        /// The Tag is the event's payload, so nothing is raised while it is null.
        /// </summary>
        private void VerticalLabel_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (Tag != null && mMouseOver && e.Button == MouseButtons.Left) {
                VerticalLabelMouseClickEvent?.Invoke(Tag);
            }

        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // VerticalLabel
            //
            this.Name = "VerticalLabel";
            this.Size = new System.Drawing.Size(41, 123);
            this.MouseLeave += new System.EventHandler(this.VerticalLabel_MouseLeave);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.VerticalLabel_MouseClick);
            this.MouseEnter += new System.EventHandler(this.VerticalLabel_MouseEnter);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Path, bitmap and components are released only when disposing is true; the finally still
        /// runs the base Dispose if DisposeResources throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                try {
                    DisposeResources();
                }
                finally {
                    base.Dispose(true);
                }
            }
            else {
                base.Dispose(false);
            }
        }
    }

    /// <summary>
    /// VerticalLabelsPanel lays labels out in the order they are held here; CollectionBase rejects
    /// null items and throws ArgumentException on Remove of a label that is not in the list.
    /// </summary>
    public class VerticalLabelCollection : System.Collections.CollectionBase
    {
        // Constructor
        public VerticalLabelCollection()
        {
        }

        // Propiedades
        public VerticalLabel this[int pIndex] {
            get { return ((VerticalLabel)List[pIndex]); }
        }

        public bool Contains(VerticalLabel ppLabel)
        {
            return List.Contains(ppLabel);
        }
        //Métodos
        public int Add(VerticalLabel ppLabel)
        {
            return List.Add(ppLabel);
        }
        public void Remove(VerticalLabel ppLabel)
        {
            List.Remove(ppLabel);
        }
    }
}
