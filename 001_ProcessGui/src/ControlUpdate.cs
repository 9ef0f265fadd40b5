/*
 * Keeps a tree of updaters that refresh WinForms controls. Update works on one node and then on
 * its children: it sets visibility and availability first, runs each child's full Update in the
 * order the children were added, and then applies state, enabled and location. A flag stays raised
 * for the whole pass. GetUpdater recovers an updater stored in a control's Tag, and TaggedItem
 * pairs a display string with any object.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace ProcessGui
{
	/// <summary>
	/// Summary description for ControlUpdate.
	/// </summary>
	internal class ControlUpdateBase
	{
		protected ArrayList mpChilds;
		protected bool mCurrentlyUpdating;
		protected bool mCurrentlyEditing;

		public ControlUpdateBase()
		{
			mCurrentlyUpdating=false;
			mCurrentlyEditing=false;
			mpChilds = new ArrayList();
		}
		/// <summary>
		/// Returns null when the Tag is empty; a non-null Tag of any other type makes the cast
		/// throw InvalidCastException.
		/// </summary>
		public static ControlUpdateBase GetUpdater(Control pControl)
		{
			if (pControl.Tag == null)
			{
				return null;
			}
			return (ControlUpdateBase) (pControl.Tag);
		}

		public bool IsCurrentlyUpdating()
		{
			return mCurrentlyUpdating;
		}
		public void SetCurrentlyUpdating(bool pUpdating)
		{
			mCurrentlyUpdating = pUpdating;
		}
		public bool IsCurrentlyEditing()
		{
			return mCurrentlyEditing; 
		}
		public void SetCurrentlyEditing(bool pEditing)
		{
			mCurrentlyEditing = pEditing;
		}

		public void AddChild(ControlUpdateBase ppChild)
		{
			mpChilds.Add(ppChild);
		}

		/// <summary>
		/// Every hook does nothing by default, so a subclass overrides only the steps its control
		/// needs.
		/// </summary>
		public virtual void SetState()
		{
		}
		public virtual void SetEnabled()
		{
		}

		public virtual void SetVisible()
		{
		}

		public virtual void SetAvailable()
		{
		}

		public virtual void SetLocation()
		{
		}

		public void Update()
		{
			// The flag stays true while the children update as well; if a hook throws, nothing
			// sets it back to false.
			mCurrentlyUpdating = true;
			// first set visible
			this.SetVisible();
			this.SetAvailable();
			// Children finish their whole Update before the parent's SetState and SetEnabled run,
			// so those steps see children that are already refreshed.
			foreach (ControlUpdateBase lpChild in mpChilds)
			{
				lpChild.Update();
			}
			this.SetState();
			this.SetEnabled();
			this.SetLocation(); // WE CALL IT HERE SO THAT THE SIZE SET IS IN ANY CASE CONSISTENT WITH THE POSITION...
			mCurrentlyUpdating = false;
		}

	}

	// A basic type to pack objects together
	internal class TaggedItem : IDisposable
	{
		private object mpTag;
		private string mpString;
		
		public TaggedItem(string ppString)
		{
			mpString = ppString;
		}

		public TaggedItem()
		{
			mpTag = null;
			mpString = null;
		}
		
		public Object Tag
		{
			get { return mpTag; }
			set { mpTag = value; }
		}

		public String Text
		{
			get { return mpString; }
			set { mpString = value; }
		}

		/// <summary>
		/// List controls show items through ToString; an item built with the parameterless
		/// constructor yields null here.
		/// </summary>
		public override string ToString()
		{
			return mpString;
		}

		protected virtual void Dispose(bool pDispose)
		{
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
