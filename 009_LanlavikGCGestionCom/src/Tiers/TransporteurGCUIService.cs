/*
 * Offers carriers as TransporteurGC rows for lookups. ChargerListe asks ITransporteurService for
 * every carrier, including the unusable and non-visible ones, and converts them with
 * TransporteurGCTransformation. DonnerListeFiltree then narrows the base class's list using a
 * TransporteurLookupFilter: it picks either the visible list or the full list, then applies a
 * state filter, a code filter and a label filter in that order. The Where calls are deferred, so
 * the filtering runs only when the caller enumerates the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur;
using Lanlavik.ServiceModel;
using InfosAChargerTransporteurEnum = Lanlavik.GC.GestionCom.Tiers.InfosAChargerTransporteurEnum;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Service UI sur les Transporteurs
    /// </summary>
    public class TransporteurGCUIService : TiersGCUIService<TransporteurGCUIService, Guid, TransporteurGC, TransporteurLookupFilter>
    {
        /// <summary>
        /// Méthode permettant de charger la liste des transporteurs.
        /// </summary>
        protected override BusinessResult<IEnumerable<TransporteurGC>> ChargerListe()
        {
            var br = new BusinessResult<IEnumerable<TransporteurGC>>();
            // Value is replaced by the converted list only on success, so after a failed load it
            // still holds this empty list.
            br.Value = new List<TransporteurGC>();
            // Both flags are true so that the loaded list contains every carrier, and hiding is
            // left to DonnerListeFiltree.
            var retTransporteurs = ServiceProviderHelper<ITransporteurService>.Instance.ChargerListeTransporteursAvecFiltre(InfosAChargerTransporteurEnum.Tous, new TransporteurLookupFilter { AfficherTiersInutilisables = true, AfficherTiersNonVisibles = true });
            br.Merge(retTransporteurs);
            if(br.IsSuccess) br.Value = TransporteurGCTransformation.TransporteurVersTransporteurGC(retTransporteurs.Value);
            return br;
        }
        /// <summary>
        /// Méthode permettant d'afficher la liste des tiers filtrée sur la base de critères
        /// </summary>
        /// <param name="filtre"></param>
        /// <param name="br"></param>
        /// <returns></returns>
        public override IEnumerable<TransporteurGC> DonnerListeFiltree(TransporteurLookupFilter filtre, out BusinessResult br)
        {
            IEnumerable<TransporteurGC> list;
            // When both flags are off, the base class's visible list is used; any other
            // combination starts from the full list.
            if(!filtre.AfficherTiersInutilisables && !filtre.AfficherTiersNonVisibles)
                list = DonnerListeVisible(out br);
            else
                list = DonnerListe(out br);

            // The XOR makes this step run only when exactly one flag is set. It keeps visible
            // usable carriers plus those of the requested kind. For example, with
            // AfficherTiersInutilisables true and AfficherTiersNonVisibles false, an unusable
            // carrier is kept (even a hidden one), but a hidden usable carrier is dropped. With
            // both flags true, no state filter applies.
            if (br.IsSuccess && filtre.AfficherTiersNonVisibles ^ filtre.AfficherTiersInutilisables)
                list = list.Where(transporteurGC => (transporteurGC.Inutilisable && filtre.AfficherTiersInutilisables) || (!transporteurGC.Visibilite && filtre.AfficherTiersNonVisibles) || (transporteurGC.Visibilite && !transporteurGC.Inutilisable));
            // Case-insensitive substring match on Code, skipped when the filter's Code is null or
            // empty.
            if (!filtre.Code.IsNullOrEmpty()) list = list.Where(transporteurGC => transporteurGC.Code.ContientInsensibleALaCasse(filtre.Code));

            // Whenever a label filter is given, carriers with a null Libelle are excluded.
            if (!filtre.Libelle.IsNullOrEmpty())
                list = list.Where(transporteurGC => transporteurGC.Libelle != null && transporteurGC.Libelle.ContientInsensibleALaCasse(filtre.Libelle));
            return list;
        }
    }
}
