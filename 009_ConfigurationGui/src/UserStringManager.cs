/*
 * Loads a fixed set of user-visible names from the ConfigurationGui.StringTable resources once, at
 * construction, and hands them out through getters. The constructor has to create the resource
 * manager before InitializeString reads every key through it. After that no code here writes the
 * fields again, so each getter returns the value loaded then. Two helpers build numbered default
 * names from the loaded feature and deleted-facets names.
 */
namespace ConfigurationGui
{
	using System;
	using System.Diagnostics;
	using System.Reflection;
	using System.Resources;

	public class UserStringManager
	{
		/// <summary>
		/// Reads from the executing assembly's ConfigurationGui.StringTable resources, and since no
		/// culture is passed to GetString, lookups use the current UI culture.
		/// </summary>
		private ResourceManager mpResourceManager;

		/// <summary>
		/// Each string field starts empty and is overwritten by InitializeString; GetString returns
		/// null for a key missing from the resources, so a field may end up null rather than empty.
		/// </summary>
		private string mpProjectNodeName = "";

		private string mpPositioningNodeName = "";

		private string mpFeatureNodeName = "";

		private string mpCodedFeatureNodeName = "";

		private string mpEntitiesNodeName = "";

		private string mpTrackingModelsNodeName = "";

		private string mpTrackingModelTargetNodeName = "";

		private string mpTrackingSequencesNodeName = "";

		private string mpTrackingSequenceNodeName = "";

		private string mpPointsNodeName = "";

		private string mpSurfaceNodeName = "";

		private string mpFacetsNodeName = "";

		private string mpBoundariesNodeName = "";

		private string mpBoundaryNodeName = "";

		private string mpTextureNodeName = "";

		private string mpRecycleBinName = "";

		private string mpDeletedFacetsName = "";

		private string mpRemovedIsolatedFacetsName = "";

		private string mpDeletedFeatureName = "";

		[DebuggerNonUserCode()]
		public UserStringManager()
		{
			this.mpResourceManager = new ResourceManager("ConfigurationGui.StringTable", System.Reflection.Assembly.GetExecutingAssembly());
			// Must follow the line above, because InitializeString dereferences the resource
			// manager for every field.
			this.InitializeString();
		}

		/// <summary>
		/// Getters return the cached value; no resource lookup happens after construction.
		/// </summary>
		public string GetProjectNodeName()
		{
			return this.mpProjectNodeName;
		}

		public string GetPositioningNodeName()
		{
			return this.mpPositioningNodeName;
		}

		public string GetFeatureNodeName()
		{
			return this.mpFeatureNodeName;
		}

		public string GetCodedFeatureNodeName()
		{
			return this.mpCodedFeatureNodeName;
		}

		public string GetEntitiesNodeName()
		{
			return this.mpEntitiesNodeName;
		}

		public string GetTrackingModelsNodeName()
		{
			return this.mpTrackingModelsNodeName;
		}

		public string GetTrackingModelTargetNodeName()
		{
			return this.mpTrackingModelTargetNodeName;
		}

		public string GetTrackingSequencesNodeName()
		{
			return this.mpTrackingSequencesNodeName;
		}

		public string GetTrackingSequenceNodeName()
		{
			return this.mpTrackingSequenceNodeName;
		}

		public string GetPointsNodeName()
		{
			return this.mpPointsNodeName;
		}

		public string GetSurfaceNodeName()
		{
			return this.mpSurfaceNodeName;
		}

		public string GetFacetsNodeName()
		{
			return this.mpFacetsNodeName;
		}

		public string GetBoundariesNodeName()
		{
			return this.mpBoundariesNodeName;
		}

		public string GetBoundaryNodeName()
		{
			return this.mpBoundaryNodeName;
		}

		public string GetTextureNodeName()
		{
			return this.mpTextureNodeName;
		}

		public string GetRecycleBinName()
		{
			return this.mpRecycleBinName;
		}

		public string GetDeletedFacetsName()
		{
			return this.mpDeletedFacetsName;
		}

		public string GetRemovedIsolatedFacetsName()
		{
			return this.mpRemovedIsolatedFacetsName;
		}

		public string GetDeletedFeatureName()
		{
			return this.mpDeletedFeatureName;
		}

		/// <summary>
		/// Numbers features from one rather than zero: index 0 gives the feature name, a space and
		/// "1", and index 4 ends in "5".
		/// </summary>
		public string GetFeatureDefaultName(int pFeature)
		{
			return this.mpFeatureNodeName + " " + Convert.ToString(pFeature + 1);
		}

		public string GetDeletedFacetsDefaultName(int pDeletedFacetsKey)
		{
			string text;
			// Key 65535 returns the removed-isolated-facets name unchanged; any other key is
			// appended straight to the deleted-facets name with no separator, so key 3 gives that
			// name followed by "3", and a negative key keeps its minus sign.
			if (pDeletedFacetsKey == 65535)
			{
				text = this.mpRemovedIsolatedFacetsName;
			}
			else
			{
				text = this.mpDeletedFacetsName + Convert.ToString(pDeletedFacetsKey);
			}
			return text;
		}

		/// <summary>
		/// Fills each field once from its own resource key; it is only called from the constructor,
		/// so a culture change after construction is not reflected in the cached names.
		/// </summary>
		private void InitializeString()
		{
			this.mpProjectNodeName = this.mpResourceManager.GetString("UserStringProjectNodeName");
			this.mpPositioningNodeName = this.mpResourceManager.GetString("UserStringPositioningNodeName");
			this.mpFeatureNodeName = this.mpResourceManager.GetString("UserStringFeatureNodeName");
			this.mpCodedFeatureNodeName = this.mpResourceManager.GetString("UserStringCodedFeatureNodeName");
			this.mpEntitiesNodeName = this.mpResourceManager.GetString("UserStringEntitiesNodeName");
			this.mpTrackingModelsNodeName = this.mpResourceManager.GetString("UserStringTrackingModelsNodeName");
			this.mpTrackingModelTargetNodeName = this.mpResourceManager.GetString("UserStringTrackingModelTargetNodeName");
			this.mpTrackingSequencesNodeName = this.mpResourceManager.GetString("UserStringTrackingSequencesNodeName");
			this.mpTrackingSequenceNodeName = this.mpResourceManager.GetString("UserStringTrackingSequenceNodeName");
			this.mpPointsNodeName = this.mpResourceManager.GetString("UserStringPointsNodeName");
			this.mpSurfaceNodeName = this.mpResourceManager.GetString("UserStringSurfaceNodeName");
			this.mpFacetsNodeName = this.mpResourceManager.GetString("UserStringFacetsNodeName");
			this.mpBoundariesNodeName = this.mpResourceManager.GetString("UserStringBoundariesNodeName");
			this.mpBoundaryNodeName = this.mpResourceManager.GetString("UserStringBoundaryNodeName");
			this.mpTextureNodeName = this.mpResourceManager.GetString("UserStringTextureNodeName");
			this.mpRecycleBinName = this.mpResourceManager.GetString("UserStringRecycleBinName");
			this.mpDeletedFacetsName = this.mpResourceManager.GetString("UserStringDeletedFacetsName");
			this.mpRemovedIsolatedFacetsName = this.mpResourceManager.GetString("UserStringRemovedIsolatedFacetsName");
			this.mpDeletedFeatureName = this.mpResourceManager.GetString("UserStringDeletedFeatureName");
		}
	}
}
