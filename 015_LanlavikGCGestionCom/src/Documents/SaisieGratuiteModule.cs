/*
 * Maintains the editable list of free-item entries (GratuiteUI), each with a Code and a Libelle.
 * The constructor hooks the manager's load and save events and the Changing events of both
 * properties, then calls LoadExecutedDefault. Loading fetches the whole list from IGratuiteService
 * and fills CurrentEntities. Saving sends added, modified and deleted rows in one SauverListe
 * call. Both property handlers reject blank values, and values already used by a row in
 * UpdatingEntity.CurrentItems, by adding violations to the change's BusinessResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Documents.SaisieGratuite;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Data;
using Lanlavik.Reporting.Windows.Print;
using Lanlavik.GC.Common.Reporting;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Documents
{
	public class SaisieGratuiteModule : UIListModuleGC<GratuiteUI, GratuiteUIView>
	{
		#region LifeTime

		static SaisieGratuiteModule()
		{
		}

		/// <summary>
		/// Constructeur
		/// </summary>
		public SaisieGratuiteModule()
		{
			Manager.SaveExecuted += new EventHandler<ExecutedEventArgs>(Manager_SaveExecuted);
			Manager.LoadExecuted += new EventHandler<ExecutedEventArgs>(Manager_LoadExecuted);
			Manager.LoadExecutedDefault(this);
			GratuiteUIView.CodeProperty.Changing += new EventHandler<Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<GratuiteUI, GratuiteUIView, string>>(CodeProperty_Changing);
			GratuiteUIView.LibelleProperty.Changing += new EventHandler<Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<GratuiteUI, GratuiteUIView, string>>(LibelleProperty_Changing);
		}


		/// <summary>
		/// Gestion de la propriété 'Libelle'
		/// </summary>
		private void LibelleProperty_Changing(object sender, Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<GratuiteUI, GratuiteUIView, string> e)
		{
			// The trimmed test runs only when the first one is false, so a whitespace-only value
			// such as "   " is also rejected as missing; the violation is filed under the
			// "Libelle" property of the entity being edited.
			if (StringHelper.IsNullOrEmpty(e.ProposedValue) || StringHelper.IsNullOrEmpty(e.ProposedValue.Trim()))
			{
				e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef["Libelle"].Violations.Add(BusinessErrorKindsGestionCom.Gratuite.LibelleObligatoire, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Gratuite.LibelleObligatoire);
			}

			// Duplicates are matched with exact, case-sensitive Equals on the untrimmed value.
			// With an existing "Promo", proposing "Promo" adds a LibelleExistant violation, while
			// "promo" or "Promo " passes. One violation is added for each matching row.
			foreach (GratuiteUI gratuiteUI in UpdatingEntity.CurrentItems)
			{
				if (e.ProposedValue != null && e.ProposedValue.Equals(gratuiteUI.Libelle))
				{
					e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef["Libelle"].Violations.Add(BusinessErrorKindsGestionCom.Gratuite.LibelleExistant, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Gratuite.LibelleExistant);
				}
			}
		}


		/// <summary>
		/// Gestion de la propriété 'Code'
		/// </summary>
		private void CodeProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<GratuiteUI, GratuiteUIView, string> e)
		{
			// Same rules as for Libelle, applied to Code: blank or whitespace-only values get
			// CodeObligatoire, and an exact match with any row's Code in the list gets
			// CodeExistant.
			if (StringHelper.IsNullOrEmpty(e.ProposedValue) || StringHelper.IsNullOrEmpty(e.ProposedValue.Trim()))
			{
				e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef["Code"].Violations.Add(BusinessErrorKindsGestionCom.Gratuite.CodeObligatoire, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Gratuite.CodeObligatoire);
			}

			foreach (GratuiteUI gratuiteUI in UpdatingEntity.CurrentItems)
			{
				if (e.ProposedValue != null && e.ProposedValue.Equals(gratuiteUI.Code))
				{
					e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef["Code"].Violations.Add(BusinessErrorKindsGestionCom.Gratuite.CodeExistant, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Gratuite.CodeExistant);
				}
			}
		}

		#endregion LifeTime

		void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
		{
			// Added rows are converted with false and modified rows with true, both into one list,
			// while deleted rows are reduced to their Guid ids, so the service receives all
			// pending changes of the list in a single call.
			List<Gratuite> listeAEnregistrer = new List<Gratuite>();
			listeAEnregistrer.AddRange(GratuiteUITransformation.GratuiteUIVersGratuite(AddedEntities.ToList(), false));
			listeAEnregistrer.AddRange(GratuiteUITransformation.GratuiteUIVersGratuite(ModifiedEntities.ToList(), true));
			List<Guid> listeASupprimer = GratuiteUITransformation.GratuiteUIVersListeId(DeletedEntities.ToList());

			BusinessResult result = ServiceProviderHelper<IGratuiteService>.Instance.SauverListe(listeAEnregistrer, listeASupprimer);

			// Affichage des éventuelles erreurs
			base.CheckBusinessResult(result);
		}


		void Manager_LoadExecuted(object sender, ExecutedEventArgs e)
		{
			BusinessResult<IEnumerable<Gratuite>> businessResult = ServiceProviderHelper<IGratuiteService>.Instance.ChargerListe();
			// CurrentEntities is refilled only when CheckBusinessResult accepts the result;
			// otherwise the list already shown is left untouched.
			if (CheckBusinessResult(businessResult))
			{
				List<GratuiteUI> gratuitesUI = GratuiteUITransformation.GratuiteVersGratuiteUI(businessResult.Value.ToList());
				CurrentEntities.LoadFrom(gratuitesUI);
			}
		}

		#region MIBEVIOModule Members

		public override string CodeFonctionnaliteCreation
		{
			get { return string.Empty; }
		}

		public override string CodeFonctionnaliteModification
		{
			get { return string.Empty; }
		}

		public override string CodeFonctionnaliteSuppression
		{
			get { return string.Empty; }
		}

		#endregion
	}
}
