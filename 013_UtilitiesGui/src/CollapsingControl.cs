/*
 * Provides a side panel that switches between a full-width view holding an attached control and a
 * narrow strip of vertical labels with a button to reopen it. Public properties and the two
 * buttons all go through UpdateStateControl, UpdateForcedStateControl or UpdateCollapsingSide.
 * These store state and then call ChangeStateControl, which resizes the control and swaps which
 * panel is visible. Labels are kept current by a mark-and-sweep sequence: BeginVerticalLabelEdit
 * marks every label, AddVerticalLabel revives or creates labels, and EndVerticalLabelEdit removes
 * those still marked. Clicks on tagged labels are relayed outward with their tag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace UtilitiesGui
{
    /// <summary>
    /// Each state change sets the control's width to left padding plus right padding plus either
    /// FullWidth or CollapsedWidth; the child panels follow through docking.
    /// </summary>
    public class CollapsingControl : UserControl
    {
        /// <summary>
        /// Initializing is the state at construction; ChangeStateControl lays it out like
        /// ShowExtended but without raising the extend events.
        /// </summary>
        public enum ShowState
        {
            ShowCollapsed,
            ShowExtended,
            Initializing
        }

        /// <summary>
        /// Selects which edge the hide button sits on, the arrow glyphs on both buttons and the
        /// direction new vertical label text runs.
        /// </summary>
        public enum CollapsingSide
        {
            Left,
            Right
        }

        /// <summary>
        /// Raised by UpdateStateControl only when the stored state actually changes, before the new
        /// layout is applied; ForcedShowState never raises it.
        /// </summary>
        public event CollapsingControlStateChangedDelegate CollapsingControlStateChanged = null;
        public delegate void CollapsingControlStateChangedDelegate();

        /// <summary>
        /// Raised after the new side's layout is applied, and only when the side differs from the
        /// previous one.
        /// </summary>
        public event CollapsingControlSideChangedDelegate CollapsingControlSideChanged = null;
        public delegate void CollapsingControlSideChangedDelegate();

        /// <summary>
        /// Each Before/After pair wraps every collapse or extend done by ChangeStateControl, so
        /// they also fire on repeated requests for the state already shown.
        /// </summary>
        public event BeforeCollapseDelegate BeforeCollapse = null;
        public delegate void BeforeCollapseDelegate();
        public event AfterCollapseDelegate AfterCollapse = null;
        public delegate void AfterCollapseDelegate();
        public event BeforeExtendDelegate BeforeExtend = null;
        public delegate void BeforeExtendDelegate();
        public event AfterExtendDelegate AfterExtend = null;
        public delegate void AfterExtendDelegate();

        /// <summary>
        /// Carries the tag given to AddVerticalLabel; labels added without a tag never raise it.
        /// </summary>
        public event VerticalLabelMouseClickDelegate VerticalLabelMouseClickEvent = null;
        public delegate void VerticalLabelMouseClickDelegate(object ppTag);


        /// <summary>
        /// The logical state; mForcedControlState holds the last state requested by either path and
        /// differs from it after ForcedShowState is used.
        /// </summary>
        internal ShowState mControlState = ShowState.Initializing;
        internal ShowState mForcedControlState = ShowState.Initializing;
        internal CollapsingSide mCollapsingSide = CollapsingSide.Left;

        /// <summary>
        /// Defaults of 25 and 184 pixels are set in the constructor; these content widths have the
        /// padding added to them.
        /// </summary>
        private int mCollapsedWidth;
        private int mFullWidth;

        private Panel mpControlPanel;
        private Button mpHideButton;
        /// <summary>
        /// Null until AttachMainControl is given a control, which is then parented to
        /// mpControlPanel and docked to fill it.
        /// </summary>
        private VxUserControl mpMainControl;
        private Panel mpCollapsedPanel;
        private Button mpShowButton;
        private VerticalLabelsPanel mpVerticalButtonPanel;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Construtor
        /// </summary>
        public CollapsingControl()
        {
            mControlState = ShowState.Initializing;
            mForcedControlState = ShowState.Initializing;
            mCollapsingSide = CollapsingSide.Left;

            mCollapsedWidth = 25;
            mFullWidth = 184;

            mpMainControl = null;

            // If layout setup throws, the partly built control is disposed before the exception is
            // rethrown.
            try
            {
                InitializeComponent();
                // Applies the left-side padding and glyphs, then the Initializing layout, making
                // the control 0 + 4 + 184 = 188 pixels wide; no events fire because neither side
                // nor state changes.
                UpdateCollapsingSide(mCollapsingSide);
                UpdateStateControl(mControlState);
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }


        [DescriptionAttribute("Get/Set the CollpasedWidth")]
        [CategoryAttribute("CollapsingControl")]
        public int CollapsedWidth
        {
            get
            {
                return mCollapsedWidth;
            }
            // Only resizes the strip panel; the control itself keeps its width until the next
            // collapse recomputes it from this value.
            set
            {
                mpCollapsedPanel.Width = value;
                mCollapsedWidth = value;
            }
        }

        [CategoryAttribute("CollapsingControl")]
        [DescriptionAttribute("Get/Set the Full Width")]
        public int FullWidth
        {
            get
            {
                return mFullWidth;
            }
            // Like CollapsedWidth, this does not resize the control until ChangeStateControl runs
            // again; AttachMainControl sets it from the attached control's width.
            set
            {
                mpControlPanel.Width = value;
                mFullWidth = value;
            }
        }

        [CategoryAttribute("CollapsingControl")]
        [DescriptionAttribute("Get/Set the control state")]
        public ShowState ControlShowState
        {
            get
            {
                return mControlState;
            }
            // Goes through UpdateStateControl, so it also resets the forced state and re-applies
            // the layout even when the value is unchanged.
            set
            {
                UpdateStateControl(value);
            }
        }

        [CategoryAttribute("CollapsingControl")]
        [DescriptionAttribute("Get/Set the Forced control state")]
        public ShowState ForcedShowState
        {
            get
            {
                return mForcedControlState;
            }
            // Changes only the visible layout: ControlShowState keeps its value and no
            // state-changed event is raised, though the collapse and extend events still fire.
            set
            {
                UpdateForcedStateControl(value);
            }
        }

        [CategoryAttribute("CollapsingControl")]
        [DescriptionAttribute("Get/Set the control collapsing side")]
        public CollapsingSide ControlCollapsingSide
        {
            get
            {
                return mCollapsingSide;
            }
            // Setting the current side still reapplies padding, glyphs and button position, but
            // raises no event.
            set
            {
                UpdateCollapsingSide(value);
            }
        }

        [CategoryAttribute("CollapsingControl")]
        [DescriptionAttribute("Get/Set collapsing button height")]
        public int ButtonHeight
        {
            get
            {
                return mpShowButton.Height;
            }
            // The getter reads only the show button, so both heights are kept equal by setting
            // them together here.
            set
            {
                mpShowButton.Height = value;
                mpHideButton.Height = value;
            }
        }

        [CategoryAttribute("CollapsingControl")]
        [DescriptionAttribute("The Vertical Label contained in the VerticalLabelPanel")]
        public VerticalLabelCollection Labels
        {
            get
            {
                return mpVerticalButtonPanel.Labels;
            }
        }


        #region Public Functions

        /// <summary>
        /// Attach a main control
        /// </summary>
        /// <param name="ppControl">Main control to attach</param>
        public void AttachMainControl(VxUserControl ppControl)
        {
            // A new control replaces any previous one; passing null detaches the current one.
            if (ppControl != null)
            {
                if (mpMainControl != null)
                {
                    if (mpControlPanel.Controls.Contains(mpMainControl))
                    {
                        mpControlPanel.Controls.Remove(mpMainControl);
                    }
                }

                mpMainControl = ppControl;
                // The width is read before docking to Fill, so the attached control's own width
                // becomes the extended width; a 300-pixel control on the left side gives 0 + 4 +
                // 300 = 304.
                FullWidth = ppControl.Width;


                mpMainControl.Dock = DockStyle.Fill;
                mpControlPanel.Controls.Add(mpMainControl);
                // Putting the main control at the back and the hide button at the front keeps the
                // button drawn above the filling control.
                mpMainControl.SendToBack();
                mpHideButton.BringToFront();
            }
            else
            {
                mpControlPanel.Controls.Remove(mpMainControl);
                mpMainControl = null;
            }

            // Re-applying side and state recomputes the control's width from the new FullWidth and
            // repositions the hide button.
            UpdateCollapsingSide(mCollapsingSide);
            UpdateStateControl(mControlState);
        }

        /// <summary>
        /// Begin to change the vertical labels
        /// </summary>
        public void BeginVerticalLabelEdit()
        {
            // Marks every label as stale; labels not re-added before EndVerticalLabelEdit are
            // removed then.
            foreach (VerticalLabel lLabel in Labels)
            {
                lLabel.Available = false;
            }
        }

        /// <summary>
        /// Add a vertical label
        /// </summary>
        /// <param name="ppText">Text</param>
        /// <param name="pColor">Color</param>
        /// <param name="ppTagToAdd">Tags added</param>
        public void AddVerticalLabel(string ppText, Color pColor, object ppTagToAdd)
        {
            VerticalLabel newVerticalLabel;

            bool found = false;
            // Every label whose text matches exactly is revived and recoloured, so duplicates all
            // survive; existing labels keep their old tag and click subscription, and ppTagToAdd
            // is ignored for them.
            foreach (VerticalLabel lLabel in Labels)
            {
                if (lLabel.LabelText.Equals(ppText))
                {
                    lLabel.Available = true;
                    lLabel.BackColor = pColor;

                    found = true;
                }
            }

            if (!found)
            {
                newVerticalLabel = new VerticalLabel(ppText, pColor);

                // Text direction follows the side at creation; ChangeStateControl re-applies it to
                // all labels on each collapse.
                if (mCollapsingSide == CollapsingSide.Left)
                {
                    newVerticalLabel.TextFrom = UtilitiesGui.VerticalLabel.TextStart.FromBottom;
                }
                else
                {
                    newVerticalLabel.TextFrom = UtilitiesGui.VerticalLabel.TextStart.FromTop;
                }

                // Only tagged labels get the click relay, so untagged labels never raise
                // VerticalLabelMouseClickEvent.
                if (ppTagToAdd != null)
                {
                    newVerticalLabel.Tag = ppTagToAdd;
                    newVerticalLabel.VerticalLabelMouseClickEvent += new VerticalLabel.VerticalLabelMouseClickDelegate(VerticalLabel_VerticalLabelMouseClick);
                }
                Labels.Add(newVerticalLabel);
            }
        }

        /// <summary>
        /// Add a vertical label
        /// </summary>
        /// <param name="ppText">Text</param>
        /// <param name="ppTagToAdd">Tags added</param>
        public void AddVerticalLabel(string ppText, object ppTagToAdd)
        {
            Color defaultColor = SystemColors.Control;
            AddVerticalLabel(ppText, defaultColor, ppTagToAdd);

            return;
        }

        /// <summary>
        /// Add a vertical label
        /// </summary>
        /// <param name="ppText">Text</param>
        /// <param name="pColor">Color</param>
        public void AddVerticalLabel(string ppText, Color pColor)
        {
            AddVerticalLabel(ppText, pColor, null);
        }

        /// <summary>
        /// Add a vertical label
        /// </summary>
        /// <param name="ppText">Text</param>
        public void AddVerticalLabel(string ppText)
        {
            Color defaultColor = SystemColors.Control;
            AddVerticalLabel(ppText, defaultColor, null);
        }

        /// <summary>
        /// Clear all vertical labels
        /// </summary>
        public void ClearAllVerticalLabel()
        {
            Labels.Clear();
        }

        /// <summary>
        /// End to change the vertical labels
        /// </summary>
        public void EndVerticalLabelEdit()
        {
            // Walks backwards so RemoveAt does not shift the indices of labels not yet checked.
            for (int lLabelIndex = Labels.Count - 1; lLabelIndex >= 0; --lLabelIndex)
            {
                if (!Labels[lLabelIndex].Available)
                {
                    Labels.RemoveAt(lLabelIndex);
                }
            }

            // Repositions the remaining labels once, after all removals.
            mpVerticalButtonPanel.UpdateLayout();
        }

        #endregion

        #region Internal Functions

        /// <summary>
        /// Set control state
        /// </summary>
        /// <param name="pControlState">Control state</param>
        internal void UpdateStateControl(ShowState pControlState)
        {
            // The forced field is reset even when the state is unchanged, so a state previously
            // forced by UpdateForcedStateControl is overridden by an explicit state.
            mForcedControlState = pControlState;
            // The event fires here, before ChangeStateControl lays out the new state, so handlers
            // see the new ControlShowState but the old sizes.
            if (mControlState != pControlState)
            {
                mControlState = pControlState;
                if (CollapsingControlStateChanged != null)
                {
                    CollapsingControlStateChanged();
                }
            }

            // Runs even when the state is unchanged, so a repeated request re-applies the layout
            // and raises the before and after events again.
            ChangeStateControl(mControlState);
        }

        /// <summary>
        /// Set control state whitout internal update
        /// </summary>
        /// <param name="pControlState">Control state</param>
        internal void UpdateForcedStateControl(ShowState pControlState)
        {
            // Compares with the last forced or set state, not with ControlShowState; forcing
            // Collapsed twice does nothing the second time.
            if (mForcedControlState != pControlState)
            {
                mForcedControlState = pControlState;
                ChangeStateControl(pControlState);
            }
        }

        /// <summary>
        /// Update collapsing side
        /// </summary>
        /// <param name="pSide">Collapsing side</param>
        internal void UpdateCollapsingSide(CollapsingSide pSide)
        {
            // Left side: a 4-pixel gap on the left and bottom, and the hide button anchored to the
            // panel's top-right corner.
            if (pSide == CollapsingSide.Left)
            {
                this.Padding = new Padding(4, 0, 0, 4);
                mpShowButton.Text = ">";
                mpHideButton.Text = "<";

                mpHideButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                // With the designer sizes this puts the button at x = 213 - 25 = 188; the right
                // anchor keeps it at that edge as the panel resizes.
                Point locationButton = new Point(mpControlPanel.Width - mpHideButton.Width, 0);
                mpHideButton.Location = locationButton;
                mpHideButton.BringToFront();

                if (mpMainControl != null)
                {
                    mpMainControl.SendToBack();
                }
            }
            else
            {
                // Mirrors the left layout: the gap moves to the right edge, the hide button to the
                // panel's top-left corner, and the arrows reverse.
                this.Padding = new Padding(0, 0, 4, 4);
                Point location = new Point(0, 0);
                mpCollapsedPanel.Location = location;
                mpShowButton.Text = "<";
                mpHideButton.Text = ">";

                mpHideButton.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                Point locationButton = new Point(0, 0);
                mpHideButton.Location = locationButton;
                mpHideButton.BringToFront();

                if (mpMainControl != null)
                {
                    mpMainControl.SendToBack();
                }
            }

            // The side field is updated only after the layout, so the event fires once the new
            // layout is in place.
            if (mCollapsingSide != pSide)
            {
                mCollapsingSide = pSide;

                if (CollapsingControlSideChanged != null)
                {
                    CollapsingControlSideChanged();
                }
            }
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit Dispose; base disposal sits in finally
            // so it still runs if components.Dispose throws.
            if (disposing)
            {
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Change state control
        /// </summary>
        /// <param name="pControlState">Control statet</param>
        private void ChangeStateControl(ShowState pControlState)
        {
            // With left-side padding (4,0,0,4), extended gives 0 + 4 + 184 = 188 pixels and
            // collapsed gives 0 + 4 + 25 = 29 by default.
            switch (pControlState)
            {
                case ShowState.ShowExtended:
                    if (BeforeExtend != null)
                    {
                        BeforeExtend();
                    }

                    Padding localPadding = Padding;
                    this.Width = Padding.Right + localPadding.Left + this.FullWidth;
                    mpCollapsedPanel.Visible = false;
                    mpControlPanel.Visible = true;

                    if (AfterExtend != null)
                    {
                        AfterExtend();
                    }
                    break;

                // Covers Initializing: the extended layout without before or after events.
                default:
                    Padding localPadding2 = Padding;
                    this.Width = Padding.Right + localPadding2.Left + this.mFullWidth;
                    mpCollapsedPanel.Visible = false;
                    mpControlPanel.Visible = true;
                    break;

                case ShowState.ShowCollapsed:
                    if (BeforeCollapse != null)
                    {
                        BeforeCollapse();
                    }

                    // Realigns every label to the current side, since labels created before a side
                    // change keep the direction they were made with.
                    foreach (VerticalLabel lLabel in mpVerticalButtonPanel.Labels)
                    {
                        if (mCollapsingSide == CollapsingSide.Left)
                        {
                            lLabel.TextFrom = VerticalLabel.TextStart.FromBottom;
                        }
                        else
                        {
                            lLabel.TextFrom = VerticalLabel.TextStart.FromTop;
                        }
                    }

                    Padding localPadding3 = Padding;
                    this.Width = Padding.Right + localPadding3.Left + this.CollapsedWidth;
                    mpCollapsedPanel.Visible = true;
                    mpControlPanel.Visible = false;

                    if (AfterCollapse != null)
                    {
                        AfterCollapse();
                    }
                    break;
            }
        }

        /// <summary>
        /// Relays a label click, with that label's tag, to this control's subscribers.
        /// </summary>
        private void VerticalLabel_VerticalLabelMouseClick(object ppTag)
        {
            if (VerticalLabelMouseClickEvent != null)
            {
                VerticalLabelMouseClickEvent(ppTag);
            }
        }

        /// <summary>
        /// Button clicks go through UpdateStateControl, so they raise the state-changed event and
        /// clear any forced state.
        /// </summary>
        private void mpShowButton_Click(object sender, EventArgs e)
        {
            UpdateStateControl(ShowState.ShowExtended);
        }

        private void mpHideButton_Click(object sender, EventArgs e)
        {
            UpdateStateControl(ShowState.ShowCollapsed);
        }

        /// <summary>
        /// Builds the child layout: the collapsed panel docks left, holding the show button docked
        /// at its top and the label panel filling below, while the control panel fills the rest and
        /// holds the anchored hide button. The fill panel is added before the left-docked one, so
        /// the strip claims its width first and the fill panel gets what remains.
        /// </summary>
        private void InitializeComponent()
        {
            this.mpShowButton = new System.Windows.Forms.Button();
            this.mpControlPanel = new System.Windows.Forms.Panel();
            this.mpHideButton = new System.Windows.Forms.Button();
            this.mpCollapsedPanel = new System.Windows.Forms.Panel();
            this.mpVerticalButtonPanel = new UtilitiesGui.VerticalLabelsPanel();
            this.mpControlPanel.SuspendLayout();
            this.mpCollapsedPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mpShowButton
            // 
            this.mpShowButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.mpShowButton.Location = new System.Drawing.Point(0, 0);
            this.mpShowButton.Name = "mpShowButton";
            this.mpShowButton.Size = new System.Drawing.Size(25, 25);
            this.mpShowButton.TabIndex = 0;
            this.mpShowButton.TabStop = false;
            this.mpShowButton.Text = ">";
            this.mpShowButton.UseVisualStyleBackColor = true;
            this.mpShowButton.Click += new System.EventHandler(this.mpShowButton_Click);
            // 
            // mpControlPanel
            // 
            this.mpControlPanel.Controls.Add(this.mpHideButton);
            this.mpControlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mpControlPanel.Location = new System.Drawing.Point(29, 0);
            this.mpControlPanel.Name = "mpControlPanel";
            this.mpControlPanel.Size = new System.Drawing.Size(213, 312);
            this.mpControlPanel.TabIndex = 2;
            // 
            // mpHideButton
            // 
            this.mpHideButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mpHideButton.Location = new System.Drawing.Point(0, 0);
            this.mpHideButton.Name = "mpHideButton";
            this.mpHideButton.Size = new System.Drawing.Size(25, 25);
            this.mpHideButton.TabIndex = 1;
            this.mpHideButton.TabStop = false;
            this.mpHideButton.Text = "<";
            this.mpHideButton.UseVisualStyleBackColor = true;
            this.mpHideButton.Click += new System.EventHandler(this.mpHideButton_Click);
            // 
            // mpCollapsedPanel
            // 
            this.mpCollapsedPanel.Controls.Add(this.mpVerticalButtonPanel);
            this.mpCollapsedPanel.Controls.Add(this.mpShowButton);
            this.mpCollapsedPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.mpCollapsedPanel.Location = new System.Drawing.Point(4, 0);
            this.mpCollapsedPanel.Name = "mpCollapsedPanel";
            this.mpCollapsedPanel.Size = new System.Drawing.Size(25, 312);
            this.mpCollapsedPanel.TabIndex = 3;
            // 
            // mpVerticalButtonPanel
            // 
            this.mpVerticalButtonPanel.DefaultLabelHeight = 100;
            this.mpVerticalButtonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mpVerticalButtonPanel.Location = new System.Drawing.Point(0, 25);
            this.mpVerticalButtonPanel.Name = "mpVerticalButtonPanel";
            this.mpVerticalButtonPanel.Size = new System.Drawing.Size(25, 287);
            this.mpVerticalButtonPanel.TabIndex = 1;
            // 
            // CollapsingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mpControlPanel);
            this.Controls.Add(this.mpCollapsedPanel);
            this.Name = "CollapsingControl";
            this.Padding = new System.Windows.Forms.Padding(4, 0, 0, 4);
            this.Size = new System.Drawing.Size(242, 316);
            this.mpControlPanel.ResumeLayout(false);
            this.mpCollapsedPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
