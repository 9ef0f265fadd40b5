using System;
using System.Windows.Forms;
using UtilitiesGui;

namespace ProcessGui
{
    unsafe public partial class ColorMapControl
    {
        /// <summary>
        /// The boundaries live in native memory owned by this control (freed in destructor), so
        /// their pointer can be handed to the engine and to the ValueChanged listeners.
        /// </summary>
        public ColorMapControl()
        {
            InitializeComponent();
            mpErrorBoundaries = (ErrorBoundaries*)VideoOpsProcessInterface.@new((uint)sizeof(ErrorBoundaries));
            *mpErrorBoundaries = new ErrorBoundaries();
            mpCriticalUnitLabel.Text = UnitsManager.LengthUnitSymbol();
            mpNominalUnitLabel.Text = UnitsManager.LengthUnitSymbol();
            ReadColorMapValue(ValueType.None);
            UpdateSize();
        }

        private static void delete(void* ppMemory)
        {
            VideoOpsProcessInterface.delete(ppMemory);
        }

        private void mpLowerCriticalTextBox_TextChanged(object sender, System.EventArgs e)
        {
            ValueTextChanged(mpLowerCriticalTextBox, ValueType.LowerCritical);
        }

        private void mpUpperCriticalTextBox_TextChanged(object sender, System.EventArgs e)
        {
            ValueTextChanged(mpUpperCriticalTextBox, ValueType.UpperCritical);
        }

        private void mpLowerNominalTextBox_TextChanged(object sender, System.EventArgs e)
        {
            ValueTextChanged(mpLowerNominalTextBox, ValueType.LowerNominal);
        }

        private void mpUpperNominalTextBox_TextChanged(object sender, System.EventArgs e)
        {
            ValueTextChanged(mpUpperNominalTextBox, ValueType.UpperNominal);
        }

        /// <summary>
        /// An operator edit (not a ReadColorMapValue write) is stored in millimetres. The limits
        /// stay ordered lower critical, lower nominal, upper nominal, upper critical: a limit typed
        /// past its neighbours pushes them along. The other boxes are then refreshed, leaving the
        /// edited one alone, and listeners are told. Text that is not a number changes nothing.
        /// </summary>
        private void ValueTextChanged(TextBox ppTextBox, ValueType pType)
        {
            double lValue;
            if (mInUpdate || !double.TryParse(ppTextBox.Text, out lValue))
            {
                return;
            }

            ValueType[] lpOrder = { ValueType.LowerCritical, ValueType.LowerNominal, ValueType.UpperNominal, ValueType.UpperCritical };
            float*[] lpValues = { &mpErrorBoundaries->mLowerCritical, &mpErrorBoundaries->mLowerNominal, &mpErrorBoundaries->mUpperNominal, &mpErrorBoundaries->mUpperCritical };
            int lEdited = Array.IndexOf(lpOrder, pType);
            float lMillimeter = (float)UnitsManager.LengthUnitToMillimeter(lValue);
            for (int i = 0; i < lpValues.Length; i++)
            {
                if (i == lEdited || (i < lEdited && *lpValues[i] > lMillimeter) || (i > lEdited && *lpValues[i] < lMillimeter))
                {
                    *lpValues[i] = lMillimeter;
                }
            }

            ReadColorMapValue(pType);
            raise_ValueChanged(mpErrorBoundaries);
        }
    }
}
