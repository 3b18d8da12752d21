/*
 * Picks the default print choice for a new AideDRM and decides which DRM print options are shown.
 * When the shared instance property sets default values, the handler chooses a choice from the
 * Spain flag, then loads the parameter set of the module's fiscal entity; if it enables DRM
 * dematerialisation, the demat option is shown and the portal choice preselected.
 * DRMDematInterproVisibility builds on the DRMDematVisibility set there. The static right types
 * show one group of print options in the Spain build and the other group elsewhere.
 */
using Lanlavik.Data;
using Lanlavik.Data.CodeDom;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
/// <summary>
/// Description de la vue pour la classe AideDRM. 
/// </summary>
using Lanlavik.Windows.Rights;
using System;
using System.Windows;

namespace Lanlavik.GC.ComptaMat.Declarations.ImpressionAideDRM
{
    public partial class AideDRMView : EntityViewBase<AideDRM>
    {
        #region Properties

        /// <summary>
        /// Looked up again on every read from the module's EntrFiscId with no caching, so each
        /// access is a service call. The cast requires Module to be an ImpressionAideDRMModule. The
        /// result goes through ThrowBusinessResult instead of being returned to the caller.
        /// </summary>
        private EntrFisc EntrFisc
        {
            get
            {
                BusinessResult wResult;
                EntrFisc wElm = Module.InstanceFor<EntrFiscUIService>(EntrFiscUIService.DefaultDescription).DonnerElement(((ImpressionAideDRMModule)Module).EntrFiscId, out wResult);
                ThrowBusinessResult(wResult);
                return wElm;
            }
        }

        public Visibility DRMDematVisibility { get; set; }

        [DependOn("DRMDematVisibility")]
        public Visibility DRMDematInterproVisibility
        {
            get
            {
                // Visible only when the demat option is shown, the fiscal entity has a parameter
                // id, the lookup passes CheckBusinessResult and the parameters are not the
                // Prodouane portal; every other path collapses.
                if (DRMDematVisibility == Visibility.Visible)
                {
                    if (EntrFisc != null && EntrFisc.ParamEntrFiscId.HasValue)
                    {
                        BusinessResult<ParamEntrFisc> wResult = Module.InstanceFor<ParamEntrFiscUIService>(ParamEntrFiscUIService.DefaultDescription).DonnerElement((Guid)EntrFisc.ParamEntrFiscId);
                        if (CheckBusinessResult(wResult)
                            && !Dematerialisation.DematerialisationUIRules.EstPortailProdouane(wResult.Value))
                        {
                            return Visibility.Visible;
                        }
                    }
                }

                return Visibility.Collapsed;
            }
        }
        public Visibility DRMNonDematVisibility { get; set; }

        #endregion Properties

        #region Constructor
        public AideDRMView()
        {
            // AideDRMViewInstance is static, so the handler is added to an event shared by every
            // AideDRMView.
            AideDRMViewInstance.SetDefaultValues += AideDRMViewInstance_SetDefaultValues;
        }

        void AideDRMViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<AideDRM, AideDRMView> e)
        {
            // Spain defaults to DRMVersCli and other builds to AideDRM; the demat test below can
            // still replace this with DRMPortail.
            if (InfosAppliUIContext.DefaultContext.EstAppliEspagne)
            {
                e.NewEntity.ChoixImpression = MotifEditionDRM.DRMVersCli;
            }
            else
            {
                e.NewEntity.ChoixImpression = MotifEditionDRM.AideDRM;
            }

            // With no fiscal entity or no parameter id, neither visibility is assigned and both
            // keep default(Visibility), which is Visible.
            if (EntrFisc != null && EntrFisc.ParamEntrFiscId.HasValue)
            {
                BusinessResult<ParamEntrFisc> wResult = Module.InstanceFor<ParamEntrFiscUIService>(ParamEntrFiscUIService.DefaultDescription).DonnerElement((Guid)EntrFisc.ParamEntrFiscId);
                // Only a null Value is tested here, not the error state of the result.
                if (wResult.Value != null && wResult.Value.EstDematDRM)
                {
                    DRMDematVisibility = Visibility.Visible;
                    e.NewEntity.ChoixImpression = MotifEditionDRM.DRMPortail;
                }
                else
                {
                    DRMDematVisibility = Visibility.Collapsed;
                }
                // The non-demat option is shown whenever the parameter id exists, whether or not
                // demat is enabled.
                DRMNonDematVisibility = Visibility.Visible;
            }
        }
        #endregion Constructor

        #region Shortcuts
        /// <summary>
        /// Visible in the Spain build, through VisibilityToRightType applied to the Spain flag.
        /// </summary>
        public static RightType ImpressionEspagneRightType { get { return InfosAppliUIContext.DefaultContext.EstAppliEspagne.VisibilityToRightType(); } }

        /// <summary>
        /// The inverse of the Spain right: the flag passed is true only when
        /// ImpressionEspagneRightType equals Hidden.
        /// </summary>
        [DependOn("ImpressionEspagneRightType")]
        public static RightType ImpressionHorsEspagneRightType { get { return (ImpressionEspagneRightType == RightType.Hidden).VisibilityToRightType(); } }

        #endregion Shortcuts
    }
}
