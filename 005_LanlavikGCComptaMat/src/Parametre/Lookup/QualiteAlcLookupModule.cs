namespace Lanlavik.GC.ComptaMat.Parametre.Lookup
{
    using System.Collections.Generic;
    using Lanlavik.Data;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.Common;
    using Lanlavik.Windows.Data;

    /// <summary>
    /// Module de lookup de QualiteAlc.
    /// </summary>
    public class QualiteAlcLookupModule : UICustomLookupModule<QualiteAlcLookupModule, QualiteAlc, string>
    {
        /// <summary>
        /// Methode de récupération des données de QualiteAlc
        /// </summary>
        /// <returns>Une liste de QualiteAlc</returns>
        protected override IEnumerable<QualiteAlc> LoadEntities()
        {
            BusinessResult result;

            IEnumerable<QualiteAlc> liste = ComptaMatProvider.QualiteAlcUIService.DonnerListe(out result);
            // Any violation throws before the list is returned.
            ThrowBusinessResult(result);

            return liste;
        }

        /// <summary>
        /// Trouver une entité (QualiteAlc) à partir du Key.
        /// </summary>
        /// <param name="key">Une clé de recherche.</param>
        /// <returns>la QualiteAlc trouvé.</returns>
        protected override QualiteAlc KeyToEntity(string key)
        {
            BusinessResult result;

            // The key is passed straight to the service; a failed result throws rather than
            // returning null.
            QualiteAlc entity = ComptaMatProvider.QualiteAlcUIService.DonnerElement(key, out result);
            ThrowBusinessResult(result);

            return entity;
        }

        /// <summary>
        /// Chargement de la valeur du lookup
        /// </summary>
        /// <param name="view">la vue contenant la QualiteAlc courant</param>
        /// <returns>le chargement du lookup</returns>
        protected override string ViewToText(EntityViewBase<QualiteAlc> view)
        {
            // The display text is the label, not the key.
            return view.Entity.Libelle;
        }

        /// <summary>
        /// Provider du module, responsable des entités QualiteAlc.
        /// </summary>
        private ParametreComptaMatDataProvider ComptaMatProvider
        {
            get { return InstanceFor<ParametreComptaMatDataProvider>(); }
        }
    }
}
