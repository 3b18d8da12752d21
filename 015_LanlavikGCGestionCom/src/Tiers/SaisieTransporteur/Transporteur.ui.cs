/*
 * A view model for entering a carrier. It exposes a comment, the carrier third-party record and a
 * shipping-cost sub-view as bound properties, all registered in the static constructor. When a new
 * entity is created, rule defaults are applied, and the first print form of the transport-slip
 * type, if any is returned, is assigned to the carrier. After initialization, the carrier Id is
 * copied into the lookup identifier. The geographic-zones command first validates or saves the
 * entity, then opens a modal interop screen and reloads the shipping-cost sub-view.
 */
using System;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Lookup;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.Menus;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.ComponentModel;
using Lanlavik.CFGIP.General;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Rights;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur
{
	public class TransporteurUIView : EntityViewBase<TransporteurUI>
	{
		/// <summary>
		/// Identifiant du transporteur utilisé par les lookups.
		/// </summary>
		public static readonly ViewValueProperty<TransporteurUIView, Guid> TransporteurIdPourLookupProperty;
        /// <summary>
        /// Permet de lancer un dialogue d'interop afin de saisir les zones géographique lié au transporteur actuellement sélectionner
        /// </summary>
        public static readonly ViewCommandProperty<TransporteurUIView> OuvrirZonesGeographiqueInteropCommandProperty;

        public static readonly EntityInstanceProperty<TransporteurUI, TransporteurUIView> TransporteurUIViewInstance;

        public static readonly EntityValueProperty<TransporteurUI, TransporteurUIView, string> CommentaireProperty;

        public static readonly EntityReferenceProperty<TransporteurUI, TransporteurUIView, Transporteur, TransporteurView> TiersProperty;

        public static readonly EntityReferenceProperty<TransporteurUI, TransporteurUIView, FraisPortTransporteurUI, FraisPortTransporteurUIView> FraisPortUIProperty;

		/// <summary>
		/// Tableau des droits associés à cette vue
		/// </summary>
		[DependOn(nameof(IsAdding))]
		[DependOn(nameof(IsAdded))]
		public RightType CodeRightType
		{
			get 
			{
				// Admin right is required while the record is being added or has just been added;
				// any existing record only needs Edit. The DependOn attributes make bindings
				// re-read this value when IsAdding or IsAdded change.
				if (IsAdding || IsAdded)
				{
					return RightType.Admin;
				}
				return RightType.Edit;
			}
		}

        public Guid TransporteurIdPourLookup
        {
            get { return GetValue<Guid>(TransporteurIdPourLookupProperty); }
            set { SetValue<Guid>(TransporteurIdPourLookupProperty, value); }
        }

        public ViewCommand OuvrirZonesGeographiqueInteropCommand
        {
            get { return GetValue<ViewCommand>(OuvrirZonesGeographiqueInteropCommandProperty); }
        }

        public string Commentaire
        {
            get { return GetValue<string>(CommentaireProperty); }
            set { SetValue<string>(CommentaireProperty, value); }
        }

        public TransporteurView Tiers
        {
            get { return GetValue<TransporteurView>(TiersProperty); }
        }

        public FraisPortTransporteurUIView FraisPortUI
        {
            get { return GetValue<FraisPortTransporteurUIView>(FraisPortUIProperty); }
        }
		
		static TransporteurUIView()
        {
            TransporteurIdPourLookupProperty = new ViewValueProperty<TransporteurUIView, Guid>(nameof(TransporteurIdPourLookup));
            // The command is bound to a static handler, which reaches the current view through
            // e.EntityView.
            OuvrirZonesGeographiqueInteropCommandProperty = new ViewCommandProperty<TransporteurUIView>(nameof(OuvrirZonesGeographiqueInteropCommand),
                                                                                                        OuvrirZonesGeographiqueInteropCommandProperty_Execute);
            TransporteurUIViewInstance = new EntityInstanceProperty<TransporteurUI, TransporteurUIView>();
            CommentaireProperty = new EntityValueProperty<TransporteurUI, TransporteurUIView, string>(nameof(Commentaire));
            TiersProperty = new EntityReferenceProperty<TransporteurUI, TransporteurUIView, Transporteur, TransporteurView>(nameof(Tiers));
            FraisPortUIProperty = new EntityReferenceProperty<TransporteurUI, TransporteurUIView, FraisPortTransporteurUI, FraisPortTransporteurUIView>(nameof(FraisPortUI));
            // Handlers are attached only after TransporteurUIViewInstance has been created above.
            // Because they are static, the same handlers serve every view instance.
            TransporteurUIViewInstance.SetDefaultValues += TransporteurUIViewInstance_SetDefaultValues;
            TransporteurUIViewInstance.Initialized += TransporteurUIViewInstance_Initialized;
        }

        private static void TransporteurUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<TransporteurUI, TransporteurUIView> e)
        {
            // Rule defaults are applied before the form assignment below, so a form found by the
            // service takes precedence over them.
            TransporteurUIRules.Initialiser(e.NewEntity);
            BusinessResult result;
            IEnumerable<FormImpression> liste = e.EntityView.Module.InstanceFor<FormImpressionUIService>().DonnerListeSuivantTypForm(CommonCst.TypForm.TypFormBonDeTransport, out result);
			// The form is assigned only when the business result passes the check and the list is
			// non-empty; otherwise CodeFormeBT keeps whatever Initialiser left. With three
			// matching forms, the Id of the first one in the returned order is used.
			if(e.EntityView.CheckBusinessResult(result) && liste.Any())
			{
				e.NewEntity.Tiers.CodeFormeBT = liste.First().FormImpressionId;
			}
        }

        /// <summary>
        ///     Initialize a new instance of the <see cref="TransporteurUIView" /> class.
        /// </summary>
        public TransporteurUIView()
        {
            // Each view instance adds this handler to the lookup events keyed by the static
            // CodeFormeBTProperty, so the form lookup is filtered on the transport-slip form type.
            FormImpressionLookupModule.LookupEvents[TransporteurView.CodeFormeBTProperty].Initialize += FormImpressionLookupModule_Initialize;

			// MaxLength is set on a descriptor reached through the type name, so the limit applies
			// wherever that descriptor is used, not just in this view.
			TiersExportView.NrIdentificationProperty.MaxLength = CommonCst.TailleDonnees.NRIDENTIFICATIONCIFNIFTAILLE;
		}

		void FormImpressionLookupModule_Initialize(object sender, InitializeLookupModuleEventArgs<FormImpressionLookupFilter> e)
		{
			e.Params.FormType = CommonCst.TypForm.TypFormBonDeTransport;
		}

        private static void TransporteurUIViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<TransporteurUI, TransporteurUIView> e)
        {
            // The Id is copied only once, at initialization; this code does not update
            // TransporteurIdPourLookup if Tiers changes later.
            e.EntityView.TransporteurIdPourLookup = e.EntityView.Entity.Tiers.Id;
        }

        private static void OuvrirZonesGeographiqueInteropCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<TransporteurUIView> e)
        {
            // Because && binds tighter than ||, there are two separate paths. A non-recordable
            // module must pass both code and company validation, while a recordable module must
            // save successfully. If either path succeeds, the screen opens.
            if (e.EntityView.Module.IsRecordable == false && 
                e.EntityView.CheckBusinessResult(TiersRules.ValiderCode(e.EntityView.UpdatingEntity.Tiers, TypeCodificationTiersEnum.TIERS))
                && e.EntityView.CheckBusinessResult(EntrepriseRules.Valider(e.EntityView.UpdatingEntity.Tiers, false))
                || e.EntityView.Module.IsRecordable == true &&
                 e.EntityView.Module.Manager.SaveExecutedDefault(e.EntityView.UpdatingEntity))
            {
                using (MenuInterop menu = new MenuInterop(true))
                {
                    // The modal screen is keyed on the carrier code. Once it returns, the
                    // shipping-cost sub-entity is replaced with a new instance and its view is
                    // refreshed, which drops the previous in-memory values.
                    menu.OuvrirSaisieTransporteursModale(e.EntityView.Tiers.Code);
                    e.EntityView.Entity.FraisPortUI = new FraisPortTransporteurUI();
                    e.EntityView.FraisPortUI.Refresh();
                }
            }

        }
    }
}
