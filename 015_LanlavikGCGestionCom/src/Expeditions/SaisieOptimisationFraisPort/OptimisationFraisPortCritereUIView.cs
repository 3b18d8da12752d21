/*
 * Backs the entry form for freight-cost optimisation criteria: static descriptors declare each
 * bound field of OptimisationFraisPortCritereUI, and typed properties read and write them through
 * GetValue and SetValue. The static constructor sets nullability and the Nombre display format
 * once for all instances. Each instance constructor hooks three handlers: entity validation, the
 * CpDepartement lookup's Initialize event, and changes to Pays. Pays drives the other two: the
 * lookup filter receives the current Pays, and a Pays change clears CpDepartement when the zone
 * found for that code has a different Pays. Validation runs ControlerChampsOptimisationCritere,
 * which, being public and static, can also be called directly with an entity and a BusinessResult.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.ModelViewSync;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Common.Entities;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.GestionCom;
using System.Reflection;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Expeditions.Lookup;
using Lanlavik.Resources.Fr;

namespace Lanlavik.GC.GestionCom.Expeditions.SaisieOptimisationFraisPort
{
	/// <summary>
	/// This class is automatically generated from entity 'OptimisationFraisPortCritereUI'
	/// Please do nor modify it, it could be overriden. If you want to add specific code on the view, please updates the designer.
	/// </summary>
	public partial class OptimisationFraisPortCritereUIView : global::Lanlavik.Windows.Data.EntityViewBase<OptimisationFraisPortCritereUI>
	{
		#region Declarations Descriptors

		/// <summary>
		/// Descriptor of the OptimisationFraisPortCritereUIViewInstance property
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<global::Lanlavik.GC.GestionCom.Expeditions.OptimisationFraisPortCritereUI, global::Lanlavik.GC.GestionCom.Expeditions.SaisieOptimisationFraisPort.OptimisationFraisPortCritereUIView>
			 OptimisationFraisPortCritereUIViewInstance = new EntityInstanceProperty<global::Lanlavik.GC.GestionCom.Expeditions.OptimisationFraisPortCritereUI, global::Lanlavik.GC.GestionCom.Expeditions.SaisieOptimisationFraisPort.OptimisationFraisPortCritereUIView>();

		/// <summary>
		/// Descriptor of the Unite property
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<global::Lanlavik.GC.GestionCom.Expeditions.OptimisationFraisPortCritereUI, global::Lanlavik.GC.GestionCom.Expeditions.SaisieOptimisationFraisPort.OptimisationFraisPortCritereUIView, global::Lanlavik.GC.GestionCom.Expeditions.ExpeditionCst.UniteTransportEnum>
			 UniteProperty = new EntityValueProperty<global::Lanlavik.GC.GestionCom.Expeditions.OptimisationFraisPortCritereUI, global::Lanlavik.GC.GestionCom.Expeditions.SaisieOptimisationFraisPort.OptimisationFraisPortCritereUIView, global::Lanlavik.GC.GestionCom.Expeditions.ExpeditionCst.UniteTransportEnum>("Unite");

		/// <summary>
		/// Descriptor of the TypePort property
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<global::Lanlavik.GC.GestionCom.Expeditions.OptimisationFraisPortCritereUI, global::Lanlavik.GC.GestionCom.Expeditions.SaisieOptimisationFraisPort.OptimisationFraisPortCritereUIView, global::System.Nullable<global::Lanlavik.GC.GestionCom.Expeditions.ExpeditionCst.TypePortEnum>>
			 TypePortProperty = new EntityValueProperty<global::Lanlavik.GC.GestionCom.Expeditions.OptimisationFraisPortCritereUI, global::Lanlavik.GC.GestionCom.Expeditions.SaisieOptimisationFraisPort.OptimisationFraisPortCritereUIView, global::System.Nullable<global::Lanlavik.GC.GestionCom.Expeditions.ExpeditionCst.TypePortEnum>>("TypePort");

		/// <summary>
		/// Descriptor of the CpDepartement property
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<global::Lanlavik.GC.GestionCom.Expeditions.OptimisationFraisPortCritereUI, global::Lanlavik.GC.GestionCom.Expeditions.SaisieOptimisationFraisPort.OptimisationFraisPortCritereUIView, global::System.String>
			 CpDepartementProperty = new EntityValueProperty<global::Lanlavik.GC.GestionCom.Expeditions.OptimisationFraisPortCritereUI, global::Lanlavik.GC.GestionCom.Expeditions.SaisieOptimisationFraisPort.OptimisationFraisPortCritereUIView, global::System.String>("CpDepartement");

		/// <summary>
		/// Descriptor of the Nombre property
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<global::Lanlavik.GC.GestionCom.Expeditions.OptimisationFraisPortCritereUI, global::Lanlavik.GC.GestionCom.Expeditions.SaisieOptimisationFraisPort.OptimisationFraisPortCritereUIView, global::System.Nullable<global::System.Double>>
			 NombreProperty = new EntityValueProperty<global::Lanlavik.GC.GestionCom.Expeditions.OptimisationFraisPortCritereUI, global::Lanlavik.GC.GestionCom.Expeditions.SaisieOptimisationFraisPort.OptimisationFraisPortCritereUIView, global::System.Nullable<global::System.Double>>("Nombre");

		/// <summary>
		/// Descriptor of the Pays property
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<global::Lanlavik.GC.GestionCom.Expeditions.OptimisationFraisPortCritereUI, global::Lanlavik.GC.GestionCom.Expeditions.SaisieOptimisationFraisPort.OptimisationFraisPortCritereUIView, global::System.String>
			 PaysProperty = new EntityValueProperty<global::Lanlavik.GC.GestionCom.Expeditions.OptimisationFraisPortCritereUI, global::Lanlavik.GC.GestionCom.Expeditions.SaisieOptimisationFraisPort.OptimisationFraisPortCritereUIView, global::System.String>("Pays");

		/// <summary>
		/// Descriptor of the DateExpedition property
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<global::Lanlavik.GC.GestionCom.Expeditions.OptimisationFraisPortCritereUI, global::Lanlavik.GC.GestionCom.Expeditions.SaisieOptimisationFraisPort.OptimisationFraisPortCritereUIView, global::System.Nullable<global::System.DateTime>>
			 DateExpeditionProperty = new EntityValueProperty<global::Lanlavik.GC.GestionCom.Expeditions.OptimisationFraisPortCritereUI, global::Lanlavik.GC.GestionCom.Expeditions.SaisieOptimisationFraisPort.OptimisationFraisPortCritereUIView, global::System.Nullable<global::System.DateTime>>("DateExpedition");

		/// <summary>
		/// Descriptor of the ListeTransporteurId property
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListPrimitiveProperty<global::Lanlavik.GC.GestionCom.Expeditions.OptimisationFraisPortCritereUI, global::Lanlavik.GC.GestionCom.Expeditions.SaisieOptimisationFraisPort.OptimisationFraisPortCritereUIView, global::System.Guid>
			 ListeTransporteurIdProperty = new EntityListPrimitiveProperty<global::Lanlavik.GC.GestionCom.Expeditions.OptimisationFraisPortCritereUI, global::Lanlavik.GC.GestionCom.Expeditions.SaisieOptimisationFraisPort.OptimisationFraisPortCritereUIView, global::System.Guid>("ListeTransporteurId");

		/// <summary>
		/// Descriptor of the Monnaie property
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<global::Lanlavik.GC.GestionCom.Expeditions.OptimisationFraisPortCritereUI, global::Lanlavik.GC.GestionCom.Expeditions.SaisieOptimisationFraisPort.OptimisationFraisPortCritereUIView, global::System.Nullable<global::System.Int32>>
			 MonnaieProperty = new EntityValueProperty<global::Lanlavik.GC.GestionCom.Expeditions.OptimisationFraisPortCritereUI, global::Lanlavik.GC.GestionCom.Expeditions.SaisieOptimisationFraisPort.OptimisationFraisPortCritereUIView, global::System.Nullable<global::System.Int32>>("Monnaie");

		#endregion

		/// <summary>
		/// Runs once per type, before first use, so these settings land on the shared static
		/// descriptors and apply to every view instance.
		/// </summary>
		static OptimisationFraisPortCritereUIView()
		{
			// CpDepartement may hold null while Pays may not; ControlerChampsOptimisationCritere
			// still reports an error for either when null or empty, whatever these flags say.
			CpDepartementProperty.IsNullable = true;
			PaysProperty.IsNullable = false;
			// Read as a .NET custom numeric format, "#0.00" keeps at least one integer digit and
			// exactly two decimals: 3.456 shows as 3.46 and 0.5 as 0.50.
			NombreProperty.FormatText = "#0.00";
		}

		/// <summary> Create a new view instance </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public OptimisationFraisPortCritereUIView()
		{
			// Routes entity-level validation of this view to ControlerChampsOptimisationCritere
			// through the instance handler below.
			OptimisationFraisPortCritereUIViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<OptimisationFraisPortCritereUI, OptimisationFraisPortCritereUIView>>(OptimisationFraisPortCritereUIViewInstance_Validating);
			// Init lookups
			ZoneGeographiqueLookupModule.LookupEvents[CpDepartementProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<ZoneGeographiqueLookupFilter>>(OptimisationFraisPortCritereUIView_Initialize);
			// Keeps CpDepartement consistent with Pays; PaysProperty_Changed decides when the code
			// is cleared.
			PaysProperty.Changed += new EventHandler<global::Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<global::Lanlavik.GC.GestionCom.Expeditions.OptimisationFraisPortCritereUI, global::Lanlavik.GC.GestionCom.Expeditions.SaisieOptimisationFraisPort.OptimisationFraisPortCritereUIView, global::System.String>>(PaysProperty_Changed);
		}

		/// <summary>
		/// Looks up the zone for the current CpDepartement through ZoneGeographiqueUIService and
		/// clears the code when that zone's Pays differs from e.CurrentValue. Example:
		/// CpDepartement resolves to a zone whose Pays is "A"; with e.CurrentValue "B" the strings
		/// differ and CpDepartement becomes "", which validation then reports as missing until a
		/// new code is chosen. With e.CurrentValue "A" the code is kept.
		/// </summary>
		private void PaysProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<global::Lanlavik.GC.GestionCom.Expeditions.OptimisationFraisPortCritereUI, global::Lanlavik.GC.GestionCom.Expeditions.SaisieOptimisationFraisPort.OptimisationFraisPortCritereUIView, global::System.String> e)
		{
			// A null or empty code has nothing to check against, so no service call is made.
			if (!StringHelper.IsNullOrEmpty(CpDepartement))
			{
				BusinessResult resZone;
				// The service is obtained from Module cast to IObjectProvider, using the service's
				// DefaultDescription; the status of the lookup comes back in resZone.
				global::Lanlavik.GC.GestionCom.Tiers.ZoneGeographique zone = ((IObjectProvider)Module).InstanceFor<ZoneGeographiqueUIService>(ZoneGeographiqueUIService.DefaultDescription).DonnerElement(CpDepartement, out resZone);
				// Gérer les erreurs retournées.
				ThrowBusinessResult(resZone);
				// A failed lookup, or a code with no matching zone, leaves CpDepartement
				// unchanged, so only a confirmed mismatch clears it.
				if (resZone.IsSuccess && zone != null)
				{
					// String != in C# compares by value, ordinally and case-sensitively, so "a"
					// and "A" count as different and would clear the code.
					if (e.CurrentValue != zone.Pays)
					{
						// The user then has to pick a new code; the next lookup receives the new
						// Pays in its filter through
						// OptimisationFraisPortCritereUIView_Initialize.
						CpDepartement = "";
					}
				}
			}
		}

        /// <summary>
        /// Gérer l'événement [Initialize] sur le lookup [CodePostaux]
        /// </summary>
        /// <param name="e">Paramètres du lookup.</param>
        private void OptimisationFraisPortCritereUIView_Initialize(object sender, InitializeLookupModuleEventArgs<ZoneGeographiqueLookupFilter> e)
        {
			// Copies the view's current Pays into the lookup parameters each time the lookup
			// raises Initialize; a null or empty Pays is passed through as it is.
			e.Params.Pays = Pays;
		}
		#region Methods

		/// <summary>
		/// Validates the entity being updated, not a stored one, and collects any errors on the
		/// BusinessResult carried by this validation event.
		/// </summary>
		private void OptimisationFraisPortCritereUIViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<global::Lanlavik.GC.GestionCom.Expeditions.OptimisationFraisPortCritereUI, global::Lanlavik.GC.GestionCom.Expeditions.SaisieOptimisationFraisPort.OptimisationFraisPortCritereUIView> e)
		{
			ControlerChampsOptimisationCritere(e.EntityView.UpdatingEntity, e.BusinessResult);
		}

		/// <summary>
		/// Contrôle obligatoires des champs de mise à jour de l'optimisation critère.
		/// </summary>
		public static void ControlerChampsOptimisationCritere(OptimisationFraisPortCritereUI optimisationCritereAValider, BusinessResult br)
		{
			// A null entity adds no errors. The four checks below run independently, so one call
			// can add up to four errors; br must be non-null whenever any check fails.
			if (optimisationCritereAValider != null)
			{
				if (StringHelper.IsNullOrEmpty(optimisationCritereAValider.CpDepartement))
				{
					br.AddError(() => optimisationCritereAValider.CpDepartement, BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResGestionCom.OptimisationFraisPort.CodePostalObligatoire);
				}

				// Pays is checked the same way as CpDepartement, whatever IsNullable says on its
				// descriptor.
				if (StringHelper.IsNullOrEmpty(optimisationCritereAValider.Pays))
				{
					br.AddError(() => optimisationCritereAValider.Pays, BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResGestionCom.OptimisationFraisPort.PaysObligatoire);
				}

				// Only null fails here; any TypePortEnum value, including its default, passes.
				if (optimisationCritereAValider.TypePort == null)
				{
					br.AddError(() => optimisationCritereAValider.TypePort, BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResGestionCom.OptimisationFraisPort.TypePortObligatoire);
				}

				// The quantity must be filled in and greater than 0. The message then depends on the
				// transport unit.
				if (!(optimisationCritereAValider.Nombre > 0))
				{
					// Reached when Nombre is null, 0, negative or NaN, since a lifted > against
					// null and any comparison with NaN both yield false; for example 0.01 skips
					// this block while 0 enters it.
					if(optimisationCritereAValider.Unite == ExpeditionCst.UniteTransportEnum.UniteTransporteur)
					{
						// Unlike the other checks, this AddError call receives no property
						// selector, so the error is not given the Nombre property.
						br.AddError(BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResGestionCom.OptimisationFraisPort.NombreSupZeroUniteTransporteur);
					}
					else
					{
						// For every unit other than UniteTransporteur, the selector lambda
						// attaches the error to Nombre.
						br.AddError(() => optimisationCritereAValider.Nombre, BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResGestionCom.OptimisationFraisPort.NombreSupZero);
					}
				}
			}
		}
		#endregion

        #region Properties

        #region Model Properties

        /// <summary>
        /// Get or set the value of the Unite property
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::Lanlavik.GC.GestionCom.Expeditions.ExpeditionCst.UniteTransportEnum Unite
        {
            // Unite is not nullable; validation only compares it with UniteTransporteur to choose
            // the Nombre error message.
            get
            {
                return GetValue(UniteProperty);
            }
            set
            {
                SetValue(UniteProperty, value);
            }
        }

        /// <summary>
        /// Get or set the value of the TypePort property
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::Lanlavik.GC.GestionCom.Expeditions.ExpeditionCst.TypePortEnum? TypePort
        {
            // A null TypePort is what ControlerChampsOptimisationCritere reports as a missing port
            // type.
            get
            {
                return GetValue(TypePortProperty);
            }
            set
            {
                SetValue(TypePortProperty, value);
            }
        }

        /// <summary>
        /// Get or set the value of the CpDepartement property
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.String CpDepartement
        {
            // Read by PaysProperty_Changed to find its zone, and required by validation; it is set
            // to "" when Pays changes to a value other than the zone's Pays.
            get
            {
                return GetValue(CpDepartementProperty);
            }
            set
            {
                SetValue(CpDepartementProperty, value);
            }
        }

        /// <summary>
        /// Get or set the value of the Nombre property
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<global::System.Double> Nombre
        {
            // Stays null until entered; validation requires a value greater than zero, and its
            // text uses the "#0.00" format set in the static constructor.
            get
            {
                return GetValue(NombreProperty);
            }
            set
            {
                SetValue(NombreProperty, value);
            }
        }

        /// <summary>
        /// Get or set the value of the Pays property
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.String Pays
        {
            // Pays feeds the CpDepartement lookup filter and, when it changes, can clear
            // CpDepartement.
            get
            {
                return GetValue(PaysProperty);
            }
            set
            {
                SetValue(PaysProperty, value);
            }
        }

        /// <summary>
        /// Get or set the value of the DateExpedition property
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<global::System.DateTime> DateExpedition
        {
            // No rule in this view reads or checks DateExpedition.
            get
            {
                return GetValue(DateExpeditionProperty);
            }
            set
            {
                SetValue(DateExpeditionProperty, value);
            }
        }

        /// <summary>
        /// Get or set the value of the ListeTransporteurId property
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public IList<global::System.Guid> ListeTransporteurId
        {
            // Exposed as IList<Guid> through a list-of-primitives descriptor; no rule in this view
            // reads or checks it.
            get
            {
                return GetValue(ListeTransporteurIdProperty);
            }
            set
            {
                SetValue(ListeTransporteurIdProperty, value);
            }
        }

        /// <summary>
        /// Get or set the value of the Monnaie property
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.Nullable<global::System.Int32> Monnaie
        {
            // Nullable; no rule in this view reads or checks Monnaie.
            get
            {
                return GetValue(MonnaieProperty);
            }
            set
            {
                SetValue(MonnaieProperty, value);
            }
        }

        #endregion

        #region View Properties

        #endregion

        #region Entity Properties

        #endregion

        #endregion
	}
}
