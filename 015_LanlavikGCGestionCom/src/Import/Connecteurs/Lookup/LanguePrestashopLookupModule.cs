#region Usages

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.CodeDom.Compiler;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;

#endregion

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.Lookup
{
    /// <summary>
    /// Classe de lookup des langues Prestashop.
    /// </summary>
    public class LanguePrestashopLookupModule : UICustomLookupModule<LanguePrestashopLookupModule, 
        global::Lanlavik.GC.GestionCom.Import.Connecteurs.LangueExterneConnecteur, 
        System.String, 
        LangueExterneConnecteurLookupFilter>
    {
        #region Surcharges - Accès et modification

        /// <summary>
        /// Lire l'élément correspondant à la clé spécifiée.
        /// </summary>
        /// <param name="key">La clé.</param>
        /// <returns>L'entité nommée de clé <paramref name="key" />.</returns>
        protected override global::Lanlavik.GC.GestionCom.Import.Connecteurs.LangueExterneConnecteur KeyToEntity(System.String key)
        {
            var reponse = InstanceFor<LangueExterneConnecteurUIService>().DonnerElement(key);
            CheckBusinessResult(reponse);
            return reponse.Value;
        }

        /// <summary>
        /// Recharger la liste des entités.
        /// </summary>
        /// <returns>
        /// La liste des entités.
        /// </returns>
        protected override IEnumerable<global::Lanlavik.GC.GestionCom.Import.Connecteurs.LangueExterneConnecteur> LoadEntities()
        {
            // Value is set to an empty list first, so a missing filter yields no rows rather than
            // null.
            var reponse = new BusinessResult<IEnumerable<global::Lanlavik.GC.GestionCom.Import.Connecteurs.LangueExterneConnecteur>>();
            reponse.Value = new List<LangueExterneConnecteur>();
            // The shop can only be queried with its address, its key and the connector identifier.
            // If any of the three is empty, the empty list is kept.
            if (Params != null
                && !string.IsNullOrEmpty(Params.Entity.AdresseSiteWeb)
                && !string.IsNullOrEmpty(Params.Entity.CleConnecteur)
                && !(Params.Entity.ConnecteurId.IsNullOrEmpty()))
            {
                // CleConnecteur from the filter is passed as the site key of the shop filter.
                var filtre = new PrestashopFiltre()
                {
                    AdresseSiteWeb = Params.Entity.AdresseSiteWeb,
                    CleSiteWeb = Params.Entity.CleConnecteur,
                    ConnecteurId = Params.Entity.ConnecteurId
                };
                // The service result replaces the default, so on failure Value comes from the
                // service response.
                reponse = InstanceFor<LangueExterneConnecteurUIService>().ChargerListeAvecFiltre(filtre);
                CheckBusinessResult(reponse);
            }
            return reponse.Value;
        }

        /// <summary>
        /// Retourner le texte résumant la vue donnée.
        /// </summary>
        /// <param name="view">La vue.</param>
        /// <returns>
        /// Un <see cref="T:System.String" /> contenant le texte résumant la vue donnée.
        /// </returns>
        protected override string ViewToText(EntityViewBase<global::Lanlavik.GC.GestionCom.Import.Connecteurs.LangueExterneConnecteur> view)
        {
            // A language without a code is shown as an empty string, even if it has a label.
            if (!string.IsNullOrEmpty(view.Entity.Code))
            {
                // InvariantCulture keeps the text the same for every UI culture, e.g. "fr -
                // Français".
                return String.Format(CultureInfo.InvariantCulture, "{0} - {1}", view.Entity.Code, view.Entity.Libelle);
            }
            return string.Empty;
        }

        #endregion

    }

}
