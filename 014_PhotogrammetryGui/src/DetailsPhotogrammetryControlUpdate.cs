/*
 * Sets the text of the labels in DetailsPhotogrammetryControl from the photogrammetry manager,
 * with one updater class per label. They share a base that keeps the owning control and passes the
 * manager on to ControlUpdateBase. Each constructor stores its label and puts itself in the
 * label's Tag. SetState then rewrites that label as a localized prefix plus a value. Native data
 * is read through unsafe pointers, and only after IsSessionValid returns true.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace PhotogrammetryGui
{
    internal class DetailsPhotogrammetryControlUpdateBase : ControlUpdateBase
    {
        protected DetailsPhotogrammetryControl mpControl;

        public DetailsPhotogrammetryControlUpdateBase(DetailsPhotogrammetryControl ppControl,
                                                      PhotogrammetryManagerGui ppPhotogrammetryGui)
            : base(ppPhotogrammetryGui)
        {
            mpControl = ppControl;
        }
    }


    internal class PoseCountControlUpdate : DetailsPhotogrammetryControlUpdateBase
    {
        private Label mpLabel;

        public PoseCountControlUpdate(DetailsPhotogrammetryControl ppControl, PhotogrammetryManagerGui ppPhotogrammetryGui, Label ppLabel, ValueType ppExpandoHeight)
            : base(ppControl, ppPhotogrammetryGui)
        {
            mpLabel = ppLabel;
            mpExpandoHeight = ppExpandoHeight;
            // The label carries a reference back to the updater that owns its text.
            mpLabel.Tag = this;
        }

        public override void SetState()
        {
            // Stays 0 when the session is invalid, so the label then shows a zero count instead of
            // keeping old text.
            int lPoseCount = 0;
            if (mpPhotogrammetryManagerGui.IsSessionValid())
            {
                unsafe
                {
                    // The native image count is cast to int for display.
                    lPoseCount = (int)cpe.image_collection_get_image_count(mpPhotogrammetryManagerGui.GetDatabase());
                }
            }

            mpLabel.Text = mpPhotogrammetryManagerGui.GetStringManager().GetString("DetailsControlPoseCount") +
                ": " + lPoseCount;
        }

        private ValueType mpExpandoHeight;
    }

    internal class SelectedPoseIdControlUpdate : DetailsPhotogrammetryControlUpdateBase
    {
        private Label mpLabel;

        public SelectedPoseIdControlUpdate(DetailsPhotogrammetryControl ppControl, PhotogrammetryManagerGui ppPhotogrammetryGui, Label ppLabel, ValueType ppExpandoHeight)
            : base(ppControl, ppPhotogrammetryGui)
        {
            mpLabel = ppLabel;
            mpExpandoHeight = ppExpandoHeight;
            mpLabel.Tag = this;
        }

        public override unsafe void SetState()
        {
            int lSelectedPoseId = 0;
            // The && short-circuit means the manager is only accessed for a valid session, and the
            // null test guards the dereference below, leaving the id at 0 when no image is
            // selected.
            if (mpPhotogrammetryManagerGui.IsSessionValid() &&
                (nint)mpPhotogrammetryManagerGui.GetPhotogrammetryManager()->selected_image_entity != 0)
            {
                unsafe
                {
                    // Skips the first 32-bit int of the selected image structure and reads the
                    // next one as the displayed id.
                    lSelectedPoseId = *((int*)mpPhotogrammetryManagerGui.GetPhotogrammetryManager()->selected_image_entity + 1);
                }
            }

            mpLabel.Text = mpPhotogrammetryManagerGui.GetStringManager().GetString("DetailsControlSelectedPoseId") +
                ": " + lSelectedPoseId;
        }

        private ValueType mpExpandoHeight;
    }

    internal class SelectedEntityIdControlUpdate : DetailsPhotogrammetryControlUpdateBase
    {
        private Label mpLabel;
        private ValueType mpExpandoHeight;
        private String mpUncodedFeatureName;
        private String mpCodedFeatureName;

        public SelectedEntityIdControlUpdate(DetailsPhotogrammetryControl ppControl, PhotogrammetryManagerGui ppPhotogrammetryGui, Label ppLabel, ValueType ppExpandoHeight)
            : base(ppControl, ppPhotogrammetryGui)
        {
            mpLabel = ppLabel;
            mpExpandoHeight = ppExpandoHeight;
            mpLabel.Tag = this;
            mpUncodedFeatureName = GetStringManager().GetString("DetailsControlUncodedFeature");
            mpCodedFeatureName = GetStringManager().GetString("DetailsControlCodedFeature");
        }

        public override void SetState()
        {
            // Writing the prefix first means every path, including an invalid session, replaces
            // the previous text; with an invalid session the label ends at ": ".
            mpLabel.Text = mpPhotogrammetryManagerGui.GetStringManager().GetString("DetailsControlSelectedEntity") + ": ";

            if (mpPhotogrammetryManagerGui.IsSessionValid())
            {
                unsafe
                {
                    UInt32 lSelectedEntityId;
                    var lpSelectedEntity = mpPhotogrammetryManagerGui.GetPhotogrammetryManager()->selection_list;

                    // An id is shown only for exactly one selection and a non-null list pointer.
                    if (mpPhotogrammetryManagerGui.GetPhotogrammetryManager()->selection_count == 1 &&
                        lpSelectedEntity != null)
                    {
                        // Reads the second 32-bit int of the first selection entry as unsigned so
                        // it can be compared with cpg.ENTITY_INVALID_ID.
                        lSelectedEntityId = (UInt32)(*((int*)lpSelectedEntity + 1));

                        if (lSelectedEntityId != cpg.ENTITY_INVALID_ID)
                        {
                            mpLabel.Text += lSelectedEntityId;
                            return;
                        }
                    }

                    // Reached without a usable single id: a count of 3 gives "{...}", while a
                    // count of 0, or 1 with an invalid id, gives "-".
                    if (mpPhotogrammetryManagerGui.GetPhotogrammetryManager()->selection_count > 1)
                    {
                        mpLabel.Text += "{...}";
                    }
                    else
                    {
                        mpLabel.Text += "-";
                    }
                }
            }
        }
    }
}
