/*
 * Abstract base for process GUIs that reconstruct curves. Concrete instances come from
 * CreateObject, which loads a named assembly and asks its Creator type for an object, and then
 * take their process through AttachProcess.
 */
using System;
using System.Reflection;

namespace ProcessGui
{
    abstract unsafe public class CurveReconstructionGuiBase : ProcessGuiBase
	{
        #region structors  and destructors 
        public unsafe CurveReconstructionGuiBase()
        {
        }

        private void destructor()
        {
        }

        public static CurveReconstructionGuiBase CreateObject(string ppDllName)
        {
            // The type is looked up by the bare name Creator, with no namespace. If the assembly
            // has no such type, ltType is null and the next line throws.
            Type ltType = System.Reflection.Assembly.Load(ppDllName).GetType("Creator");
            MethodInfo ltMethod = ltType.GetMethod("CreateObject");
            object ltCreatorObject = Activator.CreateInstance(ltType);
            // A parameterless CreateObject is invoked on a fresh Creator. If the result is not a
            // CurveReconstructionGuiBase, the cast throws InvalidCastException.
            return (CurveReconstructionGuiBase) ltMethod.Invoke(ltCreatorObject, null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    destructor();
                }
                finally { base.Dispose(true); }
            }
            else
                base.Dispose(false);
        }
        #endregion
        #region interface
        abstract unsafe public void AttachProcess(void* ppProcess);
        #endregion

    }
}
