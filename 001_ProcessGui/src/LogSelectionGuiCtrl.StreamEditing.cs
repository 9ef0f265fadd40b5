/*
 * Handles the mouse, button and menu events of the log selection control, which shows the logs in
 * a tree and their streams in a list box. Each list item is a TaggedItem whose Tag holds a native
 * LogStream pointer as an IntPtr. A click records the tree node or the list item, and the context
 * menu handlers then act on that recorded choice through GetClickedLogStream. A stream's type and
 * name are changed between BeginLogStreamEdit and EndLogStreamEdit, and building the stream menu
 * also picks the stream that DoIdentifyLogs writes to.
 */
namespace ProcessGui
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Windows.Forms;

    public partial class LogSelectionGuiCtrl
    {
        private void mpMainLogTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A click in the tree drops the stream chosen in the list, as a list click drops the
            // node.
            this.mpClickedOnTreeNode = e.Node;
            this.mpClickedOnListItem = null;
            if (e.Button == MouseButtons.Right)
            {
                this.mpLogSelectionContextMenuStrip.Show(this.mpMainLogTreeView, e.Location);
            }
            // The flag is cleared before Update, so a tree click alone does not ask for the stream
            // list to be refreshed.
            this.mMustRefreshStreamList = false;
            this.Update();
        }

        private void mpButtonClearStream_Click(object sender, EventArgs e)
        {
            // Clear removes every stream; Del. Stream removes the selected ones.
            for (int i = 0; i < this.mpStreamListBox.Items.Count; i++)
            {
                // Selecting every row puts the whole list into SelectedItems, so the one deletion
                // routine serves both buttons.
                this.mpStreamListBox.SetSelected(i, true);
            }
            this.DeleteSelectedStreams();
        }

        private unsafe void mpButtonClearRegistry_Click(object sender, EventArgs e)
        {
            // Button2 (No) is the default, so pressing Enter leaves the registry untouched.
            if (MessageBox.Show("Are you sure you want to clear the registry keys?", "Clear Setup from Registry", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                ModuleDynamicGui.ClearRegistry(ModuleDynamicGui.GetLogDBase());
            }
        }

        /// <summary>
        /// Detaches the streams from the log of the tree node that was right-clicked.
        /// </summary>
        private unsafe void mpLogSelectionContextMenuStrip_Click(object sender, EventArgs e)
        {
            // Nothing happens until a tree node has been clicked; the node's FullPath names the
            // log whose streams are detached.
            if (this.mpClickedOnTreeNode != null)
            {
                ModuleDynamicGui.DetachLogStreams(ModuleDynamicGui.GetLogDBase(), this.mpClickedOnTreeNode.FullPath);
                this.Refresh(true);
            }
        }

        private unsafe LogStream* GetClickedLogStream()
        {
            // The Tag is unboxed to an IntPtr and then converted to a pointer. The result is null
            // when no list item is recorded, which is the case after a tree click or after a
            // deletion.
            return (this.mpClickedOnListItem == null) ? null : (LogStream*) ((IntPtr) this.mpClickedOnListItem.Tag);
        }

        private unsafe void mpConsoleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LogStream* pLogStream = this.GetClickedLogStream();
            if (pLogStream != null)
            {
                // Setting the type and asking for the name both happen inside one Begin/End pair,
                // so the native side sees a single edit.
                ModuleDynamicGui.BeginLogStreamEdit(pLogStream);
                ModuleDynamicGui.SetLogStreamType(pLogStream, LogStream.StreamType.Type.Console);
                this.EnterConsoleStreamName(pLogStream, sender);
                ModuleDynamicGui.EndLogStreamEdit(pLogStream);
            }
        }

        private unsafe void mpFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LogStream* pLogStream = this.GetClickedLogStream();
            // If the file dialog is cancelled, the stream keeps its type and name.
            if ((pLogStream != null) && (this.mpFileStreamDialog.ShowDialog() == DialogResult.OK))
            {
                ModuleDynamicGui.BeginLogStreamEdit(pLogStream);
                ModuleDynamicGui.SetLogStreamType(pLogStream, LogStream.StreamType.Type.File);
                ModuleDynamicGui.SetLogStreamName(pLogStream, this.mpFileStreamDialog.FileName);
                ModuleDynamicGui.EndLogStreamEdit(pLogStream);
                this.mpClickedOnListItem.Text = this.mpFileStreamDialog.FileName;
                // Assigning the item back to its own index makes the list box redraw it with the
                // new text.
                this.mpStreamListBox.Items[this.mpStreamListBox.Items.IndexOf(this.mpClickedOnListItem)] = this.mpClickedOnListItem;
            }
        }

        private unsafe void SetClickedLogStreamOption(LogStream.Option pOption, ToolStripComboBox ppComboBox)
        {
            LogStream* pLogStream = this.GetClickedLogStream();
            // An index of -1 means nothing is chosen, and it writes nothing. Otherwise the combo
            // index is the option value, which relies on the items being filled in
            // GetLogStreamOptionNames order.
            if ((pLogStream != null) && (ppComboBox.SelectedIndex != -1))
            {
                ModuleDynamicGui.SetLogStreamOption(pLogStream, pOption, ppComboBox.SelectedIndex);
            }
        }

        private void mpStreamTimeStampingComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SetClickedLogStreamOption(LogStream.Option.TimeStamping, this.mpStreamTimeStampingComboBox);
        }

        private void mpStreamOnTagChangeActionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SetClickedLogStreamOption(LogStream.Option.OnTagChangeAction, this.mpStreamOnTagChangeActionComboBox);
        }

        private void mpStreamThreadIDStampingComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SetClickedLogStreamOption(LogStream.Option.ThreadIDStamping, this.mpStreamThreadIDStampingComboBox);
        }

        /// <summary>
        /// Console streams are shown in the VxConsole.NET window, file streams in the program
        /// that opens their file.
        /// </summary>
        private unsafe void mpShowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LogStream* pLogStream = this.GetClickedLogStream();
            if (pLogStream != null)
            {
                // A console stream is shown by checking the console box. A file stream is opened
                // only if its file already exists; otherwise nothing happens.
                if (ModuleDynamicGui.GetLogStreamType(pLogStream) == LogStream.StreamType.Type.Console)
                {
                    this.mpCheckBoxVxConsoleNET.Checked = true;
                }
                else if (File.Exists(ModuleDynamicGui.GetLogStreamName(pLogStream)))
                {
                    System.Diagnostics.Process.Start(ModuleDynamicGui.GetLogStreamName(pLogStream));
                }
            }
        }

        /// <summary>
        /// Asks for the console stream's name and lists the stream under it. The sender is the
        /// clicked button or menu item; an empty or cancelled name keeps the current one.
        /// </summary>
        private unsafe void EnterConsoleStreamName(LogStream* pLogStream, object sender)
        {
            // The dialog title comes from the sender's text, read through ToolStripItem for menu
            // items because they are not Controls. The current name is offered as the default, and
            // -1,-1 leaves the dialog at its default position.
            string lName = Microsoft.VisualBasic.Interaction.InputBox("Name of the console stream:", ((sender is ToolStripItem) ? ((ToolStripItem) sender).Text : ((Control) sender).Text), ModuleDynamicGui.GetLogStreamName(pLogStream), -1, -1);
            if (lName.Length != 0)
            {
                ModuleDynamicGui.SetLogStreamName(pLogStream, lName);
            }
            TaggedItem lItem = null;
            // The loop finds the list entry whose Tag holds this stream pointer. A stream that is
            // not listed yet gets a new entry below.
            foreach (TaggedItem lListed in this.mpStreamListBox.Items)
            {
                if ((IntPtr) lListed.Tag == (IntPtr) pLogStream)
                {
                    lItem = lListed;
                }
            }
            if (lItem == null)
            {
                lItem = new TaggedItem();
                lItem.Tag = (IntPtr) pLogStream;
                this.mpStreamListBox.Items.Add(lItem);
            }
            lItem.Text = ModuleDynamicGui.GetLogStreamName(pLogStream);
            // Reassigning the entry at its own index refreshes the text that the list box shows.
            this.mpStreamListBox.Items[this.mpStreamListBox.Items.IndexOf(lItem)] = lItem;
        }

        private unsafe void DeleteSelectedStreams()
        {
            // The selection is copied first because removing items from the list box changes
            // SelectedItems during the loop.
            ArrayList lSelected = new ArrayList(this.mpStreamListBox.SelectedItems);
            foreach (TaggedItem lItem in lSelected)
            {
                // The native stream is deleted before its entry is removed; after this the pointer
                // held in the Tag must not be used.
                ModuleDynamicGui.DeleteLogStream(ModuleDynamicGui.GetLogDBase(), (LogStream*) ((IntPtr) lItem.Tag));
                this.mpStreamListBox.Items.Remove(lItem);
            }
            // The recorded item may have been one of those deleted, so it is dropped.
            this.mpClickedOnListItem = null;
            this.Update();
        }

        /// <summary>
        /// Writes the name of every log (or of the active ones only) to the stream chosen for the
        /// identification.
        /// </summary>
        private unsafe void DoIdentifyLogs()
        {
            // This stays null until the stream menu has been built for a clicked stream.
            if (this.mpLogStreamForID != null)
            {
                ModuleDynamicGui.IdentifyLogs(ModuleDynamicGui.GetLogDBase(), this.mpLogStreamForID, this.mpIdentifyOnlyActiveLogs);
            }
        }

        /// <summary>
        /// Fills the stream menu's choices with the clicked stream's settings, and takes that
        /// stream as the one the logs identify themselves to.
        /// </summary>
        private unsafe void LogStreamContextualMenuDynamicBuild()
        {
            LogStream* pLogStream = this.GetClickedLogStream();
            // The clicked stream becomes the identification target even when it is null.
            this.mpLogStreamForID = pLogStream;
            ToolStripComboBox[] lComboBoxes = { this.mpStreamTimeStampingComboBox, this.mpStreamOnTagChangeActionComboBox, this.mpStreamThreadIDStampingComboBox };
            LogStream.Option[] lOptions = { LogStream.Option.TimeStamping, LogStream.Option.OnTagChangeAction, LogStream.Option.ThreadIDStamping };
            for (int i = 0; i < lComboBoxes.Length; i++)
            {
                lComboBoxes[i].Items.Clear();
                lComboBoxes[i].Items.AddRange(ModuleDynamicGui.GetLogStreamOptionNames(lOptions[i]));
                // Each combo box is refilled with the option's names and then set to the stream's
                // current value, in the same index order that SetClickedLogStreamOption writes
                // back.
                lComboBoxes[i].SelectedIndex = ModuleDynamicGui.GetLogStreamOption(pLogStream, lOptions[i]);
            }
        }
    }
}
