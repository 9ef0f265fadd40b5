/*
 * Keeps a Boolean flag and an integer id together for a scale bar.
 */
namespace PhotogrammetryGui
{
	using System;

	internal class ScalebarTag
	{
		public Boolean mT7;
		public Int32 mId;

		public ScalebarTag(Boolean pT7,Int32 pId)
		{
			mT7=pT7;
			mId=pId;
		}
	}
}
