using System;
using System.Collections.Generic;
using Lanlavik.Common;
using Lanlavik.Data;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Parametre.Dematerialisation.DRM;
using Lanlavik.GC.ComptaMat.Registres;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{

    /// <summary>
    /// Contrat du fournisseur de la gestion des données de la télé déclaration
    /// </summary>
    public interface IDematerialisationManagerDataProvider
    {               
        /// <summary>
        /// Donner l'entreprise fiscale identifiée par son identifiant
        /// </summary>
        /// <param name="entrFiscId">Identifiant de l'entreprise fiscale</param>
        /// <returns>Entreprise fiscale</returns>
        BusinessResult<EntrFisc> DonnerEntrFisc(Guid entrFiscId);

        /// <summary>
        /// Donner la liste des libellés Fiscal
        /// </summary>
        /// <returns>Collection des libellés Fiscal</returns>
        BusinessResult<IEnumerable<DRMDematLibelleFiscal>> DonnerListeLibelleFiscal();

        /// <summary>
        /// Donner la liste des libellés Ciel
        /// </summary>
        /// <returns>Collection des libellés Ciel</returns>
        BusinessResult<IEnumerable<DRMDematLibelleCiel>> DonnerListeLibelleCiel();

        /// <summary>
        /// Donner la liste des objets VinAlc
        /// </summary>
        /// <returns>Collection des objets VinAlc</returns>
        BusinessResult<IEnumerable<VinAlc>> DonnerListeVinAlc();


        /// <summary>
        /// Donner le paramétrage DRM, pour les appels à Actualys
        /// </summary>
        /// <param name="paramEntrFiscId">Identifiant ParamEntrFisc</param>
        /// <returns>Paramétrage DRM</returns>
        BusinessResult<ParamEntrFisc> DonnerParamRegionEntrFisc(Guid? paramEntrFiscId);

        /// <summary>
        /// Donner la liste des objets ParamEntrFisc
        /// </summary>
        /// <returns>Collection des objets ParamEntrFisc</returns>
        BusinessResult<IEnumerable<ParamEntrFisc>> DonnerListeParamRegionEntrFisc();

        /// <summary>
        /// Donner le paramétrage DRM Région
        /// </summary>
        /// <param name="paramRegionId">Identifiant ParamRegion</param>
        /// <param name="entrFiscId">Identifiant EntrFisc</param>
        /// <returns>Paramétrage DRM région</returns>
        BusinessResult<ParamRegion> DonnerParamRegion(string paramRegionId, Guid entrFiscId);

        /// <summary>
        /// Donner l'objet EntrepriseFacturante
        /// </summary>
        /// <param name="societeId">Identifiant de la société</param>
        /// <returns>EntrepriseFacturante</returns>
        BusinessResult<EntrepriseFacturante> DonnerEntrepriseFacturante (Guid societeId);


        /// <summary>
        /// Donner un fichier xsd
        /// <param name="nomFichierXsd">Nom du fichier xsd à obtenir</param>
        /// <param name="fluxXsd">Flux du fichier à obtenir</param>
        /// </summary>
        bool DonnerFichierXsd(string nomFichierXsd, System.IO.Stream fluxXsd);

        /// <summary>
        /// Donner l'objet VinAlc identifié par son identifiant
        /// </summary>
        /// <param name="vinAlcId">Identifiant du VinAlc</param>
        /// <returns>Vin Alc</returns>
        BusinessResult<VinAlc> DonnerVinAlc(Guid vinAlcId);

        /// <summary>
        /// Donner le pays identifié par son code ISO
        /// </summary>
        /// <param name="codeIso">Code ISO du pays origine</param>
        /// <returns>Pays</returns>
        BusinessResult<Pays> DonnerPays(string codeIso);

        /// <summary>
        /// Donner les informations du registre VCI
        /// </summary>
        /// <param name="entrFiscId">Identifiant de l'entreprise fiscale</param>
        /// <param name="dtFinDeclaration">Date de fin de déclaration</param>
        /// <returns>Informations du registre VCI</returns>
        BusinessResult<List<ImpressionMvtComptaMatDetail>> DonnerRegistreVCI(Guid entrFiscId, DateTime dtFinDeclaration);

        /// <summary>
        /// Donner la liste des informations de la table de paramétrage DRMDematCodeINAO
        /// </summary>
        /// <param name="codeInao">Code INAO recherché</param>
        /// <returns>Collection des informations du paramétrage Code INAO pour Actualys</returns>
        BusinessResult<DRMDematCodeINAO> DonnerInformationVarianteInao(string codeInao);

        /// <summary>
        /// Donner le pays d'origine identifié par son identifiant
        /// </summary>
        /// <param name="paysId">Identifiant de pays recherché</param>
        /// <returns>Pays d'origine trouvé</returns>
        BusinessResult<Pays> DonnerPaysOrigine(string paysId);

        /// <summary>
        /// Donner les informations du paramétrage DRM Actualys
        /// </summary>
        /// <returns>Informations de paramétrage</returns>
        BusinessResult<DRMDematParam> DonnerDRMDematParam();

        /// <summary>
        /// Donner le titre du/des mouvements saisi manuellement selon le mode de circulation, pour la liaison des balises Référence titre de mvt et titre de mvt en cas de mouvement binaires
        /// </summary>
        /// <param name="modeCirculation">Mode circulation du produit du mouvement</param>
        /// <param name="referencePiece">Référence de la pièce correspondant au mouvement</param>
        /// <returns>Titre du/des mouvements saisi manuellement</returns>
        BusinessResult<string> DonnerTitreMvtSaisieMetier(ParametreCst.ModeCirculation modeCirculation, string referencePiece);

        /// <summary>
        /// Existence d'un produit à 100% d'alcool dans la DRM en traitement
        /// </summary>
        BusinessResult<string> ExisterProduitDegre100();

        /// <summary>
        /// Enregistre un fichier de trace d'erreur spécifique pour les DRM
        /// </summary>
        void EcrireFichierTraceErreur(byte[] fichier);

        /// <summary>
        /// Effacer le fichier de trace d'erreur spécifique pour les DRM
        /// </summary>
        void EffacerFichierTraceErreur();

        /// <summary>
        /// Donner les informations du vin Actualys
        /// </summary>
        /// <param name="portail">BALAN/CAPSU de DRM</param>
        /// <param name="codeINAO">Code INAO</param>
        /// <returns>Informations du vin Actualys</returns>
        BusinessResult<DRMDematVinAlcActualys> DonnerVinAlcActualys(ParametreCst.TypeDRMPortailDemat portail, string codeINAO);

        /// <summary>
        /// Donner les informations du produit Actualys spécifique au produits non vins
        /// </summary>
        /// <param name="portail">BALAN/CAPSU de DRM</param>
        /// <param name="libelleFiscal">Libellé fiscal</param>
        /// <returns>Informations du produit Actualys</returns>
        BusinessResult<DRMDematVinAlcActualys> DonnerAutreProduitActualys(ParametreCst.TypeDRMPortailDemat portail, string libelleFiscal);

        /// <summary>
        /// Renvoyer le produit selon le code INAO indiqué
        /// </summary>
        /// <param name="codeINAO">Code INAO</param>
        /// <returns>Produit trouvé</returns>
        BusinessResult<DRMDematReferentielInterloire> DonnerProduitInterloire(string codeINAO);

        /// <summary>
        /// Obtenir le cepage en placement
        /// </summary>
        /// <param name="cepageId">Identifiant du cépage</param>
        /// <returns>Cépage</returns>
        BusinessResult<Cepage> DonnerCepage(int cepageId);

        /// <summary>
        /// Obtenir la dénomination INAO en placement
        /// </summary>
        /// <param name="iNAODenominationId">Identifiant de la dénomination INAO</param>
        /// <returns>Dénomination INAO</returns>
        BusinessResult<INAODenomination> DonnerINAODenomination(int iNAODenominationId);

        /// <summary>
        /// Obtenir le produit INAO en placement
        /// </summary>
        /// <param name="iNAOProduitId">Identifiant du produit INAO</param>
        /// <returns>Produit INAO</returns>
        BusinessResult<INAOProduit> DonnerINAOProduit(int iNAOProduitId);

        /// <summary>
        /// Obtenir la date de début de campagne courante pour l'entrepôt souhaité
        /// </summary>
        /// <param name="entreposFiscalId">Identifiant de l'entrepos</param>
        /// <returns>Date de début de campagne</returns>
        BusinessResult<DateTime> DonnerDateDebutCampagneCourante(Guid entreposFiscalId);

        /// <summary>
        /// Obtenir la liste de DRMLibelleCielDouane à partir de la base de données applicative
        /// </summary>
        /// <returns>Liste de DRMLibelleCielDouane</returns>
        List<DRMLibCielDouanes> DonnerListeDRMLibCielDouanes();

        /// <summary>
        /// Obtenir la liste des INAO regroupements pour le typedrmportail fournis
        /// </summary>
        /// <param name="typeDRMPortailDemat">BALAN ou CAPSU</param>
        /// <returns>La liste des regroupements Inao pour le typedrmportail</returns>
        BusinessResult<Dictionary<string, DrmDematCodeInaoRegroupement>> DonnerListeDrmDematCodeInaoRegroupement(ParametreCst.TypeDRMPortailDemat typeDRMPortailDemat);
        /// <summary>
        /// Returns the software version string to place in the generated declaration.
        /// </summary>
        string DonnerVersionLogiciel();
    }
}
