/*
 * Static helpers for the entity-building GUI: highlight and axis colours, a numeric key filter,
 * and wrappers that begin or undo entity creation on a primary section through EntityKernel.
 * ComboBoxMethodItem pairs display text with an integer fitting method, so a combobox shows the
 * text while code reads the method.
 */
using System.Windows.Forms;
using System.Drawing;

using UtilitiesGui;

namespace BuildEntityGui
{
	//---------------------------------------------------------------------------
	//
	// Highlighting colours.
	//
	//---------------------------------------------------------------------------
	class BuildEntityUtilities
	{
		public static Color sHighlightedColor		= Color.Cyan;
		/// <summary>
		/// Unlike the two cyan entries, the selected colour is Color.Empty rather than an actual
		/// colour.
		/// </summary>
		public static Color sSelectedColor			= Color.Empty;	 
		public static Color sNewlyCreatedEntityColor	= Color.Cyan;

		/// <summary>
		/// Axes follow the usual X red, Y green, Z blue scheme, each at full intensity.
		/// </summary>
		public static Color sAxisXColor = Color.FromArgb(255,0,0);
		public static Color sAxisYColor = Color.FromArgb(0,255,0);
		public static Color sAxisZColor = Color.FromArgb(0,0,255);

		//-----------------------------------------------------------------------
		//
		// NumericalTextBox_KeyPress
		//
		//-----------------------------------------------------------------------
		public static void NumericalTextBox_KeyPress(object sender, KeyPressEventArgs e, bool pCanUseNegativeSign)
		{
			// Uses the same filter as AddEntityMethodBase's per-box handler.
			UtilitiesGui.Utilities.NumericOnly(e);
		}

		//-----------------------------------------------------------------------
		//
		// The section's entity creation: begun, and undone
		//
		//-----------------------------------------------------------------------
		public static unsafe void AddBuildEntityFeaturesToPrimarySection(void* ppPrimarySection)
		{
			// Starts entity creation on the given section. The two methods below undo it.
			EntityKernel.BeginCreation(ppPrimarySection);
		}

		public static unsafe void RemoveBuildEntityFeaturesFromPrimarySection(void* ppPrimarySection)
		{
			EntityKernel.RemoveCreated(ppPrimarySection);
		}

		public static unsafe void FreePrimarySectionClass(void* ppPrimarySection)
		{
			// This performs the same RemoveCreated call as
			// RemoveBuildEntityFeaturesFromPrimarySection.
			EntityKernel.RemoveCreated(ppPrimarySection);
		}
	}


	//---------------------------------------------------------------------------
	//
	// ComboBoxMethodItem to display in the selection method combobox
	//
	//---------------------------------------------------------------------------
	public class ComboBoxMethodItem
	{
		//-----------------------------------------------------------------------
		//
		// Constructor
		//
		//-----------------------------------------------------------------------
		public ComboBoxMethodItem(string ppText, int pFittingMethod)
		{
			// The text is shown to the user, and the integer is what callers read back through
			// FittingMethod.
			mpText = ppText;
			mFittingMethod = pFittingMethod;
		}

		//-----------------------------------------------------------------------
		//
		// Returns the fitting method of this item
		//
		//-----------------------------------------------------------------------
		public int FittingMethod
		{
			get { return mFittingMethod; }
		}
		
		//-----------------------------------------------------------------------
		//
		// ToString override, returns the text so that the combobox
		// can display it
		//
		//-----------------------------------------------------------------------
		public override string ToString()
		{
			// ComboBox displays items through ToString, so returning the text makes the item show
			// its label.
			return mpText;
		}

		private string mpText;
		private int    mFittingMethod;
	}
}
