/*
 * Bridges title-of-movement operations between managed code and the native side. Calls from native
 * code arrive in CallFromNativeWorld, which dispatches on the command name. One command registers
 * a customs counter for a stock movement id, and the other invalidates the domain parameter cache.
 * Printing goes the other way: both print methods wrap their items in a collection container,
 * serialize it and send it under a command name.
 */
namespace Lanlavik.GC.GestionCom.Interop
{
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Interop;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.GestionCom.Documents;
    using Lanlavik.ServiceModel;
    using System;
    using System.Collections.Generic;

    public class TitreMouvementInteropService : InteropServiceBase, ITitreMouvementInteropService
    {
        private const string ClassNameInterop = "TTitreMouvementInteropManager";
        private const string CommandImprimerTitreMouvement = "ImprimerTitreMouvement";
        private const string CommandImprimerListeTitreMouvement = "ImprimerListeTitreMouvement";
        private const string CommandInscrireCompteurDouane = "InscrireCompteurDouane";
        private const string CommandInvaliderCacheParamDomaine = "InvaliderCacheParamDomaine";

        protected override void CallFromNativeWorld(object sender, CallBackEventArgs e)
        {
            // Command names compare case-insensitively. With empty arguments the customs command
            // fails this test and also fails the next one, so nothing is done.
            if (string.Equals(e.Command, CommandInscrireCompteurDouane, StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(e.Arguments))
            {
                BusinessResult resultat;
                // The Guid constructor throws FormatException when the arguments are not a Guid
                // string.
                Guid mvtStockId = new Guid(e.Arguments);
                ServiceProviderHelper<ITitreMouvementService>.Instance.InscrireCompteurDouane(mvtStockId, out resultat);
            }
            else if (string.Equals(e.Command, CommandInvaliderCacheParamDomaine, StringComparison.OrdinalIgnoreCase))
            {
                // Reaches the ParamDomaineUIService of the ParametreComptaMat data provider
                // through the base class and invalidates its element.
                base.InstanceFor<ParametreComptaMatDataProvider>(DataProviderGCBase<ParametreComptaMatDataProvider, ParametreComptaMatRequetesCache>.DefaultDescription).ParamDomaineUIService.InvaliderElement();
            }
        }

        public void ImprimerTitreMouvement(InfosTitreMvtInterop infosTitreMouvement)
        {
            // A single item still goes into the collection container, so the native side receives
            // the same serialized shape for one title as for a list.
            InfosTitreMvtInteropCollectionContainer objet = new InfosTitreMvtInteropCollectionContainer();
            objet.Items.Add(infosTitreMouvement);
            base.ExecuteToNativeWorld("ImprimerTitreMouvement", InteropHelper.SerializerObjet(objet));
        }

        public void ImprimerListeTitreMouvement(List<InfosTitreMvtInterop> listeInfosTitreMvt)
        {
            InfosTitreMvtInteropCollectionContainer objet = new InfosTitreMvtInteropCollectionContainer();
            objet.Items.AddRange(listeInfosTitreMvt);
            base.ExecuteToNativeWorld("ImprimerListeTitreMouvement", InteropHelper.SerializerObjet(objet));
        }
    }
}
