using System;
using Lanlavik.Data;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.Common.Divers;
using Lanlavik.ServiceModel;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Utilitaires
{
    /// <summary>
    /// Copies settings and reference data from a source company file into a target one; the calls
    /// returning Dictionary&lt;Guid, Guid&gt; hand back source-to-target id mappings.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IDuplicationParametragesService : IServiceBase
    {
        /// <summary>
        /// Checks that the target file is empty enough for copying, for items and clients according
        /// to the two flags.
        /// </summary>
        [OperationContract]
        BusinessResult ControlerDossierCibleVide(bool recupArticles, bool recupClients);
        /// <summary>
        /// Vérifier s'il s'agit d'un dossier mono-société en fonction de l'élément <Table name="PLUSLIGNE"/> 
        /// provenant du fichier de serveur (isasrv.xml)
        /// </summary>
        [OperationContract]
        BusinessResult<bool> VerifierMonoSociete();

        /// <summary>
        /// Retourner la liste des codes activités modèles du dossier sélectionné dans la comboBox liste des dossiers.
        /// </summary>
        /// <param name="appliName"> nom de l'application sélectionnée pour lire les activités : la liste déroulante des noms de l'application</param>
        /// <returns> la liste des codes activités admissibles </returns>
        [OperationContract]
        BusinessResult<List<string>> RetournerCodesActivites(string appliName);

        /// <summary>
        /// Retourner la liste des codes activités modèles du dossier sélectionné dans la comboBox liste des dossiers.
        /// </summary>
        /// <param name="appliName"> nom de l'application sélectionnée</param>
        /// <returns> la liste des codes activités admissibles </returns>
        [OperationContract]
        BusinessResult<List<string>> RetournerCodesModules(string appliName);

        /// <summary>
        /// Copies the general third-party settings.
        /// </summary>
        [OperationContract]
        BusinessResult DupliquerParamGenTiers(ParamGenTiers parametres);

        [OperationContract]
        BusinessResult DupliquerVendeurs(List<Vendeur> listeVendeurs);

        [OperationContract]
        BusinessResult DupliquerRepresentants(List<Representant> listeRepresentants);

        [OperationContract]
        BusinessResult DupliquerTransporteurs(List<Transporteur> listeTransporteurs);

        [OperationContract]
        BusinessResult DupliquerBureauxDouanes(List<BureauDouanes> listeBureauDouanes);

        [OperationContract]
        BusinessResult DupliquerRepresentantsFiscaux(List<RepresentantFiscal> listeRepresentantsFiscaux);
        
        [OperationContract]
        BusinessResult DupliquerCollaborateurs(List<CollaborateurGC> listeCollaborateurs);

        [OperationContract]
        BusinessResult DupliquerDepots(List<Depot> listeDepot);

        /// <summary>
        /// The returned family id mapping lets later copied records point at the families created
        /// in the target.
        /// </summary>
        [OperationContract]
        BusinessResult<Dictionary<Guid, Guid>> DupliquerFamillesTiers(List<FamilleTiers> listeFamilleTiers);

        /// <summary>
        /// Clients are copied in two passes: this call creates them with partial data, then
        /// CompleterClients fills in the rest.
        /// </summary>
        [OperationContract]
        BusinessResult DupliquerClientsIncomplets(List<ClientSaisie> listeClients);

        /// <summary>
        /// Second pass over clients that were already created by DupliquerClientsIncomplets.
        /// </summary>
        [OperationContract]
        BusinessResult CompleterClients(List<ClientSaisie> listeClients);

        [OperationContract]
        BusinessResult DupliquerFournisseurs(List<FournisseurSaisie> listeFournisseurs);

        /// <summary>
        /// The returned title id mapping is for remapping records that refer to titles.
        /// </summary>
        [OperationContract]
        BusinessResult<Dictionary<Guid, Guid>> DupliquerTitres(List<Titre> listeTitres);

        /// <summary>
        /// The returned phone type id mapping is for remapping phone numbers that refer to those
        /// types.
        /// </summary>
        [OperationContract]
        BusinessResult<Dictionary<Guid, Guid>> DupliquerTypeTelephones(List<TypeTelephone> listeTypeTelADupliquerDuDossierSource);

        /// <summary>
        /// Copies the free-field definitions together with their value lists from the source file.
        /// </summary>
        [OperationContract]
        BusinessResult DupliquerZonesLibresTiers(List<TiersZoneLibre> listeZonesLibresTiersDuDossierSource, List<TiersZoneLibreListeValeur> listeValeurDossierSource);

        [OperationContract]
        BusinessResult DupliquerFoireSalon(List<FoireSalon> listeFoiresSalons);

        /// <summary>
        /// The returned function id mapping is for remapping collaborators that refer to those
        /// functions.
        /// </summary>
        [OperationContract]
        BusinessResult<Dictionary<Guid, Guid>> DupliquerFonctionsCollaborateur(List<FonctionCollaborateur> listeFonctionsCollaborateurs);

        /// <summary>
        /// The returned profile id mapping is for remapping records that refer to commercial
        /// profiles.
        /// </summary>
        [OperationContract]
        BusinessResult<Dictionary<Guid, Guid>> DupliquerProfilsCommerciaux(List<ProfilCommercial> listeProfilsCommerciaux);
    }
}
