using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.CFGIP.General.Parametres.Tiers.CarnetAdresses;
using Lanlavik.Data;
using Lanlavik.GC.Common.Divers;
using Lanlavik.GC.Common.Moulinette;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.Progiciel.Data.Treatment;

// The contracts of the GC's common services, as their client-side callers use them. The server
// hosts each one at its own address (see ServiceProvider).
namespace Lanlavik.GC.Common.Contracts
{
    [ServiceContract]
    public partial interface IActivationFonctionnaliteService
    {
        [OperationContract]
        BusinessResult<IEnumerable<ActivationFonctionnalite>> ChargerListe();
    }
}

namespace Lanlavik.GC.Common
{
    [ServiceContract]
    public partial interface IAideUtilisateurService
    {
        [OperationContract]
        BusinessResult<IEnumerable<AideUtilisateur>> ChargerListeAideUtilisateurAAfficher();
    }

    [ServiceContract]
    public partial interface IAuditeurService
    {
        [OperationContract]
        BusinessResult IncrementerCompteur(string codeCompteur);

        [OperationContract]
        Dictionary<string, string> ChargerDonneesDotNet();
    }

    [ServiceContract]
    public partial interface ICommonDataProviderService
    {
        /// <summary>The reference data of the entity types named in listeIdService.</summary>
        [OperationContract]
        CommonDonneesRef ChargerDonneesReference(List<string> listeIdService, out BusinessResult businessResult);
    }

    [ServiceContract]
    public partial interface IDonneesFixesCommunService
    {
        [OperationContract]
        BusinessResult<IEnumerable<Langue>> ChargerListeLangue();
    }

    [ServiceContract]
    public partial interface IEntreeApplicationService
    {
        [OperationContract]
        BusinessResult<bool> VerifierEntrFiscDemat();
    }

    [ServiceContract]
    public partial interface IEntrepriseFacturanteService
    {
        [OperationContract]
        BusinessResult<List<EntrepriseFacturante>> ChargerListeEntreprisesFacturantes();
    }

    [ServiceContract]
    public partial interface IEtatFenetreService
    {
        [OperationContract]
        EtatFenetre ChargerEtatFenetreParId(Guid id, out BusinessResult br);

        [OperationContract]
        EtatFenetre ChargerEtatFenetreParFenetreId(CommonCst.Fenetre fenetre, out BusinessResult br);

        [OperationContract]
        EtatFenetre ChargerEtatFenetreParFenetreIdEtSocieteId(CommonCst.Fenetre fenetre, Guid societeId, out BusinessResult br);

        [OperationContract]
        List<EtatFenetre> ChargerListeSimpleEtatFenetre(CommonCst.Fenetre fenetre, out BusinessResult br);
    }

    [ServiceContract]
    public partial interface IIntegrerMajService
    {
        [OperationContract]
        BusinessResult IntegrerFichiers(List<FichierMAJ> fichiers, InfosContext infosContext);
    }

    [ServiceContract]
    public partial interface IJournalService
    {
        [OperationContract]
        BusinessResult AjouterTreatmentReport(TreatmentReport treatmentReport, ContexteJournal contexteJournal, bool checkTreatment = true);
    }

    [ServiceContract]
    public partial interface IMoulinetteInteropManagerService
    {
        [OperationContract]
        BusinessResult ExecuterMoulinette(InfosMoulinette infosMoulinette);

        [OperationContract]
        BusinessResult ExecuterMoulinettePostDelphi(InfosMoulinette infosMoulinette);
    }

    [ServiceContract]
    public partial interface IMoulinetteControleIntegriteRapportDeTraitementService
    {
        [OperationContract]
        BusinessResult SauverMoulinetteControleIntegriteRapportDeTraitement(Guid societeId, Guid siteId, bool estSiteCentral);
    }

    [ServiceContract]
    public partial interface IParametreSauvegardeService
    {
        [OperationContract]
        BusinessResult SauverParametreSauvegarde();

        [OperationContract]
        BusinessResult<bool> ChargerParametreEnvoiSauvegarde();
    }

    [ServiceContract]
    public partial interface IProtectionService
    {
        /// <summary>The modules of the dossier's base, each with whether it is active.</summary>
        [OperationContract]
        BusinessResult<Dictionary<string, bool>> ObtenirModules();

        [OperationContract]
        BusinessResult SauvegarderVolumetriesConsommeesParadox(int nombreBouteilles, int nombreSitesDistants, int nombreTPVReseauNonDistant);
    }

    [ServiceContract]
    public partial interface ISauvegardeService
    {
        [OperationContract]
        void RenommerBase(string nomBase, string nouveauNom, bool ecraser, out BusinessResult br);
    }

    [ServiceContract]
    public partial interface IVisibiliteCommunService
    {
        [OperationContract]
        VisibiliteCommun ChargerVisibilite(VisibiliteCommunEnum concept, out BusinessResult br);

        [OperationContract]
        void ChargerListeVisibilite(List<VisibiliteCommunEnum> concepts, ref List<VisibiliteCommun> visibilites);
    }
}

namespace Lanlavik.GC.Common.SignaturesNumeriques
{
    [ServiceContract]
    public partial interface IParamSignatureStreamingService
    {
        /// <summary>Les paramètres de signature de la société, avec le fichier du certificat en flux.</summary>
        [OperationContract]
        ParamSignatureStreamResponse ChargerParamSignature(ParamSignatureParameters parametres);

        [OperationContract]
        BusinessResult DesactiverSignature(Guid societeId);
    }
}

namespace Lanlavik.GC.Common.Parametres.Tiers.CarnetAdresses
{
    [ServiceContract]
    public partial interface IGCCarnetAdressesService
    {
        [OperationContract]
        BusinessResult<List<TiersCarnetAdresses>> DonnerListeTiersCarnetAdressesSelonFiltre(CriteresListeCarnetAdresses criteres);
    }
}
