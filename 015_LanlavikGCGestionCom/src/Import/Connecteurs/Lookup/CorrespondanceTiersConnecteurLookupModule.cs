#region Usages

using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Lookups.Managers;

#endregion

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.Lookup
{
    /// <summary>
    /// Classe du lookup CorrespondanceTiersConnecteurLookupModule.
    /// </summary>
    public class CorrespondanceTiersConnecteurLookupModule :
        UICustomLookupModule<CorrespondanceTiersConnecteurLookupModule, global::Lanlavik.GC.GestionCom.Import.Connecteurs.Lookup.CorrespondanceTiersConnecteurHomonymieUI, System.String, global::Lanlavik.GC.GestionCom.Import.Connecteurs.Lookup.CorrespondanceTiersConnecteurParam>
    {
        #region Command(s)

        /// <summary>
        /// Commande de la propriété: NouveauClientCommand.
        /// </summary>
        /// <seealso cref="NouveauClientCommandProperty"/>
        public ViewCommand NouveauClientCommand
        {
            get { return GetValue(NouveauClientCommandProperty); }
        }

        /// <summary>
        /// Description de la commande: NouveauClientCommand
        /// </summary>
        /// <seealso cref="NouveauClientCommand"/>
        public static readonly ViewCommandProperty<CorrespondanceTiersConnecteurLookupModule>
            NouveauClientCommandProperty =
                new ViewCommandProperty<CorrespondanceTiersConnecteurLookupModule>(
                    "NouveauClientCommand",
                    NouveauClientCommandProperty_Execute);

        #endregion

        #region Propriété(s)


        /// <summary>
        /// Propriété visuelle affichant ou non le bouton Nouveau client.
        /// </summary>
        public Visibility NouveauClientCommandVisibilite
        {
            // The button is shown only when new customers are authorised.
            // Params must not be null when this is read.
            get { return BoolToVisibility(Params.Entity.EstNouveauClientAutorise); }
        }

        #endregion

        #region Méthode(s)

        /// <summary>
        /// Exécution de la commande NouveauClient
        /// </summary>
        private static void NouveauClientCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<CorrespondanceTiersConnecteurLookupModule> e)
        {
            // The manager comes from the lookup module that is running the command.
            var manager = ((ILookupModule)e.EntityView).CurrentManager;
            // Every row is deselected first, so the commit that follows records no customer. An
            // empty selection stands for a new customer.
            foreach (var item in e.EntityView.Items)
            {
                item.IsSelected = false;
            }
            // The empty selection must be committed before the lookup closes, otherwise closing
            // would leave the prior selection in place.
            global::Lanlavik.Windows.Controls.Lookup.CommitSelectionCommand.Execute((ILookupManagerProvider)manager);
            global::Lanlavik.Windows.Controls.Lookup.CloseLookupCommand.Execute((ILookupManagerProvider)manager);
        }

        #endregion

        #region Surcharges - Accès et modification

        /// <summary>
        /// Lire l'élément correspondant à la clé spécifiée.
        /// </summary>
        /// <param name="key">La clé.</param>
        /// <returns>L'entité nommée de clé <paramref name="key" />.</returns>
        protected override CorrespondanceTiersConnecteurHomonymieUI KeyToEntity(string key)
        {
            CorrespondanceTiersConnecteurHomonymieUI retour = null;
            // A null or empty key gives null without touching the dictionary, which cannot take a
            // null key.
            if (!string.IsNullOrEmpty(key))
            {
                // Key reads are answered only from the homonym dictionary in Params, with no
                // service call. An unknown key leaves the result null.
                Params.Entity.DicoCodeTiersHomonymeConnecteur.TryGetValue(key, out retour);
            }

            return retour;
        }

        /// <summary>
        /// Recharger la liste des entités.
        /// </summary>
        /// <returns>
        /// La liste des entités.
        /// </returns>
        protected override IEnumerable<global::Lanlavik.GC.GestionCom.Import.Connecteurs.Lookup.CorrespondanceTiersConnecteurHomonymieUI> LoadEntities()
        {
            // The list comes from the dictionary values, so its order follows the dictionary.
            return Params.Entity.DicoCodeTiersHomonymeConnecteur.Values;
        }

        /// <summary>
        /// Retourner le texte résumant la vue donnée.
        /// </summary>
        /// <param name="view">La vue.</param>
        /// <returns>
        /// Un <see cref="T:System.String" /> contenant le texte résumant la vue donnée.
        /// </returns>
        protected override string ViewToText(EntityViewBase<global::Lanlavik.GC.GestionCom.Import.Connecteurs.Lookup.CorrespondanceTiersConnecteurHomonymieUI> view)
        {
            // A null view or entity gives null text instead of throwing.
            if (view?.Entity != null)
            {
                return view.Entity.Libelle;
            }

            return null;
        }
        #endregion

    }
}
