using System;

namespace ConfigurationGui
{
    public class UserSelectionManager
    {
        // Some delegate pour broadcaster la notification du changement de mode d'affichage
        public delegate void DisplayTypeChangedDelegate();
        public event DisplayTypeChangedDelegate DisplayTypeChanged;

        // Some delegate pour broadcaster la notification du changement des features
        public delegate void FeaturesStateChangedDelegate();
        public event FeaturesStateChangedDelegate FeaturesStateChanged;

        // Some delegate pour broadcaster la notification du changement de selection des features
        public delegate void FeaturesSelectionChangedDelegate();
        public event FeaturesSelectionChangedDelegate FeaturesSelectionChanged;

        // Some delegate pour broadcaster la notification du changement de selection des entities
        public delegate void EntitiesSelectionChangedDelegate();
        public event EntitiesSelectionChangedDelegate EntitiesSelectionChanged;

        // Some delegate pour broadcaster la notification du changement des entities
        public delegate void EntitiesChangedDelegate();
        public event EntitiesChangedDelegate EntitiesChanged;

        // Some delegate pour broadcaster la notification du changement d'origine des entities
        public unsafe delegate void EntityOriginChangedDelegate(void* ppPose);
        public event EntityOriginChangedDelegate EntityOriginChanged;

        // Some delegate pour broadcaster la notification du changement de selection des Facettes effacées
        public delegate void RecycledFacetsSelectionChangedDelegate();
        public event RecycledFacetsSelectionChangedDelegate RecycledFacetsSelectionChanged;

        // Some delegate pour broadcaster la notification de facette effacée dans le recycle bin
        public delegate void RecycledFacetsDeletedDelegate();
        public event RecycledFacetsDeletedDelegate RecycledFacetsDeleted;

        // Some delegate pour broadcaster la notification du changement de selection des boundaries
        public delegate void BoundariesSelectionChangedDelegate();
        public event BoundariesSelectionChangedDelegate BoundariesSelectionChanged;

        // Some delegate pour broadcaster la notification du changement de selection des facettes
        public delegate void FacetsSelectionChangedDelegate();
        public event FacetsSelectionChangedDelegate FacetsSelectionChanged;

        // Some delegate pour broadcaster la notification du changement de selection des splats
        public delegate void SplatSelectionChangedDelegate();
        public event SplatSelectionChangedDelegate SplatSelectionChanged;


        // Main Windows Form
        private ConfigurationGuiForm mpConfigurationGuiForm;

        // Event block
        private bool mBlockEvent;

        // Actual Display Type
        private DisplayType mDisplayType;
        private DisplayType mDefaultDisplayType;

        // Features Selection
        // Les pointeurs sur les objets appartiennent à l'UserSelectionManager
        UserSelectionFeatures mpSelectionFeatures;

        // Entities Selection
        // Les pointeurs sur les objets appartiennent à l'UserSelectionManager
        UserSelectionEntities mpSelectionEntities;

        // Facets Selection
        // Les pointeurs sur les objets appartiennent à l'UserSelectionManager
        UserSelectionFacets mpSelectionFacets;

        // Boundaries Selection
        // Les pointeurs sur les objets appartiennent à l'UserSelectionManager
        UserSelectionBoundaries mpSelectionBoundaries;


        ////////////////////////////////////////////////////////////////////////////
        // Constructor and Destructor
        public UserSelectionManager(ConfigurationGuiForm ppConfigurationGuiForm)
        {
            // Propre au Manager
            mpConfigurationGuiForm = ppConfigurationGuiForm;

            // Events start unblocked. While this flag is set, Send_ methods and the scan selection
            // methods skip their notifications.
            mBlockEvent = false;

            // The current mode starts at Project whatever the stored default is. The registry
            // value below only sets mDefaultDisplayType.
            mDisplayType = DisplayType.Project;
            mDefaultDisplayType = DisplayType.Project;

            // Pointeurs sur sous classes de sélection
            mpSelectionFeatures = null;
            mpSelectionEntities = null;
            mpSelectionFacets = null;
            mpSelectionBoundaries = null;

            // Read the registry
            this.mDefaultDisplayType = (DisplayType)UtilitiesGui.RegistryManager.Instance.DefaultTreeViewType.GetInt();

            // Création des sous classses de sélection
            mpSelectionFeatures = new UserSelectionFeatures(ppConfigurationGuiForm, this);
            mpSelectionEntities = new UserSelectionEntities(ppConfigurationGuiForm, this);
            mpSelectionFacets = new UserSelectionFacets(ppConfigurationGuiForm, this);
            mpSelectionBoundaries = new UserSelectionBoundaries(ppConfigurationGuiForm, this);
        }

        ////////////////////////////////////////////////////////////////////////////
        // Gestion du mode d'affichage
        public DisplayType GetDefaultDisplayType()
        {
            return this.mDefaultDisplayType;
        }

        public DisplayType GetDisplayType()
        {
            return mDisplayType;
        }

        /// <summary>
        /// Does nothing when the type is unchanged, so setting the same mode twice never clears
        /// selections or raises DisplayTypeChanged. Each selection is cleared unless the new mode
        /// is the one that owns it. The clears run before the mode is stored, so any handlers they
        /// trigger still see the old display type.
        /// </summary>
        public void SetDisplayType(DisplayType pType)
        {
            if (this.mDisplayType != pType)
            {
                // Par défaut, on clear la sélection des primitives, sa n'a de sens que pour Entity
                // Cela évite un trop gros bug de comportement en ne désélectionnant pas sa sélection
                if (pType != DisplayType.Entity)
                    this.mpSelectionEntities.ClearEntitiesSelection();

                // Par défaut, on clear la sélection des primitives, sa n'a de sens que pour Feature
                // Cela évite un trop gros bug de comportement en ne désélectionnant pas sa sélection
                if (pType != DisplayType.Feature)
                    this.mpSelectionFeatures.ClearFeaturesSelection();

                // Par défaut on clear la sélection des facettes supprimées
                // There is no relation with the treeview...
                if (pType != DisplayType.DeletedFacets)
                    this.mpSelectionFacets.ClearSelectedRecycledFacets();

                // Par default, on clear la sélection des boundaries
                // Cela évite un trop gros bug de comportement en ne désélectionnant pas sa sélection
                if (pType != DisplayType.Boundary)
                    this.mpSelectionBoundaries.ClearBoundariesSelection();

                // Change le mode
                this.mDisplayType = pType;

                // Notification
                if (this.DisplayTypeChanged != null)
                    this.DisplayTypeChanged();
            }
        }

        /// <summary>
        /// Moves from a child node type to its first-level collection type, for example Entity to
        /// Entities or TrackingFrame to TrackingSequences. If the mode is already at the first
        /// level, the inner check leaves everything unchanged and raises no event. Otherwise it
        /// clears all four selections, with no exception for the target mode as SetDisplayType has,
        /// and then raises DisplayTypeChanged once.
        /// </summary>
        public void SetDisplayTypeOnFirstLevel()
        {
            switch (mDisplayType)
            {
                case DisplayType.Entity:
                case DisplayType.Entities:
                    {

                        // On est sur le premier niveau?
                        if (this.mDisplayType != DisplayType.Entities)
                        {
                            // On réinitialise toutes les sélections
                            this.mpSelectionEntities.ClearEntitiesSelection();
                            this.mpSelectionFeatures.ClearFeaturesSelection();
                            this.mpSelectionFacets.ClearSelectedRecycledFacets();
                            this.mpSelectionBoundaries.ClearBoundariesSelection();

                            // Change le mode
                            this.mDisplayType = DisplayType.Entities;

                            // Notification
                            if (this.DisplayTypeChanged != null)
                                this.DisplayTypeChanged();
                        }
                        break;
                    }

                case DisplayType.Feature:
                case DisplayType.Features:
                    {
                        // On est sur le premier niveau?
                        if (this.mDisplayType != DisplayType.Features)
                        {
                            // On réinitialise toutes les sélections
                            this.mpSelectionEntities.ClearEntitiesSelection();
                            this.mpSelectionFeatures.ClearFeaturesSelection();
                            this.mpSelectionFacets.ClearSelectedRecycledFacets();
                            this.mpSelectionBoundaries.ClearBoundariesSelection();

                            // Change le mode
                            this.mDisplayType = DisplayType.Features;

                            // Notification
                            if (this.DisplayTypeChanged != null)
                                this.DisplayTypeChanged();
                        }
                        break;
                    }

                // Project and Splat are left unchanged, with no clearing and no notification.
                case DisplayType.Project:
                    break;

                case DisplayType.TrackingModel:
                case DisplayType.TrackingModels:
                    {
                        // On est sur le premier niveau?
                        if (this.mDisplayType != DisplayType.TrackingModels)
                        {
                            // On réinitialise toutes les sélections
                            this.mpSelectionEntities.ClearEntitiesSelection();
                            this.mpSelectionFeatures.ClearFeaturesSelection();
                            this.mpSelectionFacets.ClearSelectedRecycledFacets();
                            this.mpSelectionBoundaries.ClearBoundariesSelection();
                            
                            // Change le mode
                            this.mDisplayType = DisplayType.TrackingModels;

                            // Notification
                            if (this.DisplayTypeChanged != null)
                                this.DisplayTypeChanged();
                        }
                        break;
                    }

                case DisplayType.TrackingSequence:
                case DisplayType.TrackingFrame:
                case DisplayType.TrackingSequences:
                    {
                        // On est sur le premier niveau?
                        if (this.mDisplayType != DisplayType.TrackingSequences)
                        {
                            // On réinitialise toutes les sélections
                            this.mpSelectionEntities.ClearEntitiesSelection();
                            this.mpSelectionFeatures.ClearFeaturesSelection();
                            this.mpSelectionFacets.ClearSelectedRecycledFacets();
                            this.mpSelectionBoundaries.ClearBoundariesSelection();

                            // Change le mode
                            this.mDisplayType = DisplayType.TrackingSequences;

                            // Notification
                            if (this.DisplayTypeChanged != null)
                                this.DisplayTypeChanged();
                        }
                        break;
                    }

                // These types have no first-level parent handled here, so the mode and all
                // selections are left as they are.
                case DisplayType.SubSensor:
                case DisplayType.Pose:
                case DisplayType.PointMark:
                    {
                        break;
                    }

                case DisplayType.Facet:
                case DisplayType.Facets:
                    {
                        // On est sur le premier niveau?
                        if (this.mDisplayType != DisplayType.Facets)
                        {
                            // On réinitialise toutes les sélections
                            this.mpSelectionEntities.ClearEntitiesSelection();
                            this.mpSelectionFeatures.ClearFeaturesSelection();
                            this.mpSelectionFacets.ClearSelectedRecycledFacets();
                            this.mpSelectionBoundaries.ClearBoundariesSelection();

                            // Change le mode
                            this.mDisplayType = DisplayType.Facets;

                            // Notification
                            if (this.DisplayTypeChanged != null)
                                this.DisplayTypeChanged();
                        }
                        break;
                    }

                case DisplayType.Splat:
                    break;

                // Boundary is mapped to RecycleBin here, not to a Boundaries level, so the guard
                // below compares against RecycleBin.
                case DisplayType.Boundary:
                    {
                        // On est sur le premier niveau?
                        if (this.mDisplayType != DisplayType.RecycleBin)
                        {
                            // On réinitialise toutes les sélections
                            this.mpSelectionEntities.ClearEntitiesSelection();
                            this.mpSelectionFeatures.ClearFeaturesSelection();
                            this.mpSelectionFacets.ClearSelectedRecycledFacets();
                            this.mpSelectionBoundaries.ClearBoundariesSelection();  

                            // Change le mode
                            this.mDisplayType = DisplayType.RecycleBin;

                            // Notification
                            if (this.DisplayTypeChanged != null)
                                this.DisplayTypeChanged();
                        }
                        break;
                    }
            }
        }


        ////////////////////////////////////////////////////////////////////////////
        // Gestion de la liste des features
        public UserSelectionFeatures GetFeaturesSelection()
        {
            return this.mpSelectionFeatures;
        }

        /// <summary>
        /// Every Send_ method returns before notifying when mBlockEvent is set. Events suppressed
        /// this way are not queued and are not replayed later.
        /// </summary>
        public void Send_FeaturesSelectionChanged()
        {
            // Si les event sont bloqués ne rien faire
            if (this.mBlockEvent == true)
                return;

            // Notification
            if (this.FeaturesSelectionChanged != null)
                this.FeaturesSelectionChanged();
        }

        public void Send_FeaturesStateChanged()
        {
            // Si les event sont bloqués ne rien faire
            if (this.mBlockEvent == true)
                return;

            // Notification
            if (this.FeaturesStateChanged != null)
                this.FeaturesStateChanged();
        }


        ////////////////////////////////////////////////////////////////////////////
        // Handling de la liste des entities
        public UserSelectionEntities GetEntitiesSelection()
        {
            return this.mpSelectionEntities;
        }

        public void Send_EntitiesSelectionChanged()
        {
            // Si les event sont bloqués ne rien faire
            if (this.mBlockEvent == true)
                return;

            // Notification
            if (this.EntitiesSelectionChanged != null)
                this.EntitiesSelectionChanged();
        }

        /// <summary>
        /// The pose pointer is passed to handlers unchanged and is not checked for null. The caller
        /// keeps ownership of it.
        /// </summary>
        public unsafe void Send_EntityOriginChanged(void* ppPose)
        {
            // Si les event sont bloqués ne rien faire
            if (this.mBlockEvent == true)
                return;

            // Notification
            if (this.EntityOriginChanged != null)
                this.EntityOriginChanged(ppPose);
        }

        /// <summary>
        /// Forces the display type to Entities before the block check, so the mode changes even
        /// when events are blocked. This assignment skips SetDisplayType, so no selections are
        /// cleared and DisplayTypeChanged is not raised; listeners learn of the change only through
        /// EntitiesChanged.
        /// </summary>
        public void Send_EntitiesChanged()
        {
            // Protection
            this.mDisplayType = DisplayType.Entities;

            // Si les event sont bloqués ne rien faire
            if (this.mBlockEvent == true)
                return;

            // Notification
            if (this.EntitiesChanged != null)
                this.EntitiesChanged();
        }

        ////////////////////////////////////////////////////////////////////////////
        // Handling de la liste des facettes
        public UserSelectionFacets GetFacetsSelection()
        {
            return this.mpSelectionFacets;
        }

        public void Send_RecycledFacetsSelectionChanged()
        {
            // Si les event sont bloqués ne rien faire
            if (this.mBlockEvent == true)
                return;

            // Notification
            if (this.RecycledFacetsSelectionChanged != null)
            {
                this.RecycledFacetsSelectionChanged();
            }
        }

        /// <summary>
        /// Like Send_EntitiesChanged, this sets the mode to RecycleBin directly, before the block
        /// check, without clearing selections or raising DisplayTypeChanged.
        /// </summary>
        public void Send_RecycledFacetsDeleted()
        {
            // Protection
            this.mDisplayType = DisplayType.RecycleBin;

            // Si les event sont bloqués ne rien faire
            if (this.mBlockEvent == true)
                return;

            // Notification
            if (this.RecycledFacetsDeleted != null)
                this.RecycledFacetsDeleted();
        }

        ////////////////////////////////////////////////////////////////////////////
        // Handling de la liste des boundaries
        public UserSelectionBoundaries GetBoundariesSelection()
        {
            return this.mpSelectionBoundaries;
        }

        public void Send_BoundariesSelectionChanged()
        {
            // Si les event sont bloqués ne rien faire
            if (this.mBlockEvent == true)
                return;

            // Notification
            if (this.BoundariesSelectionChanged != null)
            {
                this.BoundariesSelectionChanged();
            }
        }

        ////////////////////////////////////////////////////////////////////////////

        public void EnablePopUps()
        {
            this.mpSelectionFeatures.EnablePopUps();
            this.mpSelectionEntities.EnablePopUps();
        }

        public void DisablePopUps()
        {
            this.mpSelectionFeatures.DisablePopUps();
            this.mpSelectionEntities.DisablePopUps();
        }

        ////////////////////////////////////////////////////////////////////////////
        // Main Sending Events
        public unsafe void ClearFacetsSelection()
        {
            // The native call runs only when a scan exists and is not empty. In any other case the
            // method returns silently, with no call and no notification. The native selection
            // changes even when events are blocked; only the notification is suppressed.
            if (mpConfigurationGuiForm.GetScan() != null && false == mpConfigurationGuiForm.IsCurrentScanEmpty())
            {
                ConfigurationGui.Module1.ScanClearFacetsSelection(mpConfigurationGuiForm.GetScan());

                // Handle Selection changed
                // Si les event sont bloqués ne rien faire
                if (this.mBlockEvent == true)
                    return;

                // Notification
                if (this.FacetsSelectionChanged != null)
                    this.FacetsSelectionChanged();
            }
        }

        /// <summary>
        /// Same guard as ClearFacetsSelection: no scan or an empty scan means nothing happens.
        /// Inverting is done natively on the current scan, and listeners get the same
        /// FacetsSelectionChanged event as for clearing.
        /// </summary>
        public unsafe void ReverseFacetsSelection()
        {
            if (mpConfigurationGuiForm.GetScan() != null && false == mpConfigurationGuiForm.IsCurrentScanEmpty())
            {
                ConfigurationGui.Module1.ScanReverseFacetsSelection(mpConfigurationGuiForm.GetScan());

                // Handle Selection changed
                // Si les event sont bloqués ne rien faire
                if (this.mBlockEvent == true)
                    return;

                // Notification
                if (this.FacetsSelectionChanged != null)
                    this.FacetsSelectionChanged();
            }
        }

        /// <summary>
        /// Triangle-only changes raise FacetsSelectionChanged as well; there is no separate
        /// triangle event.
        /// </summary>
        public unsafe void ClearTriangleOnlySelection()
        {
            if (mpConfigurationGuiForm.GetScan() != null && false == mpConfigurationGuiForm.IsCurrentScanEmpty())
            {
                ConfigurationGui.Module1.ScanClearTriangleOnlySelection(mpConfigurationGuiForm.GetScan());

                // Handle Selection changed
                // Si les event sont bloqués ne rien faire
                if (this.mBlockEvent == true)
                    return;

                // Notification
                if (this.FacetsSelectionChanged != null)
                    this.FacetsSelectionChanged();
            }
        }

        /// <summary>
        /// Same guard and event as ClearTriangleOnlySelection.
        /// </summary>
        public unsafe void ReverseTriangleOnlySelection()
        {
            if (mpConfigurationGuiForm.GetScan() != null && false == mpConfigurationGuiForm.IsCurrentScanEmpty())
            {
                ConfigurationGui.Module1.ScanReverseTriangleOnlySelection(mpConfigurationGuiForm.GetScan());

                // Handle Selection changed
                // Si les event sont bloqués ne rien faire
                if (this.mBlockEvent == true)
                    return;

                // Notification
                if (this.FacetsSelectionChanged != null)
                    this.FacetsSelectionChanged();
            }
        }

        /// <summary>
        /// Splat changes raise SplatSelectionChanged, not FacetsSelectionChanged, so facet
        /// listeners are not notified.
        /// </summary>
        public unsafe void ClearSplatSelection()
        {
            if (mpConfigurationGuiForm.GetScan() != null && false == mpConfigurationGuiForm.IsCurrentScanEmpty())
            {
                ConfigurationGui.Module1.ScanClearSplatSelection(mpConfigurationGuiForm.GetScan());

                // Handle Selection changed
                // Si les event sont bloqués ne rien faire
                if (this.mBlockEvent == true)
                    return;

                // Notification
                if (this.SplatSelectionChanged != null)
                    this.SplatSelectionChanged();
            }
        }

        /// <summary>
        /// Same guard and event as ClearSplatSelection.
        /// </summary>
        public unsafe void ReverseSplatSelection()
        {
            if (mpConfigurationGuiForm.GetScan() != null && false == mpConfigurationGuiForm.IsCurrentScanEmpty())
            {
                ConfigurationGui.Module1.ScanReverseSplatSelection(mpConfigurationGuiForm.GetScan());

                // Handle Selection changed
                // Si les event sont bloqués ne rien faire
                if (this.mBlockEvent == true)
                    return;

                // Notification
                if (this.SplatSelectionChanged != null)
                    this.SplatSelectionChanged();
            }
        }

        /// <summary>
        /// Rereads only the default display type. The current mode is not changed.
        /// </summary>
        public void ReadRegistry()
        {
            // Read the registry
            this.mDefaultDisplayType = (DisplayType)UtilitiesGui.RegistryManager.Instance.DefaultTreeViewType.GetInt();
        }
    }
}
