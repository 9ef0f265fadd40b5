/*
 * Lets the user pick coded features to add to the current scan. Every feature lives in
 * mpCodedFeatureList as an item with a Selected flag, and PopulateListBox rebuilds both list boxes
 * from that flag after each change. Features come from the tracker's observed codes or from a code
 * typed into the text box. When the form closes, the selected codes are sent to the scan, but only
 * if OK set mCancelAddModel to false first.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using UtilitiesGui;

namespace TrackerGui
{
    /// <summary>
    /// Dialog for choosing coded features to add to the current scan
    /// </summary>
    public partial class AddCodedFeatureForm : Form
    {
        private TrackerManagerGui mpTrackerManagerGui;
        private ArrayList mpCodedFeatureList;
        private bool mCancelAddModel;
        private bool mDefaultTextPresent;

        public AddCodedFeatureForm(TrackerManagerGui ppTrackerManagerGui)
        {
            mpTrackerManagerGui = ppTrackerManagerGui;
            mpCodedFeatureList = new ArrayList();
            // Starts true, so closing the window any way other than OK adds nothing.
            mCancelAddModel = true;
            // True while the text box still shows its designer text, which the first click clears.
            mDefaultTextPresent = true;

            InitializeComponent();

            Text = GlobalDefinitionsBase.Instance().GetSoftwareName() + Text;
            Icon softwareIcon = GlobalDefinitionsBase.Instance().GetSoftwareIcon();
            if (softwareIcon == null)
            {
                ShowIcon = false;
            }
            else
            {
                Icon = softwareIcon;
                ShowIcon = true;
            }

            InitializeFeatureList();
            PopulateListBox();
        }

        /// <summary>
        /// Offers the coded features the tracker observes, in code order
        /// </summary>
        private unsafe void InitializeFeatureList()
        {
            CTrackManager* pCTrackManager = mpTrackerManagerGui.GetCTrackManager();
            // With no track manager the list stays empty, and the dialog only offers typed codes.
            if (pCTrackManager != null)
            {
                for (int i = 0; i < TrackerNative.GetObservedCodedFeatureCount(pCTrackManager); i++)
                {
                    CodedFeatureItem item = new CodedFeatureItem(TrackerNative.GetObservedCodedFeature(pCTrackManager, i));
                    // Contains uses CodedFeatureItem's own equality, so a code observed twice
                    // appears once.
                    if (!mpCodedFeatureList.Contains(item))
                    {
                        mpCodedFeatureList.Add(item);
                    }
                }
            }
            mpCodedFeatureList.Sort();
        }

        /// <summary>
        /// Fills both list boxes from the feature list according to the selection state
        /// </summary>
        private void PopulateListBox()
        {
            // Both boxes are cleared and refilled in list order, so each box stays in sorted code
            // order.
            mpUnSelectedElementListBox.Items.Clear();
            mpSelectedElementListBox.Items.Clear();
            foreach (CodedFeatureItem item in mpCodedFeatureList)
            {
                if (item.Selected)
                {
                    mpSelectedElementListBox.Items.Add(item);
                }
                else
                {
                    mpUnSelectedElementListBox.Items.Add(item);
                }
            }
        }

        private void mpUnSelectedElementListBox_DoubleClick(object sender, EventArgs e)
        {
            mpSelectButton.PerformClick();
        }

        private void mpUnSelectedElementListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking list entries drops a half-typed code so Select acts on the list, but the
            // default text is left in place.
            if (mpUnSelectedElementListBox.SelectedIndices.Count > 0 && !mDefaultTextPresent)
            {
                mpNewFeatureTextBox.Text = "";
            }
        }

        private void mpSelectedElementListBox_DoubleClick(object sender, EventArgs e)
        {
            mpUnSelectButton.PerformClick();
        }

        private void mpSelectButton_Click(object sender, EventArgs e)
        {
            // With nothing picked in the available list, the text box is read as a code instead:
            // "12" adds feature 12 already selected, "500" is refused by the limit check but still
            // cleared, and "abc" is left in the box.
            if (mpUnSelectedElementListBox.SelectedItems.Count <= 0)
            {
                int code;
                if (int.TryParse(mpNewFeatureTextBox.Text, out code))
                {
                    CodedFeatureItem newItem = new CodedFeatureItem(code);
                    newItem.Selected = true;
                    // A code that is already listed is not added again, and its existing item
                    // keeps its current Selected state.
                    if (code <= 447 && !mpCodedFeatureList.Contains(newItem))
                    {
                        mpCodedFeatureList.Add(newItem);
                        mpCodedFeatureList.Sort();
                    }
                    mpNewFeatureTextBox.Text = "";
                }
            }
            else
            {
                // The box holds the same item objects as mpCodedFeatureList, so setting the flag
                // here changes the list itself.
                foreach (CodedFeatureItem item in mpUnSelectedElementListBox.SelectedItems)
                {
                    item.Selected = true;
                }
            }
            PopulateListBox();
        }

        private void mpUnSelectButton_Click(object sender, EventArgs e)
        {
            if (mpSelectedElementListBox.SelectedItems.Count > 0)
            {
                foreach (CodedFeatureItem item in mpSelectedElementListBox.SelectedItems)
                {
                    item.Selected = false;
                }
                PopulateListBox();
            }
        }

        private void mpNewFeatureTextBox_Click(object sender, EventArgs e)
        {
            if (mDefaultTextPresent)
            {
                mDefaultTextPresent = false;
                mpNewFeatureTextBox.Text = "";
                mpNewFeatureTextBox.ForeColor = Color.Black;
            }
            // Clearing the list selection makes the next Select use the typed code.
            mpUnSelectedElementListBox.ClearSelected();
        }

        private void mpNewFeatureTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the text box acts like the Select button.
            if (e.KeyChar == '\r')
            {
                mpSelectButton.PerformClick();
            }
        }

        private void mpOkButton_Click(object sender, EventArgs e)
        {
            mCancelAddModel = false;
            Close();
        }

        private void mpCancelButton_Click(object sender, EventArgs e)
        {
            mCancelAddModel = true;
            Close();
        }

        /// <summary>
        /// Adds the selected coded features to the scan when the dialog was confirmed
        /// </summary>
        private unsafe void AddCodedFeatureForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // FormClosing runs for every close path, so only a close from OK adds features.
            if (!mCancelAddModel)
            {
                Scan* pScan = TrackerNative.GetScan(mpTrackerManagerGui.GetCTrackManager());
                foreach (CodedFeatureItem item in mpCodedFeatureList)
                {
                    if (item.Selected)
                    {
                        // Codes are added in the list's sorted order.
                        TrackerNative.AddCodedFeature(pScan, item.Code);
                    }
                }
            }
        }
    }
}
