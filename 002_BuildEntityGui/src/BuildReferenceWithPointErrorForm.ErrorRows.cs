using System.Drawing;
using System.Windows.Forms;
using UtilitiesGui;

namespace BuildEntityGui
{
    public partial class BuildReferenceWithPointErrorForm
    {
        /// <summary>
        /// One row per point of the array (named by its number) with its total error and X, Y, Z
        /// parts, sorted by point.
        /// </summary>
        public unsafe void SetPointArray(float[,] ppError, ScanEntityPointArray* ppPoints)
        {
            mUpdating = true;
            mpPointErrorDataGridView.Rows.Clear();
            int lCount = (int)ScanEntityNative.GetCount(ppPoints);
            for (int i = 0; i < lCount && i < ppError.GetLength(0); i++)
            {
                mpPointErrorDataGridView.Rows.Add((i + 1).ToString(), UnitsManager.MillimeterToLengthUnit(ppError[i, 0]),
                    UnitsManager.MillimeterToLengthUnit(ppError[i, 1]), UnitsManager.MillimeterToLengthUnit(ppError[i, 2]),
                    UnitsManager.MillimeterToLengthUnit(ppError[i, 3]));
            }
            mUpdating = false;
        }

        /// <summary>
        /// The total error of each point is coloured as the colour map shows it: beyond a critical
        /// boundary, beyond a nominal one, or within.
        /// </summary>
        public unsafe void SetErrorBoundaries(float[,] ppError, ErrorBoundaries* ppBoundaries)
        {
            for (int i = 0; i < mpPointErrorDataGridView.Rows.Count && i < ppError.GetLength(0); i++)
            {
                float lError = ppError[i, 0];
                mpPointErrorDataGridView.Rows[i].Cells[1].Style.BackColor =
                    (lError > ppBoundaries->mUpperCritical || -lError < ppBoundaries->mLowerCritical) ? Color.Red
                    : (lError > ppBoundaries->mUpperNominal || -lError < ppBoundaries->mLowerNominal) ? Color.Yellow : Color.LightGreen;
            }
        }
    }
}
