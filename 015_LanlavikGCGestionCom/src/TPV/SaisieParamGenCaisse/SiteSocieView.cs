/*
 * Presents a Tiers.SiteSocie entity to the UI as company and site ids, two optional depot ids and
 * an optional flag, each stored by the base class through a static descriptor. The static
 * constructor marks TPVDepotId as non-nullable. It also attaches one shared Changing handler that
 * forwards to the view being edited, which records a critical violation when the chosen depot
 * manages storage locations. Each instance constructor hooks the depot lookup opened for
 * TPVDepotId so that it is filtered by this row's company. LibelleSociete and LibelleSite look up
 * display codes for the two ids each time they are read.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse
{
	public class SiteSocieView : EntityViewBase<Lanlavik.GC.GestionCom.Tiers.SiteSocie>
	{
		#region Properties



		/// <summary>
		/// Type-level descriptor for the view as a whole, keyed to the SiteSocie entity.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.GC.GestionCom.Tiers.SiteSocie, global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.SiteSocieView> SiteSocieViewInstance = new global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.GC.GestionCom.Tiers.SiteSocie, global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.SiteSocieView>();


		/// <summary>
		/// Company id; both the depot lookup filter and LibelleSociete read it at the moment they
		/// run, so its current value is what they use.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public global::System.Guid SocieId
		{
			get
			{
				return base.GetValue<global::System.Guid>(global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.SiteSocieView.SocieIdProperty);
			}
			set
			{
				base.SetValue<global::System.Guid>(global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.SiteSocieView.SocieIdProperty, value);
			}
		}

		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.SiteSocie, global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.SiteSocieView, global::System.Guid> SocieIdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.SiteSocie, global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.SiteSocieView, global::System.Guid>("SocieId");


		/// <summary>
		/// Site id, read by LibelleSite to find the site code.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public global::System.Guid SiteId
		{
			get
			{
				return base.GetValue<global::System.Guid>(global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.SiteSocieView.SiteIdProperty);
			}
			set
			{
				base.SetValue<global::System.Guid>(global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.SiteSocieView.SiteIdProperty, value);
			}
		}

		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.SiteSocie, global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.SiteSocieView, global::System.Guid> SiteIdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.SiteSocie, global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.SiteSocieView, global::System.Guid>("SiteId");


		/// <summary>
		/// Optional depot id with no validation handler or lookup hook in this class, unlike
		/// TPVDepotId.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public global::System.Nullable<global::System.Guid> DepotId
		{
			get
			{
				return base.GetValue<global::System.Nullable<global::System.Guid>>(global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.SiteSocieView.DepotIdProperty);
			}
			set
			{
				base.SetValue<global::System.Nullable<global::System.Guid>>(global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.SiteSocieView.DepotIdProperty, value);
			}
		}

		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.SiteSocie, global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.SiteSocieView, global::System.Nullable<global::System.Guid>> DepotIdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.SiteSocie, global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.SiteSocieView, global::System.Nullable<global::System.Guid>>("DepotId");


		/// <summary>
		/// Depot id that TPVDepotIdProperty_Changing validates and SiteSocieView_Initialize
		/// filters; it is typed Guid?, but its descriptor is set non-nullable in the static
		/// constructor.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public global::System.Nullable<global::System.Guid> TPVDepotId
		{
			get
			{
				return base.GetValue<global::System.Nullable<global::System.Guid>>(global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.SiteSocieView.TPVDepotIdProperty);
			}
			set
			{
				base.SetValue<global::System.Nullable<global::System.Guid>>(global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.SiteSocieView.TPVDepotIdProperty, value);
			}
		}

		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.SiteSocie, global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.SiteSocieView, global::System.Nullable<global::System.Guid>> TPVDepotIdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.SiteSocie, global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.SiteSocieView, global::System.Nullable<global::System.Guid>>("TPVDepotId");


		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public global::System.Nullable<bool> ReprendreDepotArticle
		{
			get
			{
				return base.GetValue<global::System.Nullable<bool>>(global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.SiteSocieView.ReprendreDepotArticleProperty);
			}
			set
			{
				base.SetValue<global::System.Nullable<bool>>(global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.SiteSocieView.ReprendreDepotArticleProperty, value);
			}
		}

		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.SiteSocie, global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.SiteSocieView, global::System.Nullable<bool>> ReprendreDepotArticleProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Tiers.SiteSocie, global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.SiteSocieView, global::System.Nullable<bool>>("ReprendreDepotArticle");
		#endregion


		/// <summary>
		/// Runs once per type, before the first view exists. The cast to ValuePropertyDescriptor is
		/// what exposes IsNullable, which is set false here while the property type stays Guid?.
		/// </summary>
		static SiteSocieView()
		{
			((global::Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<global::Lanlavik.GC.GestionCom.Tiers.SiteSocie, global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.SiteSocieView, global::System.Nullable<global::System.Guid>>)(global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.SiteSocieView.TPVDepotIdProperty)).IsNullable = false;
			// The descriptor is shared by every view, so the lambda does not capture an instance;
			// it calls the instance method on e.EntityView, so the check runs against the row
			// whose value is changing.
			TPVDepotIdProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<Lanlavik.GC.GestionCom.Tiers.SiteSocie, SiteSocieView, Guid?>>((sender, e) => e.EntityView.TPVDepotIdProperty_Changing(sender, e));
		}

		/// <summary>
		/// Every new view adds its own SiteSocieView_Initialize handler to the depot lookup events
		/// registered for TPVDepotIdProperty, so the filter reads this instance's SocieId.
		/// </summary>
		public SiteSocieView()
		{
			//Ajout de TPV
			Lanlavik.GC.GestionCom.Stock.Lookup.DepotLookupModule.LookupEvents[TPVDepotIdProperty].Initialize += new EventHandler<Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.GC.GestionCom.Stock.Lookup.DepotLookupFilter>>(this.SiteSocieView_Initialize);

			// The Changing handler on the static TPVDepotIdProperty is attached once, in the
			// static constructor. The lookup Initialize event above is reached through that
			// same static key.
		}

		/// <summary>
		/// Validation for a proposed TPVDepotId: it reports a problem by adding to e.BusinessResult
		/// rather than by throwing.
		/// </summary>
		private void TPVDepotIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Lanlavik.GC.GestionCom.Tiers.SiteSocie, SiteSocieView, Guid?> e)
		{
			// Only ids that GuidHelper.IsNullOrEmpty accepts skip the check; this guard must
			// exclude null, because e.ProposedValue.Value below reads the Nullable's value.
			if (!GuidHelper.IsNullOrEmpty(e.ProposedValue))
			{
				BusinessResult lResult;
				// lResult is not inspected; a lookup that finds nothing leaves lDepot null, and no
				// violation is added.
				Lanlavik.GC.GestionCom.Stock.Depot lDepot = Module.InstanceFor<global::Lanlavik.GC.GestionCom.Stock.StockDataProvider>().DepotUIService.DonnerElement(e.ProposedValue.Value, out lResult);
				// Example: choosing a depot whose GestionEmplacement is true records one Critical
				// violation under this entity and the TPVDepotId property name, while a depot with
				// it false passes.
				if (lDepot != null && lDepot.GestionEmplacement)
				{
					//  Violation si le dépot est à gestion d'emplacement.
					e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[TPVDepotIdProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.ParamGenCaisse.DepotGereEmplacement, BusinessViolationLevel.Critical, BusinessErrorResGestionCom.ParamGenCaisse.DepotGereEmplacement);
				}
			}
		}



		/// <summary>
		/// Filtrage du lookup dépôt en fonction de la société en cours
		/// </summary>
		public void SiteSocieView_Initialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.GC.GestionCom.Stock.Lookup.DepotLookupFilter> e)
		{
			// Adds to the list instead of replacing it, so any company ids already in the filter
			// stay.
			e.Params.LstSocietesId.Add(this.SocieId);
			e.Params.Mode = global::Lanlavik.GC.Common.CommonCst.ModeSocieDepotEmpltEnum.Depot;
		}



		/// <summary>
		/// Read-only display value declared dependent on SocieId; each read calls the company
		/// service again, and nothing is cached here.
		/// </summary>
		[DependOn("SocieId")]
		public string LibelleSociete
		{
			get
			{
				Lanlavik.Data.BusinessResult lResult;

				// .Dossier.Code is read only once the lookup has succeeded and found the company.
				var lSociete = Module.InstanceFor<global::Lanlavik.GC.Common.CommonDataProvider>().EntrepriseFacturanteUIService.DonnerElement(this.SocieId, out lResult);

				// Both tests are needed: a successful result can still come with a null company.
				if (lResult.IsSuccess && lSociete != null)
				{
					return lSociete.Dossier.Code;
				}

				// A failed lookup or a missing company yields an empty string, so callers never
				// get null from this property.
				return "";
			}
		}




		/// <summary>
		/// Same pattern as LibelleSociete, but it uses the stock provider's site service and the
		/// site's own Code rather than a Dossier code.
		/// </summary>
		[DependOn("SiteId")]
		public string LibelleSite
		{
			get
			{
				Lanlavik.Data.BusinessResult lResult;

				// .Code is read only once the lookup has succeeded and found the site.
				var lSite = Module.InstanceFor<global::Lanlavik.GC.GestionCom.Stock.StockDataProvider>().SiteUIService.DonnerElement(this.SiteId, out lResult);

				if (lResult.IsSuccess && lSite != null)
				{
					return lSite.Code;
				}
				// An empty string, not null, when the lookup fails or finds no site.
				return "";
			}

		}

	}
}
