using System;
using System.Collections.Generic;

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.GestionCom.Interop.Contract;
using Lanlavik.GC.GestionCom.Tiers;

using Lanlavik.GC.Common.Interop.Contract;

using Lanlavik.Runtime.InteropServices.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Cette classe correspond a l'initailisation pour avoir les infos coté native/CNI en natif.
    /// </summary>
    public class DelaiReglementInteropService : InteropServiceBase, IDelaiReglementInteropService
    {
        #region Constantes

        /// <summary>
        /// Nom de la classe native à utiliser.
        /// </summary>
        private const string ClassNameInterop = "TDelaiReglementInteropManager";

        /// <summary>
        /// Nom de la commande d'interop chargement de la liste de DelaiReglement.
        /// </summary>
        private const string CommandChargerListeDelaiReglement = "ChargerListeDelaiReglement";

        /// <summary>
        /// Nom de la commande d'interop pour invalider le cache de la liste des délais de règlement.
        /// </summary>
        private const string CommandInvaliderCache = "InvaliderCacheDelaiReglement";

        #endregion Constantes

        #region methodes public

        #region Protocole général

        /// <summary>
        /// Méthode d'appel de de appel depuis l'interop du Managed vers le native.
        /// </summary>
        protected override void CallFromNativeWorld(object sender, CallBackEventArgs e)
        {
            // The native side may ask for the cache to be cleared; the command name is compared
            // without regard to case.
            if (String.Compare(e.Command, CommandInvaliderCache, StringComparison.OrdinalIgnoreCase) == 0)
            {
                // Only the list held by the default-description UI service is invalidated; it is
                // reloaded on next use.
                InstanceFor<DelaiReglementUIService>(DelaiReglementUIService.DefaultDescription).InvaliderListe();
            }
        }

        #endregion

        #region IDelaiReglementInteropService Implémentation

        /// <summary>
        /// Retourne la liste des délais de règlement.
        /// </summary>
        /// <returns>La liste des délais de règlement.</returns>
        public BusinessResult<IEnumerable<DelaiReglement>> ChargerListeDelaiReglement()
        {
            // The result is always reported as successful here; native call failures surface as
            // exceptions.
            var retour = new BusinessResult<IEnumerable<DelaiReglement>>();
            List<DelaiReglement> listeDelaiReglements = new List<DelaiReglement>();

            // The load command is sent with an empty payload because it takes no parameters.
            var interopDelaiReglementCollection = SerializeHelper.Deserialize<DelaiReglementInteropCollectionContainer>(
                ExecuteToNativeWorld(CommandChargerListeDelaiReglement, string.Empty));

            // Each native item is converted one by one, so the returned list keeps the native
            // order.
            foreach (DelaiReglementInterop delaiReglementInterop in interopDelaiReglementCollection.Items)
            {
                listeDelaiReglements.Add(DelaiReglementTransformation.DelaiReglementInteropVersDelaiReglement(delaiReglementInterop));
            }

            retour.Value = listeDelaiReglements;
            return retour;
        }

        #endregion IDelaiReglementInteropService Implémentation

        #endregion
    }
}
