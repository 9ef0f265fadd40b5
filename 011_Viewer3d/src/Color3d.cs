/*
 * Models a named color with a fixed default value, a current value, a light-sensitivity flag and
 * an optional registry entry that stores the color as "A,R,G,B" text. When a constructor gets both
 * a registry sub-path and a name, it creates the entry with the serialized default and then reads
 * it back to seed the current color. SetColor, ChangeAlpha and ToDefaultColor change only the
 * in-memory color. ApplyColor writes the current color to the entry, and RestoreColor reads it
 * back. ColorToString and StringToColor use the same A,R,G,B order, so a value written by
 * ApplyColor parses back to the same channels.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Viewer3d {
    public class Color3d
    {
        /// <summary>
        /// Filled once by the static constructor with a single comma; StringToColor splits stored
        /// text on it.
        /// </summary>
        private static char[] sSplitChar;
        private string mpColorName;
        private Color mDefaultColor;
        private Color mColor;
        /// <summary>
        /// Null unless a registry-backed constructor got both a sub-path and a name; ApplyColor and
        /// RestoreColor branch on it.
        /// </summary>
        private UtilitiesGui.ColorsRegistryEntry mpColorRegistryEntry;
        private bool mLightSensitive;

        public Color3d(string ppName, Color pColor, string ppRegistrySubPath, string ppRegistryName, [MarshalAs(UnmanagedType.U1)] bool pLightSensitive)
        {
            mpColorName = ppName;
            mDefaultColor = pColor;
            mColor = pColor;
            mpColorRegistryEntry = null;
            mLightSensitive = pLightSensitive;
            // Both strings must be non-null to bind a registry entry; if either is null, the
            // object behaves like the constructors that take no registry path.
            if (ppRegistrySubPath != null && ppRegistryName != null)
            {
                // The default is passed as serialized text, so Color.Red becomes "255,255,0,0".
                // The current color is then whatever Get returns, parsed by StringToColor.
                UtilitiesGui.ColorsRegistryEntry entry = mpColorRegistryEntry = new UtilitiesGui.ColorsRegistryEntry(ppRegistryName, this.ColorToString(mDefaultColor), ppRegistrySubPath);
                Color uColor = this.StringToColor(((UtilitiesGui.RegistryEntryBase)entry).Get());
                mColor = uColor;
            }
        }

        /// <summary>
        /// Same registry binding as the constructor above, with light sensitivity fixed at false.
        /// </summary>
        public Color3d(string ppName, Color pColor, string ppRegistrySubPath, string ppRegistryName)
        {
            mpColorName = ppName;
            mDefaultColor = pColor;
            mColor = pColor;
            mpColorRegistryEntry = null;
            mLightSensitive = false;
            if (ppRegistrySubPath != null && ppRegistryName != null)
            {
                UtilitiesGui.ColorsRegistryEntry entry = mpColorRegistryEntry = new UtilitiesGui.ColorsRegistryEntry(ppRegistryName, this.ColorToString(mDefaultColor), ppRegistrySubPath);
                Color uColor = this.StringToColor(((UtilitiesGui.RegistryEntryBase)entry).Get());
                mColor = uColor;
            }
        }

        public Color3d(string ppName, Color pColor, [MarshalAs(UnmanagedType.U1)] bool pLightSensitive)
        {
            mpColorName = ppName;
            mDefaultColor = pColor;
            mColor = pColor;
            mpColorRegistryEntry = null;
            mLightSensitive = pLightSensitive;
        }

        public Color3d(string ppName, Color pColor)
        {
            mpColorName = ppName;
            mDefaultColor = pColor;
            mColor = pColor;
            mpColorRegistryEntry = null;
            mLightSensitive = false;
        }

        /// <summary>
        /// The name comes from Color.ToString, so Color.Red gets the name "Color [Red]".
        /// </summary>
        public Color3d(Color pColor)
        {
            mpColorName = pColor.ToString();
            mDefaultColor = pColor;
            mColor = pColor;
            mpColorRegistryEntry = null;
            mLightSensitive = false;
        }

        public Color3d()
        {
            mpColorName = "Default Name";
            Color black = Color.Black;
            mDefaultColor = black;
            black = Color.Black;
            mColor = black;
            mpColorRegistryEntry = null;
            mLightSensitive = false;
        }

        public string GetColorName()
        {
            return mpColorName;
        }

        public void SetColorName(string ppName)
        {
            mpColorName = ppName;
        }

        public Color GetColor()
        {
            return mColor;
        }

        /// <summary>
        /// The caller must supply room for at least four floats. Each channel is scaled from 0..255
        /// to 0..1, so R = 128 gives about 0.502. The same pointer is returned so the call can be
        /// used inline.
        /// </summary>
        public unsafe float* GetColorRGBA(float* ppColor)
        {
            ppColor[0] = (float)((int)mColor.R / 255.0);
            ppColor[1] = (float)((int)mColor.G / 255.0);
            ppColor[2] = (float)((int)mColor.B / 255.0);
            ppColor[3] = (float)((int)mColor.A / 255.0);
            return ppColor;
        }

        public void SetColor(Color pColor)
        {
            mColor = pColor;
        }

        /// <summary>
        /// Clamping first keeps Color.FromArgb from throwing on out-of-range alpha: 300 becomes 255
        /// and -5 becomes 0. RGB is kept, and the change is not persisted until ApplyColor runs.
        /// </summary>
        public void ChangeAlpha(int pAlpha)
        {
            if (pAlpha > 255)
            {
                pAlpha = 255;
            }
            else if (pAlpha < 0)
            {
                pAlpha = 0;
            }
            Color randomColor = Color.FromArgb(pAlpha, (int)mColor.R, (int)mColor.G, (int)mColor.B);
            mColor = randomColor;
        }

        public void ToDefaultColor()
        {
            mColor = mDefaultColor;
        }

        /// <summary>
        /// Re-reading the entry discards any unapplied SetColor or ChangeAlpha changes. Without an
        /// entry, the color falls back to the constructor's default.
        /// </summary>
        public void RestoreColor()
        {
            UtilitiesGui.ColorsRegistryEntry entry = mpColorRegistryEntry;
            if (entry != null)
            {
                Color uColor = this.StringToColor(((UtilitiesGui.RegistryEntryBase)entry).Get());
                mColor = uColor;
            }
            else
            {
                mColor = mDefaultColor;
            }
        }

        public void ApplyColor()
        {
            if (mpColorRegistryEntry != null)
            {
                ((UtilitiesGui.RegistryEntryBase)mpColorRegistryEntry).Set(this.ColorToString(mColor));
            }
        }

        public override string ToString()
        {
            return mpColorName;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsLightSensitive()
        {
            return mLightSensitive;
        }

        public void SetLightSensitive([MarshalAs(UnmanagedType.U1)] bool pSensitive)
        {
            mLightSensitive = pSensitive;
        }

        internal Color GetDefaultColor()
        {
            return mDefaultColor;
        }

        internal UtilitiesGui.ColorsRegistryEntry GetColorRegistryEntry()
        {
            return mpColorRegistryEntry;
        }

        /// <summary>
        /// Takes the first four comma-separated fields as A, R, G, B, each clamped to 0..255, and
        /// ignores any extra fields. For example, "128,255,0,0" gives half-transparent red. A null
        /// string, fewer than four fields, or non-numeric or overflowing text throws inside the
        /// try, and the catch returns a default-constructed Color.
        /// </summary>
        private Color StringToColor(string pString)
        {
            string[] array = null;
            Exception ex = null;
            try
            {
                array = pString.Split(sSplitChar);
                return Color.FromArgb(this.ConvertStringToInt(array[0]), this.ConvertStringToInt(array[1]), this.ConvertStringToInt(array[2]), this.ConvertStringToInt(array[3]));

            }
            catch (Exception ex2)
            {
                ex = ex2;
                ex.ToString();
                return new Color();
            }
        }

        private string ColorToString(Color pColor)
        {
            // Produces A,R,G,B order, which matches StringToColor's FromArgb argument order;
            // opaque black becomes "255,0,0,0".
            return pColor.A.ToString() + ",".ToString() + pColor.R.ToString() + ",".ToString() + pColor.G.ToString() + ",".ToString() + pColor.B.ToString();
        }

        private int ConvertStringToInt(string pStringVal)
        {
            // Convert.ToInt32 throws FormatException or OverflowException on bad text, and
            // StringToColor's catch handles it.
            int num = System.Convert.ToInt32(pStringVal);
            int result;
            // Clamps to 0..255 so FromArgb accepts the value: "300" becomes 255 and "-4" becomes
            // 0.
            if (num > 255)
            {
                result = 255;
                return result;
            }

            if (num >= 0)
            {
                result = num;
            }
            else
            {
                result = 0;
            }
            return result;
        }
        /// <summary>
        /// Runs before the first use of Color3d, so sSplitChar is set before any StringToColor
        /// call.
        /// </summary>
        static Color3d()
        {
            char[] sSplit = new char[1];
            sSplit[0] = ',';
            sSplitChar = sSplit;
    
        }
	}
}
