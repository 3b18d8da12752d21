using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Tiers
{
	/// <summary>
	///     Classe du module de la forme "SaisieNumerosContactForm".
	/// </summary>
    public class SaisieNumerosContactModule : UIListModuleGC<TelephoneUI, SaisieNumerosContact.TelephoneUIView>
	{
        List<TelephoneUI> _paramSaisieNumeros = null;

        /// <summary>
		/// Constructeur.
		/// </summary>
		public SaisieNumerosContactModule()
		{
			Manager.LoadExecuted				+= this.Manager_LoadExecuted;
            Manager.SaveExecuted                += this.Manager_SaveExecuted;
			TelephoneView.DefautFaxProperty.Changed		+= this.DefautFaxProperty_Changed;
			TelephoneView.DefautFixeProperty.Changed	+= this.DefautFixeProperty_Changed;
			TelephoneView.DefautMobileProperty.Changed	+= this.DefautMobileProperty_Changed;
			SaisieNumerosContact.TelephoneUIView.TelephoneUIViewInstance.SetDefaultValues
                                                += this.TelephoneUIViewInstance_SetDefaultValues;
		}

		void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // Save only mirrors grid changes into the list received by ChargementDonnees; nothing
            // is sent to a server here. Deletions are applied before additions.
            foreach (var del in this.DeletedEntities)
            {
                this._paramSaisieNumeros.Remove(del);
            }

            foreach (var add in this.AddedEntities)
            {
                this._paramSaisieNumeros.Add(add);
            }
        }

        void TelephoneUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<TelephoneUI, SaisieNumerosContact.TelephoneUIView> e)
		{
			// Each new row gets its own Telephone with a fresh Guid, since uniqueness of the
			// default flag compares rows by Telephone.Id.
			e.NewEntity.Telephone = new Telephone();
			e.NewEntity.Telephone.Id = Guid.NewGuid();
		}

		/// <summary>
		/// DefautMobileProperty_Changed
		/// </summary>
		/// <param name="sender">L'objet à l'origine de l'événement.</param>
		/// <param name="e">Informations relatives à l'événement.</param>
		private void DefautMobileProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Telephone, TelephoneView, bool?> e)
		{
			// The resource key is resolved to a label, and that label selects the phone type
			// filled in when a row becomes the default mobile.
			this.ActualiserTelephoneParDefaut(e, "GestionCom.Tiers.TypeTelephoneSysteme.Mobile", TelephoneView.DefautMobileProperty);
		}

		/// <summary>
		/// DefautFixeProperty_Changed
		/// </summary>
		/// <param name="sender">L'objet à l'origine de l'événement.</param>
		/// <param name="e">Informations relatives à l'événement.</param>
		private void DefautFixeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Telephone, TelephoneView, bool?> e)
		{
			this.ActualiserTelephoneParDefaut(e, "GestionCom.Tiers.TypeTelephoneSysteme.Professionnel", TelephoneView.DefautFixeProperty);
		}

		/// <summary>
		/// DefautFaxProperty_Changed
		/// </summary>
		/// <param name="sender">L'objet à l'origine de l'événement.</param>
		/// <param name="e">Informations relatives à l'événement.</param>
		private void DefautFaxProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Telephone, TelephoneView, bool?> e)
		{
			this.ActualiserTelephoneParDefaut(e, "GestionCom.Tiers.TypeTelephoneSysteme.FaxProfessionnel", TelephoneView.DefautFaxProperty);
		}

		/// <summary>
		/// ActualiserTelephoneParDefaut
		/// </summary>
		/// <param name="e">Informations relatives à l'événement.</param>
		/// <param name="libelleTypeTelephone">Nature de numéro.</param>
		/// <param name="proprieteDefaut">Propriété de défaut concernée.</param>
		private void ActualiserTelephoneParDefaut(UpdatablePropertyChangedEventArgs<Telephone, TelephoneView, bool?> e, string libelleTypeTelephone, EntityValueProperty<Telephone, TelephoneView, bool?> proprieteDefaut)
		{
			// Clearing the flag on other rows happens first, whether or not the type lookup below
			// succeeds.
			this.ControlerUniciteNumeroParDefaut(e, proprieteDefaut);

			// The type is filled in only when the flag becomes true and the row has no type yet;
			// an existing type is never overwritten.
			if (e.CurrentValue.Value && e.EntityView.TypeTelephoneId.IsNullOrEmpty())
			{
				// On détermine la valeur de type téléhponique correspondant au libellé.
				var result = InstanceFor<TypeTelephoneUIService>().DonnerListe();
				if (CheckBusinessResult(result))
				{
					var typeTelephone = ObtenirTypeParDefaut(result.Value, libelleTypeTelephone);
					// If no type label matches, the row keeps an empty type.
					if (typeTelephone != null)
					{
						// BeginEdit and EndEdit are called only when the row was not already being
						// edited, so an edit in progress is left open for the user.
						var editing = false;
						if (!e.EntityView.IsEditing)
						{
							editing = true;
							e.EntityView.BeginEdit();
						}

						e.EntityView.TypeTelephoneId = typeTelephone.Id;
						if (editing)
						{
							e.EntityView.EndEdit();
						}
					}
				}
			}
		}

		/// <summary>
		/// ControlerUniciteNumeroParDefaut
		/// </summary>
		/// <param name="e">Informations relatives à l'événement.</param>
		/// <param name="proprieteDefaut">Propriété de défaut concernée.</param>
		private void ControlerUniciteNumeroParDefaut(UpdatablePropertyChangedEventArgs<Telephone, TelephoneView, bool?> e, EntityValueProperty<Telephone, TelephoneView, bool?> proprieteDefaut)
		{
			// A true or null value clears the same flag on every other row; only an explicit false
			// leaves them untouched. Example: ticking fixed default on row B unticks it on row A
			// but leaves A's mobile and fax flags.
			if (e.CurrentValue != false)
			{
				// On fait une boucle pour remettre la propriété Défaut à false sur les autres lignes.
				foreach (var telephone in this.CurrentItems)
				{
					if (!telephone.Telephone.Id.IsEqual(e.EntityView.Id))
					{
						// Set without starting an edit, so the other rows are changed silently and
						// do not enter edit mode.
						telephone.Telephone.SetValueWithoutEdit<TelephoneView, bool?>(proprieteDefaut, false);
					}
				}
			}
		}

		/// <summary>
		/// ObtenirTypeParDefaut
		/// </summary>
		/// <param name="typesTelephone">Liste des types de téléphone.</param>
		/// <param name="libelleTypeTelephone">Nature de numéro.</param>
		/// <returns>Retourne le type trouvé à partir du type passé en paramètre ou null.</returns>
		private static TypeTelephone ObtenirTypeParDefaut(IEnumerable<TypeTelephone> typesTelephone, string libelleTypeTelephone)
		{
			var libelle = ApplicationResources.Instance.GetString(libelleTypeTelephone);

			// Matching is on the localized label, case-insensitive; the first match wins if
			// several types share it.
			return typesTelephone.FirstOrDefault(type => string.Equals(type.Libelle, libelle, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// Manager_LoadExecuted
		/// </summary>
		/// <param name="sender">Le manager à l'origine de l'événement.</param>
		/// <param name="e">Informations relatives à l'événement.</param>
		private void Manager_LoadExecuted(object sender, ExecutedEventArgs e)
		{
			// Before ChargementDonnees has been called there is nothing to load and the grid stays
			// empty.
			if (this._paramSaisieNumeros != null)
			{
				CurrentEntities.LoadFrom(this._paramSaisieNumeros);
			}
		}

		/// <summary>
		/// Charge les numéros passés en paramètre.
		/// </summary>
		/// <param name="param">Liste des numéros à saisir.</param>
		public void ChargementDonnees(List<TelephoneUI> param)
		{
			if (param != null)
			{
				this._paramSaisieNumeros = param;
                // The list must be stored before loading, since Manager_LoadExecuted reads it.
                Manager.LoadExecutedDefault(this);
				// A new sort description is added on each call, so repeated calls stack duplicate
				// sort entries.
				this.CurrentItems.SortDescriptions.Add(new System.ComponentModel.SortDescription("Telephone.TypeTelephoneId", System.ComponentModel.ListSortDirection.Ascending));
			}
		}

		/// <summary>
		/// Le code de la fonctionnalité de création.
		/// </summary>
		public override string CodeFonctionnaliteCreation
		{
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Le code de la fonctionnalité de modification.
		/// </summary>
		public override string CodeFonctionnaliteModification
		{
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Le code de la fonctionnalité de suppression.
		/// </summary>
		public override string CodeFonctionnaliteSuppression
		{
			get
			{
				return string.Empty;
			}
		}
	}
}
