namespace TrackingGui
{
    using System;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;

    public partial class TrackingTableControl
    {
        /// <summary>
        /// Adds the columns of an object: X, Y, Z of its translation (or feature position) and,
        /// when it can use rotation, RX, RY, RZ (hidden until its menu shows them). pIndex places
        /// the object among the others (-1: last). The first object also adds the time column.
        /// With pUpdateGraphics the table is filled again from the sequence.
        /// </summary>
        public unsafe void AddNewObject(String ppObjectName, int pModelIndex, int pFeatureIndex, [MarshalAs(UnmanagedType.U1)]bool pIsCoded, [MarshalAs(UnmanagedType.U1)]bool pUpdateGraphics, [MarshalAs(UnmanagedType.U1)]bool pCanUseRotation, int pIndex, TrackingSequence* ppSequence)
        {
            if (this.mpDataGridView.Columns.Count == 0)
            {
                DataGridViewTextBoxColumn lpTimeColumn = new DataGridViewTextBoxColumn();
                lpTimeColumn.Name = "mpTimeColumn";
                lpTimeColumn.HeaderText = this.mpStringManager.GetString("TrackingTableControlTime");
                lpTimeColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                this.mpDataGridView.Columns.Add(lpTimeColumn);
            }

            int liColumnIndex = this.mpDataGridView.Columns.Count;
            if (pIndex >= 0 && pIndex < this.mpObjectsFirstColumn.Count)
                liColumnIndex = ((DataGridViewColumn)this.mpObjectsFirstColumn[pIndex]).Index;

            ColumnInformation lpInformation = new ColumnInformation(this, pModelIndex, pFeatureIndex, pIsCoded, ppObjectName, pCanUseRotation, false, 0);
            String[] lpAxes = { "X", "Y", "Z" };
            for (int i = 0; i < (pCanUseRotation ? 6 : 3); i++)
            {
                bool lIsRotation = i >= 3;
                ColumnInformation lpColumnInformation = (i == 0) ? lpInformation : new ColumnInformation(lpInformation, lIsRotation, i % 3);
                DataGridViewTextBoxColumn lpColumn = new DataGridViewTextBoxColumn();
                lpColumn.HeaderText = ppObjectName + " " + (lIsRotation ? "R" : "") + lpAxes[i % 3] +
                    " (" + (lIsRotation ? "°" : UtilitiesGui.UnitsManager.LengthUnitSymbol()) + ")";
                lpColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                lpColumn.Tag = lpColumnInformation;
                lpColumn.ContextMenuStrip = lpInformation.Menu.GetMenuStrip();
                lpColumn.Visible = lIsRotation ? (lpInformation.Menu.ShowRotation && lpInformation.Menu.ShowRotationAxis(i % 3))
                                               : (lpInformation.Menu.ShowTranslation && lpInformation.Menu.ShowTranslationAxis(i % 3));
                this.mpDataGridView.Columns.Insert(liColumnIndex + i, lpColumn);
                if (i == 0)
                {
                    if (pIndex >= 0 && pIndex < this.mpObjectsFirstColumn.Count)
                        this.mpObjectsFirstColumn.Insert(pIndex, lpColumn);
                    else
                        this.mpObjectsFirstColumn.Add(lpColumn);
                }
            }

            // The new columns have no values yet: the next update reads every time again.
            this.InvalidateLastTime();
            if (pUpdateGraphics)
                this.UpdateObjectData(ppSequence);
        }

        /// <summary>
        /// Queues the values of every object at the times recorded since the last update (all of
        /// them after InvalidateLastTime or when the model count changed) and shows them; the
        /// sequence's selected time becomes the selected row. May be called from any thread.
        /// </summary>
        public unsafe void UpdateObjectData(TrackingSequence* ppSequence)
        {
            if (ppSequence == null)
                return;

            float* lpTranslation = stackalloc float[3];
            float* lpRotation = stackalloc float[3];
            this.mpSequence = ppSequence;

            this.mpDataQueueMutex.WaitOne();
            int lModelCount = ppSequence->GetNumberOfModels();
            if (lModelCount != this.mOldModelCount)
            {
                this.mOldModelCount = lModelCount;
                this.mLastTimestampValid = false;
            }

            uint lFirstTime = ppSequence->GetFirstTime();
            uint lSelectedTime = ppSequence->GetSelectedTime();
            int lRowIndex = 0;
            this.mNextSelectedTime = -1;
            for (int liTime = 0; liTime < ppSequence->GetTimeCount(); liTime++)
            {
                uint lTime = ppSequence->GetTime(liTime);
                bool lHasData = false;
                foreach (DataGridViewColumn lpColumn in this.mpObjectsFirstColumn)
                {
                    ColumnInformation lpInformation = (ColumnInformation)lpColumn.Tag;
                    if (lpInformation.ModelIndex < 0 || lpInformation.ModelIndex >= lModelCount)
                        continue;
                    if (!ppSequence->GetModelPose(lpInformation.ModelIndex, liTime, lpTranslation, lpRotation))
                        continue;
                    lHasData = true;
                    if (this.mLastTimestampValid && lTime <= this.mLastTrackingTimestamp)
                        continue;

                    Pose3d lPose = new Pose3d(lpTranslation, lpRotation);
                    if (lpInformation.FeatureIndex < 0)
                    {
                        this.mpDataQueue.Enqueue(new DataQueueItem(lPose, lpInformation.ModelIndex, lTime, lpColumn.Index, lFirstTime));
                    }
                    else if (ppSequence->GetFeaturePosition(lpInformation.ModelIndex, liTime, lpInformation.FeatureIndex, lpInformation.IsCoded, lpTranslation))
                    {
                        f3 lpFeaturePosition = new f3();
                        lpFeaturePosition.x = lpTranslation[0];
                        lpFeaturePosition.y = lpTranslation[1];
                        lpFeaturePosition.z = lpTranslation[2];
                        this.mpDataQueue.Enqueue(new DataQueueItem(lPose, lpFeaturePosition, lpInformation.ModelIndex, lpInformation.FeatureIndex, lpInformation.IsCoded, lTime, lpColumn.Index, lFirstTime));
                        lpFeaturePosition.Dispose();
                    }
                    lPose.Dispose();
                }
                // Only the times where an object has a pose get a row.
                if (lHasData)
                {
                    if (lTime == lSelectedTime)
                        this.mNextSelectedTime = lRowIndex;
                    lRowIndex++;
                }
            }
            if (ppSequence->GetTimeCount() > 0)
            {
                this.mLastTrackingTimestamp = ppSequence->GetLastTime();
                this.mLastTimestampValid = true;
            }
            this.mScrollToSelection = true;
            this.mpDataQueueMutex.ReleaseMutex();

            this.EmptyDataQueue();
        }

        /// <summary>
        /// Selects the row at that index (none for an index outside the rows) without reporting
        /// it as the user's choice.
        /// </summary>
        private void SelectRow(int pRowIndex)
        {
            bool lInUpdate = this.mInUpdate;
            this.mInUpdate = true;
            this.mpDataGridView.ClearSelection();
            if (pRowIndex >= 0 && pRowIndex < this.mpDataGridView.Rows.Count)
                this.mpDataGridView.Rows[pRowIndex].Selected = true;
            this.mInUpdate = lInUpdate;
        }

        /// <summary>
        /// Writes the queued values: a row per time (its Tag is the time, its first cell the time
        /// since the sequence start), the pose's translation and rotation or the feature's position
        /// in the object's columns. A time before the last row's starts the table again.
        /// </summary>
        private unsafe void PutQueueDataInTable()
        {
            float* lpValues = stackalloc float[3];
            bool lRowAdded = false;

            this.mInUpdate = true;
            this.mpDataQueueMutex.WaitOne();
            while (this.mpDataQueue.Count > 0)
            {
                using (DataQueueItem lpItem = (DataQueueItem)this.mpDataQueue.Dequeue())
                {
                    DataGridViewRowCollection lpRows = this.mpDataGridView.Rows;
                    if (lpRows.Count > 0 && lpItem.mTime < (uint)lpRows[lpRows.Count - 1].Tag)
                        lpRows.Clear();
                    if (lpRows.Count == 0 || lpItem.mTime != (uint)lpRows[lpRows.Count - 1].Tag)
                    {
                        int liRow = lpRows.Add();
                        lpRows[liRow].Tag = lpItem.mTime;
                        lpRows[liRow].Cells[0].Value = TrackingUtilities.TimeValueToStringLargeFormat((float)(lpItem.mTime - lpItem.mSequenceFirstTime));
                        lRowAdded = true;
                    }
                    DataGridViewRow lpRow = lpRows[lpRows.Count - 1];

                    if (lpItem.mpFeaturePosition != null)
                    {
                        lpValues[0] = lpItem.mpFeaturePosition.x;
                        lpValues[1] = lpItem.mpFeaturePosition.y;
                        lpValues[2] = lpItem.mpFeaturePosition.z;
                    }
                    else
                    {
                        lpItem.mpModelPose.GetTranslation(lpValues);
                    }
                    for (int i = 0; i < 3; i++)
                        this.SetCell(lpRow, lpItem.mFirstColumnIndex + i, false, UtilitiesGui.UnitsManager.MillimeterToLengthUnit((double)lpValues[i]).ToString(UtilitiesGui.UnitsManager.LengthUnitSmallFormat()));

                    if (lpItem.mpFeaturePosition == null)
                    {
                        lpItem.mpModelPose.GetRotation(lpValues);
                        for (int i = 0; i < 3; i++)
                            this.SetCell(lpRow, lpItem.mFirstColumnIndex + 3 + i, true, lpValues[i].ToString("0.00"));
                    }
                }
            }
            this.mpDataQueueMutex.ReleaseMutex();

            // The selection was set before these rows existed.
            if (lRowAdded)
                this.SelectRow(this.mNextSelectedTime);
            this.mInUpdate = false;
        }

        // Writes a value in a column of the object only (translation or rotation as asked).
        private void SetCell(DataGridViewRow ppRow, int pColumnIndex, bool pIsRotation, String ppValue)
        {
            if (pColumnIndex >= this.mpDataGridView.Columns.Count)
                return;
            ColumnInformation lpInformation = this.mpDataGridView.Columns[pColumnIndex].Tag as ColumnInformation;
            if (lpInformation != null && lpInformation.IsRotation == pIsRotation)
                ppRow.Cells[pColumnIndex].Value = ppValue;
        }

        /// <summary>
        /// A row chosen by the user selects its time.
        /// </summary>
        private void mpDataGridView_SelectionChanged(Object sender, EventArgs e)
        {
            int liRow = this.SelectedTime;
            if (!this.mInUpdate && liRow >= 0)
                this.raise_SelectedTimeChange((uint)this.mpDataGridView.Rows[liRow].Tag);
        }

        // The information of the column last clicked, or null outside the object columns.
        private ColumnInformation GetLastClickedInformation()
        {
            int liColumn = this.mpLastClickedCell[0];
            if (liColumn < 0 || liColumn >= this.mpDataGridView.Columns.Count)
                return null;
            return this.mpDataGridView.Columns[liColumn].Tag as ColumnInformation;
        }

        /// <summary>
        /// Shows or hides the translation and/or rotation columns of the object last clicked as
        /// its menu now checks them.
        /// </summary>
        internal void UpdateLastClickedObject([MarshalAs(UnmanagedType.U1)]bool pTranslation, [MarshalAs(UnmanagedType.U1)]bool pRotation)
        {
            ColumnInformation lpClicked = this.GetLastClickedInformation();
            if (lpClicked == null)
                return;
            TrackingObjectsMenu lpMenu = lpClicked.Menu;
            foreach (DataGridViewColumn lpColumn in this.mpDataGridView.Columns)
            {
                ColumnInformation lpInformation = lpColumn.Tag as ColumnInformation;
                if (lpInformation == null || lpInformation.Menu != lpMenu)
                    continue;
                if (lpInformation.IsRotation && pRotation)
                    lpColumn.Visible = lpMenu.ShowRotation && lpMenu.ShowRotationAxis(lpInformation.AxeIndex);
                else if (!lpInformation.IsRotation && pTranslation)
                    lpColumn.Visible = lpMenu.ShowTranslation && lpMenu.ShowTranslationAxis(lpInformation.AxeIndex);
            }
        }

        /// <summary>
        /// Shows or hides one axis column of the object last clicked; the menu has turned its group
        /// on, so the group's other checked axes are shown too.
        /// </summary>
        internal void UpdateColumnInLastClickedObject([MarshalAs(UnmanagedType.U1)]bool pIsRotation, int pAxeIndex, [MarshalAs(UnmanagedType.U1)]bool pVisible)
        {
            this.UpdateLastClickedObject(!pIsRotation, pIsRotation);
            ColumnInformation lpClicked = this.GetLastClickedInformation();
            if (lpClicked == null)
                return;
            foreach (DataGridViewColumn lpColumn in this.mpDataGridView.Columns)
            {
                ColumnInformation lpInformation = lpColumn.Tag as ColumnInformation;
                if (lpInformation != null && lpInformation.Menu == lpClicked.Menu && lpInformation.IsRotation == pIsRotation && lpInformation.AxeIndex == pAxeIndex)
                    lpColumn.Visible = pVisible;
            }
        }
    }
}
