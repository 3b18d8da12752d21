// Missing from the first commit (only its 1270 form, Moulinette/ContenuListeRules1270, stands there), written from its callers
// (part 006 InventaireService, InventaireDAL, CahierCaveStreamingService): the content shown for a group of containers, built
// from the contents of its members, and the in-memory filtering of a list of contents.
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.Traçabilite;

namespace Lanlavik.GC.Cuverie.Inventaire
{
    public static class ContenuListeRules
    {
        public static ContenuListe CreerContenuListePourUnGroupeDeContenants(GroupeContenants groupe, IList<ContenuListe> contenusDuGroupe)
        {
            ContenuListe groupeContenuListe = CreerContenuListePourUnGroupeDeContenants(groupe);
            foreach (ContenuListe contenuDuGroupe in contenusDuGroupe)
            {
                ReprendreInfosContenuSurUnGroupe(groupeContenuListe, contenuDuGroupe, contenuDuGroupe.ContenantListe);
            }

            return groupeContenuListe;
        }

        public static ContenuListe CreerContenuListePourUnGroupeDeContenants(GroupeContenants groupe)
        {
            return new ContenuListe { Id = Guid.NewGuid(), QuantiteInitiale = 0, QuantiteEcartTotale = 0, GroupeContenantsId = groupe.Id, ContenantListe = ContenantListeRules.CreerContenantListePourUnGroupeDeContenants(groupe, true) };
        }

        public static void ReprendreInfosContenuSurUnGroupe(ContenuListe groupeContenuListe, ContenuListe contenuDuGroupe, ContenantListe contenantDuGroupe)
        {
            bool premierContenu = groupeContenuListe.ContenusDuGroupe.Count == 0;

            groupeContenuListe.QuantiteInitiale += contenuDuGroupe.QuantiteInitiale;
            groupeContenuListe.QuantiteEcartTotale += contenuDuGroupe.QuantiteEcartTotale;
            groupeContenuListe.QuantiteMvtStockTotale += contenuDuGroupe.QuantiteMvtStockTotale;
            if (premierContenu || groupeContenuListe.DtCreation <= contenuDuGroupe.DtCreation)
            {
                groupeContenuListe.DtCreation = contenuDuGroupe.DtCreation;
            }

            groupeContenuListe.ProduitId = (premierContenu || GuidHelper.IsEqual(groupeContenuListe.ProduitId, contenuDuGroupe.ProduitId)) ? contenuDuGroupe.ProduitId : null;
            groupeContenuListe.CuveeId = (premierContenu || GuidHelper.IsEqual(groupeContenuListe.CuveeId, contenuDuGroupe.CuveeId)) ? contenuDuGroupe.CuveeId : null;
            groupeContenuListe.MillesimeId = (premierContenu || GuidHelper.IsEqual(groupeContenuListe.MillesimeId, contenuDuGroupe.MillesimeId)) ? contenuDuGroupe.MillesimeId : null;
            groupeContenuListe.StadeId = (premierContenu || GuidHelper.IsEqual(groupeContenuListe.StadeId, contenuDuGroupe.StadeId)) ? contenuDuGroupe.StadeId : null;
            groupeContenuListe.FamPdtId = (premierContenu || GuidHelper.IsEqual(groupeContenuListe.FamPdtId, contenuDuGroupe.FamPdtId)) ? contenuDuGroupe.FamPdtId : null;
            groupeContenuListe.CouleurId = (premierContenu || string.Equals(groupeContenuListe.CouleurId, contenuDuGroupe.CouleurId)) ? contenuDuGroupe.CouleurId : null;
            groupeContenuListe.ZoneLibre1Id = (premierContenu || GuidHelper.IsEqual(groupeContenuListe.ZoneLibre1Id, contenuDuGroupe.ZoneLibre1Id)) ? contenuDuGroupe.ZoneLibre1Id : null;
            groupeContenuListe.ZoneLibre2Id = (premierContenu || GuidHelper.IsEqual(groupeContenuListe.ZoneLibre2Id, contenuDuGroupe.ZoneLibre2Id)) ? contenuDuGroupe.ZoneLibre2Id : null;
            groupeContenuListe.ZoneLibre3Id = (premierContenu || GuidHelper.IsEqual(groupeContenuListe.ZoneLibre3Id, contenuDuGroupe.ZoneLibre3Id)) ? contenuDuGroupe.ZoneLibre3Id : null;
            groupeContenuListe.ZoneLibre4Id = (premierContenu || GuidHelper.IsEqual(groupeContenuListe.ZoneLibre4Id, contenuDuGroupe.ZoneLibre4Id)) ? contenuDuGroupe.ZoneLibre4Id : null;
            groupeContenuListe.ZoneLibre5Id = (premierContenu || GuidHelper.IsEqual(groupeContenuListe.ZoneLibre5Id, contenuDuGroupe.ZoneLibre5Id)) ? contenuDuGroupe.ZoneLibre5Id : null;
            groupeContenuListe.Prix = (premierContenu || groupeContenuListe.Prix == contenuDuGroupe.Prix) ? contenuDuGroupe.Prix : null;

            ContenantListeRules.ReprendreInfosContenantsSurUnGroupe(groupeContenuListe.ContenantListe, contenantDuGroupe, premierContenu);
            groupeContenuListe.ContenusDuGroupe.Add(contenuDuGroupe.Id);
        }

        /// <summary>
        /// Keeps the contents whose container passes the container filter, whose filling state (empty: nothing left; full: no
        /// room left; else being emptied) is one the filter shows, and, unless the filter shows them, that have no descendants.
        /// </summary>
        public static IEnumerable<ContenuListe> FiltrerListeContenus(IEnumerable<ContenuListe> listeContenus, ContenuListeLookupFilter filtre)
        {
            TypeRemplissageEnum typesRemplissages = ContenuListeLookupFilterRules.ExtraireTypeRemplissage(filtre);
            return listeContenus.Where(contenu =>
                (filtre.ContenantFiltre == null || (contenu.ContenantListe != null && ContenantListeRules.RespecteFiltreTypeContenant(contenu.ContenantListe, filtre.ContenantFiltre)
                    && ContenantListeRules.RespecteFiltreContenantListe(contenu.ContenantListe, filtre.ContenantFiltre))) &&
                (typesRemplissages & DonnerTypeRemplissage(contenu)) != 0 &&
                (filtre.ContenusAyantUneDescendance || !contenu.AUneDescendance) &&
                RespecteFiltreProduits(contenu, filtre));
        }

        /// <summary>
        /// True when the content's product family, vintage, product and product type are among those the filter lists (an
        /// empty or missing list restricts nothing).
        /// </summary>
        public static bool RespecteFiltreProduits(ContenuListe contenu, ContenuListeLookupFilter filtre)
        {
            return (filtre.FamPdts == null || filtre.FamPdts.Count == 0 || (contenu.FamPdtId.HasValue && filtre.FamPdts.Contains(contenu.FamPdtId.Value))) &&
                (filtre.Millesimes == null || filtre.Millesimes.Count == 0 || (contenu.MillesimeId.HasValue && filtre.Millesimes.Contains(contenu.MillesimeId.Value))) &&
                (filtre.Produits == null || filtre.Produits.Count == 0 || (contenu.ProduitId.HasValue && filtre.Produits.Contains(contenu.ProduitId.Value))) &&
                (filtre.TypesProduit == null || filtre.TypesProduit.Count == 0 || filtre.TypesProduit.Contains(contenu.TypeProduitId));
        }

        private static TypeRemplissageEnum DonnerTypeRemplissage(ContenuListe contenu)
        {
            if (contenu.CalculerQuantiteCourante() <= decimal.Zero)
            {
                return TypeRemplissageEnum.Vide;
            }

            return contenu.ContenantListe != null && contenu.CalculerCapaciteRestante() <= decimal.Zero ? TypeRemplissageEnum.Plein : TypeRemplissageEnum.EnVidange;
        }
    }
}
