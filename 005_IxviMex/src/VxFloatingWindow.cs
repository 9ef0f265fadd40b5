using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxviMex
{
	/// <summary>
	/// A borderless window floating over the others (no task bar entry), shown and hidden with an
	/// animation, that its subclass paints itself (PerformPaint) over its whole area (Bound).
	/// </summary>
	public class VxFloatingWindow : Form
	{
		/// <summary>How the window comes and goes.</summary>
		public enum AnimateMode
		{
			/// <summary>At once.</summary>
			None,
			/// <summary>Unrolled from its top edge down (and rolled back up).</summary>
			Slide_Top,
			/// <summary>Faded in (and out).</summary>
			Blend
		}

		/// <summary>Steps an animation is played in.</summary>
		private const int AnimationSteps = 10;

		public VxFloatingWindow()
		{
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			TopMost = true;
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}

		/// <summary>The window's area, in its own coordinates.</summary>
		public Rectangle Bound
		{
			get { return new Rectangle(Point.Empty, Size); }
		}

		/// <summary>Shows the window, the animation taking about pTime milliseconds.</summary>
		public void ShowAnimate(AnimateMode pMode, uint pTime)
		{
			Size lSize = Size;
			if (pMode == AnimateMode.Blend)
				Opacity = 0;
			else if (pMode == AnimateMode.Slide_Top)
				Height = 1;
			Show();
			Animate(pMode, pTime, lSize, true);
		}

		/// <summary>Hides the window, the animation taking about pTime milliseconds.</summary>
		public void HideAnimate(AnimateMode pMode, uint pTime)
		{
			Animate(pMode, pTime, Size, false);
			Hide();
		}

		private void Animate(AnimateMode pMode, uint pTime, Size pSize, bool pShowing)
		{
			if (pMode != AnimateMode.None)
			{
				for (int lStep = 1; lStep <= AnimationSteps; lStep++)
				{
					double lShown = pShowing ? (double)lStep / AnimationSteps : 1.0 - (double)lStep / AnimationSteps;
					if (pMode == AnimateMode.Blend)
						Opacity = lShown;
					else
						Height = Math.Max(1, (int)(pSize.Height * lShown));
					Refresh();
					System.Threading.Thread.Sleep((int)(pTime / AnimationSteps));
				}
			}
			Opacity = 1;
			Size = pSize;
		}

		/// <summary>Paints the window (its subclass draws it all).</summary>
		protected virtual void PerformPaint(PaintEventArgs e)
		{
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			PerformPaint(e);
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		/// <summary>Closes and releases the window (a subclass may release its own things first).</summary>
		public new virtual void Dispose()
		{
			base.Dispose();
		}
	}
}
