/*
 * A WinForms user control that shows logs in a tree and output streams in a list, and lets the
 * user add or delete streams and save or load the setup to XML files or the registry. Each button
 * and menu handler calls ModuleDynamicGui on the pointer returned by GetLogDBase, then calls
 * Update or Refresh to redraw. Update moves itself onto the UI thread and hands the work to a
 * LogSelectionGuiControlUpdate built with this control. The refresh flags and clicked-item fields
 * are internal, and the handlers set them before Update so the updater can read them.
 */
namespace ProcessGui
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.Windows.Forms.VisualStyles;

    public partial class LogSelectionGuiCtrl : UserControl
    {
        /// <summary>
        /// Set to null whenever the stream list gets a mouse-down, so only one of the tree node and
        /// the list item counts as the last click.
        /// </summary>
        internal TreeNode mpClickedOnTreeNode;
        internal TaggedItem mpClickedOnListItem;
        /// <summary>
        /// Starts true so the first update is forced; after that only Refresh changes it.
        /// </summary>
        internal bool mForceRefresh;
        /// <summary>
        /// Starts true; a left click in the stream list sets it to false before Update runs.
        /// </summary>
        internal bool mMustRefreshStreamList;
        internal OpenFileDialog mpLoadSettingsFileDialog;
        internal SaveFileDialog mpSaveSettingsFileDialog;
        internal SaveFileDialog mpFileStreamDialog;
        internal TreeView mpMainLogTreeView;
        internal ContextMenuStrip mpLogSelectionContextMenuStrip;
        internal ToolStripMenuItem mpAttachStreamToolStripMenuItem;
        internal ToolStripMenuItem mpDetachStreamToolStripMenuItem;
        internal ListBox mpStreamListBox;
        internal ContextMenuStrip mpEditStreamMenuStrip;
        internal ToolStripMenuItem mpStreamToToolStripMenuItem;
        internal ToolStripMenuItem mpConsoleToolStripMenuItem;
        internal ToolStripMenuItem mpFileToolStripMenuItem;
        internal ToolStripMenuItem mpTimeStampingToolStripMenuItem;
        internal ToolStripComboBox mpStreamTimeStampingComboBox;
        internal ToolStripMenuItem mpTagChangeActionToolStripMenuItem;
        internal ToolStripComboBox mpStreamOnTagChangeActionComboBox;
        internal ToolStripMenuItem mpThreadIDStampingToolStripMenuItem;
        internal ToolStripComboBox mpStreamThreadIDStampingComboBox;
        internal ToolStripMenuItem mpShowToolStripMenuItem;
        internal ToolStripMenuItem mpIdentifyLogsToolStripMenuItem;
        internal ToolStripMenuItem mpIdentifyActiveLogsToolStripMenuItem;
        internal Button mpButtonClearStream;
        internal Button mpButtonAddStream;
        internal Button mpButtonRemoveStream;
        internal CheckBox mpCheckBoxVxConsoleNET;
        internal TextBox mpTextBoxLogSettings;
        internal Button mpButtonSaveSettings;
        internal Button mpButtonLoadSettings;
        internal Button mpButtonWriteToRegistry;
        internal CheckBox mpCheckBoxVolatileRegistry;
        internal Button mpButtonLoadRegistry;
        internal Button mpButtonClearRegistry;
        internal Button mpButtonForceUpdate;
        internal ToolStripSeparator toolStripSeparator1;
        internal GroupBox groupBox1;
        internal GroupBox groupBox2;
        internal GroupBox groupBox3;
        internal GroupBox groupBox4;
        internal GroupBox groupBox5;
        /// <summary>
        /// Unmanaged pointer into the log database; reset to null on every mouse-down in the stream
        /// list.
        /// </summary>
        internal unsafe LogStream* mpLogStreamForID;
        /// <summary>
        /// Set by the two Identify menu handlers just before DoIdentifyLogs, telling it whether to
        /// limit the result to active logs.
        /// </summary>
        internal bool mpIdentifyOnlyActiveLogs;
        private IContainer components;
        /// <summary>
        /// Created on the first Update that runs on the UI thread and reused afterwards.
        /// </summary>
        private ControlUpdateBase mpUpdater;

        public unsafe LogSelectionGuiCtrl()
        {
            // InitializeComponent must run first, because InitializeCheckBoxImageList assigns to
            // the tree view it creates.
            this.InitializeComponent();
            this.InitializeCheckBoxImageList();
            this.mpClickedOnTreeNode = null;
            this.mpClickedOnListItem = null;
            this.mForceRefresh = true;
            this.mpLogStreamForID = null;
            this.mMustRefreshStreamList = true;
            this.Update();
        }

        /// <summary>
        /// Called from another thread, this queues itself with BeginInvoke and returns at once, so
        /// the update runs later on the UI thread.
        /// </summary>
        public void Update()
        {
            if (this.InvokeRequired)
            {
                base.BeginInvoke(new MethodInvoker(this.Update));
            }
            else
            {
                if (this.mpUpdater == null)
                {
                    this.mpUpdater = new LogSelectionGuiControlUpdate(this);
                }
                this.mpUpdater.Update();
            }
        }

        /// <summary>
        /// The flag is read when the update runs, which can be later if this is called off the UI
        /// thread.
        /// </summary>
        public void Refresh([MarshalAs(UnmanagedType.U1)] bool pcForceRefresh)
        {
            this.mForceRefresh = pcForceRefresh;
            this.Update();
        }

        private void DisposeComponents()
        {
            IContainer container = this.components;
            if (container != null)
            {
                container.Dispose();
            }
        }

        /// <summary>
        /// Depth-first walk that adds every node with no children, in tree order. For example, a
        /// root with children B, a leaf, and C, whose child is D, adds B and then D. A top-level
        /// node with no children is added itself.
        /// </summary>
        private void GetLeaveNodeRecursive(TreeNodeCollection ppNodes, ArrayList ppLeaveNodes)
        {
            foreach (TreeNode node in ppNodes)
            {
                if (node.Nodes.Count == 0)
                {
                    ppLeaveNodes.Add(node);
                }
                else
                {
                    this.GetLeaveNodeRecursive(node.Nodes, ppLeaveNodes);
                }
            }
        }

        /// <summary>
        /// Draws the glyph centred in a 16x16 bitmap using integer division, so a 13x13 glyph lands
        /// at (1,1).
        /// </summary>
        private Image GetVisualStyleCheckBoxStateImage(CheckBoxState pcState)
        {
            Graphics g = null;
            Bitmap image = new Bitmap(0x10, 0x10);
            g = Graphics.FromImage(image);
            Size size = CheckBoxRenderer.GetGlyphSize(g, pcState);
            Point point = new Point((0x10 - size.Width) / 2, (0x10 - size.Height) / 2);
            CheckBoxRenderer.DrawCheckBox(g, point, pcState);
            return image;
        }

        /// <summary>
        /// Tree nodes pick their state image by position: 0 is blank, 1 checked, 2 unchecked, 3
        /// checked-disabled and 4 mixed. Reordering these lines changes what every state index
        /// means.
        /// </summary>
        private void InitializeCheckBoxImageList()
        {
            ImageList list = new ImageList();
            list.Images.Add(new Bitmap(0x10, 0x10));
            list.Images.Add(this.GetVisualStyleCheckBoxStateImage(CheckBoxState.CheckedNormal));
            list.Images.Add(this.GetVisualStyleCheckBoxStateImage(CheckBoxState.UncheckedNormal));
            list.Images.Add(this.GetVisualStyleCheckBoxStateImage(CheckBoxState.CheckedDisabled));
            list.Images.Add(this.GetVisualStyleCheckBoxStateImage(CheckBoxState.MixedNormal));
            this.mpMainLogTreeView.StateImageList = list;
        }

        /// <summary>
        /// Builds and lays out the child controls and wires their handlers. The stream context menu
        /// is not attached to any control here; the list's MouseDown handler shows it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.mpMainLogTreeView = new System.Windows.Forms.TreeView();
            this.mpButtonForceUpdate = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.mpCheckBoxVxConsoleNET = new System.Windows.Forms.CheckBox();
            this.mpButtonClearStream = new System.Windows.Forms.Button();
            this.mpButtonAddStream = new System.Windows.Forms.Button();
            this.mpStreamListBox = new System.Windows.Forms.ListBox();
            this.mpButtonRemoveStream = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.mpTextBoxLogSettings = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.mpButtonSaveSettings = new System.Windows.Forms.Button();
            this.mpButtonLoadSettings = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.mpCheckBoxVolatileRegistry = new System.Windows.Forms.CheckBox();
            this.mpButtonWriteToRegistry = new System.Windows.Forms.Button();
            this.mpButtonLoadRegistry = new System.Windows.Forms.Button();
            this.mpButtonClearRegistry = new System.Windows.Forms.Button();
            this.mpLoadSettingsFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.mpSaveSettingsFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.mpLogSelectionContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mpAttachStreamToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mpDetachStreamToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpFileStreamDialog = new System.Windows.Forms.SaveFileDialog();
            this.mpEditStreamMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mpStreamToToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpConsoleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpTimeStampingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpStreamTimeStampingComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.mpTagChangeActionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpStreamOnTagChangeActionComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.mpThreadIDStampingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpStreamThreadIDStampingComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.mpShowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpIdentifyLogsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpIdentifyActiveLogsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.mpLogSelectionContextMenuStrip.SuspendLayout();
            this.mpEditStreamMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.mpMainLogTreeView);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(465, 432);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Log List";
            // 
            // mpMainLogTreeView
            // 
            this.mpMainLogTreeView.HideSelection = false;
            this.mpMainLogTreeView.Location = new System.Drawing.Point(6, 19);
            this.mpMainLogTreeView.Name = "mpMainLogTreeView";
            this.mpMainLogTreeView.Size = new System.Drawing.Size(453, 407);
            this.mpMainLogTreeView.TabIndex = 0;
            this.mpMainLogTreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.mpMainLogTreeView_NodeMouseClick);
            // 
            // mpButtonForceUpdate
            // 
            this.mpButtonForceUpdate.BackColor = System.Drawing.SystemColors.ControlDark;
            this.mpButtonForceUpdate.Location = new System.Drawing.Point(795, 493);
            this.mpButtonForceUpdate.Name = "mpButtonForceUpdate";
            this.mpButtonForceUpdate.Size = new System.Drawing.Size(87, 23);
            this.mpButtonForceUpdate.TabIndex = 17;
            this.mpButtonForceUpdate.Text = "Force Update";
            this.mpButtonForceUpdate.UseVisualStyleBackColor = false;
            this.mpButtonForceUpdate.Click += new System.EventHandler(this.mpButtonForceUpdate_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.mpCheckBoxVxConsoleNET);
            this.groupBox4.Controls.Add(this.mpButtonClearStream);
            this.groupBox4.Controls.Add(this.mpButtonAddStream);
            this.groupBox4.Controls.Add(this.mpStreamListBox);
            this.groupBox4.Controls.Add(this.mpButtonRemoveStream);
            this.groupBox4.Location = new System.Drawing.Point(474, 3);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(414, 432);
            this.groupBox4.TabIndex = 16;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Stream List";
            // 
            // mpCheckBoxVxConsoleNET
            // 
            this.mpCheckBoxVxConsoleNET.Appearance = System.Windows.Forms.Appearance.Button;
            this.mpCheckBoxVxConsoleNET.AutoSize = true;
            this.mpCheckBoxVxConsoleNET.Location = new System.Drawing.Point(7, 403);
            this.mpCheckBoxVxConsoleNET.Name = "mpCheckBoxVxConsoleNET";
            this.mpCheckBoxVxConsoleNET.Size = new System.Drawing.Size(92, 23);
            this.mpCheckBoxVxConsoleNET.TabIndex = 11;
            this.mpCheckBoxVxConsoleNET.Text = "VxConsole.NET";
            this.mpCheckBoxVxConsoleNET.UseVisualStyleBackColor = true;
            this.mpCheckBoxVxConsoleNET.CheckedChanged += new System.EventHandler(this.mpCheckBoxVxConsoleNET_CheckedChanged);
            // 
            // mpButtonClearStream
            // 
            this.mpButtonClearStream.Location = new System.Drawing.Point(209, 403);
            this.mpButtonClearStream.Name = "mpButtonClearStream";
            this.mpButtonClearStream.Size = new System.Drawing.Size(98, 23);
            this.mpButtonClearStream.TabIndex = 10;
            this.mpButtonClearStream.Text = "Clear Stream";
            this.mpButtonClearStream.UseVisualStyleBackColor = true;
            this.mpButtonClearStream.Click += new System.EventHandler(this.mpButtonClearStream_Click);
            // 
            // mpButtonAddStream
            // 
            this.mpButtonAddStream.Location = new System.Drawing.Point(108, 403);
            this.mpButtonAddStream.Name = "mpButtonAddStream";
            this.mpButtonAddStream.Size = new System.Drawing.Size(98, 23);
            this.mpButtonAddStream.TabIndex = 1;
            this.mpButtonAddStream.Text = "Add Stream";
            this.mpButtonAddStream.UseVisualStyleBackColor = true;
            this.mpButtonAddStream.Click += new System.EventHandler(this.mpButtonAddStream_Click);
            // 
            // mpStreamListBox
            // 
            this.mpStreamListBox.FormattingEnabled = true;
            this.mpStreamListBox.HorizontalScrollbar = true;
            this.mpStreamListBox.Location = new System.Drawing.Point(7, 19);
            this.mpStreamListBox.Name = "mpStreamListBox";
            this.mpStreamListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.mpStreamListBox.Size = new System.Drawing.Size(401, 368);
            this.mpStreamListBox.Sorted = true;
            this.mpStreamListBox.TabIndex = 0;
            this.mpStreamListBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mpStreamListBox_MouseDown);
            this.mpStreamListBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.mpStreamListBox_KeyUp);
            // 
            // mpButtonRemoveStream
            // 
            this.mpButtonRemoveStream.Location = new System.Drawing.Point(310, 403);
            this.mpButtonRemoveStream.Name = "mpButtonRemoveStream";
            this.mpButtonRemoveStream.Size = new System.Drawing.Size(98, 23);
            this.mpButtonRemoveStream.TabIndex = 9;
            this.mpButtonRemoveStream.Text = "Del. Stream";
            this.mpButtonRemoveStream.UseVisualStyleBackColor = true;
            this.mpButtonRemoveStream.Click += new System.EventHandler(this.mpButtonRemoveStream_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.mpTextBoxLogSettings);
            this.groupBox3.Location = new System.Drawing.Point(310, 441);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(578, 46);
            this.groupBox3.TabIndex = 17;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Selected Item Settings";
            // 
            // mpTextBoxLogSettings
            // 
            this.mpTextBoxLogSettings.Location = new System.Drawing.Point(6, 20);
            this.mpTextBoxLogSettings.Name = "mpTextBoxLogSettings";
            this.mpTextBoxLogSettings.ReadOnly = true;
            this.mpTextBoxLogSettings.Size = new System.Drawing.Size(566, 20);
            this.mpTextBoxLogSettings.TabIndex = 11;
            this.mpTextBoxLogSettings.TabStop = false;
            this.mpTextBoxLogSettings.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.mpButtonSaveSettings);
            this.groupBox2.Controls.Add(this.mpButtonLoadSettings);
            this.groupBox2.Location = new System.Drawing.Point(3, 441);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(112, 110);
            this.groupBox2.TabIndex = 21;
            this.groupBox2.TabStop = false;
            // 
            // mpButtonSaveSettings
            // 
            this.mpButtonSaveSettings.Location = new System.Drawing.Point(6, 17);
            this.mpButtonSaveSettings.Name = "mpButtonSaveSettings";
            this.mpButtonSaveSettings.Size = new System.Drawing.Size(99, 23);
            this.mpButtonSaveSettings.TabIndex = 15;
            this.mpButtonSaveSettings.Text = "Save Settings ...";
            this.mpButtonSaveSettings.UseVisualStyleBackColor = true;
            this.mpButtonSaveSettings.Click += new System.EventHandler(this.mpButtonSaveSettings_Click);
            // 
            // mpButtonLoadSettings
            // 
            this.mpButtonLoadSettings.Location = new System.Drawing.Point(6, 46);
            this.mpButtonLoadSettings.Name = "mpButtonLoadSettings";
            this.mpButtonLoadSettings.Size = new System.Drawing.Size(99, 23);
            this.mpButtonLoadSettings.TabIndex = 16;
            this.mpButtonLoadSettings.Text = "Load Settings ...";
            this.mpButtonLoadSettings.UseVisualStyleBackColor = true;
            this.mpButtonLoadSettings.Click += new System.EventHandler(this.mpButtonLoadSettings_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.mpCheckBoxVolatileRegistry);
            this.groupBox5.Controls.Add(this.mpButtonWriteToRegistry);
            this.groupBox5.Controls.Add(this.mpButtonLoadRegistry);
            this.groupBox5.Controls.Add(this.mpButtonClearRegistry);
            this.groupBox5.Location = new System.Drawing.Point(121, 441);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(175, 110);
            this.groupBox5.TabIndex = 22;
            this.groupBox5.TabStop = false;
            // 
            // mpCheckBoxVolatileRegistry
            // 
            this.mpCheckBoxVolatileRegistry.AutoSize = true;
            this.mpCheckBoxVolatileRegistry.Location = new System.Drawing.Point(112, 22);
            this.mpCheckBoxVolatileRegistry.Name = "mpCheckBoxVolatileRegistry";
            this.mpCheckBoxVolatileRegistry.Size = new System.Drawing.Size(60, 17);
            this.mpCheckBoxVolatileRegistry.TabIndex = 20;
            this.mpCheckBoxVolatileRegistry.Text = "Volatile";
            this.mpCheckBoxVolatileRegistry.UseVisualStyleBackColor = true;
            // 
            // mpButtonWriteToRegistry
            // 
            this.mpButtonWriteToRegistry.Location = new System.Drawing.Point(6, 17);
            this.mpButtonWriteToRegistry.Name = "mpButtonWriteToRegistry";
            this.mpButtonWriteToRegistry.Size = new System.Drawing.Size(99, 23);
            this.mpButtonWriteToRegistry.TabIndex = 18;
            this.mpButtonWriteToRegistry.Text = "Write to Registry";
            this.mpButtonWriteToRegistry.UseVisualStyleBackColor = true;
            this.mpButtonWriteToRegistry.Click += new System.EventHandler(this.mpButtonWriteToRegistry_Click);
            // 
            // mpButtonLoadRegistry
            // 
            this.mpButtonLoadRegistry.Location = new System.Drawing.Point(6, 46);
            this.mpButtonLoadRegistry.Name = "mpButtonLoadRegistry";
            this.mpButtonLoadRegistry.Size = new System.Drawing.Size(99, 23);
            this.mpButtonLoadRegistry.TabIndex = 19;
            this.mpButtonLoadRegistry.Text = "Load Registry";
            this.mpButtonLoadRegistry.UseVisualStyleBackColor = true;
            this.mpButtonLoadRegistry.Click += new System.EventHandler(this.mpButtonLoadRegistry_Click);
            // 
            // mpButtonClearRegistry
            // 
            this.mpButtonClearRegistry.Location = new System.Drawing.Point(6, 75);
            this.mpButtonClearRegistry.Name = "mpButtonClearRegistry";
            this.mpButtonClearRegistry.Size = new System.Drawing.Size(99, 23);
            this.mpButtonClearRegistry.TabIndex = 17;
            this.mpButtonClearRegistry.Text = "Clear Registry";
            this.mpButtonClearRegistry.UseVisualStyleBackColor = true;
            this.mpButtonClearRegistry.Click += new System.EventHandler(this.mpButtonClearRegistry_Click);
            // 
            // mpLoadSettingsFileDialog
            // 
            this.mpLoadSettingsFileDialog.DefaultExt = "xml";
            this.mpLoadSettingsFileDialog.Filter = "XML files|*.xml|All files|*.*";
            this.mpLoadSettingsFileDialog.Title = "Select Log Settings File to Open...";
            // 
            // mpSaveSettingsFileDialog
            // 
            this.mpSaveSettingsFileDialog.DefaultExt = "xml";
            this.mpSaveSettingsFileDialog.Filter = "XML files|*.xml|All files|*.*";
            this.mpSaveSettingsFileDialog.Title = "Save Log Settings File...";
            // 
            // mpLogSelectionContextMenuStrip
            // 
            this.mpLogSelectionContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpAttachStreamToolStripMenuItem,
            this.toolStripSeparator1,
            this.mpDetachStreamToolStripMenuItem});
            this.mpLogSelectionContextMenuStrip.Name = "mpLogSelectionContextMenuStrip";
            this.mpLogSelectionContextMenuStrip.Size = new System.Drawing.Size(171, 54);
            // 
            // mpAttachStreamToolStripMenuItem
            // 
            this.mpAttachStreamToolStripMenuItem.Name = "mpAttachStreamToolStripMenuItem";
            this.mpAttachStreamToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.mpAttachStreamToolStripMenuItem.Text = "Attach a Stream ...";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(167, 6);
            // 
            // mpDetachStreamToolStripMenuItem
            // 
            this.mpDetachStreamToolStripMenuItem.Name = "mpDetachStreamToolStripMenuItem";
            this.mpDetachStreamToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.mpDetachStreamToolStripMenuItem.Text = "Detach Stream";
            this.mpDetachStreamToolStripMenuItem.Click += new System.EventHandler(this.mpLogSelectionContextMenuStrip_Click);
            // 
            // mpFileStreamDialog
            // 
            this.mpFileStreamDialog.DefaultExt = "log";
            this.mpFileStreamDialog.Filter = "Log files|*.log|All files|*.*";
            this.mpFileStreamDialog.Title = "Select the Associated File for the Log";
            // 
            // mpEditStreamMenuStrip
            // 
            this.mpEditStreamMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpStreamToToolStripMenuItem,
            this.mpTimeStampingToolStripMenuItem,
            this.mpTagChangeActionToolStripMenuItem,
            this.mpThreadIDStampingToolStripMenuItem,
            this.mpShowToolStripMenuItem,
            this.mpIdentifyLogsToolStripMenuItem,
            this.mpIdentifyActiveLogsToolStripMenuItem});
            this.mpEditStreamMenuStrip.Name = "mpEditFileStreamMenuStrip";
            this.mpEditStreamMenuStrip.Size = new System.Drawing.Size(192, 158);
            // 
            // mpStreamToToolStripMenuItem
            // 
            this.mpStreamToToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpConsoleToolStripMenuItem,
            this.mpFileToolStripMenuItem});
            this.mpStreamToToolStripMenuItem.Name = "mpStreamToToolStripMenuItem";
            this.mpStreamToToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.mpStreamToToolStripMenuItem.Text = "Stream to ...";
            // 
            // mpConsoleToolStripMenuItem
            // 
            this.mpConsoleToolStripMenuItem.Name = "mpConsoleToolStripMenuItem";
            this.mpConsoleToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.mpConsoleToolStripMenuItem.Text = "Console ...";
            this.mpConsoleToolStripMenuItem.Click += new System.EventHandler(this.mpConsoleToolStripMenuItem_Click);
            // 
            // mpFileToolStripMenuItem
            // 
            this.mpFileToolStripMenuItem.Name = "mpFileToolStripMenuItem";
            this.mpFileToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.mpFileToolStripMenuItem.Text = "File ...";
            this.mpFileToolStripMenuItem.Click += new System.EventHandler(this.mpFileToolStripMenuItem_Click);
            // 
            // mpTimeStampingToolStripMenuItem
            // 
            this.mpTimeStampingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpStreamTimeStampingComboBox});
            this.mpTimeStampingToolStripMenuItem.Name = "mpTimeStampingToolStripMenuItem";
            this.mpTimeStampingToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.mpTimeStampingToolStripMenuItem.Text = "Time Stamping ...";
            // 
            // mpStreamTimeStampingComboBox
            // 
            this.mpStreamTimeStampingComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mpStreamTimeStampingComboBox.Name = "mpStreamTimeStampingComboBox";
            this.mpStreamTimeStampingComboBox.Size = new System.Drawing.Size(121, 23);
            this.mpStreamTimeStampingComboBox.SelectedIndexChanged += new System.EventHandler(this.mpStreamTimeStampingComboBox_SelectedIndexChanged);
            // 
            // mpTagChangeActionToolStripMenuItem
            // 
            this.mpTagChangeActionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpStreamOnTagChangeActionComboBox});
            this.mpTagChangeActionToolStripMenuItem.Name = "mpTagChangeActionToolStripMenuItem";
            this.mpTagChangeActionToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.mpTagChangeActionToolStripMenuItem.Text = "Tag Change Action ...";
            // 
            // mpStreamOnTagChangeActionComboBox
            // 
            this.mpStreamOnTagChangeActionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mpStreamOnTagChangeActionComboBox.Name = "mpStreamOnTagChangeActionComboBox";
            this.mpStreamOnTagChangeActionComboBox.Size = new System.Drawing.Size(121, 23);
            this.mpStreamOnTagChangeActionComboBox.SelectedIndexChanged += new System.EventHandler(this.mpStreamOnTagChangeActionComboBox_SelectedIndexChanged);
            // 
            // mpThreadIDStampingToolStripMenuItem
            // 
            this.mpThreadIDStampingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpStreamThreadIDStampingComboBox});
            this.mpThreadIDStampingToolStripMenuItem.Name = "mpThreadIDStampingToolStripMenuItem";
            this.mpThreadIDStampingToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.mpThreadIDStampingToolStripMenuItem.Text = "Thread ID Stamping ...";
            // 
            // mpStreamThreadIDStampingComboBox
            // 
            this.mpStreamThreadIDStampingComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mpStreamThreadIDStampingComboBox.Name = "mpStreamThreadIDStampingComboBox";
            this.mpStreamThreadIDStampingComboBox.Size = new System.Drawing.Size(121, 23);
            this.mpStreamThreadIDStampingComboBox.SelectedIndexChanged += new System.EventHandler(this.mpStreamThreadIDStampingComboBox_SelectedIndexChanged);
            // 
            // mpShowToolStripMenuItem
            // 
            this.mpShowToolStripMenuItem.Name = "mpShowToolStripMenuItem";
            this.mpShowToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.mpShowToolStripMenuItem.Text = "Show";
            this.mpShowToolStripMenuItem.Click += new System.EventHandler(this.mpShowToolStripMenuItem_Click);
            // 
            // mpIdentifyLogsToolStripMenuItem
            // 
            this.mpIdentifyLogsToolStripMenuItem.Name = "mpIdentifyLogsToolStripMenuItem";
            this.mpIdentifyLogsToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.mpIdentifyLogsToolStripMenuItem.Text = "Identify Log(s)";
            this.mpIdentifyLogsToolStripMenuItem.Click += new System.EventHandler(this.mpIdentifyLogsToolStripMenuItem_Click);
            // 
            // mpIdentifyActiveLogsToolStripMenuItem
            // 
            this.mpIdentifyActiveLogsToolStripMenuItem.Name = "mpIdentifyActiveLogsToolStripMenuItem";
            this.mpIdentifyActiveLogsToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.mpIdentifyActiveLogsToolStripMenuItem.Text = "Identify Active Log(s)";
            this.mpIdentifyActiveLogsToolStripMenuItem.Click += new System.EventHandler(this.mpIdentifyActiveLogsToolStripMenuItem_Click);
            // 
            // LogSelectionGuiCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.mpButtonForceUpdate);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox1);
            this.Name = "LogSelectionGuiCtrl";
            this.Size = new System.Drawing.Size(891, 558);
            this.groupBox1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.mpLogSelectionContextMenuStrip.ResumeLayout(false);
            this.mpEditStreamMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private unsafe void mpButtonAddStream_Click(object sender, EventArgs e)
        {
            // Creates a new stream in the log database and sets it to the console type before
            // editing begins.
            LogStream* pNewLogStream = ModuleDynamicGui.GetLogStreamNew(ModuleDynamicGui.GetLogDBase());
            LogStream* pLogStream = pNewLogStream;
            ModuleDynamicGui.SetLogStreamType(pLogStream, LogStream.StreamType.Type.Console);
            // The naming step sits between BeginLogStreamEdit and EndLogStreamEdit, so the change
            // is made inside an edit pair.
            ModuleDynamicGui.BeginLogStreamEdit(pLogStream);
            this.EnterConsoleStreamName(pLogStream, sender);
            ModuleDynamicGui.EndLogStreamEdit(pLogStream);
            this.mpStreamListBox.SelectedIndex = -1;
            this.Update();
        }

        private void mpButtonForceUpdate_Click(object sender, EventArgs e)
        {
            // Clearing the nodes first makes the forced refresh rebuild the tree from nothing.
            this.mpMainLogTreeView.Nodes.Clear();
            this.Refresh(true);
        }

        private unsafe void mpButtonLoadRegistry_Click(object sender, EventArgs e)
        {
            // No is the default button; the setup is refreshed only when LoadFromRegistry reports
            // success.
            if (MessageBox.Show("Are you sure you want to (over)write the current setup?", "Load Setup from Registry", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                bool lLoaded = ModuleDynamicGui.LoadFromRegistry(ModuleDynamicGui.GetLogDBase());
                if (lLoaded)
                {
                    this.Refresh(true);
                }
            }
        }

        private unsafe void mpButtonLoadSettings_Click(object sender, EventArgs e)
        {
            if (this.mpLoadSettingsFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The path is copied into an unmanaged ANSI buffer for the native call and freed
                // straight after it.
                sbyte* pFileName = (sbyte*) Marshal.StringToHGlobalAnsi(this.mpLoadSettingsFileDialog.FileName).ToPointer();
                bool loaded = ModuleDynamicGui.LoadSettings(ModuleDynamicGui.GetLogDBase(), pFileName, false);
                Marshal.FreeHGlobal(new IntPtr((void*) pFileName));
                if (loaded)
                {
                    // Uses Update rather than Refresh(true), so mForceRefresh keeps whatever value
                    // it already had.
                    this.Update();
                }
            }
        }

        private void mpButtonRemoveStream_Click(object sender, EventArgs e)
        {
            // Does nothing when no stream is selected.
            if (this.mpStreamListBox.SelectedIndex != -1)
            {
                this.DeleteSelectedStreams();
            }
        }

        private unsafe void mpButtonSaveSettings_Click(object sender, EventArgs e)
        {
            if (this.mpSaveSettingsFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Uses the same ANSI buffer handling as loading; nothing is redrawn because saving
                // leaves the setup unchanged.
                sbyte* pFileName = (sbyte*) Marshal.StringToHGlobalAnsi(this.mpSaveSettingsFileDialog.FileName).ToPointer();
                ModuleDynamicGui.SaveSettings(ModuleDynamicGui.GetLogDBase(), pFileName);
                Marshal.FreeHGlobal(new IntPtr((void*) pFileName));
            }
        }

        private unsafe void mpButtonWriteToRegistry_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to (over)write the registry keys?", "Write Setup to Registry", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // The Volatile checkbox state is passed straight through to SaveToRegistry.
                ModuleDynamicGui.SaveToRegistry(ModuleDynamicGui.GetLogDBase(), this.mpCheckBoxVolatileRegistry.Checked);
            }
        }

        private unsafe void mpCheckBoxVxConsoleNET_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox) sender).Checked)
            {
                // Besides showing or hiding the window, each branch writes 1 or 0 to the byte at
                // offset 0x60 of the log database so it follows the toggle.
                UtilitiesGui.VxConsoleNET.Show();
                *((sbyte*) ((nint) ModuleDynamicGui.GetLogDBase() + 0x60)) = 1;
            }
            else
            {
                UtilitiesGui.VxConsoleNET.Hide();
                *((sbyte*) ((nint) ModuleDynamicGui.GetLogDBase() + 0x60)) = 0;
            }
        }

        private void mpIdentifyActiveLogsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The flag has to be set before DoIdentifyLogs, which reads it.
            this.mpIdentifyOnlyActiveLogs = true;
            this.DoIdentifyLogs();
        }

        private void mpIdentifyLogsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.mpIdentifyOnlyActiveLogs = false;
            this.DoIdentifyLogs();
        }

        private void mpStreamListBox_KeyUp(object sender, KeyEventArgs e)
        {
            // The Delete key deletes only when at least one stream is selected.
            if ((this.mpStreamListBox.SelectedIndex != -1) && (e.KeyCode == Keys.Delete))
            {
                this.DeleteSelectedStreams();
            }
        }

        private unsafe void mpStreamListBox_MouseDown(object sender, MouseEventArgs e)
        {
            this.mpClickedOnTreeNode = null;
            this.mpLogStreamForID = null;
            // Records the list item under the pointer, or null for an empty area, whichever button
            // was pressed.
            int index = this.mpStreamListBox.IndexFromPoint(e.Location);
            if (index != -1)
            {
                this.mpClickedOnListItem = (TaggedItem) this.mpStreamListBox.Items[index];
            }
            else
            {
                this.mpClickedOnListItem = null;
            }
            if (e.Button == MouseButtons.Right)
            {
                // The edit menu is built and shown only when the right-click lands on an item and
                // no more than one item is selected.
                if ((index != -1) && (this.mpStreamListBox.SelectedIndices.Count <= 1))
                {
                    this.LogStreamContextualMenuDynamicBuild();
                    Point location = e.Location;
                    this.mpEditStreamMenuStrip.Show(this.mpStreamListBox, location);
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                // A left click on an empty area clears the selection before the update.
                if (index == -1)
                {
                    this.mpStreamListBox.SelectedIndex = -1;
                }
                this.mMustRefreshStreamList = false;
                this.Update();
            }
        }

        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // Owned components are disposed inside try, so base.Dispose(true) still runs if
                // that throws.
                try
                {
                    this.DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }
    }
}
