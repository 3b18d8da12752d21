using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Actualys;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.RhoneProvence;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Manager de dématérialisation de la DRM auprès des Comptas Matière - IDDGP - Rhone Provence
    /// </summary>
    public class DematerialisationRhoneProvenceManager : DematerialisationActualysManager
    {
        /// <summary>
        /// Méthode renvoyant la liste des balises utilisées pour les acquittés et suspendus demandés
        /// </summary>
        /// <param name="acquittes"></param>
        /// <param name="suspendus"></param>
        /// <param name="entree"></param>
        /// <param name="sortie"></param>
        /// <returns></returns>
        public override List<CodeBaliseEnum> DonnerListeCodeBalise(bool acquittes, bool suspendus, bool entree, bool sortie)
        {
            // Tags are added in a fixed order, and that order is the order of the returned list.
            // No stock tag is ever added here. If both entree and sortie are false, the list comes
            // back empty whatever the duty flags are.
            var listeCodeBalise = new List<CodeBaliseEnum>();

            if (entree)
            {
                // Each tag added in this block must also be accepted by VerifierSuspendusEntrees,
                // and the reverse. Otherwise a tag can be selected for filing but not be
                // classified, or be classified but never selected.
                if (suspendus)
                {
                    // Capsule purchases are also filed under Entree_PropreCru (see
                    // DonnerBaliseAchatCapsule), so removing it here drops capsule purchases too.
                    listeCodeBalise.Add(CodeBaliseEnum.RhoneProvence_Achats);
                    listeCodeBalise.Add(CodeBaliseEnum.RhoneProvence_Recolte);
                    listeCodeBalise.Add(CodeBaliseEnum.RhoneProvence_EntreeRepli);
                    listeCodeBalise.Add(CodeBaliseEnum.RhoneProvence_EntreeDeclassement);
                    listeCodeBalise.Add(CodeBaliseEnum.RhoneProvence_Manipulation);
                    listeCodeBalise.Add(CodeBaliseEnum.RhoneProvence_EntreeVCI);
                    listeCodeBalise.Add(CodeBaliseEnum.RhoneProvence_EntreeRelogement);
                    listeCodeBalise.Add(CodeBaliseEnum.RhoneProvence_EntreeEmbouteillage);
                    // Entree_Autre below is also where capsule surpluses and suspended
                    // rounding-gap entries go, so removing it drops those movements as well.
                    listeCodeBalise.Add(CodeBaliseEnum.RhoneProvence_EntreeDistillation);
                    listeCodeBalise.Add(CodeBaliseEnum.RhoneProvence_EntreeTravailAFacon);
                    listeCodeBalise.Add(CodeBaliseEnum.RhoneProvence_Replacement);
                    listeCodeBalise.Add(CodeBaliseEnum.RhoneProvence_Excedents);
                    listeCodeBalise.Add(CodeBaliseEnum.RhoneProvence_RetoursCapsules);
                }

                // Only two tags cover duty-paid entries. They must match VerifierAcquittesEntrees
                // and the tag returned by DonnerBaliseEntreeEcartArrondi for non-suspended stock.
                if (acquittes)
                {
                    listeCodeBalise.Add(CodeBaliseEnum.RhoneProvence_AchatsDroitsAcquittes);
                    listeCodeBalise.Add(CodeBaliseEnum.RhoneProvence_EntreeAutresDroitsAcquittes);
                }
            }

            if (sortie)
            {
                // Must stay in step with VerifierSuspendusSorties. Sortie_PrestationViennoiserie
                // is also the tag for suspended rounding-gap exits, and Sortie_Detruite,
                // Sortie_Utilisation and Sortie_Manquante are the capsule exit tags.
                if (suspendus)
                {
                    listeCodeBalise.Add(CodeBaliseEnum.RhoneProvence_Vrac);
                    listeCodeBalise.Add(CodeBaliseEnum.RhoneProvence_VenteExport);
                    listeCodeBalise.Add(CodeBaliseEnum.RhoneProvence_VenteFacture);
                    listeCodeBalise.Add(CodeBaliseEnum.RhoneProvence_VenteFranceCRD);
                    listeCodeBalise.Add(CodeBaliseEnum.RhoneProvence_VenteFranceCRDAcquittes);
                    listeCodeBalise.Add(CodeBaliseEnum.RhoneProvence_Degustation);
                    listeCodeBalise.Add(CodeBaliseEnum.RhoneProvence_Pertes);
                    listeCodeBalise.Add(CodeBaliseEnum.RhoneProvence_SortieDeclassement);
                    listeCodeBalise.Add(CodeBaliseEnum.RhoneProvence_SortieRepli);
                    listeCodeBalise.Add(CodeBaliseEnum.RhoneProvence_Mutage);
                    listeCodeBalise.Add(CodeBaliseEnum.RhoneProvence_SortieVCI);
                    listeCodeBalise.Add(CodeBaliseEnum.RhoneProvence_Autres);
                    listeCodeBalise.Add(CodeBaliseEnum.RhoneProvence_SortieRelogement);
                    listeCodeBalise.Add(CodeBaliseEnum.RhoneProvence_SortieDistillation);
                    listeCodeBalise.Add(CodeBaliseEnum.RhoneProvence_SortieEmbouteillage);
                    listeCodeBalise.Add(CodeBaliseEnum.RhoneProvence_SortieTravailAFacon);
                    listeCodeBalise.Add(CodeBaliseEnum.RhoneProvence_Destruction);
                    listeCodeBalise.Add(CodeBaliseEnum.RhoneProvence_Lies);
                    listeCodeBalise.Add(CodeBaliseEnum.RhoneProvence_UtilisationCapsules);
                    listeCodeBalise.Add(CodeBaliseEnum.RhoneProvence_ManquantsCapsules);
                    listeCodeBalise.Add(CodeBaliseEnum.RhoneProvence_VracExport);
                }

                // Must match VerifierAcquittesSorties. Acquittements_Autres is also the tag for
                // non-suspended rounding-gap exits.
                if (acquittes)
                {
                    listeCodeBalise.Add(CodeBaliseEnum.RhoneProvence_CRD);
                    listeCodeBalise.Add(CodeBaliseEnum.RhoneProvence_ReplacementDroitsAcquittes);
                    listeCodeBalise.Add(CodeBaliseEnum.RhoneProvence_SortieAutresDroitsAcquittes);
                }
            }

            return listeCodeBalise;
        }

        /// <summary>
        /// Méthode indiquant si les balises correspondant au code fourni concernent des entrées suspendues
        /// </summary> 
        /// <param name="codeBalise"></param>
        /// <returns></returns>
        public override bool VerifierSuspendusEntrees(CodeBaliseEnum codeBalise)
        {
            // This is the same set as the suspended entry tags in DonnerListeCodeBalise. Any tag
            // added there has to be added here too.
            return codeBalise == CodeBaliseEnum.RhoneProvence_Achats
                || codeBalise == CodeBaliseEnum.RhoneProvence_Recolte
                || codeBalise == CodeBaliseEnum.RhoneProvence_EntreeRepli
                || codeBalise == CodeBaliseEnum.RhoneProvence_EntreeDeclassement
                || codeBalise == CodeBaliseEnum.RhoneProvence_Manipulation
                || codeBalise == CodeBaliseEnum.RhoneProvence_EntreeVCI
                || codeBalise == CodeBaliseEnum.RhoneProvence_EntreeRelogement
                || codeBalise == CodeBaliseEnum.RhoneProvence_EntreeEmbouteillage
                || codeBalise == CodeBaliseEnum.RhoneProvence_EntreeDistillation
                || codeBalise == CodeBaliseEnum.RhoneProvence_EntreeTravailAFacon
                || codeBalise == CodeBaliseEnum.RhoneProvence_Replacement
                || codeBalise == CodeBaliseEnum.RhoneProvence_Excedents
                || codeBalise == CodeBaliseEnum.RhoneProvence_RetoursCapsules;
        }

        /// <summary>
        /// Méthode indiquant si les balises correspondant au code fourni concernent des sorties suspendues
        /// </summary>
        /// <param name="codeBalise"></param>
        /// <returns></returns>
        public override bool VerifierSuspendusSorties(CodeBaliseEnum codeBalise)
        {
            // This is the same set as the suspended exit tags in DonnerListeCodeBalise. Keep the
            // two lists identical.
            return codeBalise == CodeBaliseEnum.RhoneProvence_Vrac
                || codeBalise == CodeBaliseEnum.RhoneProvence_VenteExport
                || codeBalise == CodeBaliseEnum.RhoneProvence_VenteFacture
                || codeBalise == CodeBaliseEnum.RhoneProvence_VenteFranceCRD
                || codeBalise == CodeBaliseEnum.RhoneProvence_VenteFranceCRDAcquittes
                || codeBalise == CodeBaliseEnum.RhoneProvence_Degustation
                || codeBalise == CodeBaliseEnum.RhoneProvence_Pertes
                || codeBalise == CodeBaliseEnum.RhoneProvence_SortieDeclassement
                || codeBalise == CodeBaliseEnum.RhoneProvence_SortieRepli
                || codeBalise == CodeBaliseEnum.RhoneProvence_Mutage
                || codeBalise == CodeBaliseEnum.RhoneProvence_SortieVCI
                || codeBalise == CodeBaliseEnum.RhoneProvence_Autres
                || codeBalise == CodeBaliseEnum.RhoneProvence_SortieRelogement
                || codeBalise == CodeBaliseEnum.RhoneProvence_SortieDistillation
                || codeBalise == CodeBaliseEnum.RhoneProvence_SortieEmbouteillage
                || codeBalise == CodeBaliseEnum.RhoneProvence_SortieTravailAFacon
                || codeBalise == CodeBaliseEnum.RhoneProvence_Destruction
                || codeBalise == CodeBaliseEnum.RhoneProvence_Lies
                || codeBalise == CodeBaliseEnum.RhoneProvence_UtilisationCapsules
                || codeBalise == CodeBaliseEnum.RhoneProvence_ManquantsCapsules
                || codeBalise == CodeBaliseEnum.RhoneProvence_VracExport;
        }

        /// <summary>
        /// Méthode indiquant si les balises correspondant au code fourni concernent des entrées acquittées
        /// </summary>
        /// <param name="codeBalise"></param>
        /// <returns></returns>
        public override bool VerifierAcquittesEntrees(CodeBaliseEnum codeBalise)
        {
            // Matches the duty-paid entry block of DonnerListeCodeBalise.
            return codeBalise == CodeBaliseEnum.RhoneProvence_AchatsDroitsAcquittes || codeBalise == CodeBaliseEnum.RhoneProvence_EntreeAutresDroitsAcquittes;
        }

        /// <summary>
        /// Méthode indiquant si les balises correspondant au code fourni concernent des sorties acquittées
        /// </summary>
        /// <param name="codeBalise"></param>
        /// <returns></returns>
        public override bool VerifierAcquittesSorties(CodeBaliseEnum codeBalise)
        {
            // Matches the duty-paid exit block of DonnerListeCodeBalise.
            return codeBalise == CodeBaliseEnum.RhoneProvence_CRD || codeBalise == CodeBaliseEnum.RhoneProvence_ReplacementDroitsAcquittes || codeBalise == CodeBaliseEnum.RhoneProvence_SortieAutresDroitsAcquittes;
        }

        /// <summary>
        /// Méthode permettant de récupérer la table matérialisant un VinAlc pour la dématérialisation
        /// </summary>
        /// <param name="iteration"></param>
        /// <param name="vinAlc"></param>
        /// <param name="couleur"></param>
        /// <param name="entrepotFiscal"></param>
        /// <param name="rapportErreur"></param>
        /// <param name="fournisseurDonnees"></param>
        /// <returns></returns>
        public override BusinessResult<DRMDematVinAlcActualys> DonnerDRMDematVinAlcActualys(DRMBalanceIterationBALAN iteration, VinAlc vinAlc, string couleur, EntrFisc entrepotFiscal, RapportErreurDematerialisation rapportErreur, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            // The check runs before TypeContenant is read, so a null iteration fails here with an
            // argument error. couleur, entrepotFiscal and rapportErreur are not used by this
            // portal.
            Requires.NotNull(iteration, nameof(iteration));
            // Only the container type, the product and the data provider feed the mapping.
            return DematerialisationRhoneProvenceRules.DonnerDRMDematVinAlcActualys(iteration.TypeContenant, vinAlc, fournisseurDonnees);
        }

        /// <summary>
        /// Méthode permettant de recupérer la couleur d'une capsule pour la dématérialisation
        /// </summary>
        /// <param name="iteration"></param>
        /// <returns></returns>
        public override string DonnerCouleurCapsule(DRMBalanceIterationCAPSUDemat iteration)
        {
            // This portal files capsules with no colour, so the result is always an empty string.
            return String.Empty;
        }

        /// <summary>
        /// Méthode permettant de recupérer la catégorie fiscale d'une capsule pour la dématérialisation
        /// </summary>
        /// <param name="iteration"></param>
        /// <returns></returns>
        public override string DonnerCategorieFiscaleCapsule(DRMBalanceIterationCAPSUDemat iteration)
        {
            return DematerialisationRhoneProvenceRules.DonnerCategorieFiscaleCapsule(iteration);
        }

        /// <summary>
        /// Méthode permettant de recupérer la centilisation d'une capsule pour la dématérialisation
        /// </summary>
        /// <param name="iteration"></param>
        /// <returns></returns>
        public override string DonnerCentilisationCapsule(DRMBalanceIterationCAPSUDemat iteration)
        {
            return DematerialisationRhoneProvenceRules.DonnerCentilisationCapsule(iteration);
        }

        /// <summary>
        /// Méthode permettant de récupérer le type DRM à partir d'une drm
        /// </summary>
        /// <param name="iteration"></param>
        /// <returns>Code du type établi après analyse de la drm sélectionnée, si la drm ne correspond à aucun type précis renvoi une chaîne vide</returns>
        public override string DonnerTypeDRMCapsule(DRMBalanceIterationCAPSUDemat iteration)
        {
            // The base class decides the capsule return type. This method only converts the base
            // codes into this portal's codes.
            string type = base.DonnerTypeDRMCapsule(iteration);
            // The comparison ignores case. If the base returns null, an empty string or any other
            // code, none of the branches match.
            if (string.Equals(type, DRMDematActualysCst.TypeDRM.Personnalisees, StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematRhoneProvenceCst.TypeDRM.Personnalisees;
            }
            else if (string.Equals(type, DRMDematActualysCst.TypeDRM.BanaliseesAchat, StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematRhoneProvenceCst.TypeDRM.BanaliseesAchat;
            }
            else if (string.Equals(type, DRMDematActualysCst.TypeDRM.BanaliseesAutres, StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematRhoneProvenceCst.TypeDRM.BanaliseesAutres;
            }
            // An empty string means the return matches no known type, as the returns doc says.
            return String.Empty;
        }

        /// <summary>
        /// Méthode permettant de récupérer la certification associée à un produit dérivé pour Rhone Provence
        /// </summary>
        /// <param name="produitDerive"></param>
        /// <returns></returns>
        public override string DonnerCertificationProduitDerive(string produitDerive)
        {
            return DematerialisationRhoneProvenceRules.DonnerCertificationProduitDerive(produitDerive);
        }

        /// <summary>
        /// Méthode permettant de récupérer le genre de produit associé à un produit dérivé pour Rhone Provence
        /// </summary>
        /// <param name="produitDerive"></param>
        /// <returns></returns>
        public override string DonnerGenreProduitDerive(string produitDerive)
        {
            return DematerialisationRhoneProvenceRules.DonnerGenreProduitDerive(produitDerive);
        }

        /// <summary>
        /// Méthode permettant de récupérer l'appellation associés à un produit dérivé pour Rhone Provence
        /// </summary>
        /// <param name="produitDerive"></param>
        /// <returns></returns>
        public override string DonnerAppellationProduitDerive(string produitDerive)
        {
            return DematerialisationRhoneProvenceRules.DonnerAppellationProduitDerive(produitDerive);
        }

        /// <summary>
        /// Méthode permettant de récupérer le lieu associés à un produit dérivé pour Rhone Provence
        /// </summary>
        /// <param name="produitDerive"></param>
        /// <returns></returns>
        public override string DonnerLieuProduitDerive(string produitDerive)
        {
            // Place is never filed for derived products on this portal.
            return String.Empty;
        }

        /// <summary>
        /// Méthode permettant de récupérer la couleur associés à un produit dérivé pour Rhone Provence
        /// </summary>
        /// <param name="produitDerive"></param>
        /// <returns></returns>
        public override string DonnerCouleurProduitDerive(string produitDerive)
        {
            // Colour does not depend on the product here, so the argument is not passed on.
            return DematerialisationRhoneProvenceRules.DonnerCouleurProduitDerive();
        }

        /// <summary>
        /// Méthode permettant de récupérer le cépage associés à un produit dérivé pour Rhone Provence
        /// </summary>
        /// <param name="produitDerive"></param>
        /// <returns></returns>
        public override string DonnerCepageProduitDerive(string produitDerive)
        {
            // Grape variety is never filed for derived products on this portal.
            return String.Empty;
        }

        /// <summary>
        /// Méthode permettant de récupérer le libellé complet associé à un produit dérivé pour Rhone Provence
        /// </summary>
        /// <param name="produitDerive"></param>
        /// <returns></returns>
        public override string DonnerLibelleCompletProduitDerive(string produitDerive)
        {
            return DematerialisationRhoneProvenceRules.DonnerLibelleCompletProduitDerive(produitDerive);
        }

        /// <summary>
        /// Propriété indiquant si l'appellation de produit dérivé est obligatoire pour le Portail
        /// </summary>
        public override bool EstAppellationProduitDeriveObligatoire
        {
            // The derived-product appellation is optional for this portal. This is separate from
            // the INAO code check on VinAlc in ControlerVinAlcPourPourSpecificitePortail.
            get { return false; }
        }

        /// <summary>
        /// Méthode permettant de récupérer la categorie de mouvement de debut correspondant au stock pour Rhone Provence
        /// </summary>
        /// <returns></returns>
        public override string DonnerCategMouvementStockDebut()
        {
            // The opening stock and the closing stock share one movement category. The movement
            // type is what tells them apart.
            return DRMDematRhoneProvenceCst.CategorieMvt.Stocks;
        }

        /// <summary>
        /// Méthode permettant de récupérer la categorie de mouvement de fin correspondant au stock pour Rhone Provence
        /// </summary>
        /// <returns></returns>
        public override string DonnerCategMouvementStockFin()
        {
            return DRMDematRhoneProvenceCst.CategorieMvt.Stocks;
        }

        /// <summary>
        /// Méthode permettant de récupérer le type de mouvement a partir d'une itération de bilan de matière pour Rhone Provence
        /// </summary>
        /// <param name="iteration"></param>
        /// <param name="estHorsInterpro"></param>
        /// <param name="entrFisc"></param>
        /// <returns></returns>
        public override string DonnerTypeMouvementVinAlc(DRMBalanceIterationBALAN iteration, bool estHorsInterpro, EntrFisc entrFisc)
        {
            // estHorsInterpro and entrFisc do not affect the mapping for this portal.
            return DematerialisationRhoneProvenceRules.DonnerTypeMouvementVinAlc(iteration);
        }

        /// <summary>
        /// Méthode permettant de récupérer le type de mouvement a partir d'une itération de produits dérivés
        /// </summary>
        /// <param name="iteration"></param>
        /// <param name="estMvtRecolte"></param>
        /// <returns></returns>
        public override string DonnerTypeMouvementProduitsDerives(DRMBalanceIterationBALAN iteration, bool estMvtRecolte)
        {
            return DematerialisationRhoneProvenceRules.DonnerTypeMouvementProduitsDerives(iteration, estMvtRecolte);
        }

        /// <summary>
        /// Méthode permettant de récupérer le type de mouvement lors de l'utilisation d'une capsule
        /// </summary>
        /// <returns></returns>
        public override string DonnerTypeMouvementUtilisationCapsule()
        {
            // The capsule movement types come from the shared constants, not from this portal's
            // own constants.
            return DRMDematActualysCst.TypeMouvement.Utilisees;
        }

        /// <summary>
        /// Méthode permettant de récupérer le type de mouvement lors de la destruction d'une capsule
        /// </summary>
        /// <returns></returns>
        public override string DonnerTypeMouvementDestructionCapsule()
        {
            return DRMDematActualysCst.TypeMouvement.Detruites;
        }

        /// <summary>
        /// Méthode permettant de récupérer le type de mouvement lors d'un manquant de capsule
        /// </summary>
        /// <returns></returns>
        public override string DonnerTypeMouvementManquantCapsule()
        {
            return DRMDematActualysCst.TypeMouvement.Manquantes;
        }

        /// <summary>
        /// Méthode permettant de récupérer le type de mouvement pour l'entrée des écarts d'arrondi à partir d'une detectionDroit
        /// </summary>
        /// <param name="detentionDroit"></param>
        /// <returns></returns>
        public override string DonnerTypeMouvementEntreeEcartArrondi(string detentionDroit)
        {
            // Any value other than the suspended code falls through to Autres, including null and
            // an empty string. The suspended case uses this portal's own Excedent code, while the
            // other cases use the shared constants.
            if (string.Equals(detentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                // This pairs with DonnerBaliseEntreeEcartArrondi, which files the same case under
                // Entree_Autre.
                return DRMDematRhoneProvenceCst.TypeMouvement.Excedent;
            }
            return DRMDematActualysCst.TypeMouvement.Autres;
        }

        /// <summary>
        /// Méthode permettant de récupérer le type de mouvement pour la sortie des écarts d'arrondi à partir d'une detectionDroit
        /// </summary>
        /// <param name="detentionDroit"></param>
        /// <returns></returns>
        public override string DonnerTypeMouvementSortieEcartArrondi(string detentionDroit)
        {
            // Any value other than the suspended code falls through to Autres, including null.
            // This pairs with DonnerBaliseSortieEcartArrondi.
            if (string.Equals(detentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematActualysCst.TypeMouvement.Pertes;
            }
            return DRMDematActualysCst.TypeMouvement.Autres;
        }

        /// <summary>
        /// Méthode permettant de récupérer le type de mouvement de debut correspondant au vinAlc en stock
        /// </summary>
        /// <returns></returns>
        public override string DonnerTypeMouvementStockDebutVinAlc()
        {
            // The same opening code is used for wine and for capsules.
            return DRMDematActualysCst.TypeMouvement.TotalDebutMois;
        }

        /// <summary>
        /// Méthode permettant de récupérer le type de mouvement de fin correspondant au vinAlc en stock
        /// </summary>
        /// <returns></returns>
        public override string DonnerTypeMouvementStockFinVinAlc()
        {
            // The closing wine stock uses Total, while the closing capsule stock uses
            // TotalFinMois. Keep each pairing as it is when changing either method.
            return DRMDematActualysCst.TypeMouvement.Total;
        }

        /// <summary>
        /// Méthode permettant de récupérer le type de mouvement de debut correspondant a la capsule en stock
        /// </summary>
        /// <returns></returns>
        public override string DonnerTypeMouvementStockDebutCapsule()
        {
            return DRMDematActualysCst.TypeMouvement.TotalDebutMois;
        }

        /// <summary>
        /// Méthode permettant de récupérer le type de mouvement de fin correspondant a la capsule en stock
        /// </summary>
        /// <returns></returns>
        public override string DonnerTypeMouvementStockFinCapsule()
        {
            return DRMDematActualysCst.TypeMouvement.TotalFinMois;
        }

        /// <summary>
        /// Méthode indiquant si le titre de mouvement doit être rempli pour la balise fournie
        /// car fonction du niveau de complétude des mouvements du contrat
        /// </summary>
        /// <param name="codeBalise"></param>
        /// <returns></returns>
        public override bool EstTitreMouvementRenseigne(CodeBaliseEnum codeBalise)
        {
            // The movement title is never filled on this portal, for any tag.
            return false;
        }

        /// <summary>
        /// Méthode indiquant si le pays d'export doit être rempli pour la balise fournie
        /// car fonction du niveau de complétude des mouvements du contrat
        /// </summary>
        /// <param name="codeBalise"></param>
        /// <returns></returns>
        public override bool EstPaysExportRenseigne(CodeBaliseEnum codeBalise)
        {
            // Only these two exit tags carry an export country. Every other tag leaves it empty.
            return codeBalise == CodeBaliseEnum.RhoneProvence_VenteExport || codeBalise == CodeBaliseEnum.RhoneProvence_VracExport;
        }

        /// <summary>
        /// Méthode indiquant si la compensation doit être remplie pour la balise fournie 
        /// car fonction du niveau de complétude des mouvements du contrat
        /// </summary>
        /// <param name="codeBalise"></param>
        /// <returns></returns>
        public override bool EstCompensationRenseigne(CodeBaliseEnum codeBalise)
        {
            // Only excess entries carry compensation.
            return codeBalise == CodeBaliseEnum.RhoneProvence_Replacement;
        }

        /// <summary>
        /// Méthode indiquant si le contrat d'achat et sa date doivent être remplis pour la balise fournie 
        /// car fonction du niveau de complétude des mouvements du contrat
        /// </summary>
        /// <param name="codeBalise"></param>
        /// <returns></returns>
        public override bool EstContratAchatRenseigne(CodeBaliseEnum codeBalise)
        {
            // The purchase contract and its date are never filled on this portal.
            return false;
        }

        /// <summary>
        /// Méthode indiquant si une ligne de complément de contrat d'achat (ex : n° du contrat d'exécution) doit être renseignée
        /// pour la balise fournie car fonction du niveau de complétude des mouvements du contrat
        /// </summary>
        /// 
        /// <param name="codeBalise"></param>
        /// <returns></returns>
        public override bool EstLigneComplementContratAchatNecessaire(CodeBaliseEnum codeBalise)
        {
            // Only individual purchase exits get the extra contract line.
            return codeBalise == CodeBaliseEnum.RhoneProvence_Vrac;
        }

        /// <summary>
        /// Méthode permettant de récupérer la balise pour un achat de capsule
        /// </summary>
        /// <returns></returns>
        public override CodeBaliseEnum DonnerBaliseAchatCapsule()
        {
            // Capsule purchases share a tag with wine entries. Changing the tag here also means
            // changing the entry list.
            return CodeBaliseEnum.RhoneProvence_Achats;
        }

        /// <summary>
        /// Méthode permettant de récupérer la balise pour un retour de capsule
        /// </summary>
        /// <returns></returns>
        public override CodeBaliseEnum DonnerBaliseRetourCapsule()
        {
            // Entree_Capsule is reserved for capsule returns, not for purchases.
            return CodeBaliseEnum.RhoneProvence_RetoursCapsules;
        }

        /// <summary>
        /// Méthode permettant de récupérer la balise pour un excedent de capsule
        /// </summary>
        /// <returns></returns>
        public override CodeBaliseEnum DonnerBaliseExcedentCapsule()
        {
            // Capsule surpluses go to Entree_Autre, not to Entree_Excedent, so they never trigger
            // the compensation field in EstCompensationRenseigne.
            return CodeBaliseEnum.RhoneProvence_Excedents;
        }

        /// <summary>
        /// Méthode permettant de récupérer la balise pour une destruction de capsule
        /// </summary>
        /// <returns></returns>
        public override CodeBaliseEnum DonnerBaliseDestructionCapsule()
        {
            return CodeBaliseEnum.RhoneProvence_Destruction;
        }

        /// <summary>
        /// Méthode permettant de récupérer la balise pour une utilisation de capsule
        /// </summary>
        /// <returns></returns>
        public override CodeBaliseEnum DonnerBaliseUtilisationCapsule()
        {
            return CodeBaliseEnum.RhoneProvence_UtilisationCapsules;
        }

        /// <summary>
        /// Méthode permettant de récupérer la balise pour un mapquant de capsule
        /// </summary>
        /// <returns></returns>
        public override CodeBaliseEnum DonnerBaliseManquantCapsule()
        {
            return CodeBaliseEnum.RhoneProvence_ManquantsCapsules;
        }

        /// <summary>
        /// Méthode permettant de récupérer la balise stock à partir d'un code de detention de droit
        /// </summary>
        /// <param name="detentionDroit"></param>
        /// <returns></returns>
        public override CodeBaliseEnum? DonnerBaliseStock(string detentionDroit)
        {
            // Any code other than suspended, including null or an unknown code, is filed as
            // duty-paid stock. The result is never null, even though the return type is nullable.
            if (string.Equals(detentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                return CodeBaliseEnum.RhoneProvence_StockSuspendu;
            }
            return CodeBaliseEnum.RhoneProvence_StockAcquitte;
        }

        /// <summary>
        /// Méthode permettant de récupérer la balise stock pour des capsules
        /// </summary>
        /// <returns></returns>
        public override CodeBaliseEnum DonnerBaliseStockCapsule()
        {
            // Capsule stock uses its own tag, whatever the duty status.
            return CodeBaliseEnum.RhoneProvence_StockCapsule;
        }

        /// <summary>
        /// Méthode permettant de récuperer la balise entrée des écarts d'arrondi a partir d'un code de detention de droit
        /// </summary>
        /// <param name="detentionDroit"></param>
        /// <returns></returns>
        public override CodeBaliseEnum DonnerBaliseEntreeEcartArrondi(string detentionDroit)
        {
            // The tag chosen here has to be in the entry list for the same duty status. Suspended
            // stock goes to Entree_Autre, and everything else, including null, goes to
            // Acquittements_EcartArrondi.
            if (string.Equals(detentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                return CodeBaliseEnum.RhoneProvence_Excedents;
            }
            return CodeBaliseEnum.RhoneProvence_EntreeAutresDroitsAcquittes;
        }

        /// <summary>
        /// Méthode permettant de récuperer la balise sortie des écarts d'arrondi a partir d'un code de detention de droit
        /// </summary>
        /// <param name="detentionDroit"></param>
        /// <returns></returns>
        public override CodeBaliseEnum DonnerBaliseSortieEcartArrondi(string detentionDroit)
        {
            // Suspended stock goes to Sortie_PrestationViennoiserie, and everything else,
            // including null, goes to Acquittements_Autres. Both tags are in the exit list.
            if (string.Equals(detentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                return CodeBaliseEnum.RhoneProvence_Pertes;
            }
            return CodeBaliseEnum.RhoneProvence_SortieAutresDroitsAcquittes;
        }

        /// <summary>
        /// Propriété indiquant si le contrôle d'erreur des stocks négatifs doit être bloquant
        /// </summary>
        public override bool EstControleStockNegatifBloquant
        {
            // When this is true, a negative stock found during checks stops the filing instead of
            // only being reported.
            get { return true; }
        }

        /// <summary>
        /// Méthode permettant de controler un VinAlc pour la dématérialisation, en fonction du portail concerné
        /// </summary>
        /// <param name="vinAlc"></param>
        /// <returns></returns>
        public override BusinessResult ControlerVinAlcPourPourSpecificitePortail(VinAlc vinAlc)
        {
            // An empty result means the product passes this portal's checks.
            BusinessResult result = new BusinessResult();

            // The whitespace test runs first, so the mandatory-code rule is only checked when the
            // code is missing. A null vinAlc throws when the property is read. Whether the INAO
            // code is mandatory depends only on the tax label.
            if (String.IsNullOrWhiteSpace(vinAlc.DematCodeINAO) && DematerialisationRhoneProvenceRules.EstCodeINAOObligatoire(vinAlc.DematLibelleFiscal))
            {
                // The error is attached to the DematCodeINAO property through the expression, so
                // it can be shown against that field.
                result.AddError(() => vinAlc.DematCodeINAO, BusinessErrorKindsComptaMat.VinAlcObligatoire.CodeINAOObligatoire,
                                BusinessErrorResComptaMat.VinAlc.CodeINAOObligatoire);
            }

            return result;
        }
    }
}
