using System;
using System.Linq;

namespace TrackerGui
{
    /// <summary>
    /// Class that contains probe tip info
    /// </summary>
    public class TipInfo
    {
        /// <summary>
        /// Tip name
        /// </summary>
        public string mpTipName;

        /// <summary>
        /// Tip diameter 
        /// </summary>
        public ValueType mTipDiameter;

        /// <summary>
        /// True if tip is bended
        /// </summary>
        public bool mIsTipBended;

        /// <summary>
        /// True if tip is calibrated
        /// </summary>
        public bool mIsTipCalibrated;

        /// <summary>
        /// True if this tip is the current tip (is active)
        /// </summary>
        public bool mIsActiveTip;

        /// <summary>
        /// Index of the probe; this is a position of the tip in the database
        /// </summary>
        public int mTipIndex;

        /// <summary>
        /// Date of last tip calibration
        /// </summary>
        public ValueType mpCalibrationDate;

        /// <summary>
        /// Mean absolutre distance of points from tip center after last calibration
        /// </summary>
        public double mMad;
    }
}
