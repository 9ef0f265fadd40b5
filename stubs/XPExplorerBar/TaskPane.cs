// Stand-in for the outside task-pane library's TaskPane: a scrolling pane that stacks its Expandos top to bottom.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace XPExplorerBar
{
	public class TaskPane : Panel, ISupportInitialize
	{
		// Space around and between the Expandos (the designers place them 12 pixels apart).
		private const int Gap = 12;

		private bool mStacking;

		public TaskPane()
		{
			Expandos = new ExpandoCollection(this);
			BackColor = Color.FromArgb(123, 162, 231);
			AutoScroll = true;
		}

		/// <summary>The Expandos, in the order they are stacked.</summary>
		public ExpandoCollection Expandos { get; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
			PerformLayout();
		}

		// Shown Expandos go one under the other at the width of the pane; hidden and unavailable ones are
		// skipped. Stacked before and after the base layout, which sizes the scroll range from them and
		// may change the client width when a scroll bar comes or goes.
		protected override void OnLayout(LayoutEventArgs levent)
		{
			Stack();
			base.OnLayout(levent);
			Stack();
		}

		private void Stack()
		{
			if (mStacking)
				return;
			mStacking = true;
			try
			{
				Point lOrigin = AutoScrollPosition;
				int y = lOrigin.Y + Gap;
				// The width left beside a vertical scroll bar (Mono keeps the bar inside ClientSize).
				int lWidth = System.Math.Min(ClientSize.Width, DisplayRectangle.Width) - 2 * Gap;
				foreach (Expando lExpando in Expandos)
				{
					if (lExpando.Parent != this || !lExpando.Shown)
						continue;
					lExpando.SetBounds(lOrigin.X + Gap, y, lWidth, 0, BoundsSpecified.Location | BoundsSpecified.Width);
					y += lExpando.Height + Gap;
				}
			}
			finally { mStacking = false; }
		}

		/// <summary>The Expandos of a TaskPane: each is one of its child controls.</summary>
		public class ExpandoCollection : IEnumerable
		{
			private readonly TaskPane mOwner;
			private readonly List<Expando> mList = new List<Expando>();

			internal ExpandoCollection(TaskPane ppOwner)
			{
				mOwner = ppOwner;
			}

			public void Add(Expando ppExpando)
			{
				mList.Add(ppExpando);
				mOwner.Controls.Add(ppExpando);
			}

			public void AddRange(Expando[] ppExpandos)
			{
				foreach (Expando lExpando in ppExpandos)
					Add(lExpando);
			}

			public IEnumerator GetEnumerator()
			{
				return mList.GetEnumerator();
			}
		}
	}
}
