using System;
using System.Windows;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.GC.Common.Lookup;

namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
    /// <summary>
    /// Module de Lookup pour le service des fonctions des interlocuteurs.
    /// </summary>
    public class FonctionInterlocuteurLookupModule : CodeLibelleLookupModule<FonctionInterlocuteurLookupModule, FonctionInterlocuteur, Guid, FonctionInterlocuteurUIService>
    {
        /// <summary>
        /// Le service Métier.
        /// </summary>
        protected override FonctionInterlocuteurUIService GetUIService
        {
            // The service is fetched on each access rather than held by the module.
            get { return InstanceFor<FonctionInterlocuteurUIService>(FonctionInterlocuteurUIService.DefaultDescription); }
        }

        /// <summary>
        /// Renvoi le type du Proxy du formulaire de saisie des fonctions des interlocuteurs.
        /// </summary>
        protected override Type GetUIFormProxyType()
        {
            // This proxy opens the entry form used to create or edit a contact role from the list.
            return typeof (SaisieFonctionInterlocuteurFormProxy);
        }

        /// <summary>
        /// Visibilité du bouton Création et Saisie des fonctions d'interlocuteurs.
        /// </summary>
        public static Visibility VisibiliteOuvrirSaisieCommand
        {
            get
            {
                // Creating or editing roles is offered only on a central site; other sites see the
                // button collapsed.
                return !UIContextBase<InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral
                           ? Visibility.Collapsed
                           : Visibility.Visible;
            }    
        }
    }
}
