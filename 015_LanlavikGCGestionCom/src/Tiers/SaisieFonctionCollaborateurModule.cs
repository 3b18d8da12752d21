using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Tiers
{
	/// <summary>
	/// Classe du module de la forme "SaisieFonctionCollaborateurForm".
	/// </summary>
	public class SaisieFonctionCollaborateurModule : UIListModule<FonctionCollaborateur, SaisieFonctionCollaborateur.FonctionCollaborateurView>
	{
		FonctionCollaborateur _fonctionCollaborateur = null;

		/// <summary>
		/// Constructeur
		/// </summary>
		public SaisieFonctionCollaborateurModule()
		{
			// Handlers are attached before LoadExecutedDefault so the initial load already goes
			// through Manager_LoadExecuted.
			Manager.LoadExecuted += this.Manager_LoadExecuted;
			Manager.SaveExecuted += this.Manager_SaveExecuted;
			Manager.LoadExecutedDefault(this);

			CurrentItemsProperty.CurrentItemChange += this.CurrentItemsProperty_CurrentItemChange;
		}

		void CurrentItemsProperty_CurrentItemChange(object sender, CurrentItemChangeEventArgs<SaisieFonctionCollaborateur.FonctionCollaborateurView> e)
		{
			// Copies the newly selected row into the entity passed as parameter, so the caller's
			// object follows the grid selection; nothing is copied until InitialiserCle has
			// supplied that entity.
			if(e.NewCurrentItem != null && e.NewCurrentItem.Entity != null && _fonctionCollaborateur != null)
            {
                CloneableManager.DeepCopy(e.NewCurrentItem.Entity, _fonctionCollaborateur);
            }
		}

		/// <summary>
		/// Manager_LoadExecuted
		/// </summary>
		/// <param name="sender">Le manager à l'origine de l'événement.</param>
		/// <param name="e">Informations relatives à l'événement.</param>
		private void Manager_LoadExecuted(object sender, ExecutedEventArgs e)
		{
            //recupère la liste de Fonction de collaborateur valable
			Lanlavik.Data.BusinessResult<IEnumerable<FonctionCollaborateur>> result = InstanceFor<TiersDataProvider>().FonctionCollaborateurUIService.DonnerListe();

            // On a failed result the grid keeps its current entities.
            if (CheckBusinessResult(result))
            {
                CurrentEntities.LoadFrom(result.Value.ToList());
            }
		}

		/// <summary>
		/// Manager_SaveExecuted()
		/// </summary>
		/// <description>Action pour l'enregistrement des fonctions de collaborateur.</description>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // Deleted rows are sent by Id only, while added and modified rows are sent as whole
            // entities.
            var result = Lanlavik.ServiceModel.ServiceProviderHelper<IFonctionCollaborateurService>.Instance.EnregistrerFonctionsCollaborateur(AddedEntities, ModifiedEntities, DeletedEntities.Select(f => f.Id));

            if (CheckBusinessResult(result))
            {
                // The cached list is invalidated only after a successful save, so the next
                // DonnerListe call reloads the saved functions.
                InstanceFor<TiersDataProvider>().FonctionCollaborateurUIService.InvaliderListe();
            }
        }

        /// <summary>
		/// Mémorise la fonction de collaborateur à mettre à jour.
		/// </summary>
		/// <description>Initilaiser la cle de la table.</description>
		/// <param name="fonctionCollaborateur"></param>
		public void InitialiserCle(FonctionCollaborateur fonctionCollaborateur)
		{
			// Only a reference is stored; later selections overwrite this object's contents
			// through DeepCopy.
			_fonctionCollaborateur = fonctionCollaborateur;
		}

	}
}
