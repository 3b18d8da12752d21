/*
 * Filters the business Transporteur objects directly, with the same flag logic as
 * TransporteurGCUIService. ChargerListe returns the service result unchanged, with every carrier
 * loaded. DonnerListeFiltree picks the visible or full list, then applies the state, code and
 * label filters, all as deferred Where calls. The label filter searches the company's Nom, Prenom
 * and Denomination instead of a single Libelle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.Common.UI;
using Lanlavik.ServiceModel;
using InfosAChargerTransporteurEnum = Lanlavik.GC.GestionCom.Tiers.InfosAChargerTransporteurEnum;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Service UI sur les Transporteurs
    /// </summary>
    public class TransporteurUIService : TiersGCUIService<TransporteurUIService, Guid, Transporteur, TransporteurLookupFilter>
    {
        /// <summary>
        /// Méthode permettant de charger la liste des transporteurs.
        /// </summary>
        protected override BusinessResult<IEnumerable<Transporteur>> ChargerListe()
        {
            // Both flags are true so that the base class holds the complete list, and narrowing
            // happens later in DonnerListeFiltree.
            return ServiceProviderHelper<ITransporteurService>.Instance.ChargerListeTransporteursAvecFiltre(InfosAChargerTransporteurEnum.Tous, new TransporteurLookupFilter { AfficherTiersInutilisables = true, AfficherTiersNonVisibles = true });
        }
        /// <summary>
        /// Méthode permettant d'afficher la liste des tiers filtrée sur la base de critères
        /// </summary>
        /// <param name="filtre"></param>
        /// <param name="br"></param>
        /// <returns></returns>
        public override IEnumerable<Transporteur> DonnerListeFiltree(TransporteurLookupFilter filtre, out BusinessResult br)
        {
            IEnumerable<Transporteur> list;
            // Only when both flags are off does the method start from the base class's visible
            // list.
            if(!filtre.AfficherTiersInutilisables && !filtre.AfficherTiersNonVisibles)
                list = DonnerListeVisible(out br);
            else
                list = DonnerListe(out br);

            // This runs only when exactly one flag is set. For example, with
            // AfficherTiersNonVisibles true alone, visible usable carriers and all hidden ones are
            // kept, while a visible but unusable carrier is dropped because no clause matches it.
            if (br.IsSuccess && filtre.AfficherTiersNonVisibles ^ filtre.AfficherTiersInutilisables) 
                list = list.Where(transporteur => (transporteur.Inutilisable && filtre.AfficherTiersInutilisables) || (!transporteur.Visibilite && filtre.AfficherTiersNonVisibles) || (transporteur.Visibilite && !transporteur.Inutilisable));
            // Case-insensitive substring match on Code; a null or empty filter Code leaves the
            // list unchanged.
            if (!filtre.Code.IsNullOrEmpty()) 
                list = list.Where(transporteur => transporteur.Code.ContientInsensibleALaCasse(filtre.Code));

            // A carrier matches if any one of Nom, Prenom or Denomination contains the text,
            // ignoring case. Blank fields are skipped and cannot produce a match.
            if (!filtre.Libelle.IsNullOrEmpty())
                list = list.Where(transporteur => (!string.IsNullOrWhiteSpace(transporteur.Entreprise.Description.Nom) && transporteur.Entreprise.Description.Nom.ContientInsensibleALaCasse(filtre.Libelle)) ||
                                                  (!string.IsNullOrWhiteSpace(transporteur.Entreprise.Description.Prenom) && transporteur.Entreprise.Description.Prenom.ContientInsensibleALaCasse(filtre.Libelle)) ||
                                                  (!string.IsNullOrWhiteSpace(transporteur.Entreprise.Description.Denomination) && transporteur.Entreprise.Description.Denomination.ContientInsensibleALaCasse(filtre.Libelle)));
            return list;
        }
    }
}
