using System;

using Motion;

namespace TrackingGui
{
    public unsafe partial class TrackingObjectPane
    {
        /// <summary>
        /// Copies the object's times, flags, translation (or feature position) and rotation out
        /// of the sequence into the graph buffers.
        /// </summary>
        private void CopyDataArray()
        {
            if (mpSequence != null)
                mpSequence->GetModelData(mModelIndex, mFeatureIndex, mIsCoded, mpTimeValue, mpValidValue, mpDetected, mpTranslationValue, mpRotationValues);
        }

        /// <summary>
        /// Checks the menu's translation and rotation axes as the model's information in the
        /// sequence sets them; features and models without information keep the designer checks.
        /// </summary>
        private void UpdateMenuWithModelInformation()
        {
            if (mpSequence == null || mFeatureIndex >= 0 || mModelIndex < 0 || mModelIndex >= mpSequence->GetNumberOfModels())
                return;
            ModelInformation* lpInformation = mpSequence->GetModelInformation(mModelIndex);
            if (lpInformation == null)
                return;

            bool lX, lY, lZ;
            TrackingReference.GetCoordinateFromAxisType(lpInformation->GetTranslation(), out lX, out lY, out lZ);
            mpTranslationToolStripMenuItem.Checked = lX || lY || lZ;
            mpXToolStripMenuItem.Checked = lX;
            mpYToolStripMenuItem.Checked = lY;
            mpZToolStripMenuItem.Checked = lZ;

            TrackingReference.GetCoordinateFromAxisType(lpInformation->GetRotation(), out lX, out lY, out lZ);
            mpRotationToolStripMenuItem.Checked = lX || lY || lZ;
            mpRXToolStripMenuItem.Checked = lX;
            mpRYToolStripMenuItem.Checked = lY;
            mpRZToolStripMenuItem.Checked = lZ;
        }

        /// <summary>
        /// Index of the recorded time nearest to pTime, or -1 without data.
        /// </summary>
        private int GetTimeIndex(float pTime)
        {
            int lIndex = -1;
            float lDistance = float.MaxValue;
            if (mpTimeValue != null)
            {
                for (int i = 0; i < mpTimeValue->size; i++)
                {
                    float lCurrent = Math.Abs((float)mpTimeValue->Get(i) - pTime);
                    if (lCurrent < lDistance)
                    {
                        lDistance = lCurrent;
                        lIndex = i;
                    }
                }
            }
            return lIndex;
        }

        /// <summary>
        /// A menu check changed which graphs are shown: lays them out again, gives the shown ones
        /// their points at the current range and tells the owner the graph count may have changed.
        /// </summary>
        private void UpdateShownGraphics()
        {
            float lMinimum = mpTranslationXYZGraphics.HVisibleRange[0];
            float lMaximum = mpTranslationXYZGraphics.HVisibleRange[1];
            UpdateGraphicsLayout();
            RefreshGraphics(false, lMinimum, lMaximum);
            raise_GraphCountChanged();
        }

        private void ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UpdateShownGraphics();
        }

        private void mpTranslationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UpdateShownGraphics();
        }

        private void mpRotationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UpdateShownGraphics();
        }

        private void TrackingPane_TranslationMouseClickOnGraph(float pHorizontalValue, float pVerticalValue)
        {
            raise_MouseClickOnGraph(pHorizontalValue, pVerticalValue, GetTimeIndex(pHorizontalValue));
        }

        private void TrackingPane_RotationMouseClickOnGraph(float pHorizontalValue, float pVerticalValue)
        {
            raise_MouseClickOnGraph(pHorizontalValue, pVerticalValue, GetTimeIndex(pHorizontalValue));
        }
    }
}
