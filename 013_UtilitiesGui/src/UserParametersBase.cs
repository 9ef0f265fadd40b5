/*
 * Abstract base for a set of user parameters: subclasses validate, apply and reset it. Subclasses
 * call SetParametersChanged to update a dirty flag and raise ParametersChanged. They use the
 * raise_ methods to fire the other two parameterless events, each of which is skipped when nobody
 * is subscribed.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace UtilitiesGui
{
	public abstract class UserParametersBase
	{
		/// <summary>
		/// Separates invalid input, valid input that differs from the current parameters, and valid
		/// input that is identical; subclasses decide which to return.
		/// </summary>
		public enum UpdateResults
		{
			InvalidParameters,
			ParametersValid,
			ParametersIdentical
		}

		public delegate void ParametersChangedDelegate();

		public delegate void ParametersUpdatedDelegate();

		public delegate void UpdateTemplateWithConfigurationRequestedDelegate();

		protected bool mParametersChanged;

		public event UserParametersBase.ParametersChangedDelegate ParametersChanged;

		public event UserParametersBase.ParametersUpdatedDelegate ParametersUpdated;

		public event UserParametersBase.UpdateTemplateWithConfigurationRequestedDelegate UpdateTemplateWithConfigurationRequested;

		public abstract UserParametersBase.UpdateResults ValidateParameters();

		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool ApplyParameters();

		public abstract void ResetParameters();

		[SpecialName]
		protected void raise_ParametersChanged()
		{
			// The handler is copied to a local variable so an unsubscribe between the check and
			// the call cannot leave a null delegate to invoke.
			UserParametersBase.ParametersChangedDelegate handler = this.ParametersChanged;
			if (handler != null)
			{
				handler();
			}
		}

		[SpecialName]
		protected void raise_ParametersUpdated()
		{
			UserParametersBase.ParametersUpdatedDelegate handler = this.ParametersUpdated;
			if (handler != null)
			{
				handler();
			}
		}

		[SpecialName]
		protected void raise_UpdateTemplateWithConfigurationRequested()
		{
			UserParametersBase.UpdateTemplateWithConfigurationRequestedDelegate handler = this.UpdateTemplateWithConfigurationRequested;
			if (handler != null)
			{
				handler();
			}
		}

		public UserParametersBase()
		{
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsParametersChanged()
		{
			return this.mParametersChanged;
		}

		/// <summary>
		/// ParametersChanged is raised on every call, even when the flag keeps its old value;
		/// subclasses may override this method to add work.
		/// </summary>
		protected virtual void SetParametersChanged([MarshalAs(UnmanagedType.U1)] bool pChanged)
		{
			if (pChanged)
			{
				this.mParametersChanged = true;
			}
			else
			{
				this.mParametersChanged = false;
			}
			if (this.ParametersChanged != null)
			{
				this.ParametersChanged();
			}
		}
	}
}
