/*
 * Reads ContenuListe1270 views through InventaireDAL1270. These are all views of one contenant at
 * a date, the contenu ids matching a period filter, and a single view built either for one contenu
 * or over a group of contenants. For a group, the group is loaded through
 * GroupeContenantsService1270. Each member's view is then folded into an aggregate created by
 * ContenuListeRules1270.
 */
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Moulinette.DAL;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    public class InventaireService1270 : ServiceBase, IInventaireService1270
    {
        public List<ContenuListe1270> ChargerContenusListesDuJourPourUnContenant(Guid contenantId, DateTime dt, ContenuListeInfosAChargerEnum1270 contenuListeInfosACharger, ContenantListeInfosAChargerEnum1270 contenantListeInfosACharger, out BusinessResult br)
        {
            br = new BusinessResult();
            List<ContenuListe1270> contenusListesDuJourPourUnContenant = new List<ContenuListe1270>();
            contenusListesDuJourPourUnContenant.AddRange(InventaireDAL1270.ChargerContenusListesDuJourPourUnContenant(contenantId, dt, contenuListeInfosACharger, contenantListeInfosACharger, br));
            return contenusListesDuJourPourUnContenant;
        }

        public List<Guid> DonnerContenusIdsParInventaireContenuLookupFilter(InventaireContenuPeriodeLookupFilter1270 filtre, out BusinessResult br)
        {
            br = new BusinessResult();
            return InventaireDAL1270.DonnerContenusIdsParInventaireContenuLookupFilter(filtre, br);
        }

        /// <summary>
        /// Without groupeContenantsId, this loads the single contenu, so contenuId must then have a
        /// value. With a group id, an empty member list or a failed or missing group yields null.
        /// Otherwise each member's view is folded into the aggregate in list order.
        /// </summary>
        public ContenuListe1270 ChargerContenuListe(Guid? contenuId, Guid? groupeContenantsId, List<Guid> contenusDuGroupe, DateTime dt, ContenuListeInfosAChargerEnum1270 contenuListeInfosACharger, ContenantListeInfosAChargerEnum1270 contenantListeInfosACharger, out BusinessResult br)
        {
            br = new BusinessResult();
            ContenuListe1270 contenuListe = null;
            if (!groupeContenantsId.HasValue)
            {
                contenuListe = InventaireDAL1270.ChargerContenuListe(contenuId.Value, dt, contenuListeInfosACharger, contenantListeInfosACharger, br);
                return contenuListe;
            }
            if (contenusDuGroupe.IsNullOrEmpty())
                return contenuListe;
            GroupeContenantsService1270 groupeContenantsService = new GroupeContenantsService1270();
            BusinessResult brGroupeContenants;
            GroupeContenants1270 groupeContenants = groupeContenantsService.ChargerGroupeContenantsParId(groupeContenantsId.Value, out brGroupeContenants);
            br.Merge(brGroupeContenants);
            if (!br.IsSuccess || groupeContenants == null)
                return contenuListe;
            contenuListe = ContenuListeRules1270.CreerContenuListePourUnGroupeDeContenants(groupeContenants);
            foreach (Guid contenuDuGroupeId in contenusDuGroupe)
            {
                ContenuListe1270 contenuListeDuGroupe = InventaireDAL1270.ChargerContenuListe(contenuDuGroupeId, dt, contenuListeInfosACharger, contenantListeInfosACharger, br);
                // The first failing or missing member ends the loop. The partly filled aggregate
                // is still returned, with any error in br.
                if (!br.IsSuccess || contenuListeDuGroupe == null)
                    break;
                ContenuListeRules1270.ReprendreInfosContenuSurUnGroupe(contenuListe, contenuListeDuGroupe, contenuListeDuGroupe.ContenantListe);
            }
            return contenuListe;
        }
    }
}
