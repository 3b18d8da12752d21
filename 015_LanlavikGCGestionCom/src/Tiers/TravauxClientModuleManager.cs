/*
 * Module manager for client work that tells the UI framework which view adapter types the module
 * provides. It overrides one hook, which extends the set the base class builds with client and
 * client-supplier list views and information views.
 */
using System;
using System.ComponentModel.Composition;

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Loading;

using Lanlavik.GC.Common;
using Lanlavik.GC.Common.BusinessInterface;
using Lanlavik.GC.Common.Services;
using Lanlavik.GC.GestionCom.Tiers.Lookup;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public class TravauxClientModuleManager : UIModuleManager
    {
        /// <summary>
        /// Rejects a null e, lets the base register its types first, then appends fourteen view
        /// types. A new view must be added here before the module can adapt it.
        /// </summary>
        protected override void NeedAdapterTypes(GetAdapterTypesEventArgs e)
        {
            Lanlavik.Requires.NotNull(e, "e");
            base.NeedAdapterTypes (e);
            e.AdapterTypes.Add (typeof (ClientListeView));
            e.AdapterTypes.Add (typeof (ClientFournisseurListeCoordonneesView));
            e.AdapterTypes.Add (typeof (ClientFournisseurListeCoordonneesBancairesView));
            e.AdapterTypes.Add (typeof (ClientFournisseurListeCoordonneesLivraisonView));            
            e.AdapterTypes.Add(typeof (ClientFournisseurListeDocumentsView));
            e.AdapterTypes.Add(typeof(InformationsAccisesView));
            e.AdapterTypes.Add(typeof(InformationsComptablesView));
            e.AdapterTypes.Add(typeof(InformationsEDIView));
            e.AdapterTypes.Add(typeof(ClientFournisseurListeEntrepriseView));
            e.AdapterTypes.Add(typeof(ClientFournisseurListeFacturationView));
            e.AdapterTypes.Add(typeof(ClientFournisseurListeGRCView));     
            e.AdapterTypes.Add(typeof(ClientFournisseurListeTransportView));
            e.AdapterTypes.Add(typeof(RegroupementsTransfertsDocumentsView));
            e.AdapterTypes.Add(typeof(ClientFournisseurListeZonesLibresView));     
        }

        
    }
}
