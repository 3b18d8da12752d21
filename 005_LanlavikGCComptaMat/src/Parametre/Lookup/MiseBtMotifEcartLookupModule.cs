namespace Lanlavik.GC.ComptaMat.Parametre.Lookup
{
    using System.Collections.Generic;
    using Lanlavik.Data;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.Common;
    using Lanlavik.Windows.Data;

    /// <summary>
    /// Module de lookup des motifs d'ecarts MVT
    /// </summary>
    public class MiseBtMotifEcartLookupModule : UICustomLookupModule<MiseBtMotifEcartLookupModule, MisesBtMotifEcart, string>
    {
        /// <summary>
        /// Provider du module, responsable des entités MisesBtMotifEcart.
        /// </summary>
        private ParametreComptaMatDataProvider ComptaMatDataProvider
        {
            get { return InstanceFor<ParametreComptaMatDataProvider>(); }
        }

        /// <summary>
        /// Methode de récupération des données
        /// </summary>
        /// <returns>Une liste de MiseBtMotifEcart</returns>
        protected override IEnumerable<MisesBtMotifEcart> LoadEntities()
        {
            BusinessResult result;

            IEnumerable<MisesBtMotifEcart> liste = this.ComptaMatDataProvider.MisesBtMotifEcartUIService.DonnerListe(out result);
            // Any violation throws, so a failed load never returns a partial list.
            this.ThrowBusinessResult(result);

            return liste;
        }

        /// <summary>
        /// Trouver une entité (MiseBtMotifEcart) à partir du Key.
        /// </summary>
        /// <param name="key">Une clé de recherche.</param>
        /// <returns>la MiseBtMotifEcart trouvé.</returns>
        protected override MisesBtMotifEcart KeyToEntity(string key)
        {
            BusinessResult result;

            MisesBtMotifEcart entity = this.ComptaMatDataProvider.MisesBtMotifEcartUIService.DonnerElement(key, out result);
            this.ThrowBusinessResult(result);

            return entity;
        }

        /// <summary>
        /// Chargement et affichage de la valeur du lookup
        /// </summary>
        /// <param name="view">la vue contenant le MiseBtMotifEcart courant</param>
        /// <returns>l'affichage de la valeur du lookup</returns>
        protected override string ViewToText(EntityViewBase<MisesBtMotifEcart> view)
        {
            // Only the label is shown, not the key.
            return view.Entity.Libelle;
        }
    }
}
