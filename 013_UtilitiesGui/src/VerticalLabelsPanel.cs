/*
 * Stacks the VerticalLabels held in Labels down a narrow panel, each as wide as the panel.
 * UpdateLayout runs on every resize: it removes all child controls, re-adds the available labels
 * with sizes and side offsets, then sets their tops, at their own heights when all fit or at equal
 * shared heights when they do not. Adding labels to Labels does not lay them out; that waits for
 * the next UpdateLayout.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace UtilitiesGui
{
    public class VerticalLabelsPanel : System.Windows.Forms.UserControl
    {
        private Int32 mDefaultLabelHeight;
        private Int32 mFinalHeight;
        private VerticalLabelCollection mpCollection;
        private System.ComponentModel.Container components;

        public VerticalLabelsPanel()
            : base()
        {

            mDefaultLabelHeight = 100;
            mFinalHeight = 0;
            try {
                InitializeComponent();

                //Opcionales: Optimiza el buffer de dibujo.
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                SetStyle(ControlStyles.DoubleBuffer, true);
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);

                mpCollection = new VerticalLabelCollection();
            } catch {
                base.Dispose(true);
                throw;
            }
        }

        [Category("VerticalLabelPanel")]
        [Description("The Vertical Label contained in the VerticalLabelPanel")]
        public VerticalLabelCollection Labels {
            get { return mpCollection; }
        }

        [Category("VerticalLabelPanel")]
        [Description("Default Vertical Label Height")]
        public int DefaultLabelHeight   {
            // The setter does not relayout; a new value shows at the next UpdateLayout.
            set {mDefaultLabelHeight = value;}
            get {return mDefaultLabelHeight;}
        }
        private void DisposeComponents()
        {
            IContainer lpContainer = components;
            if(lpContainer != null) {
                lpContainer.Dispose();
            }
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            UpdateLayout();
        }

        /// <summary>
        /// Controls.Clear only detaches the labels, and re-adding them keeps collection order; each
        /// label's height is the larger of DefaultLabelHeight and its MinimumHeight.
        /// </summary>
        internal void UpdateLayout()
        {
            if (Labels != null) {
                Int32 liHeightAccu = 0;

                //Limpia los controles de interface
                this.Controls.Clear();
                //Verifica el alto de cada uno de los PictureLabel
                foreach (VerticalLabel lpLabel in Labels) {
                    if (lpLabel.Available) {
                        lpLabel.Size = new Size(Width, Math.Max(mDefaultLabelHeight, lpLabel.MinimumHeight));
                        //Verifica de donde debe partir para dibujar el texto.
                        if(lpLabel.TextFrom == VerticalLabel.TextStart.FromBottom) {
                            // The label's border is open on the left when reading from the bottom
                            // and on the right otherwise; the one-pixel offset pushes that open
                            // side past the panel's edge.
                            lpLabel.Left = -1;
                        }
                        else {
                            lpLabel.Left = 1;
                        }

                        //Acumula el alto
                        liHeightAccu = lpLabel.Height + liHeightAccu;
                        // One pixel of gap after each label; the trailing gap is taken off after
                        // the loop.
                        liHeightAccu = liHeightAccu + 1;
                        Controls.Add(lpLabel);
                    }
                }

                liHeightAccu = liHeightAccu - 1;

                Int32 liTop = 0;
                // With no available labels the total is -1, so this branch is taken and the
                // division below never runs with a zero count.
                if (liHeightAccu < Height) {
                    foreach (VerticalLabel lpLabel in Labels) {
                        if (lpLabel.Available) {
                            lpLabel.Top = liTop;
                            liTop = lpLabel.Height + liTop + 1;
                        }
                    }
                }
                else {
                    // Parsed as (Height / Count) - 1 and counts unavailable labels too: Height 416
                    // with 3 labels gives 137, with tops at 0, 138 and 276.
                    int liLabelHeight = Height / Labels.Count - 1;
                    foreach (VerticalLabel lpLabel in Labels) {
                        if (lpLabel.Available) {
                            lpLabel.Top = liTop;
                            lpLabel.Height = liLabelHeight;
                            liTop = lpLabel.Height + liTop + 1;
                        }
                    }
                }
            }
            Invalidate();
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.SuspendLayout();

            this.Size = new Size(44, 416);
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                try {
                    DisposeComponents();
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
}
