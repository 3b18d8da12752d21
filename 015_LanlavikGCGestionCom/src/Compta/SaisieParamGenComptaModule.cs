/*
 * Edits the general accounting parameters as a grouped list of property rows. The constructor
 * loads the ParamGenCompta entity, overlays the dossier accounting parameters when they load,
 * converts the entity to rows and groups them by Groupe. The entity is kept in a field, so that
 * after a successful save the modified rows are written back into it and it is saved through the
 * service. When VAT autoliquidation is already in use at load, every change to that row reports an
 * error.
 */
namespace Lanlavik.GC.GestionCom.Compta
{
    using System.Linq;
    using System.Windows.Data;
    using Common;
    using Data;
    using GC.Common;
    using GC.Common.Droits;
    using ServiceModel;
    using Tiers;
    using Windows.Data;
    using Windows.Data.PropertyDescription;

    #region Module
    public class SaisieParamGenComptaModule : UIListModuleGC<LigneProprieteParamGenComptaUI, LigneProprieteParamGenComptaUIView>
    {
        /// <summary>
        /// Creation, modification and deletion are all tied to the same feature code.
        /// </summary>
        public override string CodeFonctionnaliteCreation
        {
            get
            {
                return IdentifiantsFonctionnalites.General.ParametresComptabilite;
            }
        }

        public override string CodeFonctionnaliteModification
        {
            get
            {
                return IdentifiantsFonctionnalites.General.ParametresComptabilite;
            }
        }

        public override string CodeFonctionnaliteSuppression
        {
            get
            {
                return IdentifiantsFonctionnalites.General.ParametresComptabilite;
            }
        }

        /// <summary>
        /// Both providers are resolved through InstanceFor on every access instead of being stored.
        /// </summary>
        private ComptaDataProvider ComptaDataProvider
        {
            get
            {
                return InstanceFor<ComptaDataProvider>(ComptaDataProvider.DefaultDescription);
            }
        }

        private TiersDataProvider TiersDataProvider
        {
            get
            {
                return InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription);
            }
        }

        private ParamGenCompta _entiteParamGenCompta;

        public SaisieParamGenComptaModule()
        {
            Manager.SaveExecuted += Manager_SaveExecuted;

            var genResult = ServiceProviderHelper<IParamGenComptaService>.Instance.ChargerParamGenCompta();

            if (CheckBusinessResult(genResult))
            {
                // The dossier parameters are only an overlay: if their result check fails or their
                // value is null, the general parameters are used exactly as loaded.
                var comptaResult = this.ComptaDataProvider.ComptaDossierParamUIService.DonnerElement();
                _entiteParamGenCompta = genResult.Value;
                if (CheckBusinessResult(comptaResult) && comptaResult.Value != null)
                {
                    ParamGenComptaUIRules.AlimenterDepuisComptaDossierParam(_entiteParamGenCompta, comptaResult.Value);
                }
                var listProp = ParamGenComptaUIRules.ParamGenComptaVersListeLigneProprieteUI(_entiteParamGenCompta);
                CurrentEntities.LoadFrom(listProp);

                CurrentItems.GroupDescriptions.Add(new PropertyGroupDescription("Groupe"));

                // First throws if no row has this ContentType, so the conversion must always emit
                // the autoliquidation row.
                if (_entiteParamGenCompta.EstUtiliseAutoliquidationTVA)
                {
                    var lignePropriete = CurrentItems.First(e => e.ContentType == TypeProprieteParamGenComptaUIEnum.EstUtiliseAutoliquidationTVA);

                    // The handler is attached only when the flag is already set at load. Enabling
                    // autoliquidation is therefore allowed, but once it is enabled any later
                    // change is blocked.
                    lignePropriete.ValeurChanging += Autoliquidation_Changing;
                }
            }
        }

        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // Only the rows reported as modified are copied onto the entity loaded in the
            // constructor before it is saved.
            if (e.Success == true)
            {
                ParamGenComptaUIRules.AlimenterDepuisListeLignePropriete(_entiteParamGenCompta, CurrentItemsProperty.GetModifiedItems(CurrentItems));

                if (CheckBusinessResult(ServiceProviderHelper<IParamGenComptaService>.Instance.SauverParamGenCompta(_entiteParamGenCompta)))
                {
                    // After a successful save, the tiers provider's cached general parameters are
                    // invalidated so that later reads reload them. A failed save flips Success
                    // back to false.
                    this.TiersDataProvider.ParamGenComptaUIService.InvaliderElement();
                }
                else
                {
                    e.Success = false;
                }
            }
        }

        private void Autoliquidation_Changing(object sender, UpdatablePropertyChangingEventArgs<LigneProprieteParamGenComptaUI, LigneProprieteParamGenComptaUIView, object> e)
        {
            // The error is added whatever the new value is.
            e.BusinessResult.AddError(BusinessErrorKindsGestionCom.ParamGenCompta.AutoliquidationTVABloque, BusinessErrorResGestionCom.ParamGenCompta.AutoliquidationTVABloque);
        }
    }
    #endregion
}
