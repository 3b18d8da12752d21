using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.ComptaMat.Parametre.Lookup
{
    /// <summary>
    /// Classe declarant un <see cref="Lanlavik.Windows.Lookups.ListLookupModule{TModule, TEntity, TKey}"/> de type de Vin ou alcool.
    /// </summary>
    public class TypeVinAlcLookupModule : UICustomLookupModule<TypeVinAlcLookupModule, TypeVinAlc, int>
    {
        #region Méthodes

        /// <summary>
        /// Fournisseur de données ComptaMat.
        /// </summary>
        private ParametreComptaMatDataProvider ComptaMatProvider
        {
            get
            {
                return this.InstanceFor<ParametreComptaMatDataProvider>();
            }
        }

        /// <summary>
        /// Chargement des types de vin et d'alcool.
        /// </summary>
        /// <returns>Liste des types de vin et d'alcool</returns>
        protected override IEnumerable<TypeVinAlc> LoadEntities()
        {
            BusinessResult resultat;

            // Fetched fresh on each load; nothing is cached in this module.
            var listeTypeVinAlc = ComptaMatProvider.TypeVinAlcUIService.DonnerListe(out resultat);

            // Raises any violation so a failed load is not mistaken for an empty list.
            this.ThrowBusinessResult(resultat);

            return listeTypeVinAlc;
        }

        /// <summary>
        /// Chargement du type de vin ou d'alcool par son identifiant
        /// </summary>
        /// <param name="key">Identifiant</param>
        /// <returns>Type de vin ou d'alcool</returns>
        protected override TypeVinAlc KeyToEntity(int key)
        {
            BusinessResult resultat;

            // The integer key goes straight to the service instead of being searched in the loaded
            // list.
            var typeVinAlc = ComptaMatProvider.TypeVinAlcUIService.DonnerElement(key, out resultat);

            // Same rule as the list: a violation stops the lookup instead of yielding a null type.
            this.ThrowBusinessResult(resultat);

            return typeVinAlc;
        }

        /// <summary>
        /// Chargement du libellé d'un type de vin ou d'alcool
        /// </summary>
        /// <param name="view">Vue</param>
        /// <returns>Libellé d'un type de vin ou d'alcool</returns>
        protected override string ViewToText(EntityViewBase<TypeVinAlc> view)
        {
            // Only the label is displayed; the integer id stays hidden.
            return view.Entity.Libelle;
        }

        #endregion
    }
}
