using System;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.Data;
using Lanlavik.Common;
using Lanlavik.GC.ComptaMat.Parametre.Dematerialisation;
using Lanlavik.GC.ComptaMat.Parametre.Dematerialisation.DRM;


namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Contrat des services pour la génération d'un fichier <see cref="DRM"/> pour la télé-déclaration Actualys
    /// </summary>  
    public interface IDematerialisationActualys
    {
        #region DRM

        /// <summary>
        /// Retourner le type de DRM qui doit être stocké dans le fichier sas pour indiquer la nature de la DRM à traiter par le BackOffice Actualys
        /// </summary>
        /// <returns>Nature de la déclaration DRM</returns>
        string DonnerTypeDRMAcquitte();

        #endregion

        #region Vins

        /// <summary>
        /// Donner le produit pour les DRM Vins, soit depuis le produit interloire, soit depuis le produit avec le comportement propre à Actualys
        /// </summary>
        /// <param name="iteration">Itération pour laquelle on cherche le produit</param>
        /// <param name="vinAlc">VinAlc récupéré depuis le produit Comptamat</param>
        /// <param name="couleur">Code de la couleur du produit</param>
        /// <param name="entrepotFiscal">Entrepôt fiscal de la DRM</param>
        /// <param name="rapportErreur">Rapport d'erreur pour la télé-déclaration</param>
        /// <param name="fournisseurDonnees">Fournisseur de données pour la télé-déclaration</param>
        /// <returns>DRMDematVinAlcActualys</returns>
        BusinessResult<DRMDematVinAlcActualys> DonnerDRMDematVinAlcActualys(DRMBalanceIterationBALAN iteration, VinAlc vinAlc, string couleur, EntrFisc entrepotFiscal, RapportErreurDematerialisation rapportErreur, IDematerialisationManagerDataProvider fournisseurDonnees);

        #endregion

        #region Produits dérivés

        /// <summary>
        /// The derived-product lookups below all take the same product string. Each returns one
        /// part of the product identity written to the file.
        /// </summary>
        string DonnerCertificationProduitDerive(string produitDerive);

        string DonnerGenreProduitDerive(string produitDerive);

        string DonnerAppellationProduitDerive(string produitDerive);
        
        string DonnerLieuProduitDerive(string produitDerive);

        string DonnerCouleurProduitDerive(string produitDerive);

        string DonnerCepageProduitDerive(string produitDerive);

        /// <summary>
        /// This is the full label, as opposed to the separate parts returned by the methods above.
        /// </summary>
        string DonnerLibelleCompletProduitDerive(string produitDerive);
        #endregion



        #region controles

        /// <summary>
        /// When true, controls must reject a derived product that has no appellation.
        /// </summary>
        bool EstAppellationProduitDeriveObligatoire { get; }

        #endregion

        #region Capsules de Muselet et Cale

        /// <summary>
        /// The capsule lookups below each read one attribute from the same capsule balance
        /// iteration.
        /// </summary>
        string DonnerCouleurCapsule(DRMBalanceIterationCAPSUDemat iteration);

        string DonnerCategorieFiscaleCapsule(DRMBalanceIterationCAPSUDemat iteration);

        string DonnerCentilisationCapsule(DRMBalanceIterationCAPSUDemat iteration);

        /// <summary>
        /// The DRM type for a capsule is taken from each iteration, while the acquitted-DRM type
        /// above has no input.
        /// </summary>
        string DonnerTypeDRMCapsule(DRMBalanceIterationCAPSUDemat iteration);

        /// <summary>
        /// Returns whether the capsule passes. Problems are expected in the error report, so
        /// callers should read both. The end date of the declaration bounds the check. The last
        /// flag selects whether the settings are also checked.
        /// </summary>
        bool ControlerCapsule(DRMBalanceIterationCAPSUDemat iteration, RapportErreurDematerialisation rapportErreur, DateTime dtFinDeclaration, bool estControleParametres);

        #endregion

        #region Mouvements de stock

        /// <summary>
        /// The start and end categories are fixed values with no input, so every stock movement of
        /// a declaration gets the same pair.
        /// </summary>
        string DonnerCategMouvementStockDebut();

        string DonnerCategMouvementStockFin();

        /// <summary>
        /// The result depends on whether the product is outside the interprofession and on the
        /// bonded warehouse, not only on the iteration.
        /// </summary>
        string DonnerTypeMouvementVinAlc(DRMBalanceIterationBALAN iteration, bool estHorsInterpro, EntrFisc entrFisc);

        /// <summary>
        /// A harvest movement can map to a different type than other movements of the same derived
        /// product.
        /// </summary>
        string DonnerTypeMouvementProduitsDerives(DRMBalanceIterationBALAN iteration, bool estMvtRecolte);

        string DonnerTypeMouvementCapsule (DRMBalanceIterationCAPSUDemat iteration);

        string DonnerTypeMouvementUtilisationCapsule();

        string DonnerTypeMouvementDestructionCapsule();

        string DonnerTypeMouvementManquantCapsule();

        /// <summary>
        /// Rounding-difference movements are typed by the duty-holding status, so duty-paid and
        /// duty-suspended stock can get different codes. The same applies to the matching tag
        /// methods below.
        /// </summary>
        string DonnerTypeMouvementEntreeEcartArrondi(string detentionDroit);

        string DonnerTypeMouvementSortieEcartArrondi(string detentionDroit);

        string DonnerTypeMouvementStockDebutVinAlc();

        string DonnerTypeMouvementStockFinVinAlc();

        string DonnerTypeMouvementStockDebutCapsule();

        string DonnerTypeMouvementStockFinCapsule();


        #endregion

        #region éléments d'un mouvement pour contraintes de saisie

        /// <summary>
        /// Indique si le titre de mouvement est nécessaire à saisir
        /// </summary>
        /// <param name="codeBalise">Type de balise</param>
        bool EstTitreMouvementRenseigne(CodeBaliseEnum codeBalise);

        /// <summary>
        /// Like the title check above, this says whether the export country must be entered for the
        /// given tag.
        /// </summary>
        bool EstPaysExportRenseigne(CodeBaliseEnum codeBalise);
        /// <summary>
        /// Says whether a compensation value must be entered for the given tag.
        /// </summary>
        bool EstCompensationRenseigne(CodeBaliseEnum codeBalise);

        /// <summary>
        /// Indique si le contrat d'achats est nécessaire à saisir
        /// </summary>
        /// <param name="codeBalise">Type de balise</param>
        bool EstContratAchatRenseigne(CodeBaliseEnum codeBalise);

        /// <summary>
        /// Says whether the destination details of the movement title must be entered for the given
        /// tag.
        /// </summary>
        bool EstInfosDestTitreMvtRenseigne(CodeBaliseEnum codeBalise);

        /// <summary>
        /// Indique si la 2e partie de l'information du mouvement (référence produit, titre, pays origine, date, volume) doit absolument être renseignée: le mouvement ne figurera pas dans le fichier de télé-déclaration sans cette partie
        /// </summary>
        bool EstInfosMvtBinaireARenseigner(CodeBaliseEnum codeBalise);

        /// <summary>
        /// Donner l'indication si l'on doit renseigner un contrat pour le mouvement TIERS2
        /// </summary>
        /// <param name="codeBalise">Type de balise</param>
        bool EstLigneComplementContratAchatNecessaire(CodeBaliseEnum codeBalise);


        /// <summary>
        /// Each capsule movement kind maps to one fixed tag. These values must stay consistent with
        /// the movement types returned above.
        /// </summary>
        CodeBaliseEnum DonnerBaliseAchatCapsule();

        CodeBaliseEnum DonnerBaliseRetourCapsule();

        CodeBaliseEnum DonnerBaliseExcedentCapsule();

        CodeBaliseEnum DonnerBaliseDestructionCapsule();

        CodeBaliseEnum DonnerBaliseUtilisationCapsule();

        CodeBaliseEnum DonnerBaliseManquantCapsule();

        /// <summary>
        /// Nullable: a duty-holding status may have no stock tag, and callers must handle null
        /// before writing a tag.
        /// </summary>
        CodeBaliseEnum? DonnerBaliseStock(string detentionDroit);
        /// <summary>
        /// Unlike the wine stock tag, the capsule stock tag never depends on duty status and is
        /// never null.
        /// </summary>
        CodeBaliseEnum DonnerBaliseStockCapsule();

        CodeBaliseEnum DonnerBaliseEntreeEcartArrondi(string detentionDroit);

        CodeBaliseEnum DonnerBaliseSortieEcartArrondi(string detentionDroit);

        #endregion

        #region Contrôles champ

        /// <summary>
        /// Checks the format of the interprofession number and returns the outcome as a business
        /// result rather than throwing.
        /// </summary>
        BusinessResult ControlerNrInterprof(string nrInterprof);

        /// <summary>
        /// When true, a negative stock stops generation. When false, it is only reported.
        /// </summary>
        bool EstControleStockNegatifBloquant { get; }
        /// <summary>
        /// Says whether the SIRET number is written to the file.
        /// </summary>
        bool EstPresentSiret { get; }
        /// <summary>
        /// Selects the decimal separator for quantities: true for a point. Formatting must follow
        /// this rather than the current culture, or the file will not match what is expected.
        /// </summary>
        bool EstSeparateurQuantitePoint { get; }

        #endregion

        /// <summary>
        /// Returns true for movements that are left out of the declaration file, even though they
        /// stay in the balance.
        /// </summary>
        bool EstMouvementAEcarterFichierDemat(DRMBalanceIterationBALAN iteration);

        /// <summary>
        /// Switches on behaviour specific to Intersud.
        /// </summary>
        bool EstSpecifiqueIntersud { get; }
    }
}
