namespace ProcessGui
{
	internal partial class ButtonAddStreamControlUpdate
	{
		/// <summary>
		/// How many log plots the native log database can feed.
		/// </summary>
		private static unsafe uint main_log_selection_gui_ctrl_get_n_max_log_plot()
		{
			return ModuleDynamicGui.GetMaxLogPlot(ModuleDynamicGui.GetLogDBase());
		}
	}

	internal partial class ButtonSaveSettingsControlUpdate
	{
		private static unsafe uint main_log_selection_gui_ctrl_get_n_max_log_plot()
		{
			return ModuleDynamicGui.GetMaxLogPlot(ModuleDynamicGui.GetLogDBase());
		}
	}

	internal partial class CheckBoxVxConsoleNETControlUpdate
	{
		/// <summary>
		/// The export-to-console flag that the check box writes at byte 0x60 of the log database.
		/// </summary>
		private static unsafe bool propertygrid_log_toolbox_ctrl_is_exporting()
		{
			return *((sbyte*) ((nint) ModuleDynamicGui.GetLogDBase() + 0x60)) != 0;
		}
	}
}
