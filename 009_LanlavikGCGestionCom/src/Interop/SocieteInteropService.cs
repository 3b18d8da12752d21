/*
 * Provides a shared ISocieteInteropService through a static proxy and implements it over the
 * native interop bridge. When the native side sends the cache invalidation command, the handler
 * invalidates two cached lists: the invoicing company list and the depot list. Each is reached
 * through a provider that is looked up again on every access. ChargerListeSiteSocie asks the
 * native side for the site and company rows, reads the reply as a SOAP document and copies each
 * entry into a new SiteSocie.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Runtime.InteropServices.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    public class SocieteInteropServiceProxy
    {
        private SocieteInteropServiceProxy() { }

        private static ISocieteInteropService _instance = new SocieteInteropService();

        public static ISocieteInteropService Instance
        {
            get
            {
                return _instance;
            }
        }
    }

    public class SocieteInteropService : InteropServiceBase, ISocieteInteropService
    {
        private const string ClassNameInterop = "TSocieteInteropManager";
        private const string CommandInvaliderCacheSocie = "InvaliderCacheSociete";

        protected override void CallFromNativeWorld(object sender, CallBackEventArgs e)
        {
            // Both caches are invalidated on the same command. The invoicing company service is
            // cast to its cache base type because that is where InvaliderListe is reached.
            if (string.Equals(e.Command, CommandInvaliderCacheSocie, StringComparison.OrdinalIgnoreCase))
            {
                // On invalide le cache 
                ((UIServiceListeCacheBase<EntrepriseFacturanteUIService, Guid, EntrepriseFacturante>)commonDataProvider.EntrepriseFacturanteUIService).InvaliderListe();
                stockDataProvider.DepotSocieteUIService.InvaliderListe();
            }
        }

        /// <summary>
        /// Resolved through InstanceFor on every read instead of being kept in a field.
        /// </summary>
        private StockDataProvider stockDataProvider
        {
            get { return InstanceFor(StockDataProvider.DefaultDescription); }
        }

        private CommonDataProvider commonDataProvider
        {
            get { return InstanceFor(CommonDataProvider.DefaultDescription); }
        }
        public List<SiteSocie> ChargerListeSiteSocie(out BusinessResult br)
        {
            // A new result is created for each call, and this method adds nothing to it.
            br = new BusinessResult();
            string Result = ExecuteToNativeWorld("ChargerListeSiteSocie", "");
            SiteSocieCollectionContainer contSiteSocie;
            // The reply string is turned into UTF-8 bytes because the SOAP formatter reads from a
            // stream.
            using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(Result)))
            {
                SoapFormater.Deserialize<SiteSocieCollectionContainer>(stream, out contSiteSocie);
            }

            List<SiteSocie> listeSiteSocie = new List<SiteSocie>();
            foreach (SiteSocie item in contSiteSocie.Items)
            {
                SiteSocie itemASonRetour = new SiteSocie();
                // Depot ids that GuidHelper reports as null or empty are stored as null. A site
                // without a depot therefore carries no empty Guid.
                if (!GuidHelper.IsNullOrEmpty(item.DepotId))
                    itemASonRetour.DepotId = item.DepotId;
                else
                    itemASonRetour.DepotId = null;
                itemASonRetour.SiteId = item.SiteId;
                itemASonRetour.SocieId = item.SocieId;
                listeSiteSocie.Add(itemASonRetour);
            }
            return listeSiteSocie;
        }
    }
}
