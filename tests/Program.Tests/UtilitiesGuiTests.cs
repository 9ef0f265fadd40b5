// Tests for part 013 UtilitiesGui: the rules its code computes and its screens opening under xvfb.
using System;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using UtilitiesGui;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// No fixture is shared. The tests that change process-wide state (units, culture, stored
    /// entries) restore it in finally blocks or by clearing the entry.
    /// </summary>
    public class UtilitiesGuiTests
    {
        [Fact]
        public void UnitsConvertAndTheVolumeUnitFollowsTheLengthUnit()
        {
            // Worked checks: 25.4 mm is 1 inch, 1 foot is 304.8 mm, 90 degrees is 3 on the clock
            // scale and 100 °C is 212 °F, each to nine decimals.
            Assert.Equal(1.0, UnitsManager.MillimeterToLengthUnit(UnitsManager.LengthUnit.Inch, 25.4), 9);
            Assert.Equal(304.8, UnitsManager.LengthUnitToMillimeter(UnitsManager.LengthUnit.Foot, 1.0), 9);
            Assert.Equal(3.0, UnitsManager.DegreeToAngleUnit(UnitsManager.AngleUnit.Clock, 90.0), 9);
            Assert.Equal(212.0, UnitsManager.CelciusToTemperatureUnit(UnitsManager.TemperatureUnit.Fahrenheit, 100.0), 9);
            Assert.Equal("in", UnitsManager.LengthUnitSymbol(UnitsManager.LengthUnit.Inch));
            // Count is not a real unit, so its symbol is "Invalid".
            Assert.Equal("Invalid", UnitsManager.LengthUnitSymbol(UnitsManager.LengthUnit.Count));
            try
            {
                // Choosing inches also switches the volume unit to feet, and the default
                // conversion then uses inches: 50.8 mm gives 2.
                UnitsManager.SetLengthUnit(UnitsManager.LengthUnit.Inch);
                Assert.Equal(UnitsManager.VolumeUnit.Foot, UnitsManager.GetVolumeUnit());
                Assert.Equal(2.0, UnitsManager.MillimeterToLengthUnit(50.8), 9);
            }
            finally
            {
                // Restores millimeters even if an assert fails, and the volume unit returns to
                // meters with it.
                UnitsManager.SetLengthUnit(UnitsManager.LengthUnit.Millimeter);
            }
            Assert.Equal(UnitsManager.VolumeUnit.Meter, UnitsManager.GetVolumeUnit());
        }

        [Fact]
        public void RegistryEntriesKeepValuesAndFallBackToTheirDefault()
        {
            // Cleared first so that a value left by an earlier run does not count. While nothing
            // is stored, Get returns the default.
            RegistryEntryBase entry = new ColorsRegistryEntry("TestEntry", "1,2,3,4", "UtilitiesGuiTests");
            entry.Clear();
            Assert.False(entry.IsAvailable());
            Assert.Equal("1,2,3,4", entry.Get());

            entry.SetInt(42);
            Assert.True(entry.IsAvailable());
            // A second entry with the same name and section but another default reads 42, so the
            // value is kept outside the object.
            Assert.Equal(42, new ColorsRegistryEntry("TestEntry", "0", "UtilitiesGuiTests").GetInt());

            entry.SetBool(true);
            Assert.True(entry.GetBool());
            entry.Set("neither");
            // Assert.Throws needs the exact type Exception, so text that is neither true nor false
            // must raise exactly that type.
            Assert.Throws<Exception>(() => entry.GetBool());

            // Reset brings back the default text, and Clear then leaves nothing stored.
            entry.Reset();
            Assert.Equal("1,2,3,4", entry.Get());
            entry.Clear();
            Assert.False(entry.IsAvailable());

            // Both values come from the RegistryManager singleton.
            Assert.True(RegistryManager.Instance.ShowToolbarTextLabel.DefaultBool());
            Assert.Equal(1, RegistryManager.Instance.AngleUnit.GetInt());
        }

        [Fact]
        public void NumericOnlyLetsThroughDigitsAndTheAllowedSigns()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // Sets the invariant culture so that the decimal separator is '.', and restores the
            // previous culture in finally.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                // Handled set to true means NumericOnly rejected the key.
                Func<char, bool, bool, bool> blocked = (key, negatives, fractions) =>
                {
                    KeyPressEventArgs e = new KeyPressEventArgs(key);
                    Utilities.NumericOnly(e, negatives, fractions);
                    return e.Handled;
                };
                // Digits and backspace always pass, letters never do, '-' passes only when
                // negatives are allowed and '.' only when fractions are.
                Assert.False(blocked('7', false, false));
                Assert.False(blocked('\b', false, false));
                Assert.True(blocked('a', true, true));
                Assert.True(blocked('-', false, true));
                Assert.False(blocked('-', true, false));
                Assert.True(blocked('.', true, false));
                Assert.False(blocked('.', false, true));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void IpAddressFieldsAreClampedAndIncompleteAddressesCleared()
        {
            using (IpAddressControl control = new IpAddressControl())
            {
                // A field above 255 is clamped to 255, and leading zeros are dropped.
                control.Value = "300.007.1.2";
                Assert.Equal("255.7.1.2", control.Value);
                // An address with fewer than four fields, or with text that is not a number,
                // becomes all zeros.
                control.Value = "10.0.0";
                Assert.Equal("0.0.0.0", control.Value);
                control.Value = "scanner.lab.example.com";
                Assert.Equal("0.0.0.0", control.Value);
            }
        }

        [Fact]
        public void GradientMeterAndOptimalFontTakeTheSmallestSizes()
        {
            using (GradientMeterControl meter = new GradientMeterControl { Size = new Size(80, 20) })
            using (Bitmap bitmap = new Bitmap(80, 20))
            {
                // There is no assert here: drawing a full meter at this small size must simply not
                // throw.
                meter.Percent = 1;
                meter.DrawToBitmap(bitmap, new Rectangle(0, 0, 80, 20));
            }

            using (Font font = new Font(FontFamily.GenericSansSerif, 12f))
            {
                // Even with a width of 1 pixel the chosen font keeps a positive size.
                Assert.True(Utilities.GetOptimalFont(new Size(1, 20), "Reference detected", font).Size > 0);
            }
        }

        [Fact]
        public void AesEncryptionRoundTripsWithTheSamePasswordOnly()
        {
            // The ciphertext differs from the text. Only the same password restores it, and
            // decrypting with another password returns something other than the text instead of
            // throwing.
            string encrypted = Utilities.AESEncrypt("secret text", "password");
            Assert.NotEqual("secret text", encrypted);
            Assert.Equal("secret text", Utilities.AESDecrypt(encrypted, "password"));
            Assert.NotEqual("secret text", Utilities.AESDecrypt(encrypted, "other"));
        }

        [Fact]
        public void ToolFormRestoresAndSavesItsPlaceAndOnlyHidesWhenClosed()
        {
            // The entry text is left:top:width:height, where width and height are the client size.
            RegistryEntryBase entry = new ColorsRegistryEntry("ToolFormPosition", "", "UtilitiesGuiTests");
            entry.Set("40:50:320:180");
            VxGenericToolForm form = new VxGenericToolForm(VxGenericToolForm.Mode.NormalWindow, entry);
            bool closed = false;
            form.VxGenericToolFormClosed += () => closed = true;
            form.AddControl(new UserControl());
            form.Show();
            Application.DoEvents();
            Assert.Equal(new Point(40, 50), form.Location);
            Assert.Equal(new Size(320, 180), form.ClientSize);

            // Close raises VxGenericToolFormClosed but only hides the form: it is neither disposed
            // nor visible.
            form.Close();
            Assert.True(closed);
            Assert.False(form.IsDisposed);
            Assert.False(form.Visible);

            // Dispose writes the current place back to the entry, so the moved location and the
            // kept size appear there.
            form.Location = new Point(60, 70);
            form.Dispose();
            Assert.Equal("60:70:320:180", entry.Get());
            entry.Clear();
        }

        [Fact]
        public unsafe void PositionControlShowsTheLastPositionUntilItIsLost()
        {
            PositionControl control = new PositionControl();
            // A null entry means there is no place to restore or save.
            VxGenericToolForm form = new VxGenericToolForm(VxGenericToolForm.Mode.StateWindow, null);
            form.AddControl(control);
            form.Show();
            Label x = (Label)control.Controls.Find("mpXValueLabel", true)[0];
            Label z = (Label)control.Controls.Find("mpZValueLabel", true)[0];

            // SetPosition reads three floats through a pointer, so they are put on the stack.
            float* position = stackalloc float[3];
            position[0] = 12.5f; position[1] = -3f; position[2] = 100f;
            control.SetPosition(position);
            // The labels change only after window messages are processed, so the test polls for
            // the change.
            WaitFor(() => x.Text != "-");
            Assert.Equal((12.5).ToString("0.00"), x.Text);
            Assert.Equal((100.0).ToString("0.00"), z.Text);

            // Losing the position sets every label back to "-".
            control.SetPositionLost();
            WaitFor(() => x.Text == "-");
            Assert.Equal("-", z.Text);
            form.Dispose();
        }

        [Fact]
        public void EveryScreenOpensWithItsResources()
        {
            using (PasswordDialog dialog = new PasswordDialog("Password:", " - Access"))
            {
                dialog.Show();
                Application.DoEvents();
                Assert.True(dialog.Visible);
                // The dialog's accept button must be a Button whose text is "Ok".
                Assert.Equal("Ok", dialog.AcceptButton is Button ok ? ok.Text : null);
                dialog.ShowPassword = false;
                Assert.False(dialog.ShowPassword);
            }

            // FileAccessControl comes from its Instance method rather than a constructor.
            Control[] controls =
            {
                new VxTrackBarControl(), new BatteryLevelControl { BatteryLevel = BatteryLevel.Good },
                new CollapsingControl(), new VxExpandoControl(), new VxToolBarControl(), new VxToolBarButton(),
                new IpAddressControl(), new TreeViewMS(), new VerticalLabelsPanel(), new GradientMeterControl(),
                new DistanceMeterControl(), FileAccessControl.Instance(), new PositionControl(true),
            };
            using (Form host = new Form())
            {
                FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill };
                host.Controls.Add(panel);
                host.ClientSize = new Size(900, 600);
                // After the form is shown and messages are pumped, each control must be visible
                // and have a nonzero size. The type name is the failure message.
                foreach (Control control in controls)
                {
                    panel.Controls.Add(control);
                }
                host.Show();
                Application.DoEvents();
                foreach (Control control in controls)
                {
                    Assert.True(control.Visible && control.Width > 0 && control.Height > 0, control.GetType().Name);
                }
                // The battery control writes the level's name into its mpLevelTextBox child.
                Assert.Equal("Good", controls[1].Controls.Find("mpLevelTextBox", true)[0].Text);
            }
        }

        [Fact]
        public void AForcedCollapseFollowsTheShowButtonAndCollapsesAgain()
        {
            using (Form host = new Form())
            {
                CollapsingControl control = new CollapsingControl { ControlShowState = CollapsingControl.ShowState.ShowExtended };
                host.Controls.Add(control);
                host.Show();
                // The control starts extended and is then forced collapsed. Its show button must
                // stay usable.
                control.ForcedShowState = CollapsingControl.ShowState.ShowCollapsed;
                Button show = (Button)control.Controls.Find("mpShowButton", true)[0];
                Assert.True(show.Visible && show.Enabled);
                // Clicking show moves the forced state to extended, and forcing collapsed again
                // hides the panel.
                show.PerformClick();
                Assert.Equal(CollapsingControl.ShowState.ShowExtended, control.ForcedShowState);
                control.ForcedShowState = CollapsingControl.ShowState.ShowCollapsed;
                Assert.False(control.Controls.Find("mpControlPanel", true)[0].Visible);
            }
        }

        [Fact]
        public void AVerticalLabelShortensALongTextOnlyAsFarAsItsHeightNeeds()
        {
            using (Form host = new Form())
            {
                // 80 'W' characters cannot fit in 200 pixels, so the label must shorten the text.
                VerticalLabel label = new VerticalLabel(new string('W', 80), Color.White) { Width = 24, Height = 200 };
                host.Controls.Add(label);
                host.Show();
                using (Bitmap drawn = new Bitmap(label.Width, label.Height))
                {
                    label.DrawToBitmap(drawn, new Rectangle(0, 0, label.Width, label.Height));
                    // Skips a 4-pixel margin and records the first and last rows that have a pixel
                    // whose red channel is below 128.
                    int first = -1, last = -1;
                    for (int y = 4; y < drawn.Height - 4; y++)
                        for (int x = 4; x < drawn.Width - 4; x++)
                            if (drawn.GetPixel(x, y).R < 128)
                            {
                                if (first < 0) first = y;
                                last = y;
                            }
                    // The shortened text, ellipsis included, fills most of the height, not half of it.
                    Assert.InRange(last - first, 150, 194);
                }
            }
        }

        /// <summary>
        /// Polls for up to 5 seconds, pumping messages every 20 ms. On timeout it returns without
        /// failing, and the asserts that follow then fail.
        /// </summary>
        static void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(5);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
