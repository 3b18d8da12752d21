/*
 * Loads reference data and fills a movement data provider for the cellar module.
 * ChargerDonneesReference reads a list of entity type names. For each name it knows, it calls the
 * matching service, copies the result into a CuverieDonneesRef and removes the name. The names it
 * does not handle are then passed on to the Common and ComptaMat providers.
 * AlimenterFournisseurDonnees fills a caller-owned FournisseurCuverieMvtComptaMat from lot,
 * content and oenological product ids. Along the way it collects the storage place ids of the
 * contents, which CompleterInfosEntrFiscFournisseurDonnees turns into per-depot fiscal settings
 * and campaigns. Every step merges its BusinessResult into one accumulator, so the caller reads
 * the combined outcome.
 */
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Declarations.DAL;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Parametre.DAL;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.Cuverie.Analyses;
using Lanlavik.GC.Cuverie.FicheInfo;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie
{
    /// <summary>
    /// Holds no fields. Each method creates the services it needs for that call, so nothing is kept
    /// between calls. The only shared state is what the caller passes in: the name list and the
    /// provider object, both of which are modified in place.
    /// </summary>
    public class CuverieDataProviderService : ServiceBase, ICuverieDataProviderService
    {
        /// <summary>
        /// Méthode permettant de récupérer les données de référence de manière optimisée en session
        /// </summary>
        /// <param name="listeNomsTypesEntites">liste des types dont ont veut les datas</param>
        /// <returns>les datas de référence</returns>
        public CuverieDonneesRef ChargerDonneesReference(List<string> listeNomsTypesEntites, out BusinessResult br)
        {
            // Only the list itself is checked. The list is modified as it is processed: each name
            // handled below is removed, and whatever is left afterwards is forwarded to the Common
            // and ComptaMat providers.
            Requires.NotNull(listeNomsTypesEntites, "listeNomsTypesEntites");

            // Collects the outcome of every service call. When any of the local loads fails, the
            // method returns null, and br is the only place where the errors can be read.
            br = new BusinessResult();

            // Données de la session
            var donneesRef = new CuverieDonneesRef();
            // This one out variable is reused by every service that reports through an out
            // parameter. Each call overwrites it, so the br.Merge right after each call is what
            // keeps the earlier outcomes.
            BusinessResult resultat;

            // ModelesInterventions
            if (listeNomsTypesEntites.Contains(typeof(Interventions.ModeleIntervention).Name))
            {
                // Each block has the same shape. It tests for the simple type name, because
                // Type.Name has no namespace, so the caller must send names such as
                // "ModeleIntervention". It then loads the data, merges the result, stops on
                // failure, appends the data and removes the name. List.Contains compares strings
                // with ordinal, case-sensitive equality.
                var modeleInterventionService = new ModeleInterventionService();
                var listeModelesInterventions = modeleInterventionService.ChargerModelesInterventions(out resultat);
                br.Merge(resultat);
                // Checks the accumulated br, not just this call's result. Earlier failures have
                // already returned, so in practice this reflects the call just made.
                if (!br.IsSuccess)
                {
                    // Returning null throws away the lists already loaded in earlier blocks. The
                    // caller never receives partially filled reference data from this part of the
                    // method.
                    return null;
                }

                donneesRef.ModelesInterventions.AddRange(listeModelesInterventions);
                // List.Remove removes only the first match. If the caller sends the same name
                // twice, the block still runs once, and one copy of the name is left in the list.
                // For example, ["Batiment","Batiment"] loads buildings once and forwards one
                // "Batiment" to the providers at the end.
                listeNomsTypesEntites.Remove(typeof(Interventions.ModeleIntervention).Name);
            }

            // TypesMvts
            if (listeNomsTypesEntites.Contains(typeof(TypeMvt).Name))
            {
                // This service returns code and resource pairs through an out result, like
                // EtatOrigineService further down.
                var listeTypesMvts = new TypeMvtService().ChargerCodesResources(out resultat);
                br.Merge(resultat);
                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.TypesMvts.AddRange(listeTypesMvts);
                listeNomsTypesEntites.Remove(typeof(TypeMvt).Name);
            }

            // ListeContenants
            if (listeNomsTypesEntites.Contains(typeof(ContenantListe).Name))
            {
                var inventaireService = new InventaireService();
                // Asks the inventory service for container lists with every kind of attached
                // information, using the Tous option of ContenantListeInfosAChargerEnum.
                var listeContenants = inventaireService.ChargerContenantsListes(ContenantListeInfosAChargerEnum.Tous, out resultat);
                br.Merge(resultat);
                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.ListeContenants.AddRange(listeContenants);
                listeNomsTypesEntites.Remove(typeof(ContenantListe).Name);
            }

            // Batiments
            if (listeNomsTypesEntites.Contains(typeof(Batiment).Name))
            {
                var batimentService = new BatimentService();
                var listeBatiments = batimentService.ChargerBatiments(out resultat);
                br.Merge(resultat);
                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.Batiments.AddRange(listeBatiments);
                listeNomsTypesEntites.Remove(typeof(Batiment).Name);
            }

            // Cepages
            if (listeNomsTypesEntites.Contains(typeof(Parametres.Cepage).Name))
            {
                var cepageService = new CepageService();
                // This service has no out parameter. It returns a BusinessResult that wraps the
                // value, so the wrapper itself is merged, and Value is read only after the success
                // check.
                var listeOBCepages = cepageService.ChargerCepages();
                br.Merge(listeOBCepages);
                if (!br.IsSuccess)
                {
                    return null;
                }

                // Value is read only once br is known to be successful, so a failed load never
                // reaches AddRange.
                donneesRef.Cepages.AddRange(listeOBCepages.Value);
                listeNomsTypesEntites.Remove(typeof(Parametres.Cepage).Name);
            }

            // CahiersCharges
            if (listeNomsTypesEntites.Contains(typeof(CahierCharges).Name))
            {
                // Many blocks below use the same ChargerCodesLibelles call on a service specific
                // to the entity, and append the returned code and label items to the matching
                // list.
                var listeCahiersCharges = new CahierChargesService().ChargerCodesLibelles(out resultat);
                br.Merge(resultat);
                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.CahiersCharges.AddRange(listeCahiersCharges);
                listeNomsTypesEntites.Remove(typeof(CahierCharges).Name);
            }

            // CriteresMesures
            if (listeNomsTypesEntites.Contains(typeof(CritereMesure).Name))
            {
                var critereMesureService = new CritereMesureService();
                var listeCriteresMesures = critereMesureService.ChargerCriteresMesures(out resultat);
                br.Merge(resultat);
                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.CriteresMesures.AddRange(listeCriteresMesures);
                listeNomsTypesEntites.Remove(typeof(CritereMesure).Name);
            }

            // DestinationsSorties
            if (listeNomsTypesEntites.Contains(typeof(DestinationSortie).Name))
            {
                var listeDestinationsSorties = new DestinationSortieService().ChargerCodesLibelles(out resultat);
                br.Merge(resultat);
                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.DestinationsSorties.AddRange(listeDestinationsSorties);
                listeNomsTypesEntites.Remove(typeof(DestinationSortie).Name);
            }

            // Encepagements
            if (listeNomsTypesEntites.Contains(typeof(Encepagement).Name))
            {
                // Vine plantings come from ParcelleService. The Parcelles block further down
                // creates a separate ParcelleService instance for its own load.
                var listeEncepagements = new ParcelleService().ChargerEncepagements(out resultat);
                br.Merge(resultat);
                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.Encepagements.AddRange(listeEncepagements);
                listeNomsTypesEntites.Remove(typeof(Encepagement).Name);
            }

            // EtatsOrigines
            if (listeNomsTypesEntites.Contains(typeof(Common.Entities.EtatOrigine).Name))
            {
                var listeOrigines = new EtatOrigineService().ChargerCodesResources(out resultat);
                br.Merge(resultat);
                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.EtatsOrigines.AddRange(listeOrigines);
                listeNomsTypesEntites.Remove(typeof(Common.Entities.EtatOrigine).Name);
            }

            // JustificationsOperations
            if (listeNomsTypesEntites.Contains(typeof(JustificationOperation).Name))
            {
                var listeJustificationsOperations = new JustificationOperationService().ChargerCodesLibelles(out resultat);
                br.Merge(resultat);
                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.JustificationsOperations.AddRange(listeJustificationsOperations);
                listeNomsTypesEntites.Remove(typeof(JustificationOperation).Name);
            }

            // Materiels
            if (listeNomsTypesEntites.Contains(typeof(Materiel).Name))
            {
                var materielService = new MaterielService();
                var listeMateriels = materielService.ChargerMateriels(out resultat);
                br.Merge(resultat);
                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.Materiels.AddRange(listeMateriels);
                listeNomsTypesEntites.Remove(typeof(Materiel).Name);
            }

            // ModelesBarriques
            if (listeNomsTypesEntites.Contains(typeof(ModeleBarrique).Name))
            {
                var modeleBarriqueService = new ModeleBarriqueService();
                var listeModeleBarriques = modeleBarriqueService.ChargerModelesBarriques(out resultat);
                br.Merge(resultat);
                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.ModelesBarriques.AddRange(listeModeleBarriques);
                listeNomsTypesEntites.Remove(typeof(ModeleBarrique).Name);
            }

            // ModelesCuves
            if (listeNomsTypesEntites.Contains(typeof(ModeleCuve).Name))
            {
                var listeModelesCuves = new ModeleCuveService().ChargerCodesLibelles(out resultat);
                br.Merge(resultat);
                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.ModelesCuves.AddRange(listeModelesCuves);
                listeNomsTypesEntites.Remove(typeof(ModeleCuve).Name);
            }

            // OriginesBois
            if (listeNomsTypesEntites.Contains(typeof(OrigineBois).Name))
            {
                var listeOriginesBois = new OrigineBoisService().ChargerCodesLibelles(out resultat);
                br.Merge(resultat);
                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.OriginesBois.AddRange(listeOriginesBois);
                listeNomsTypesEntites.Remove(typeof(OrigineBois).Name);
            }

            // ParamCampagne
            if (listeNomsTypesEntites.Contains(typeof(ParamCampagne).Name))
            {
                var paramCampagneService = new ParamCampagneService();
                // The parameter blocks differ from the list blocks: they assign a single settings
                // object to a property of donneesRef instead of appending to a collection.
                var paramCampagne = paramCampagneService.ChargerParamCampagne(out resultat);
                br.Merge(resultat);

                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.ParamCampagne = paramCampagne;
                listeNomsTypesEntites.Remove(typeof(ParamCampagne).Name);
            }

            // ParamChaptalisation
            if (listeNomsTypesEntites.Contains(typeof(ParamChaptalisation).Name))
            {
                var paramChaptalisationService = new ParamChaptalisationService();
                // Like the grape variety load, the settings for sugar addition, disgorging and
                // sugar melt come wrapped in a BusinessResult. Their Value is assigned only after
                // the success check.
                var lbParamChaptalisation = paramChaptalisationService.ChargerParamChaptalisation();
                br.Merge(lbParamChaptalisation);
                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.ParamChaptalisation = lbParamChaptalisation.Value;
                listeNomsTypesEntites.Remove(typeof(ParamChaptalisation).Name);
            }

            // ParamDegorgement
            if (listeNomsTypesEntites.Contains(typeof(ParamDegorgement).Name))
            {
                var paramDegorgementService = new ParamDegorgementService();
                var lbParamDegorgement = paramDegorgementService.ChargerParamDegorgement();
                br.Merge(lbParamDegorgement);
                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.ParamDegorgement = lbParamDegorgement.Value;
                listeNomsTypesEntites.Remove(typeof(ParamDegorgement).Name);
            }

            // ParamFonteSucre
            if (listeNomsTypesEntites.Contains(typeof(ParamFonteSucre).Name))
            {
                var paramFonteSucreService = new ParamFonteSucreService();
                var lbParamFonteSucre = paramFonteSucreService.ChargerParamFonteSucre();
                br.Merge(lbParamFonteSucre);
                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.ParamFonteSucre = lbParamFonteSucre.Value;
                listeNomsTypesEntites.Remove(typeof(ParamFonteSucre).Name);
            }

            // ParamIntervention
            if (listeNomsTypesEntites.Contains(typeof(ParamIntervention).Name))
            {
                var paramInterventionService = new ParamInterventionService();
                var paramIntervention = paramInterventionService.ChargerParamIntervention(out resultat);
                br.Merge(resultat);

                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.ParamIntervention = paramIntervention;
                listeNomsTypesEntites.Remove(typeof(ParamIntervention).Name);
            }

            // ParamLegendes
            if (listeNomsTypesEntites.Contains(typeof(ParamLegendes).Name))
            {
                var paramLegendesService = new ParamLegendesService();
                var paramLegendes = paramLegendesService.ChargerParamLegendes(out resultat);
                br.Merge(resultat);

                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.ParamLegendes = paramLegendes;
                listeNomsTypesEntites.Remove(typeof(ParamLegendes).Name);
            }

            // ParamGeneral
            if (listeNomsTypesEntites.Contains(typeof(ParamGeneral).Name))
            {
                var paramGeneralService = new ParamGeneralService();
                var paramGeneral = paramGeneralService.ChargerParamGeneral(out resultat);
                br.Merge(resultat);

                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.ParamGeneral = paramGeneral;
                listeNomsTypesEntites.Remove(typeof(ParamGeneral).Name);
            }

            // ParamUniteContenu
            if (listeNomsTypesEntites.Contains(typeof(ParamUniteContenu).Name))
            {
                var paramUniteContenuService = new ParamUniteContenuService();
                var paramUniteContenu = paramUniteContenuService.ChargerParamUniteContenu(out resultat);
                br.Merge(resultat);

                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.ParamUniteContenu = paramUniteContenu;
                listeNomsTypesEntites.Remove(typeof(ParamUniteContenu).Name);
            }

            // ParamUniteRaisins
            if (listeNomsTypesEntites.Contains(typeof(ParamUniteRaisins).Name))
            {
                var paramUniteRaisinsService = new ParamUniteRaisinsService();
                var paramUniteRaisins = paramUniteRaisinsService.ChargerParamUniteRaisins(out resultat);
                br.Merge(resultat);

                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.ParamUniteRaisins = paramUniteRaisins;
                listeNomsTypesEntites.Remove(typeof(ParamUniteRaisins).Name);
            }

            // Parcelles
            if (listeNomsTypesEntites.Contains(typeof(Parcelle).Name))
            {
                var parcelleService = new ParcelleService();
                var listeParcelles = parcelleService.ChargerParcelles(out resultat);
                br.Merge(resultat);
                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.Parcelles.AddRange(listeParcelles);
                listeNomsTypesEntites.Remove(typeof(Parcelle).Name);
            }

            // Produits
            if (listeNomsTypesEntites.Contains(typeof(Produit).Name))
            {
                var produitService = new ProduitService();
                var listeProduits = produitService.ChargerProduits(out resultat);
                br.Merge(resultat);
                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.Produits.AddRange(listeProduits);
                listeNomsTypesEntites.Remove(typeof(Produit).Name);
            }

            // PdtAdditionnels
            if (listeNomsTypesEntites.Contains(typeof(PdtAdditionnel).Name))
            {
                var produitAdditionnelService = new ProduitAdditionnelService();
                // The filter argument is null here. Which additional products that selects is
                // decided by ProduitAdditionnelService.
                var listePdtAdditionnels = produitAdditionnelService.ChargerProduitsAdditionnelsListeSelonFiltre(null);
                br.Merge(listePdtAdditionnels);
                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.PdtAdditionnels.AddRange(listePdtAdditionnels.Value);
                listeNomsTypesEntites.Remove(typeof(PdtAdditionnel).Name);
            }

            // ProduitsEntretiens
            if (listeNomsTypesEntites.Contains(typeof(ProduitEntretien).Name))
            {
                var produitEntretienService = new ProduitEntretienService();
                var listeProduitsEntretiens = produitEntretienService.ChargerProduitsEntretiens();
                br.Merge(listeProduitsEntretiens);
                if (!br.IsSuccess)
                {
                    return null;
                }

                // This is the only block that guards its Value before AddRange. List.AddRange
                // throws ArgumentNullException on a null collection, so a null Value from this
                // service simply leaves ProduitsEntretiens empty.
                if (!listeProduitsEntretiens.Value.IsNullOrEmpty())
                {
                    donneesRef.ProduitsEntretiens.AddRange(listeProduitsEntretiens.Value);
                }
                listeNomsTypesEntites.Remove(typeof(ProduitEntretien).Name);
            }

            // PdtOenos
            if (listeNomsTypesEntites.Contains(typeof(PdtOeno).Name))
            {
                var produitOenologiqueService = new ProduitOenologiqueService();
                var listePdtOenos = produitOenologiqueService.ChargerProduitsOenologiques(out resultat);
                br.Merge(resultat);
                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.PdtOenos.AddRange(listePdtOenos);
                listeNomsTypesEntites.Remove(typeof(PdtOeno).Name);
            }

            // ProfilsCourbes
            if (listeNomsTypesEntites.Contains(typeof(ProfilCourbes).Name))
            {
                var profilsCourbesService = new ProfilCourbesService();
                var listeProfilsCourbres = profilsCourbesService.ChargerProfilsCourbes(out resultat);
                br.Merge(resultat);
                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.ProfilsCourbes.AddRange(listeProfilsCourbres);
                listeNomsTypesEntites.Remove(typeof(ProfilCourbes).Name);
            }

            // ProfilsMesures
            if (listeNomsTypesEntites.Contains(typeof(ProfilMesures).Name))
            {
                var profilsMesuresService = new ProfilMesuresService();
                var listeProfilsMesures = profilsMesuresService.ChargerProfilsMesures(out resultat);
                br.Merge(resultat);
                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.ProfilsMesures.AddRange(listeProfilsMesures);
                listeNomsTypesEntites.Remove(typeof(ProfilMesures).Name);
            }

            // Stades
            if (listeNomsTypesEntites.Contains(typeof(Stade).Name))
            {
                var listeStades = new StadeService().ChargerCodesLibelles(out resultat);
                br.Merge(resultat);
                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.Stades.AddRange(listeStades);
                listeNomsTypesEntites.Remove(typeof(Stade).Name);
            }

            // TypesBois
            if (listeNomsTypesEntites.Contains(typeof(TypeBois).Name))
            {
                var listeTypesBois = new TypeBoisService().ChargerCodesLibelles(out resultat);
                br.Merge(resultat);
                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.TypesBois.AddRange(listeTypesBois);
                listeNomsTypesEntites.Remove(typeof(TypeBois).Name);
            }

            // TypesChauffes
            if (listeNomsTypesEntites.Contains(typeof(TypeChauffe).Name))
            {
                var listeTypesChauffes = new TypeChauffeService().ChargerCodesLibelles(out resultat);
                br.Merge(resultat);
                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.TypesChauffes.AddRange(listeTypesChauffes);
                listeNomsTypesEntites.Remove(typeof(TypeChauffe).Name);
            }

            // TypesCuves
            if (listeNomsTypesEntites.Contains(typeof(TypeCuve).Name))
            {
                var listeTypesCuves = new TypeCuveService().ChargerCodesLibelles(out resultat);
                br.Merge(resultat);
                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.TypesCuves.AddRange(listeTypesCuves);
                listeNomsTypesEntites.Remove(typeof(TypeCuve).Name);
            }

            // ListeQualiteVendange
            if (listeNomsTypesEntites.Contains(typeof(QualiteVendange).Name))
            {
                var listeQualiteVendange = new QualiteVendangeService().ChargerCodesLibelles(out resultat);
                br.Merge(resultat);
                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.ListeQualiteVendange.AddRange(listeQualiteVendange);
                listeNomsTypesEntites.Remove(typeof(QualiteVendange).Name);
            }

            // TypesVendanges
            if (listeNomsTypesEntites.Contains(typeof(TypeVendange).Name))
            {
                var listeTypesVendanges = new TypeVendangeService().ChargerCodesLibelles(out resultat);
                br.Merge(resultat);
                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.TypesVendanges.AddRange(listeTypesVendanges);
                listeNomsTypesEntites.Remove(typeof(TypeVendange).Name);
            }

            // ListeEtatVigne
            if (listeNomsTypesEntites.Contains(typeof(EtatVigne).Name))
            {
                var listeEtatVigne = new EtatVigneService().ChargerCodesLibelles(out resultat);
                br.Merge(resultat);
                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.ListeEtatVigne.AddRange(listeEtatVigne);
                listeNomsTypesEntites.Remove(typeof(EtatVigne).Name);
            }

            // TypesRemplissage
            if (listeNomsTypesEntites.Contains(typeof(TypeRemplissage).Name))
            {
                var listeTypesRemplissage = new TypeRemplissageService().ChargerCodesLibelles(out resultat);
                br.Merge(resultat);
                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.TypesRemplissage.AddRange(listeTypesRemplissage);
                listeNomsTypesEntites.Remove(typeof(TypeRemplissage).Name);
            }

            // TypesJus
            if (listeNomsTypesEntites.Contains(typeof(TypeJus).Name))
            {
                var listeTypesJus = new TypeJusService().ChargerCodesLibelles(out resultat);
                br.Merge(resultat);
                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.TypesJus.AddRange(listeTypesJus);
                listeNomsTypesEntites.Remove(typeof(TypeJus).Name);
            }

            // TypesEcarts
            if (listeNomsTypesEntites.Contains(typeof(TypeEcart).Name))
            {
                var listeTypesEcarts = new TypeEcartService().ChargerCodesLibelles(out resultat);
                br.Merge(resultat);
                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.TypesEcarts.AddRange(listeTypesEcarts);
                listeNomsTypesEntites.Remove(typeof(TypeEcart).Name);
            }

            // TypesEntretiens
            if (listeNomsTypesEntites.Contains(typeof(TypeEntretien).Name))
            {
                var listeTypesEntretien = new TypeEntretienService().ChargerCodesLibelles(out resultat);
                br.Merge(resultat);
                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.TypesEntretiens.AddRange(listeTypesEntretien);
                listeNomsTypesEntites.Remove(typeof(TypeEntretien).Name);
            }

            // TypesFroids
            if (listeNomsTypesEntites.Contains(typeof(TypeFroid).Name))
            {
                var listeTypesFroids = new TypeFroidService().ChargerCodesLibelles(out resultat);
                br.Merge(resultat);
                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.TypesFroids.AddRange(listeTypesFroids);
                listeNomsTypesEntites.Remove(typeof(TypeFroid).Name);
            }

            // TypesGrains
            if (listeNomsTypesEntites.Contains(typeof(TypeGrain).Name))
            {
                var listeTypesGrains = new TypeGrainService().ChargerCodesLibelles(out resultat);
                br.Merge(resultat);
                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.TypesGrains.AddRange(listeTypesGrains);
                listeNomsTypesEntites.Remove(typeof(TypeGrain).Name);
            }

            // TypesOperations
            if (listeNomsTypesEntites.Contains(typeof(TypeOperation).Name))
            {
                var listeTypesOperations = new TypeOperationService().ChargerCodesLibelles(out resultat);
                br.Merge(resultat);
                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.TypesOperations.AddRange(listeTypesOperations);
                listeNomsTypesEntites.Remove(typeof(TypeOperation).Name);
            }

            // TypesZonesLibres
            if (listeNomsTypesEntites.Contains(typeof(TypeZoneLibre).Name))
            {
                var zoneLibreService = new ZoneLibreService();
                // ZoneLibreService serves both the free zone types here and the free zone values
                // further down. Each block creates its own instance.
                var listeTypesZonesLibres = zoneLibreService.ChargerTypesZonesLibres(out resultat);
                br.Merge(resultat);
                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.TypesZonesLibres.AddRange(listeTypesZonesLibres);
                listeNomsTypesEntites.Remove(typeof(TypeZoneLibre).Name);
            }

            // Unites
            if (listeNomsTypesEntites.Contains(typeof(Unite).Name))
            {
                var uniteService = new UniteService();
                var listeUnites = uniteService.ChargerUnites(out resultat);
                br.Merge(resultat);

                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.Unites.AddRange(listeUnites);
                listeNomsTypesEntites.Remove(typeof(Unite).Name);
            }

            // UnitesMesure
            if (listeNomsTypesEntites.Contains(typeof(UniteMesure).Name))
            {
                var listeUnitesMesure = new UniteMesureService().ChargerCodesLibelles(out resultat);
                br.Merge(resultat);
                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.UnitesMesure.AddRange(listeUnitesMesure);
                listeNomsTypesEntites.Remove(typeof(UniteMesure).Name);
            }

            // UnitesUtilPdtOeno
            if (listeNomsTypesEntites.Contains(typeof(UniteUtilPdtOeno).Name))
            {
                var listeUnitesUtilPdtOeno = new UniteUtilPdtOenoService().ChargerCodesLibelles(out resultat);
                br.Merge(resultat);
                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.UnitesUtilPdtOeno.AddRange(listeUnitesUtilPdtOeno);
                listeNomsTypesEntites.Remove(typeof(UniteUtilPdtOeno).Name);
            }

            // ValeursZonesLibres
            if (listeNomsTypesEntites.Contains(typeof(ValeurZoneLibre).Name))
            {
                var zoneLibreService = new ZoneLibreService();
                var listeValeursZonesLibres = zoneLibreService.ChargerValeursZonesLibres(out resultat);
                br.Merge(resultat);
                if (!br.IsSuccess)
                {
                    return null;
                }

                donneesRef.ValeursZonesLibres.AddRange(listeValeursZonesLibres);
                listeNomsTypesEntites.Remove(typeof(ValeurZoneLibre).Name);
            }

            if (donneesRef != null)
            {
                // GC.Common.Entities
                BusinessResult resCommonDataProvider;
                // At this point the list holds only the names not consumed above, plus any extra
                // duplicate copies. Errors from the two forwarded providers are merged into br,
                // but they do not turn the return value into null: donneesRef is returned with
                // whatever those providers produced.
                donneesRef.CommonDonneesRef = CommonDataProviderService.TryChargerDonneesReference(listeNomsTypesEntites, out resCommonDataProvider);
                br.Merge(resCommonDataProvider);

                // GC.ComptaMat.Entities
                BusinessResult resComptaMatDataProvider;
                // Receives the same list object after the Common provider has run. Whether that
                // call changed the list is up to that provider.
                donneesRef.ComptaMatDonneesRef = ComptaMatDataProviderService.TryChargerDonneesReference(listeNomsTypesEntites, out resComptaMatDataProvider);
                br.Merge(resComptaMatDataProvider);
            }

            // Reaching this line means every local load succeeded. br may still carry errors from
            // the two forwarded providers, so the caller should check br and not only test for a
            // non-null result.
            return donneesRef;
        }

        /// <summary>
        /// Méthode permettant d'alimenter le fournisseur de données à partir des listes d'ID fournies
        /// </summary>
        public static BusinessResult AlimenterFournisseurDonnees(FournisseurCuverieMvtComptaMat fournisseurDonnees, List<System.Guid> listeContenuId, List<System.Guid> listeLotId, System.Guid societeId, System.DateTime interventionDt, List<System.Guid> listepdtOenoId, bool enConversion)
        {
            // Only the provider is checked. The lot and oenological product id lists may be null
            // or empty, because both are tested with IsNullOrEmpty. The content id list is passed
            // straight to the inventory service. The provider is filled in place: lists are
            // appended to, not replaced, except for the oenological products, fiscal labels and
            // DRM close dates.
            Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");

            // Unlike ChargerDonneesReference, many failures inside the loop are merged without
            // stopping it right away. The caller gets back the combined result and must check
            // IsSuccess.
            BusinessResult br = new BusinessResult();
            // Reused as the out parameter of every VinAlc load in the loop. Each call overwrites
            // it after the previous value has been merged.
            BusinessResult vser = null;

            ProduitService ps = new ProduitService();
            InventaireService iServ = new InventaireService();
            VinAlcService vServ = new VinAlcService();

            // Distinct storage place ids taken from the contents. The fiscal lookup later uses
            // them as depot ids.
            System.Collections.Generic.List<System.Guid> listeLieuId = new List<System.Guid>();
            // Distinct packaging ids taken from the containers of the contents.
            System.Collections.Generic.List<System.Guid> listeCondiBtId = new List<System.Guid>();

            FicheInfoService fiServ = new FicheInfoService();
            CritereMesureService crmServ = new CritereMesureService();

            if (!listeLotId.IsNullOrEmpty())
            {
                // Lots are loaded through the shared ILotService instance, not through a locally
                // created service.
                BusinessResult<List<Lot>> listeOBLot = SharedServiceProviderHelper<ILotService>.Instance.ChargerListeLotsParLotId(listeLotId);
                br.Merge(listeOBLot);
                // Lots are appended only when the accumulated result is still successful and the
                // service returned at least one lot.
                if (br.IsSuccess && !listeOBLot.Value.IsNullOrEmpty())
                {
                    fournisseurDonnees.ListeLot.AddRange(listeOBLot.Value);
                }
            }

            // A failed lot load skips everything else, including the module checks, and the method
            // returns the lot error.
            if (br.IsSuccess)
            {
                // The contents are loaded as of interventionDt, so the state returned is the one
                // at the intervention date.
                BusinessResult<List<ContenuListe>> resContenus = iServ.ChargerListeContenuListeParContenuIds(listeContenuId, interventionDt);
                br.Merge(resContenus);
                // Both flags are declared here but only used by the module checks after the
                // content block. They receive the Cuverie and General module flags.
                bool isUtilise;
                bool isUtilise2;
                // When there are no contents, the whole content block is skipped and the method
                // goes straight to the module checks.
                if (br.IsSuccess && !resContenus.Value.IsNullOrEmpty())
                {
                    fournisseurDonnees.ListeContenu.AddRange(resContenus.Value);

                    BusinessResult critereMesureBR;
                    // All measure criteria are loaded once so that the degree criterion can be
                    // picked out of them. Any failure here ends the method at once.
                    List<CritereMesure> lsCritereMesure = crmServ.ChargerCriteresMesures(out critereMesureBR);
                    br.Merge(critereMesureBR);
                    if (!br.IsSuccess)
                    {
                        return br;
                    }

                    // Looks for the criterion whose code is "DEGRE", ignoring case. List.Find
                    // returns null when there is none, which turns off the analysis loading
                    // further down.
                    CritereMesure critereMesure = lsCritereMesure.Find(x => string.Equals(x.Code, "DEGRE", System.StringComparison.OrdinalIgnoreCase));
                    fournisseurDonnees.CritereMesureDegre = critereMesure;
                    // Defaults to true. It changes only when a DEGRE criterion exists and
                    // intervention settings were loaded, and then it takes their
                    // AlimenterDegreRegistresComptaMat value.
                    bool alimenterDegreRegistresComptable = true;

                    if (critereMesure != null)
                    {
                        ParamInterventionService pis = new ParamInterventionService();
                        BusinessResult brParamInterv;
                        ParamIntervention paramIntervention = pis.ChargerParamIntervention(out brParamInterv);
                        br.Merge(brParamInterv);
                        if (!br.IsSuccess)
                        {
                            return br;
                        }
                        if (paramIntervention != null)
                        {
                            alimenterDegreRegistresComptable = paramIntervention.AlimenterDegreRegistresComptaMat;
                        }
                    }

                    // Iterates the provider's whole ListeContenu. Contents already in the provider
                    // before this call are processed again along with the new ones.
                    foreach (ContenuListe contenuListe in fournisseurDonnees.ListeContenu)
                    {
                        // Adds each storage place id once. The Exists check uses
                        // GuidHelper.IsEqual, so two contents in the same place add only one id.
                        if (contenuListe.ContenantListe.LieuId.HasValue && !listeLieuId.Exists(id => Lanlavik.GuidHelper.IsEqual(id, contenuListe.ContenantListe.LieuId.Value)))
                        {
                            listeLieuId.Add(contenuListe.ContenantListe.LieuId.Value);
                        }

                        if (!Lanlavik.GuidHelper.IsNullOrEmpty(contenuListe.ContenantListe.CondiBtId)
                            && !listeCondiBtId.Exists(condi => Lanlavik.GuidHelper.IsEqual(condi, contenuListe.ContenantListe.CondiBtId)))
                        {
                            listeCondiBtId.Add(contenuListe.ContenantListe.CondiBtId.Value);
                        }

                        // Each product is fetched at most once. A product already in ListeProduit,
                        // whether from this loop, an earlier call or
                        // CompleterProduitFournisseurDonnees, is not loaded again.
                        if (contenuListe.ProduitId.HasValue
                            && !fournisseurDonnees.ListeProduit.Exists(produit => Lanlavik.GuidHelper.IsEqual(produit.Id, contenuListe.ProduitId.Value)))
                        {
                            // A failed product load is merged into br but does not stop the loop.
                            // The product is then just missing from ListeProduit.
                            var brProduit = ps.ChargerProduitParProduitId(contenuListe.ProduitId.Value);
                            br.Merge(brProduit);
                            if (brProduit.IsSuccess
                                && brProduit.Value != null)
                            {
                                fournisseurDonnees.ListeProduit.Add(brProduit.Value);
                                if (brProduit.Value.FamPdtId.HasValue)
                                {
                                    // The VinAlc record is loaded through the product's family id,
                                    // and only when DicoVinAlc has no entry for that id yet. This
                                    // avoids one load per product of the same family.
                                    if (!fournisseurDonnees.DicoVinAlc.ContainsKey(brProduit.Value.FamPdtId.Value))
                                    {
                                        VinAlc vinAlc = vServ.ChargerParId(brProduit.Value.FamPdtId.Value, out vser);
                                        br.Merge(vser);
                                        if (vser.IsSuccess && vinAlc != null)
                                        {
                                            fournisseurDonnees.DicoVinAlc.Add(vinAlc.Id, vinAlc);
                                        }
                                    }
                                }
                            }
                        }

                        if (!Lanlavik.GuidHelper.IsNullOrEmpty(contenuListe.ContenantListe.CondiBtId))
                        {
                            BusinessResult residuelResult;
                            // Loads this content's packaging through the shared IProduitService.
                            // It is added to ListeConditionnement only when it is not already
                            // there by id.
                            Lanlavik.GC.GestionCom.Produits.Conditionnement condi = SharedServiceProviderHelper<GestionCom.Produits.IProduitService>.Instance.ChargerConditionnementParId(contenuListe.ContenantListe.CondiBtId.Value, out residuelResult);
                            br.Merge(residuelResult);

                            if (condi != null
                                && !fournisseurDonnees.ListeConditionnement.Exists(x => Lanlavik.GuidHelper.IsEqual(x.Id, condi.Id)))
                            {
                                fournisseurDonnees.ListeConditionnement.Add(condi);
                            }
                        }

                        if (!listeCondiBtId.IsNullOrEmpty())
                        {
                            BusinessResult residuelResult;
                            fournisseurDonnees.ListeConditionnement.AddRange(SharedServiceProviderHelper<GestionCom.Produits.IProduitService>.Instance.ChargerListeConditionnementParId(listeCondiBtId, out residuelResult));
                            br.Merge(residuelResult);
                        }

                        // Analysis history is loaded only when the degree criterion exists and the
                        // setting allows it. The history is taken as of DateTime.Now, not as of
                        // interventionDt.
                        if (alimenterDegreRegistresComptable && critereMesure != null)
                        {
                            BusinessResult hbr;
                            RegroupementMesureHistoriques hs = fiServ.ChargerDonneesListeAnalyses(contenuListe.Id, System.DateTime.Now, out hbr);
                            br.Merge(hbr);
                            if (hbr.IsSuccess && hs != null)
                            {
                                // A history group is kept only if at least one of its measures
                                // belongs to the DEGRE criterion. Groups without a degree measure
                                // are dropped.
                                if (hs.MesureHistoriques.Exists(x => Lanlavik.GuidHelper.IsEqual(x.CritereMesureId, critereMesure.Id)))
                                {
                                    fournisseurDonnees.ListeRegroupementMesureHistoriques.Add(hs);
                                }
                            }

                            // Ends the loop on the first failure of any kind accumulated so far.
                            // This check runs only inside the degree branch, so when that branch
                            // is off the loop goes on despite errors.
                            if (!br.IsSuccess)
                            {
                                break;
                            }
                        }
                    }

                    // Oenological products are loaded in one filtered call using every id given.
                    // The result replaces the provider's list instead of being appended to it.
                    if (!listepdtOenoId.IsNullOrEmpty())
                    {
                        BusinessResult dbr;
                        var ptoLookupFilter = new PdtOenoLookupFilter();
                        ptoLookupFilter.ListePdtOenoId.AddRange(listepdtOenoId);
                        fournisseurDonnees.ListProduitOenologique = new ProduitOenologiqueService().ChargerProduitsOenologiquesAvecFiltre(ptoLookupFilter, out dbr);
                        br.Merge(dbr);
                    }

                    // Fiscal information is needed only when at least one content gave a storage
                    // place. Its errors are merged, and they also block the two loads that follow.
                    if (br.IsSuccess
                        && !listeLieuId.IsNullOrEmpty())
                    {
                        br.Merge(CompleterInfosEntrFiscFournisseurDonnees(fournisseurDonnees, listeLieuId, societeId, interventionDt, enConversion));
                    }

                    if (br.IsSuccess)
                    {
                        // Loads the fiscal labels for DRM dematerialisation and assigns them to
                        // the provider only when the load succeeded.
                        var libFISCBR = DRMDematLibelleFiscalDAL.ChargerListeDRMDematLibelleFiscal();
                        br.Merge(libFISCBR);
                        if (br.IsSuccess)
                        {
                            fournisseurDonnees.ListeLibelleFiscal = libFISCBR.Value;
                        }
                    }

                    if (br.IsSuccess)
                    {
                        // Loads the DRM close dates from the movement DAL. They are stored as the
                        // provider's month-to-close dictionary only on success.
                        var resMvtComptaMatDAL = MvtComptaMatDAL.ChargerDicoDateClotureDrm();
                        br.Merge(resMvtComptaMatDAL);
                        if (br.IsSuccess)
                        {
                            fournisseurDonnees.DictionnaireMoisClotureDematDRM = resMvtComptaMatDAL.Value;
                        }
                    }
                }

                // Reset to false on every call before the module checks. Any early return below
                // leaves it false.
                fournisseurDonnees.EstConcerneRegistreDeCave = false;

                // Reads the licensed modules. A failure, or an empty module dictionary, returns at
                // once and leaves the register flag false.
                BusinessResult<Dictionary<string, bool>> lbModules = new ProtectionService().ObtenirModules();
                br.Merge(lbModules);
                if (!br.IsSuccess || lbModules.Value.IsNullOrEmpty())
                {
                    return br;
                }

                // Both the Cuverie and the General module must be present and true. A missing key
                // counts as false, because TryGetValue fails.
                if ((lbModules.Value.TryGetValue(CommonCst.Protection2013.ModulesNonLibres.Cuverie, out isUtilise)
                    && isUtilise) && (
                    lbModules.Value.TryGetValue(CommonCst.Protection2013.ModulesNonLibres.General, out isUtilise2)
                    && isUtilise2))
                {
                    bool isRegistreDeCave;
                    bool isRegistreDeCaveAutonome;
                    // Either form of the cellar register module is enough. For example, {Cuverie:
                    // true, General: true, RegistreDeCaveAutonome: true} sets the flag, but
                    // dropping General leaves it false.
                    if ((lbModules.Value.TryGetValue(CommonCst.Protection2013.ModulesNonLibres.RegistreDeCave, out isRegistreDeCave)
                        && isRegistreDeCave) || (lbModules.Value.TryGetValue(CommonCst.Protection2013.ModulesNonLibres.RegistreDeCaveAutonome, out isRegistreDeCaveAutonome)
                        && isRegistreDeCaveAutonome))
                    {
                        fournisseurDonnees.EstConcerneRegistreDeCave = true;
                    }
                }
            }

            // Holds every merged error and warning. The provider may be partly filled even when
            // this result is not successful.
            return br;
        }

        /// <summary>
        /// For each depot id, it resolves the fiscal entity, its regional and fiscal settings and
        /// the current campaign for the date. The result is added to ListeInfosLieesEntrFisc only
        /// when all of these are in place. Depots without a fiscal entity are skipped silently.
        /// Once any error is recorded, later depots are skipped as well, because every step checks
        /// the accumulated result first.
        /// </summary>
        private static BusinessResult CompleterInfosEntrFiscFournisseurDonnees(FournisseurCuverieMvtComptaMat fournisseurDonnees, List<System.Guid> listeDepotId, System.Guid societeId, System.DateTime mvtComptaMatDt, bool enConversion)
        {
            var resultatRetour = new BusinessResult();
            // A new object is created for each depot, so depots never share fiscal information.
            InfosLieesEntrFiscInterv infosCourantes = null;

            var entrFiscservice = new EntrFiscService();
            var paramRegionService = new ParamRegionService();
            var campagneService = new CampagneService();

            // On récupère les paramètres du jour de l'ExoCompta conceranant la société
            BusinessResult dbrEChch;
            // Loads the society's accounting period for the movement date. The result may be null,
            // and that is only an error later, for civil-year fiscal entities.
            ExoComptaSocie exoSoci = EntrepriseFacturanteService.ChargerExoComptaMat(societeId, mvtComptaMatDt, out dbrEChch);
            resultatRetour.Merge(dbrEChch);

            // If the accounting period load fails, no depot is processed and the method returns
            // that failure.
            if (resultatRetour.IsSuccess)
            {
                // Pour chaque dépot, on veut récupèrer le paramètrage fiscale qui lui est associé
                foreach (System.Guid depotId in listeDepotId)
                {
                    infosCourantes = new InfosLieesEntrFiscInterv();
                    infosCourantes.SocieteId = societeId;
                    infosCourantes.DepotId = depotId;

                    BusinessResult res2;
                    // On récupère dans entrFiscCourante, l'identifiant du paramètrage fiscal lié au dépôt
                    System.Guid? entrFiscCourante = SharedServiceProviderHelper<IDepotService>.Instance.RenvoyerEntrFiscId(societeId, depotId, out res2);
                    resultatRetour.Merge(res2);

                    if (resultatRetour.IsSuccess && !entrFiscCourante.IsNullOrEmpty())
                    {
                        // On récupère l'objet métier entrFisc ainsi que l'objet liés à ce paramètrage fiscal (paramRegion et paramEntrFisc)
                        BusinessResult ebr = null;
                        infosCourantes.EntrFisc = entrFiscservice.ChargerEntrFiscParId(entrFiscCourante.Value, out ebr);
                        resultatRetour.Merge(ebr);
                        // Unlike the outer loop, a failure while loading the fiscal entity or its
                        // settings returns at once, and the remaining depots are not processed.
                        if (!resultatRetour.IsSuccess)
                        {
                            return resultatRetour;
                        }

                        if (infosCourantes.EntrFisc != null)
                        {
                            BusinessResult preg = null;
                            // The regional settings are looked up through the id of the loaded
                            // fiscal entity, not through the depot.
                            infosCourantes.ParamRegion = paramRegionService.ChargerParamRegionParEntrFisc(infosCourantes.EntrFisc.Id, out preg);
                            resultatRetour.Merge(preg);
                            if (!resultatRetour.IsSuccess)
                            {
                                return resultatRetour;
                            }

                            // The fiscal settings are loaded only when the fiscal entity refers to
                            // some. Otherwise ParamEntrFic stays unset.
                            if (!infosCourantes.EntrFisc.ParamEntrFiscId.IsNullOrEmpty())
                            {
                                BusinessResult pba = null;
                                infosCourantes.ParamEntrFic = new ParamEntrFiscService().ChargerParamEntrFiscParId(infosCourantes.EntrFisc.ParamEntrFiscId.Value, out pba);
                                resultatRetour.Merge(pba);
                                if (!resultatRetour.IsSuccess)
                                {
                                    return resultatRetour;
                                }
                            }
                        }

                    }

                    if (resultatRetour.IsSuccess)
                    {
                        // A depot whose fiscal entity could not be found reaches this point with
                        // EntrFisc still null, and it is left out without any error.
                        if (infosCourantes.EntrFisc != null)
                        {
                            // A missing accounting period is an error only for civil-year
                            // periodicity. For any other periodicity, the campaign lookup goes
                            // ahead with the null period.
                            if (exoSoci == null
                                && infosCourantes.EntrFisc.PeriodiciteCampagne == ParametreCst.PeriodiciteCampagneEnum.AnneeCivile)
                            {
                                resultatRetour.AddError(BusinessErrorKindsCommon.Societe.ExoComptaInexistant, BusinessErrorResCommon.Societe.ExoComptaInexistant);
                            }
                            else
                            {
                                BusinessResult csr = null;
                                // Finds the campaign of this fiscal entity that covers the
                                // movement date, or creates it. The accounting period is first
                                // converted by ExoComptaMatRules.
                                infosCourantes.CampagneCourante = campagneService.TrouverOuCreerCampagne(infosCourantes.EntrFisc.Id, mvtComptaMatDt, ExoComptaMatRules.TransformerExoComptaSocie(exoSoci), out csr);
                                resultatRetour.Merge(csr);

                                if (resultatRetour.IsSuccess)
                                {
                                    if (infosCourantes.CampagneCourante == null)
                                    {
                                        // A missing campaign is reported with the movement date
                                        // formatted by ToShortDateString, which follows the
                                        // current culture.
                                        resultatRetour.AddError(BusinessErrorKindsComptaMat.Campagne.CampagneNonOuverte, BusinessErrorResComptaMat.Campagne.CampagneNonOuverte, mvtComptaMatDt.ToShortDateString());
                                    }
                                    else if (!enConversion && infosCourantes.CampagneCourante.Cloture)
                                    {
                                        resultatRetour.AddError(BusinessErrorKindsComptaMat.Campagne.CampagneCloturee, BusinessErrorResComptaMat.Campagne.CampagneCloturee, mvtComptaMatDt.ToShortDateString());
                                    }
                                    else
                                    {
                                        // Reached only when the campaign exists and is open, or
                                        // when conversion mode accepts a closed one.
                                        fournisseurDonnees.ListeInfosLieesEntrFisc.Add(infosCourantes);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return resultatRetour;
        }

        /// <summary>
        /// Méthode permettant de completer le dictionnaire produit du fournisseur de données
        /// </summary>
        public static BusinessResult CompleterProduitFournisseurDonnees(FournisseurCuverieMvtComptaMat fournisseurDonnees, List<System.Guid> listeProduitId)
        {
            // Adds the products for the given ids and their VinAlc records to the provider,
            // skipping products it already holds. Load failures are merged and the loop continues,
            // so the result can list several errors while the products that did load are kept.
            BusinessResult resultatRetour = new BusinessResult();

            ProduitService ps = new ProduitService();
            VinAlcService vServ = new VinAlcService();

            // The id list must not be null. The provider check sits inside the loop, so it runs
            // only when at least one id is given.
            Requires.NotNull(listeProduitId, "listeProduitId");

            BusinessResult vser = null;

            foreach (var produitId in listeProduitId)
            {
                Requires.NotNull(fournisseurDonnees, "fournisseurDonnees");
                // Products are matched with GuidHelper.IsEqual, so an id appearing twice in the
                // list, or already loaded by AlimenterFournisseurDonnees, triggers no second load.
                if (!fournisseurDonnees.ListeProduit.Exists(produit => Lanlavik.GuidHelper.IsEqual(produit.Id, produitId)))
                {
                    var brProduit = ps.ChargerProduitParProduitId(produitId);
                    resultatRetour.Merge(brProduit);
                    if (brProduit.IsSuccess
                        && brProduit.Value != null)
                    {
                        fournisseurDonnees.ListeProduit.Add(brProduit.Value);
                        if (brProduit.Value.FamPdtId.HasValue)
                        {
                            // Each product family's VinAlc is loaded once. Later products of a
                            // family already in DicoVinAlc reuse that entry.
                            if (!fournisseurDonnees.DicoVinAlc.ContainsKey(brProduit.Value.FamPdtId.Value))
                            {
                                VinAlc vinAlc = vServ.ChargerParId(brProduit.Value.FamPdtId.Value, out vser);
                                resultatRetour.Merge(vser);
                                if (vser.IsSuccess && vinAlc != null)
                                {
                                    fournisseurDonnees.DicoVinAlc.Add(vinAlc.Id, vinAlc);
                                }
                            }
                        }
                    }
                }
            }

            // May be unsuccessful while the provider still holds every product and VinAlc record
            // that loaded.
            return resultatRetour;

        }
    }
}
