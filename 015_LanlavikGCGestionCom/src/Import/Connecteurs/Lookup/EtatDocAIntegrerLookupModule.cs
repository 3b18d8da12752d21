#region Usages

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.CodeDom.Compiler;
using Lanlavik.Data;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Data.Internal;

#endregion

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.Lookup
{
    /// <summary>
    /// Classe du lookup EtatDocumentExterneConnecteurs.
    /// </summary>
    public class EtatDocAIntegrerLookupModule : UICustomLookupModule<EtatDocAIntegrerLookupModule,
        global::Lanlavik.GC.GestionCom.Import.Connecteurs.EtatDocumentExterneConnecteur, 
        System.Guid,
        EtatDocAIntegrerLookupFilter>
    {
        #region Surcharges - Accès et modification

        /// <summary>
        /// Lire l'élément correspondant à la clé spécifiée.
        /// </summary>
        /// <param name="key">La clé.</param>
        /// <returns>L'entité nommée de clé <paramref name="key" />.</returns>
        protected override global::Lanlavik.GC.GestionCom.Import.Connecteurs.EtatDocumentExterneConnecteur KeyToEntity(System.Guid key)
        {
            // The result check runs before the value is read, and Value is returned whether or not
            // the check passed.
            var reponse = InstanceFor<EtatDocumentExterneConnecteurUIService>().DonnerElement(key);
            CheckBusinessResult(reponse);
            return reponse.Value;
        }

        /// <summary>
        /// Recharger la liste des entités.
        /// </summary>
        /// <returns>
        /// La liste des entités.
        /// </returns>
        protected override IEnumerable<global::Lanlavik.GC.GestionCom.Import.Connecteurs.EtatDocumentExterneConnecteur> LoadEntities()
        {
            // Without a connector identifier no service call is made, and the empty result's Value
            // is returned as it stands.
            var reponse = new BusinessResult<IEnumerable<EtatDocumentExterneConnecteur>>();
            // States are listed per connector, so no filter or an empty ConnecteurId leaves the
            // list unloaded.
            if (Params != null && !(Params.Entity.ConnecteurId.IsNullOrEmpty()))
            {
                reponse = InstanceFor<EtatDocumentExterneConnecteurUIService>().DonnerListeFiltre(Params.Entity.ConnecteurId);
                CheckBusinessResult(reponse);
            }
            // The caller receives whatever Value holds after the check, including when the check
            // failed.
            return reponse.Value;
        }

        /// <summary>
        /// Retourner le texte résumant la vue donnée.
        /// </summary>
        /// <param name="view">La vue.</param>
        /// <returns>
        /// Un <see cref="T:System.String" /> contenant le texte résumant la vue donnée.
        /// </returns>
        protected override string ViewToText(EntityViewBase<global::Lanlavik.GC.GestionCom.Import.Connecteurs.EtatDocumentExterneConnecteur> view)
        {
            // The view is used without a null test, so a null view is not accepted here.
            return view.Entity.Libelle;
        }

        #endregion
    }
}
