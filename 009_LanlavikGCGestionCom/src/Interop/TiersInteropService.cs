using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;


using Lanlavik.ComponentModel;

using Lanlavik.Data;

using Lanlavik.Windows;
using Lanlavik.Windows.Host;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Divers;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.GestionCom.Expeditions;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.GC.GestionCom.Interop.Properties;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;

using Lanlavik.GC.GestionCom.Tiers.FicheInformation;
using Lanlavik.Runtime.InteropServices.Serialization;

using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using System.Globalization;
using TransporteurChargementEnum = Lanlavik.GC.GestionCom.Tiers.TiersCst.TransporteurChargementEnum;

namespace Lanlavik.GC.GestionCom.Interop
{
  /// <summary>
  /// Classe chargée de gérer tous les services interop fournie
  /// par le natif pour la validation des tiers.
  /// </summary>
  public partial class TiersInteropService : InteropServiceBase, ITiersInteropService
  {
    #region Constantes

    /// <summary>
    /// Nom de la classe qui effectue les interopérabilité côté Delphi
    /// </summary>
    private const String ClassNameInterop = "TTiersInteropManager";

    /// <summary>
    /// Commande qui effectue la suppression d'un tiers
    /// </summary>
    private const String CommandSupprimerTiersParId = "SupprimerTiersParId";

    /// <summary>
    /// Commande qui effectue la suppression d'un site
    /// </summary>
    private const String CommandSupprimerSiteParId = "SupprimerSiteParId";

    /// <summary>
    /// Commande a exécuter pour invalider les caches listes.
    /// </summary>    
    private const String CommandInvaliderCachesListesTiers = "InvaliderCachesListesTiers";

    /// <summary>
    /// Commande a exécuter pour invalider le cache listes sites.
    /// </summary>    
    private const String CommandInvaliderCacheSite = "InvaliderCacheSite";

    /// <summary>
    /// Nom commande a exécuter pour invalider le cache listes foires.
    /// </summary>    
    private const String CommandInvaliderCacheFoire = "InvaliderCacheFoire";

    /// <summary>
    /// Nom commande a exécuter pour invalider le cache listes moyens de contact.
    /// </summary>    
    private const String CommandInvaliderCacheMoyenContact = "CommandInvaliderCacheMoyenContact";

    /// <summary>
    /// Nom commande a exécuter pour initialiser la transformation d'un depot en tiers.
    /// </summary>    
    private const String CommandTransformerDepotEnTiers = "CommandTransformerDepotEnTiers";

    /// <summary>
    /// Nom de la commande permettant de supprimer les contacts associés à une fiche tiers.
    /// </summary>    
    private const String CommandSupprimerContactsTiers = "SupprimerContactsTiers";

    /// <summary>
    ///Commande permettant de charger la liste de fournisseurs
    /// </summary>    
    private const String CommandChargerListeFournisseurs = "ChargerListeFournisseurs";

    /// <summary>
    /// Commande a exécuter pour sauver une famille tiers.
    /// </summary>    
    private const String CommandSauverFamilleTiers = "CommandSauverFamilleTiers";

    /// <summary>
    /// Commande a exécuter pour supprimer une famille tiers.
    /// </summary>    
    private const String CommandSupprimerFamilleTiers = "CommandSupprimerFamilleTiers";

    /// <summary>
    /// Nom de la commande permettant de savoir s'il existe des événements d'agenda
    /// concernant le collaborateur passé en paramètre.
    /// </summary>    
    private const String CommandExisteTravailPourCollaborateurApresDate =
      "ExisteTravailPourCollaborateurApresDate";

    /// <summary>
    /// Nom de la commande permettant de savoir s'il existe des RDV GRC
    /// concernant le collaborateur passé en paramètre.
    /// </summary>    
    private const String CommandExisteRDVPourCollaborateurApresDate =
      "ExisteRDVPourCollaborateurApresDate";

    /// <summary>
    /// Nom de la commande permettant de savoir si on peut supprimer le collaborateur passé en paramètre.
    /// </summary>    
    private const String CommandPeutSupprimerCollaborateur =
      "PeutSupprimerCollaborateur";

    /// <summary>
    /// Commande qui sauvegarde le paramétrage général des tiers.
    /// </summary>
    private const String CommandSauverParamGenTiers = "SauverParamGenTiers";

    /// <summary>
    /// Commande a exécuter sauver un collaborateur.
    /// </summary>    
    private const String CommandSauverCollaborateur = "CommandSauverCollaborateur";

    /// <summary>
    /// Commande a exécuter pour supprimer un collaborateur.
    /// </summary>    
    private const String CommandSupprimerCollaborateur = "CommandSupprimerCollaborateur";

    /// <summary>
    /// Commande a exécuter pour sauver un vendeur.
    /// </summary>    
    private const String CommandSauverVendeur = "CommandSauverVendeur";

    /// <summary>
    /// Commande a exécuter pour supprimer un vendeur.
    /// </summary>    
    private const String CommandSupprimerVendeur = "CommandSupprimerVendeur";

    /// <summary>
    /// Commande a exécuter pour imprimer la liste des transporteurs.
    /// </summary>    
    private const String CommandImprimerListeTransporteurs = "CommandImprimerListeTransporteurs";

    /// <summary>
    /// Commande a exécuter pour sauver un transporteur.
    /// </summary>    
    private const String CommandSauverTransporteur = "CommandSauverTransporteur";

    /// <summary>
    /// Commande a exécuter pour supprimer un transporteur.
    /// </summary>    
    private const String CommandSupprimerTransporteur = "CommandSupprimerTransporteur";

    /// <summary>
    /// Commande à exécuter pour savoir si on peut supprimer le transporteur passé en paramètre.
    /// </summary>    
    private const String CommandPeutSupprimerTransporteur = "CommandPeutSupprimerTransporteur";

    /// <summary>
    /// Commande a exécuter pour sauver un représentant fiscal.
    /// </summary>    
    private const String CommandSauverRepresentantFiscal = "CommandSauverRepresentantFiscal";

    /// <summary>
    /// Commande a exécuter pour supprimer un représentant fiscal.
    /// </summary>    
    private const String CommandSupprimerRepresentantFiscal = "CommandSupprimerRepresentantFiscal";

    /// <summary>
    /// Commande à exécuter pour savoir si on peut supprimer le représentant fiscal passé
    /// en paramètre.
    /// </summary>    
    private const String CommandPeutSupprimerRepresentantFiscal =
      "CommandPeutSupprimerRepresentantFiscal";

    /// <summary>
    /// Commande a exécuter pour sauver un client.
    /// </summary>    
    private const String CommandSauverClient = "CommandSauverClient";

    /// <summary>
    /// Commande a exécuter pour sauver une entreprise.
    /// </summary>    
    private const String CommandSauverEntreprise = "CommandSauverEntreprise";

    /// <summary>
    /// Commande a exécuter pour supprimer un client.
    /// </summary>    
    private const String CommandSupprimerClient = "CommandSupprimerClient";

    /// <summary>
    /// Commande a exécuter pour savoir si on peut supprimer un client.
    /// </summary>    
    private const String CommandPeutSupprimerClient = "CommandPeutSupprimerClient";

    /// <summary>
    /// Commande a exécuter pour savoir si on peut rendre un client inutilisable.
    /// </summary>    
    private const String CommandPeutRendreClientInutilisable = "CommandPeutRendreClientInutilisable";

    /// <summary>
    /// Nom commande a exécuter pour le chargement de la liste moyen contact.
    /// </summary>
    private const string CommandChargerListeMoyenContact = "CommandChargerListeMoyenContact";

    /// <summary>
    /// Commande a exécuter pour sauver un représentant.
    /// </summary>    
    private const String CommandSauverRepresentant = "CommandSauverRepresentant";

    /// <summary>
    /// Commande a exécuter pour supprimer un représentant.
    /// </summary>    
    private const String CommandSupprimerRepresentant = "CommandSupprimerRepresentant";

    /// <summary>
    /// Commande a exécuter pour savoir si on peut supprimer un représentant.
    /// </summary>    
    private const String CommandPeutSupprimerRepresentant = "CommandPeutSupprimerRepresentant";

    /// <summary>
    /// Commande a exécuter pour déclencher le traitement de mise à jour des documents associés à un représentant
    /// </summary>    
    private const String CommandLancerMiseAJourDocumentsAssociesRepresentant = "CommandLancerMiseAJourDocumentsAssociesRepresentant";

    /// <summary>
    /// Commande a exécuter pour déclencher le traitement de mise à jour de la base et du taux de commission
    /// </summary>    
    private const String CommandLancerMiseAJourBaseEtTauxCommission = "CommandLancerMiseAJourBaseEtTauxCommission";

    /// <summary>
    /// Commande a exécuter pour savoir si on peut supprimer un vendeur.
    /// </summary>    
    private const String CommandPeutSupprimerVendeur = "CommandPeutSupprimerVendeur";

    /// <summary>
    /// Commande a exécuter pour sauver un bureau de douane.
    /// </summary>    
    private const String CommandSauverBureauDouane = "CommandSauverBureauDouane";

    /// <summary>
    /// Commande a exécuter pour supprimer un bureau de douane.
    /// </summary>    
    private const String CommandSupprimerBureauDouane = "CommandSupprimerBureauDouane";

    /// <summary>
    /// Commande a exécuter pour synchroniser les clients après leur mise à jour.
    /// </summary>    
    private const String CommandSynchroniserClients = "CommandSynchroniserClients";

    /// <summary>
    /// Commande a exécuter pour synchroniser les fournisseurs après leur mise à jour.
    /// </summary>    
    private const String CommandSynchroniserFournisseurs = "CommandSynchroniserFournisseurs";

    /// <summary>
    /// Commande a exécuter pour synchroniser le tiers après sa mise à jour.
    /// </summary>    
    private const String CommandSynchroniserTiers = "CommandSynchroniserTiers";

    /// <summary>
    /// Commande a exécuter pour sauver un fournisseur.
    /// </summary>    
    private const String CommandSauverFournisseur = "CommandSauverFournisseur";

    /// <summary>
    /// Commande a exécuter pour supprimer un fournisseur.
    /// </summary>    
    private const String CommandSupprimerFournisseur = "CommandSupprimerFournisseur";

    /// <summary>
    /// Commande a exécuter pour savoir si on peut supprimer un fournisseur.
    /// </summary>    
    private const String CommandPeutSupprimerFournisseur = "CommandPeutSupprimerFournisseur";

    /// <summary>
    /// Commande a exécuter pour savoir si on peut rendre les clients inutilisables.
    /// </summary>    
    private const String CommandEstPossibleRendreClientsInutilisables = "CommandEstPossibleRendreClientsInutilisables";

    /// <summary>
    /// Commande a exécuter réécrire les moyens de contact associés à une fiche tiers (Fax, Mail, ...) qui ont pour Type de contact "Pas de préférences".
    /// </summary>    
    private const String CommandCreerMoyenContactPreferentiel = "CommandCreerMoyenContactPreferentiel";

    /// <summary>
    /// Commande a exécuter pour sauver un dépôt.
    /// </summary>    
    private const String CommandSauverDepot = "CommandSauverDepot";

    /// <summary>
    /// Commande a exécuter pour savoir si on peut supprimer un dépôt.
    /// </summary>    
    private const String CommandPeutSupprimerDepot = "CommandPeutSupprimerDepot";

    /// <summary>
    /// Commande a exécuter pour supprimer un dépot.
    /// </summary>    
    private const String CommandSupprimerDepot = "CommandSupprimerDepot";

    /// <summary>
    /// Commande a exécuter pour créer en consignation, un client ou un fournisseur, à partir d'un dépôt.
    /// </summary>
    private const string CommandCreerClientFournEnTantQueDepotConsigne = "CommandCreerClientFournEnTantQueDepotConsigne";

    /// <summary>
    /// Nom commande a exécuter pour le chargement de la liste sujet GRC.
    /// </summary>
    private const string CommandChargerListeSujetGRC = "CommandChargerListeSujetGRC";

    /// <summary>
    /// Nom commande a exécuter pour ouvrir le mailling et/ou l etiquette à partir de la liste des clients.
    /// </summary>
    private const string CommandOuvrirMaillingEtiquetteListeClient = "CommandOuvrirMaillingEtiquetteListeClient";

    /// <summary>
    /// Nom commande a exécuter pour ouvrir le mailling et/ou l etiquette à partir de la liste des fournisseurs.
    /// </summary>
    private const string CommandOuvrirMaillingEtiquetteListeFournisseur = "CommandOuvrirMaillingEtiquetteListeFournisseur";

    /// <summary>
    /// Nom commande a exécuter pour imprimer le verso de la liste des clients à partir de la liste des clients.
    /// </summary>
    private const string CommandImprimerVersListeClient = "CommandImprimerVersListeClient";

    /// <summary>
    /// Nom commande a exécuter pour imprimer le verso de la liste des fournisseurs à partir de la liste des fournisseurs.
    /// </summary>
    private const string CommandImprimerVersListeFournisseur = "CommandImprimerVersListeFournisseur";

    /// <summary>
    /// Nom commande a exécuter pour donner la liste des pays (Code + Libellé).
    /// </summary>
    private const string CommandDonnerListePays = "CommandDonnerListePays";

    /// <summary>
    /// Nom de la commande permettant de journaliser une fusion de client.
    /// </summary>
    private const string CommandJournaliserFusionClient = "CommandJournaliserFusionClient";

    /// <summary>
    /// Nom de la commande permettant de journaliser une fusion de Client/Fournisseur Forcee.
    /// </summary>
    private const string CommandJournaliserFusionClientFournisseurForce = "CommandJournaliserFusionClientFournisseurForce";

    /// <summary>
    /// Nom de la commande permettant de charger la liste des relations clients de type travail (le type "relation" a été retiré).
    /// </summary>    
    private const String CommandChargerListeRelationClient = "CommandChargerListeRelationClient";

    /// <summary>
    /// Commande a exécuter pour modifier une relation GRC Paradox.
    /// </summary>    
    private const String CommandModifierRelationGRC = "CommandModifierRelationGRC";

    /// <summary>
    /// Nom commande a exécuter pour le mise à jour de la table commune
    /// </summary>
    private const string CommandMajCommunes = "CommandMajCommunes";

    /// <summary>
    /// Nom commande a exécuter pour donner la  quantité max de TPVs réseaux autorisés à l'envoi, par période de 24h
    /// </summary>
    private const string CommandDonnerVolumetrieTPVReseau = "CommandDonnerVolumetrieTPVReseau";
    #endregion

    #region Header Méthodes

    #region Services

    /// <summary>
    /// Méthode permettant de gérer les inter-opérabilités localement sur le dll interop
    /// </summary>
    /// <param name="sender">Emetteur de l'évèment</param>
    /// <param name="e">Arguments de l'évèment</param>
    protected override void CallFromNativeWorld(object sender, CallBackEventArgs e)
    {
      // Starts empty so a command that adds nothing leaves the native side with no violations.
      // Commands that match no branch leave the event arguments untouched.
      BusinessResult br = new BusinessResult();
      if (e.Command.Equals(CommandSupprimerTiersParId))
      {
        // Suppression d'un tiers

        br = ServiceProviderHelper<Tiers.ITiersService>.Instance.SupprimerTiersParId(new Guid(e.Arguments));

        if (br.HasViolations())
        {
          // Only the first violation's message goes back to the native side; any others in the
          // result are dropped.
          e.Result = br.Violations[0].Message;
          return;
        }
        // The native caller reads the text result: a violation message means failure, and a single
        // space means success. This branch never sends back an empty string.
        e.Result = " "; // Pour faire plaisir à Delphi
      }
      else if (e.Command.Equals(CommandSupprimerSiteParId))
      {
        // Suppression d'un site
        ServiceProviderHelper<Tiers.ITiersService>.Instance.SupprimerSiteParId(new Guid(e.Arguments), out br);
        // Same reply rule as the deletion of a tiers: first violation message on failure, a single
        // space on success.
        if (br.HasViolations())
        {
          e.Result = br.Violations[0].Message;
          return;
        }
        e.Result = " "; // Pour faire plaisir à Delphi
      }
      else if (e.Command.Equals(CommandInvaliderCachesListesTiers))
      {
        InvaliderCachesListesTiers();
      }
      else if (e.Command.Equals(CommandInvaliderCacheSite))
      {
        // Appel au UIService pour invalider le cache listes sites.
        var proxy = InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription);
        proxy.SiteUIService.InvaliderListe();
      }
      else if (e.Command.Equals(CommandInvaliderCacheFoire))
      {
        // Appel au UIService pour invalider le cache listes foires.
        var proxy = InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription);
        proxy.FoireUIService.InvaliderListe();
      }
      else if (e.Command.Equals(CommandSupprimerContactsTiers))
      {
        // Suppression contacts d'un tiers
        br = ServiceProviderHelper<Tiers.IContactService>.Instance.SupprimerContacts(new Guid(e.Arguments));

        // Same reply rule as the other deletions: first violation message on failure, a single
        // space on success.
        if (br.HasViolations())
        {
          e.Result = br.Violations[0].Message;
          return;
        }
        e.Result = " "; // Pour faire plaisir à Delphi
      }
      else if (e.Command.Equals(CommandInvaliderCacheMoyenContact))
      {
        var proxy = InstanceFor<MoyenContactUIService>(MoyenContactUIService.DefaultDescription);
        proxy.InvaliderListe();
      }
      else if (e.Command.Equals(CommandTransformerDepotEnTiers))
      {
        // The arguments are XML for a TiersRoleInterop carrying the depot code and the target
        // tiers type as a string.
        TiersRoleInterop infosTiersRole = RecupererInfosTiersRole(e.Arguments);
        // Errors from this path are shown to the user inside the call and are not returned through
        // the event arguments.
        CreerDepotEnTantQueTiers(infosTiersRole);
      }
      else if (e.Command.Equals(CommandCreerClientFournEnTantQueDepotConsigne))
      {
        // The arguments hold the Guid of the client or supplier. Company, wine-software flag and
        // TPV option come from the current application and dossier contexts, not from the native
        // side.
        br.Merge(ServiceProviderHelper<IGestionRolesTiersService>.Instance.AjouterDepotConsigneDepuisClientFournisseur(new Guid(e.Arguments), UIContextBase<InfosDossierUIContext>.DefaultContext.SocieteEntreeAppliId, UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole, UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeOptionTPVActive));
        e.BusinessResult = br;
      }
      else if (e.Command.Equals(CommandJournaliserFusionClient))
      {
        // Guid.Parse on either id throws before anything is saved if the native side sends a
        // malformed id.
        JournalisationFusionClientInterop journalisationFusionClientInterop =
            SerializeHelper.Deserialize<JournalisationFusionClientInterop>(e.Arguments);
        // Ajout du message dans la base SQL
        JournalisationFusionClient journalisationFusionClient = new JournalisationFusionClient
        {
          Date = DateTime.Now,
          Id = Guid.NewGuid(),
          TiersDestinationId = Guid.Parse(journalisationFusionClientInterop.TiersDestinationId),
          TiersOrigineId = Guid.Parse(journalisationFusionClientInterop.TiersOrigineId)
        };
        // Each call writes a new row with a fresh id and the local time, so the same merge logged
        // twice gives two rows.
        br.Merge(ServiceProviderHelper<ITiersService>.Instance.EnregistrerTiersFusion(journalisationFusionClient));

        // Ajout du message dans le fichier paradox
        // On charge le contexte journal
        ContexteJournal contexteJournal = JournalUIRules.DonnerContexteJournal(UIContextBase<InfosDossierUIContext>.DefaultContext, ClientContext.Current);

        // On charge le site en cours
        BusinessResult<TPV.Site> resultSite = InstanceFor<Tiers.SiteUIService>(Tiers.SiteUIService.DefaultDescription).DonnerElement(UIContextBase<InfosDossierUIContext>.DefaultContext.SiteId);
        // A failed site lookup is merged into the result, but the journal entry is still written,
        // without a site code.
        br.Merge(resultSite);
        if (resultSite.IsSuccess && (resultSite.Value != null))
        {
          contexteJournal.CodeSite = resultSite.Value.Code;
        }

        // On crée le treatmentReport
        TreatmentReport treatmentReport = JournalRules.CreerEvenementJournal(contexteJournal,
          ApplicationResources.Instance.GetString("Common.Journal.FusionClient", journalisationFusionClientInterop.TiersCodeOrigine, journalisationFusionClientInterop.TiersNomOrigine, journalisationFusionClientInterop.TiersCodeDestination, journalisationFusionClientInterop.TiersNomDestination), CommonCst.GCTreatmentTypeEnum.FusionClient, true);
        // Written whatever the SQL save above returned. Failures from every step pile up in the
        // same result handed back to the native side.
        br.Merge(ServiceProviderHelper<IJournalService>.Instance.AjouterTreatmentReport(treatmentReport, contexteJournal, true));

        // On retourne le résulat au natif
        e.BusinessResult = br;
      }
      else if (e.Command.Equals(CommandJournaliserFusionClientFournisseurForce, StringComparison.Ordinal))
      {
        // Ajout du message dans le fichier paradox
        // On charge le contexte journal
        ContexteJournal contexteJournal = JournalUIRules.DonnerContexteJournal(UIContextBase<InfosDossierUIContext>.DefaultContext, ClientContext.Current);

        // On charge le site en cours
        BusinessResult<TPV.Site> resultSite = InstanceFor<Tiers.SiteUIService>(Tiers.SiteUIService.DefaultDescription).DonnerElement(UIContextBase<InfosDossierUIContext>.DefaultContext.SiteId);
        // As for the client merge: a missing or failed site only leaves CodeSite unset; the
        // journal entry is still created.
        br.Merge(resultSite);
        if (resultSite.IsSuccess && (resultSite.Value != null))
        {
          contexteJournal.CodeSite = resultSite.Value.Code;
        }

        // On crée le treatmentReport
        TreatmentReport treatmentReport = JournalRules.CreerEvenementJournal(contexteJournal,
          ApplicationResources.Instance.GetString("ReferenceResources.GCGestCom.TreatmentType.RECFO"), CommonCst.GCTreatmentTypeEnum.RecalculFormuleClient, true);
        // The message comes from a fixed resource key, with no arguments from the native call, so
        // every forced merge logs the same text.
        br.Merge(ServiceProviderHelper<IJournalService>.Instance.AjouterTreatmentReport(treatmentReport, contexteJournal, true));

        // On retourne le résulat au natif
        e.BusinessResult = br;
      }
      else if (e.Command.Equals(CommandDonnerVolumetrieTPVReseau))
      {
        // Looks up the licence volume by code, ignoring case; only the first match is used.
        var volTpvReseau = ClientContext.Current.InstalledLicence.Volumes.FirstOrDefault(v => string.Equals( v.Code,CommonCst.Protection2013.Volumetries.TPVReseau, StringComparison.OrdinalIgnoreCase));
        if (volTpvReseau!=null)
        {
          // Invariant culture keeps the number free of local grouping or decimal signs, so 1500 is
          // sent as "1500" whatever the user's locale.
          e.Result = Convert.ToString(volTpvReseau.Value, CultureInfo.InvariantCulture);
        }
        else
        {
          // No such volume in the licence is reported as a quota of zero rather than as an error.
          e.Result = "0";
        }

      }
    }
    #endregion
    #endregion

    #region Méthodes privées

    /// <summary>
    /// Récupère les infos issues du natif sous forme de string XML et les transforme en un objet TiersRoleInterop.
    /// </summary>
    /// <param name="infosXML">Infos XML contenant les données d'un tier role.</param>
    /// <returns>Un objet TiersRoleInterop.</returns>
    private static TiersRoleInterop RecupererInfosTiersRole(String infosXML)
    {
      // Thin wrapper so the XML from the native side is parsed in one place.
      return SerializeHelper.Deserialize<TiersRoleInterop>(infosXML);
    }

    /// <summary>
    /// Crée un nouveau tiers à partir d'un dépôt.
    /// </summary>
    /// <param name="infosTiersRole">Paramètre utilisé pour la création du tiers.</param>
    private void CreerDepotEnTantQueTiers(TiersRoleInterop infosTiersRole)
    {
      // Collects every failure of the lookup and the creation so they can be shown together at the
      // end.
      BusinessResult br = new BusinessResult();

      // On récupère le dépôt, avec le même code que l'entreprise en cours.
      BusinessResult<Depot> resultDepot = ObtenirDepot(infosTiersRole.CodeTiers);
      // A depot that cannot be found leaves Value null with a successful result, so nothing is
      // created and no message is shown.
      br.Merge(resultDepot);
      if (resultDepot.IsSuccess && (resultDepot.Value != null))
      {
        // Création du tiers à partir du dépôt.
        br.Merge(CreerTiersDepuisDepot(resultDepot.Value, infosTiersRole.TypeTiers));
      }
      // Shows the violations to the user here, because the native callback gets no result back
      // from this command.
      UIBusinessResultHelper.ShowViolations(br, false);
    }

    /// <summary>
    /// Obtenir le Dépôt à partir de son code.
    /// </summary>
    /// <param name="code">Code du dépôt.</param>
    /// <returns>Une varible de type Dépôt.</returns>
    private BusinessResult<Depot> ObtenirDepot(String code)
    {
      // Returns success with a null Value when the list loads but no depot has the code.
      BusinessResult<Depot> result = new BusinessResult<Depot>();

      // Loads the whole depot list and filters in memory; there is no lookup by code.
      BusinessResult<IEnumerable<Depot>> resultat = InstanceFor<DepotUIService>(DepotUIService.DefaultDescription).DonnerListe();
      result.Merge(resultat);
      if (resultat.IsSuccess)
      {
        // Codes are compared ignoring case, so "dep1" finds "DEP1". With duplicates, the first in
        // list order wins.
        result.Value = resultat.Value.FirstOrDefault(d => String.Equals(d.Code, code, StringComparison.OrdinalIgnoreCase));
      }
      return result;
    }

    /// <summary>
    /// Création d'un tiers depuis le dépôt.
    /// </summary>
    /// <param name="depot">Dépôt à partir duquel créer le tiers.</param>
    /// <param name="typeTiers">Type de tiers à créer.</param>
    /// <returns>Un BusinessResult</returns>
    private BusinessResult CreerTiersDepuisDepot(Depot depot, String typeTiers)
    {
      // Any failure from here on is returned before a dialog is shown or anything is saved.
      BusinessResult br = new BusinessResult();

      // Récupération des rôles de l'id du dépôt.
      BusinessResult<Dictionary<Guid, RolesTiers>> resultRolesTiersDepot = ServiceProviderHelper<IGestionRolesTiersService>.Instance.ObtenirRoles(new[] { depot.Id });
      // Roles are asked for a single id, so the dictionary holds at most that one key.
      br.Merge(resultRolesTiersDepot);
      if (!br.IsSuccess)
      {
        return br;
      }
      // Des roles ont-ils été récupérées ? Dans le cas contraire, on en force un vide. L'objectif étant d'appliquer ensuite les autres méthodes.
      RolesTiers rolesTiersDepot;
      // A depot with no roles entry is treated as a bare depot. ExisteDejaTiersNET then returns
      // false, and the full creation path that builds a new person or company runs.
      if (resultRolesTiersDepot.Value.ContainsKey(depot.Id))
      {
        rolesTiersDepot = resultRolesTiersDepot.Value[depot.Id];
      }
      else
      {
        rolesTiersDepot = new RolesTiers { EstDepot = true };
      }

      // Récupération du type de tiers à créer.
      TypeTiersEnum typeTiersFinal = EnumHelper.GetValueOfEnum<TypeTiersEnum>(typeTiers);

      // One flag serves both roles: it holds the client answer when the depot is a client, else
      // the supplier answer, else false.
      bool estDepotDeClientPersonnePhysique = false;
      BusinessResult<Boolean> resultDepotAussiClientPersonnePhysique;
      // Si le dépôt est déjà client, récupération de l'information pour savoir si c'est une personne physique ou morale.
      if (rolesTiersDepot.EstClient)
      {
        // Vérification si le dépôt est personne physique.
        resultDepotAussiClientPersonnePhysique = ServiceProviderHelper<IDepotService>.Instance.DepotEstAussiClientPersonnePhysique(depot.Code);
        // The client check wins: when the depot is both client and supplier, the supplier check is
        // never made.
        br.Merge(resultDepotAussiClientPersonnePhysique);
        if (!resultDepotAussiClientPersonnePhysique.IsSuccess)
        {
          // Returns the failed check's own result rather than br.
          return resultDepotAussiClientPersonnePhysique;
        }
        estDepotDeClientPersonnePhysique = resultDepotAussiClientPersonnePhysique.Value;
      }
      // Si c'est un fournisseur, récupération de l'information pour savoir si la personne est morale ou physique.
      else if (rolesTiersDepot.EstFournisseur)
      {
        // Vérification si le dépôt est personne physique.
        BusinessResult<Boolean> resultDepotAussiFournisseurPersonnePhysique;
        resultDepotAussiFournisseurPersonnePhysique = ServiceProviderHelper<IDepotService>.Instance.DepotEstAussiFournisseurPersonnePhysique(depot.Code);
        br.Merge(resultDepotAussiFournisseurPersonnePhysique);
        if (!resultDepotAussiFournisseurPersonnePhysique.IsSuccess)
        {
          // Same early return as the client check, with the supplier check's own result.
          return resultDepotAussiFournisseurPersonnePhysique;
        }
        estDepotDeClientPersonnePhysique = resultDepotAussiFournisseurPersonnePhysique.Value;
      }

      // Vérification de la création possible du type de tiers.
      BusinessResult brDepotTransformationAutorise = GestionRolesTiersRules.EstDepotTransformationAutorise(rolesTiersDepot, typeTiersFinal, estDepotDeClientPersonnePhysique);
      // The transformation rules decide from the existing roles, the target type and the
      // natural-person flag. Any refusal stops here before the user is asked anything.
      br.Merge(brDepotTransformationAutorise);
      if (!br.IsSuccess)
      {
        return br;
      }
      // Only these seven types are handled. Any other value falls through and returns br
      // unchanged, with no error.
      switch (typeTiersFinal)
      {
        case TypeTiersEnum.Client:
          br.Merge(CreerClientDepuisDepot(depot, rolesTiersDepot));
          break;
        case TypeTiersEnum.Fournisseur:
          br.Merge(CreerFournisseurDepuisDepot(depot, rolesTiersDepot));
          break;
        case TypeTiersEnum.Collaborateur:
          br.Merge(CreerCollaborateurDepuisDepot(depot, rolesTiersDepot));
          break;
        case TypeTiersEnum.Representant:
          br.Merge(CreerRepresentantDepuisDepot(depot, rolesTiersDepot));
          break;
        case TypeTiersEnum.RepresentantFiscal:
          br.Merge(CreerRepresentantFiscalDepuisDepot(depot, rolesTiersDepot));
          break;
        case TypeTiersEnum.Transporteur:
          br.Merge(CreerTransporteurDepuisDepot(depot, rolesTiersDepot));
          break;
        case TypeTiersEnum.Vendeur:
          br.Merge(CreerVendeurDepuisDepot(depot, rolesTiersDepot));
          break;
      }
      return br;
    }

    /// <summary>
    /// Obtenir les infos tiers à partir du dépôt.
    /// </summary>
    /// <param name="depot">Dépôt à partir duquel créer le client.</param>
    /// <returns>Les infos tiers du dépôt.</returns>
    private static InfosTiersGC ObtenirInfosTiersDepuisDepot(Depot depot)
    {
      // Only code, id and visibility are carried over; the service that adds the role to an
      // existing tiers works from these.
      var infosTiersGC = new InfosTiersGC
      {
        Code = depot.Code,
        Id = depot.Id,
        Visibilite = depot.Visibilite
      };
      return infosTiersGC;
    }

    /// <summary>
    /// Vérifier si le dépôt à transformer n'est pas déjà un autre type de tiers.
    /// </summary>
    /// <param name="roles">Rôles du tiers à vérifier.</param>
    /// <returns>Un booléen.</returns>
    private static Boolean ExisteDejaTiersNET(RolesTiers roles)
    {
      // EstDepot is left out on purpose: any other role means a .NET tiers record already exists,
      // so only a new role is added to it instead of a new record being built.
      return roles.EstClient || roles.EstCollaborateur || roles.EstFournisseur || roles.EstRepresentant || roles.EstRepresentantFiscal || roles.EstTransporteur || roles.EstVendeur;
    }

    /// <summary>
    /// Ouvre la saisie du tiers, si le tiers n'est pas déjà affiché.
    /// </summary>
    /// <param name="formProxy">"UIFormProxy" Fenêtre de saisie.</param>
    /// <param name="idTiers">L'id du tiers.</param>
    /// <param name="denominationTiers">La dénomination du tiers.</param>
    /// <param name="ressourceIdTitreSaisie">La ressource du titre de la fenêtre.</param>
    /// <returns>Un BusinessResult contenant les messages d'erreurs.</returns>
    private static BusinessResult OuvrirSaisie(UIFormProxy formProxy, Guid idTiers, String denominationTiers, String ressourceIdTitreSaisie)
    {
      // Empty on a "No" answer, so declining to open the form is not an error.
      BusinessResult br = new BusinessResult();
      // The role label is the argument formatted into the question text.
      String msg = denominationTiers;
      // The question is asked even when the role already existed.
      if (DialogBox.ShowMessage("GestionCom.Tiers.SaisieTiers.QuestionOuvertureSaisieTiers", MessageBoxButton.YesNo, msg) == MessageBoxResult.Yes)
      {
        // Ouverture de la saisie du tiers, si le tiers n'existe pas déjà à l'affichage.
        if (formProxy.HasInstance() && UIManager.Instance.IsShowing(formProxy.GetInstance() as UIFormBase))
        {
          string titreTiers = ApplicationResources.Instance.GetString(ressourceIdTitreSaisie);
          br.AddError(BusinessErrorKindsGestionCom.GestionRolesTiers.FermerFenetreTiers, BusinessErrorResGestionCom.GestionRolesTiers.FermerFenetreTiers, titreTiers);
        }
        else
        {
          // Opens the form on the depot id, which is also the tiers id, since the new role shares
          // the depot's id.
          formProxy.Show(idTiers);
        }
      }
      return br;
    }

    /// <summary>
    ///  Création d'un collaborateur depuis le dépôt.
    /// </summary>
    /// <param name="depot">Dépôt à partir duquel créer le collaborateur.</param>
    /// <param name="roles">Rôles du tiers à vérifier.</param>
    /// <returns>Un BusinessResult.</returns>
    private BusinessResult CreerCollaborateurDepuisDepot(Depot depot, RolesTiers roles)
    {
      // Returned as a success with no messages if the user declines to create the role.
      BusinessResult br = new BusinessResult();
      String typeCollaborateur = ApplicationResources.Instance.GetString("GestionCom.Tiers.SaisieTiers.TypeTiersCollaborateur");
      // A depot that is already a collaborateur skips creation and goes straight to offering the
      // input form.
      if (!roles.EstCollaborateur)
      {
        // Answering No ends here, before anything is saved and before the form question.
        if (DialogBox.ShowMessage("GestionCom.Tiers.SaisieTiers.QuestionCreationRoleTiers", MessageBoxButton.YesNo, typeCollaborateur) == MessageBoxResult.No)
        {
          return br;
        }
        // With another role already present, only the collaborateur role is added to the existing
        // tiers record.
        if (ExisteDejaTiersNET(roles))
        {
          InfosTiersGC infosTiers = ObtenirInfosTiersDepuisDepot(depot);
          br.Merge(ServiceProviderHelper<IGestionRolesTiersService>.Instance.AjouterTiersEnTantQueCollaborateur(infosTiers));
        }
        else
        {
          // Builds the collaborateur from the depot, with the title list and phone-type list
          // passed as loaders used in the mapping.
          BusinessResult<CollaborateurGC> resultCollaborateurFinal = MigrationDepotRules.DonnerCollaborateurDepuisDepot(depot, InstanceFor<ParametresTiersBusinessDataProvider>(ParametresTiersBusinessDataProvider.DefaultDescription).LireListeTitres, InstanceFor<TypeTelephoneUIService>(TypeTelephoneUIService.DefaultDescription).DonnerListe);
          br.Merge(resultCollaborateurFinal);
          if (!br.IsSuccess)
          {
            return br;
          }
          // The depot's coordinates id is read so the new record can reuse it.
          BusinessResult<Guid> resultDepotCoordoneesId = ServiceProviderHelper<ITiersService>.Instance.ObtenirCoordonneesId(depot.Id);
          br.Merge(resultDepotCoordoneesId);
          if (!br.IsSuccess)
          {
            return br;
          }
          // Only an id that is neither null nor empty, and only when the built record has
          // coordinates, is copied. Otherwise the record is saved with the coordinates the mapping
          // gave it.
          if (!GuidHelper.IsNullOrEmpty(resultDepotCoordoneesId.Value) && resultCollaborateurFinal.Value.PersonnePhysique.Coordonnees != null)
          {
            resultCollaborateurFinal.Value.PersonnePhysique.Coordonnees.Id = resultDepotCoordoneesId.Value;
          }
          br.Merge(ServiceProviderHelper<ICollaborateurGCService>.Instance.SauverCollaborateurGC(resultCollaborateurFinal.Value, true));
        }
        // Both paths end here. The cache and the native side are refreshed only after a successful
        // save, so a failure leaves both untouched.
        if (br.IsSuccess)
        {
          var listeCollaborateur = InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription).CollaborateurUIService;
          listeCollaborateur.InvaliderListe();
          // The native save is called with the depot id because the collaborateur shares that id.
          TiersInteropServiceProxy.Instance.SauverCollaborateur(depot.Id);
        }
      }

      // Saisie du tiers
      if (br.IsSuccess)
      {
        // Title resource used in the error when the form is already open.
        br.Merge(OuvrirSaisie(UIFormProxy<SaisieCollaborateursFormProxy>.Instance, depot.Id, typeCollaborateur, "GestionCom.Tiers.SaisieCollaborateursForm.FormTitle"));
      }
      return br;
    }

    /// <summary>
    ///  Création d'un représentant depuis le dépôt.
    /// </summary>
    /// <param name="depot">Dépôt à partir duquel créer le représentant.</param>
    /// <param name="roles">Rôles du tiers à vérifier.</param>
    /// <returns>Un BusinessResult.</returns>
    private BusinessResult CreerRepresentantDepuisDepot(Depot depot, RolesTiers roles)
    {
      BusinessResult br = new BusinessResult();
      String typeRepresentant = ApplicationResources.Instance.GetString("GestionCom.Tiers.SaisieTiers.TypeTiersRepresentant");
      // A depot that is already a représentant skips creation and only offers the form.
      if (!roles.EstRepresentant)
      {
        if (DialogBox.ShowMessage("GestionCom.Tiers.SaisieTiers.QuestionCreationRoleTiers", MessageBoxButton.YesNo, typeRepresentant) == MessageBoxResult.No)
        {
          return br;
        }

        // Adds the role to the existing tiers instead of building a new one.
        if (ExisteDejaTiersNET(roles))
        {
          InfosTiersGC infosTiers = ObtenirInfosTiersDepuisDepot(depot);
          br.Merge(ServiceProviderHelper<IGestionRolesTiersService>.Instance.AjouterTiersEnTantQueRepresentant(infosTiers));
        }
        else
        {
          // Same build, coordinate-reuse and save sequence as for a collaborateur, with the
          // représentant mapping.
          BusinessResult<Representant> resultRepresentantFinal = MigrationDepotRules.DonnerRepresentantDepuisDepot(depot, InstanceFor<ParametresTiersBusinessDataProvider>(ParametresTiersBusinessDataProvider.DefaultDescription).LireListeTitres, InstanceFor<TypeTelephoneUIService>(TypeTelephoneUIService.DefaultDescription).DonnerListe);
          br.Merge(resultRepresentantFinal);
          if (!br.IsSuccess)
          {
            return br;
          }
          BusinessResult<Guid> resultDepotCoordoneesId = ServiceProviderHelper<ITiersService>.Instance.ObtenirCoordonneesId(depot.Id);
          br.Merge(resultDepotCoordoneesId);
          if (!br.IsSuccess)
          {
            return br;
          }
          // Coordinates sit on PersonnePhysique for a représentant; the same copy rule applies.
          if (!GuidHelper.IsNullOrEmpty(resultDepotCoordoneesId.Value) && resultRepresentantFinal.Value.PersonnePhysique.Coordonnees != null)
          {
            resultRepresentantFinal.Value.PersonnePhysique.Coordonnees.Id = resultDepotCoordoneesId.Value;
          }
          // The two flags are passed as they stand; their meaning belongs to the service.
          br.Merge(ServiceProviderHelper<IRepresentantService>.Instance.SauverRepresentant(resultRepresentantFinal.Value, false, true));
        }
        // Cache refresh and native save only after success, as for the other roles.
        if (br.IsSuccess)
        {
          var listeRepresentant = InstanceFor<RepresentantUIService>(RepresentantUIService.DefaultDescription);
          listeRepresentant.InvaliderListe();
          TiersInteropServiceProxy.Instance.SauverRepresentant(depot.Id);
        }
      }

      // Saisie du tiers
      if (br.IsSuccess)
      {
        br.Merge(OuvrirSaisie(UIFormProxy<SaisieRepresentantsFormProxy>.Instance, depot.Id, typeRepresentant, "GestionCom.Tiers.SaisieRepresentantsForm.FormTitle"));
      }
      return br;
    }

    /// <summary>
    ///  Création d'un représentant fiscal depuis le dépôt.
    /// </summary>
    /// <param name="depot">Dépôt à partir duquel créer le représentant fiscal.</param>
    /// <param name="roles">Rôles du tiers à vérifier.</param>
    /// <returns>Un BusinessResult.</returns>
    private BusinessResult CreerRepresentantFiscalDepuisDepot(Depot depot, RolesTiers roles)
    {
      BusinessResult br = new BusinessResult();
      String typeRepresentantFiscal = ApplicationResources.Instance.GetString("GestionCom.Tiers.SaisieTiers.TypeTiersRepresentantFiscal");
      // A depot that is already a représentant fiscal skips creation and only offers the form.
      if (!roles.EstRepresentantFiscal)
      {
        if (DialogBox.ShowMessage("GestionCom.Tiers.SaisieTiers.QuestionCreationRoleTiers", MessageBoxButton.YesNo, typeRepresentantFiscal) == MessageBoxResult.No)
        {
          return br;
        }

        if (ExisteDejaTiersNET(roles))
        {
          InfosTiersGC infosTiers = ObtenirInfosTiersDepuisDepot(depot);
          br.Merge(ServiceProviderHelper<IGestionRolesTiersService>.Instance.AjouterTiersEnTantQueRepresentantFiscal(infosTiers));
        }
        else
        {
          BusinessResult<RepresentantFiscal> resultRepresentantFiscalFinal = MigrationDepotRules.DonnerRepresentantFiscalDepuisDepot(depot, InstanceFor<ParametresTiersBusinessDataProvider>(ParametresTiersBusinessDataProvider.DefaultDescription).LireListeTitres, InstanceFor<TypeTelephoneUIService>(TypeTelephoneUIService.DefaultDescription).DonnerListe);
          br.Merge(resultRepresentantFiscalFinal);
          if (!br.IsSuccess)
          {
            return br;
          }
          BusinessResult<Guid> resultDepotCoordoneesId = ServiceProviderHelper<ITiersService>.Instance.ObtenirCoordonneesId(depot.Id);
          br.Merge(resultDepotCoordoneesId);
          if (!br.IsSuccess)
          {
            return br;
          }
          // A représentant fiscal is a company, so coordinates sit on Entreprise rather than
          // PersonnePhysique.
          if (!GuidHelper.IsNullOrEmpty(resultDepotCoordoneesId.Value) && resultRepresentantFiscalFinal.Value.Entreprise.Coordonnees != null)
          {
            resultRepresentantFiscalFinal.Value.Entreprise.Coordonnees.Id = resultDepotCoordoneesId.Value;
          }
          br.Merge(ServiceProviderHelper<IRepresentantFiscalService>.Instance.SauverRepresentantFiscal(resultRepresentantFiscalFinal.Value, true));
        }
        // Cache refresh and native save only after success.
        if (br.IsSuccess)
        {
          var listeRepresentantFiscal = InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription).RepreFiscUIService;
          listeRepresentantFiscal.InvaliderListe();
          TiersInteropServiceProxy.Instance.SauverRepresentantFiscal(depot.Id);
        }
      }

      // Saisie du tiers
      if (br.IsSuccess)
      {
        br.Merge(OuvrirSaisie(UIFormProxy<SaisieRepresentantsFiscauxFormProxy>.Instance, depot.Id, typeRepresentantFiscal, "GestionCom.Tiers.SaisieRepresentantsFiscaux.Titre"));
      }
      return br;
    }

    /// <summary>
    ///  Création d'un transporteur depuis le dépôt.
    /// </summary>
    /// <param name="depot">Dépôt à partir duquel créer le transporteur.</param>
    /// <param name="roles">Rôles du tiers à vérifier.</param>
    /// <returns>Un BusinessResult.</returns>
    private BusinessResult CreerTransporteurDepuisDepot(Depot depot, RolesTiers roles)
    {
      BusinessResult br = new BusinessResult();
      String typeTransporteur = ApplicationResources.Instance.GetString("GestionCom.Tiers.SaisieTiers.TypeTiersTransporteur");
      // A depot that is already a transporteur skips creation and only offers the form.
      if (!roles.EstTransporteur)
      {
        if (DialogBox.ShowMessage("GestionCom.Tiers.SaisieTiers.QuestionCreationRoleTiers", MessageBoxButton.YesNo, typeTransporteur) == MessageBoxResult.No)
        {
          return br;
        }

        if (ExisteDejaTiersNET(roles))
        {
          InfosTiersGC infosTiers = ObtenirInfosTiersDepuisDepot(depot);
          br.Merge(ServiceProviderHelper<IGestionRolesTiersService>.Instance.AjouterTiersEnTantQueTransporteur(infosTiers));
        }
        else
        {
          BusinessResult<Transporteur> resultTransporteurFinal = MigrationDepotRules.DonnerTransporteurDepuisDepot(depot, InstanceFor<ParametresTiersBusinessDataProvider>(ParametresTiersBusinessDataProvider.DefaultDescription).LireListeTitres, InstanceFor<TypeTelephoneUIService>(TypeTelephoneUIService.DefaultDescription).DonnerListe);
          br.Merge(resultTransporteurFinal);
          if (!br.IsSuccess)
          {
            return br;
          }
          BusinessResult<Guid> resultDepotCoordoneesId = ServiceProviderHelper<ITiersService>.Instance.ObtenirCoordonneesId(depot.Id);
          br.Merge(resultDepotCoordoneesId);
          if (!br.IsSuccess)
          {
            return br;
          }
          // A transporteur is a company, so coordinates sit on Entreprise.
          if (!GuidHelper.IsNullOrEmpty(resultDepotCoordoneesId.Value) && resultTransporteurFinal.Value.Entreprise.Coordonnees != null)
          {
            resultTransporteurFinal.Value.Entreprise.Coordonnees.Id = resultDepotCoordoneesId.Value;
          }
          br.Merge(ServiceProviderHelper<ITransporteurService>.Instance.SauverTransporteur(resultTransporteurFinal.Value, true));
        }
        // Refreshes the GC transporteur list and then saves the transporteur on the native side,
        // only after success.
        if (br.IsSuccess)
        {
          var listeTransporteur = InstanceFor<TransporteurGCUIService>(TransporteurGCUIService.DefaultDescription);
          listeTransporteur.InvaliderListe();
          TiersInteropServiceProxy.Instance.SauverTransporteur(depot.Id);
        }
      }

      // Saisie du tiers
      if (br.IsSuccess)
      {
        br.Merge(OuvrirSaisie(UIFormProxy<SaisieTransporteurFormProxy>.Instance, depot.Id, typeTransporteur, "GestionCom.Tiers.SaisieTransporteurForm.FormTitle"));
      }
      return br;
    }

    /// <summary>
    ///  Création d'un vendeur depuis le dépôt.
    /// </summary>
    /// <param name="depot">Dépôt à partir duquel créer le vendeur.</param>
    /// <param name="roles">Rôles du tiers à vérifier.</param>
    /// <returns>Un BusinessResult.</returns>
    private BusinessResult CreerVendeurDepuisDepot(Depot depot, RolesTiers roles)
    {
      BusinessResult br = new BusinessResult();
      String typeVendeur = ApplicationResources.Instance.GetString("GestionCom.Tiers.SaisieTiers.TypeTiersVendeur");
      // A depot that is already a vendeur skips creation and only offers the form.
      if (!roles.EstVendeur)
      {
        if (DialogBox.ShowMessage("GestionCom.Tiers.SaisieTiers.QuestionCreationRoleTiers", MessageBoxButton.YesNo, typeVendeur) == MessageBoxResult.No)
        {
          return br;
        }

        if (ExisteDejaTiersNET(roles))
        {
          InfosTiersGC infosTiers = ObtenirInfosTiersDepuisDepot(depot);
          br.Merge(ServiceProviderHelper<IGestionRolesTiersService>.Instance.AjouterTiersEnTantQueVendeur(infosTiers));
        }
        else
        {
          BusinessResult<Vendeur> resultVendeurFinal = MigrationDepotRules.DonnerVendeurDepuisDepot(depot, InstanceFor<ParametresTiersBusinessDataProvider>(ParametresTiersBusinessDataProvider.DefaultDescription).LireListeTitres, InstanceFor<TypeTelephoneUIService>(TypeTelephoneUIService.DefaultDescription).DonnerListe);
          br.Merge(resultVendeurFinal);
          if (!br.IsSuccess)
          {
            return br;
          }
          BusinessResult<Guid> resultDepotCoordoneesId = ServiceProviderHelper<ITiersService>.Instance.ObtenirCoordonneesId(depot.Id);
          br.Merge(resultDepotCoordoneesId);
          if (!br.IsSuccess)
          {
            return br;
          }
          // A vendeur is a person, so coordinates sit on PersonnePhysique.
          if (!GuidHelper.IsNullOrEmpty(resultDepotCoordoneesId.Value) && resultVendeurFinal.Value.PersonnePhysique.Coordonnees != null)
          {
            resultVendeurFinal.Value.PersonnePhysique.Coordonnees.Id = resultDepotCoordoneesId.Value;
          }
          br.Merge(ServiceProviderHelper<IVendeurService>.Instance.SauverVendeur(resultVendeurFinal.Value, true));
        }
        // Cache refresh and native save only after success.
        if (br.IsSuccess)
        {
          var listeVendeur = InstanceFor<VendeurUIService>(VendeurUIService.DefaultDescription);
          listeVendeur.InvaliderListe();
          TiersInteropServiceProxy.Instance.SauverVendeur(depot.Id);
        }
      }

      // Saisie du tiers
      if (br.IsSuccess)
      {
        br.Merge(OuvrirSaisie(UIFormProxy<SaisieVendeursFormProxy>.Instance, depot.Id, typeVendeur, "GestionCom.Tiers.SaisieVendeursForm.Titre"));
      }
      return br;
    }

    #endregion

    #region Méthodes publiques
    #region Fiche information

    /// <summary>
    /// Méthode permettant de charger les statistiques de CA d'un client pour les 10 derniers exercices.
    /// </summary>
    /// <param name="code">Code tiers du client.</param>
    /// <param name="codeSociete">Code société en cours.</param>
    /// <param name="gestionErreurs">Objet de gestion des erreurs.</param>
    /// <returns>Collection contenant les statistiques ou null.</returns>
    public List<FicheInfoClientStatCAHT> ChargerStatClientCAParExo(string code, string codeSociete, out BusinessResult gestionErreurs)
    {
      // The native command expects the client code first and the company code second, in one
      // string collection.
      List<string> data = new List<string>();
      data.Add(code);
      data.Add(codeSociete);
      // Same payload as the per-period load; only the native command name differs.
      return chargerStatClientCA(SerializeHelper.Serialize(data.IEnumerableStringToStringCollectionContainer2()), "ChargerStatClientCAExo", out gestionErreurs);
    }

    /// <summary>
    /// Méthode permettant de charger les statistiques de CA d'un client pour les 12 derniers mois.
    /// </summary>
    /// <param name="code">Code tiers du client.</param>
    /// <param name="codeSociete">Code société en cours.</param>
    /// <param name="gestionErreurs">Objet de gestion des erreurs.</param>
    /// <returns>Collection contenant les statistiques ou null.</returns>
    public List<FicheInfoClientStatCAHT> ChargerStatClientCAParPeriode(string code, string codeSociete, out BusinessResult gestionErreurs)
    {
      List<string> data = new List<string>();
      data.Add(code);
      data.Add(codeSociete);      
      // Same payload as the per-year load, sent under the per-period command.
      return chargerStatClientCA(SerializeHelper.Serialize(data.IEnumerableStringToStringCollectionContainer2()), "ChargerStatClientCAPeriode", out gestionErreurs);
    }

    /// <summary>
    /// Méthode permettant de charger les statistiques de CA d'un client.
    /// </summary>
    /// <param name="code">Code tiers du client.</param>
    /// <param name="gestionErreurs">Objet de gestion des erreurs.</param>
    /// <param name="chargerStatClientCA">Nom de la commande d'appel du dll Delphi.</param>
    /// <returns>Collection contenant les statistiques ou null.</returns>
    private List<FicheInfoClientStatCAHT> chargerStatClientCA(String code, string chargerStatClientCA, out BusinessResult gestionErreurs)
    {
      // Always a new, empty result; native failures are not reported through it.
      gestionErreurs = new BusinessResult();
      // The parameter named code holds the already serialized payload, not a bare client code.
      FicheInfoClientCAHTInteropCollectionContainer listeInterop = SerializeHelper.Deserialize<FicheInfoClientCAHTInteropCollectionContainer>(ExecuteToNativeWorld(chargerStatClientCA, code));
      List<FicheInfoClientStatCAHT> result = new List<FicheInfoClientStatCAHT>();
      foreach (FicheInfoClientCAHTInterop fiche in listeInterop.Items)
      {
        FicheInfoClientStatCAHT info = new FicheInfoClientStatCAHT();

        info.ChiffreAffaire = fiche.ChiffreAffaire;
        info.CodePeriode = fiche.CodePeriode;
        // The native Ordre becomes Index; the list keeps the order in which the native side sent
        // it.
        info.Index = fiche.Ordre;
        info.Periode = fiche.Periode;

        result.Add(info);
      }
      return result;
    }

    /// <summary>
    /// Méthode permettant de charger les factures impayées.
    /// </summary>
    /// <param name="code">Code tiers du client.</param>
    /// <param name="gestionErreurs">Objet de gestion des erreurs.</param>
    /// <returns>Collection contenant les statistiques ou null.</returns>
    public FicheInfoClientFacturesImpayees ChargerFicheInfoFacturesImpayees(string code, out BusinessResult gestionErreurs)
    {
      // Always returned empty; this method reports no errors through it.
      gestionErreurs = new BusinessResult();
      String interopRetour = ExecuteToNativeWorld("ChargerFicheInfoFacturesImpayees", code);
      FicheInfoClientFacturesImpayees facturesNonReglees = new FicheInfoClientFacturesImpayees();
      FicheInfoClientFacturesImpayeesInterop ficheInfoClientFacturesImpayeesInterop = SerializeHelper.Deserialize<FicheInfoClientFacturesImpayeesInterop>(interopRetour);
      // The currency comes from the dossier context, not from the native reply.
      facturesNonReglees.CodeDeviseFacture = UIContextBase<InfosDossierUIContext>.DefaultContext.Devise;
      facturesNonReglees.DatePlusAncienneFacture = ficheInfoClientFacturesImpayeesInterop.DatePlusAncienneFacture;
      facturesNonReglees.MontantTTCPlusAncienneFacture = ficheInfoClientFacturesImpayeesInterop.MontantTTCPlusAncienneFacture;
      facturesNonReglees.NombreDeFactureImpayees = ficheInfoClientFacturesImpayeesInterop.NombreDeFactureImpayees;
      facturesNonReglees.NumeroPlusAncienneFacture = ficheInfoClientFacturesImpayeesInterop.NumeroPlusAncienneFacture;
      facturesNonReglees.TypeFacturationPlusAncienneFacture = ficheInfoClientFacturesImpayeesInterop.TypeFacturationPlusAncienneFacture;
      facturesNonReglees.MontantTotalDesFactures = ficheInfoClientFacturesImpayeesInterop.MontantTotalDesFactures;
      return facturesNonReglees;
    }
    #endregion

    #region Fournisseur

    /// <summary>
    /// Méthode permettant de charger un fournisseur à partir de son Guid
    /// </summary>
    /// <param name="tiersId">Id du fournisseur</param>
    /// <param name="gestionErreurs">Gestion des erreurs</param>    
    /// <returns>Fournisseur trouvée</returns>
    public TiersDoc ChargerFournParGuid(Guid tiersId, out BusinessResult gestionErreurs)
    {
      gestionErreurs = new BusinessResult();
      TiersDoc res = null;
      GuidContainer interopContainer = new GuidContainer();
      interopContainer.GuidId = tiersId;
      InteropHelper.DeserialiseString(ExecuteToNativeWorld("ChargerFournParGuid", interopContainer.SerializerObjet()), out res);
      // A record with an empty TiersId counts as not found, so callers get null rather than a
      // blank record.
      if (res != null && !GuidHelper.IsNullOrEmpty(res.TiersId))
      {
        return res;
      }
      return null;
    }
    #endregion

    #region Transporteur
    /// <summary>
    /// Méthode permettant de charger les coordonnées d'une liste de transporteur
    /// </summary>
    /// <param name="listeId">Liste des id des transporteurs à charger</param>
    /// <param name="infosACharger">Informations à charger pour le transporteur</param>
    /// <param name="br">Container d'erreur</param>
    /// <returns>Liste des transporteurs</returns>
    public List<TransporteurExpedition> ChargerListeTransporteurExpeditionParGuid(List<Guid> listeId, TransporteurChargementEnum infosACharger, out BusinessResult br)
    {
      // Returned empty, never null, including when no ids are given.
      List<TransporteurExpedition> listeResultat = new List<TransporteurExpedition>();
      TransporteurExpedition transporteurExp = null;
      br = new BusinessResult();
      // An empty id list makes no native call.
      if (listeId.Count > 0)
      {
        InfosTransporteurACharger infosDemandeTransporteur = new InfosTransporteurACharger();
        // Ajout des informations transporteur à charger
        // Attention vu que TransporteurChargementEnum s'apparente à d'un flag, il faut tester les informations demandées avec une opération bit à bit:
        // pour tester, on fait une opération "et" bit à bit puis on compare à la valeur désirée  
        if ((infosACharger & TransporteurChargementEnum.Adresse) == TransporteurChargementEnum.Adresse)
        {
          infosDemandeTransporteur.InfosACharger.Items.Add(TransporteurChargementEnum.Adresse);
        }
        if ((infosACharger & TransporteurChargementEnum.RefAdmin) == TransporteurChargementEnum.RefAdmin)
        {
          infosDemandeTransporteur.InfosACharger.Items.Add(TransporteurChargementEnum.RefAdmin);
        }
        if ((infosACharger & TransporteurChargementEnum.FraisPort) == TransporteurChargementEnum.FraisPort)
        {
          infosDemandeTransporteur.InfosACharger.Items.Add(TransporteurChargementEnum.FraisPort);
        }

        // Ajout des Ids recherchés
        foreach (Guid id in listeId)
        {
          // Ids go through ListHelper.AddGuid rather than a plain Add.
          ListHelper.AddGuid(infosDemandeTransporteur.ListeId.Items, id);
        }

        // Appel de la méthode interop       
        string listeTransporteursString = ExecuteToNativeWorld("ChargerListeTransporteurParGuid", infosDemandeTransporteur.SerializerObjet());
        // An empty reply gives an empty list, not an error.
        if (!String.IsNullOrEmpty(listeTransporteursString))
        {
          TransporteurCollectionContainer listeTransporteur = SerializeHelper.Deserialize<TransporteurCollectionContainer>(listeTransporteursString);
          foreach (TransporteurInterop transporteurInterop in listeTransporteur.Items)
          {
            // Entries with an empty TiersId are dropped.
            if (!GuidHelper.IsNullOrEmpty(transporteurInterop.TiersId))
            {
              // The full requested flag set is passed on, so the mapping fills only the parts that
              // were asked for.
              transporteurExp = TransporteurExpeditionTransformation.TransporteurInteropVersTransporteurExpedition(transporteurInterop, infosACharger);
              listeResultat.Add(transporteurExp);

            }
          }
        }
      }
      return listeResultat;
    }
    /// <summary>
    /// Méthode permettant de charger la liste des transporteurs de Paradox 
    /// avec les informations basiques (à partir des coordonnées du transporteur)
    /// </summary>    
    /// <param name="br">Container d'erreur</param>
    /// <returns>Liste des transporteurs</returns>
    public List<TransporteurExpedition> ChargerListeTransporteurExpedition(out BusinessResult br)
    {
      List<TransporteurExpedition> listeResultat = new List<TransporteurExpedition>();
      TransporteurExpedition transporteurExp = null;
      br = new BusinessResult();

      // Appel de la méthode interop
      string listeTransporteursString = ExecuteToNativeWorld("ChargerListeTransporteur", "");
      // An empty reply gives an empty list.
      if (!String.IsNullOrEmpty(listeTransporteursString))
      {
        TransporteurCollectionContainer listeTransporteur = SerializeHelper.Deserialize<TransporteurCollectionContainer>(listeTransporteursString);
        foreach (TransporteurInterop transporteurInterop in listeTransporteur.Items)
        {
          if (!GuidHelper.IsNullOrEmpty(transporteurInterop.TiersId))
          {
            // Infos is passed, so only the basic fields are mapped.
            transporteurExp = TransporteurExpeditionTransformation.TransporteurInteropVersTransporteurExpedition(transporteurInterop, TransporteurChargementEnum.Infos);
            listeResultat.Add(transporteurExp);
          }
        }
      }
      return listeResultat;
    }

    /// <summary>
    /// Méthode permettant de charger la liste des zones geographique de transporteur
    /// </summary>    
    /// <param name="br">Container d'erreur</param>
    /// <returns>Liste des transporteurs</returns>
    public List<ZoneGeographique> DonnerListeZoneGeographique(out BusinessResult br)
    {
      // Unlike the transporteur loads, this returns null, not an empty list, when the native side
      // sends nothing.
      List<ZoneGeographique> listeResultat = null;
      ZoneGeographique zg = null;
      br = new BusinessResult();

      // Appel de la méthode interop
      string listeZGString = ExecuteToNativeWorld("DonnerListeZoneGeographique", "");
      if (!String.IsNullOrEmpty(listeZGString))
      {
        listeResultat = new List<ZoneGeographique>();
        ZoneGeographiqueCollectionContainer listeZGInterop = SerializeHelper.Deserialize<ZoneGeographiqueCollectionContainer>(listeZGString);
        foreach (ZoneGeographiqueInterop zgInterop in listeZGInterop.Items)
        {
          zg = new ZoneGeographique();
          zg.Code = zgInterop.Code;
          zg.Libelle = zgInterop.Libelle;
          zg.Pays = zgInterop.Pays;
          listeResultat.Add(zg);
        }
      }
      return listeResultat;
    }

    /// <summary>
    /// Méthode permettant de charger les coordonnées d'une  liste de transporteur
    /// </summary>
    /// <param name="listeId">Liste des id des transporteurs à charger</param>
    /// <param name="br">Container d'erreur</param>
    /// <returns>Liste des transporteurs</returns>
    public List<TransporteurExpedition> RenseignerAdresseListeTransporteurExpedition(List<Guid> listeId, out BusinessResult br)
    {
      List<TransporteurExpedition> listeResultat = new List<TransporteurExpedition>();
      TransporteurExpedition transporteurExp = null;
      br = new BusinessResult();
      // No ids means no native call and an empty list.
      if (listeId.Count > 0)
      {
        // Appel de la méthode interop
        string listeTransporteursString = ExecuteToNativeWorld("RenseignerAdresseTransporteur", InteropHelper.SerializeListeGuid(listeId));
        if (!String.IsNullOrEmpty(listeTransporteursString))
        {
          TransporteurCollectionContainer listeTransporteur = SerializeHelper.Deserialize<TransporteurCollectionContainer>(listeTransporteursString);
          foreach (TransporteurInterop transporteurInterop in listeTransporteur.Items)
          {
            if (!GuidHelper.IsNullOrEmpty(transporteurInterop.TiersId))
            {
              // Only the address part is mapped for each transporteur.
              transporteurExp = TransporteurExpeditionTransformation.TransporteurInteropVersTransporteurExpedition(transporteurInterop, TransporteurChargementEnum.Adresse);
              listeResultat.Add(transporteurExp);

            }
          }
        }
      }
      return listeResultat;

    }
    /// <summary>
    /// Méthode permettant de charger les ref admins d'une  liste de transporteur
    /// </summary>
    /// <param name="listeId">Liste des id des transporteurs à charger</param>
    /// <param name="br">Container d'erreur</param>
    /// <returns>Liste des transporteurs</returns>
    public List<TransporteurExpedition> RenseignerRefAdminListeTransporteurExpedition(List<Guid> listeId, out BusinessResult br)
    {
      List<TransporteurExpedition> listeResultat = new List<TransporteurExpedition>();
      TransporteurExpedition transporteurExp = null;
      br = new BusinessResult();
      if (listeId.Count > 0)
      {
        // Appel de la méthode interop
        string listeTransporteursString = ExecuteToNativeWorld("RenseignerRefAdminTransporteur", InteropHelper.SerializeListeGuid(listeId));
        if (!String.IsNullOrEmpty(listeTransporteursString))
        {
          TransporteurCollectionContainer listeTransporteur = SerializeHelper.Deserialize<TransporteurCollectionContainer>(listeTransporteursString);
          foreach (TransporteurInterop transporteurInterop in listeTransporteur.Items)
          {
            if (!GuidHelper.IsNullOrEmpty(transporteurInterop.TiersId))
            {
              // Only the administrative references are mapped.
              transporteurExp = TransporteurExpeditionTransformation.TransporteurInteropVersTransporteurExpedition(transporteurInterop, TransporteurChargementEnum.RefAdmin);
              listeResultat.Add(transporteurExp);

            }
          }
        }
      }
      return listeResultat;

    }
    /// <summary>
    /// Méthode permettant de charger les frais de port d'une  liste de transporteur
    /// </summary>
    /// <param name="listeId">Liste des id des transporteurs à charger</param>
    /// <param name="br">Container d'erreur</param>
    /// <returns>Liste des transporteurs</returns>
    public List<TransporteurExpedition> RenseignerFraisPortListeTransporteurExpedition(List<Guid> listeId, out BusinessResult br)
    {
      List<TransporteurExpedition> listeResultat = new List<TransporteurExpedition>();
      TransporteurExpedition transporteurExp = null;
      br = new BusinessResult();
      if (listeId.Count > 0)
      {
        // Appel de la méthode interop
        string listeTransporteursString = ExecuteToNativeWorld("RenseignerFraisPortTransporteur", InteropHelper.SerializeListeGuid(listeId));
        if (!String.IsNullOrEmpty(listeTransporteursString))
        {
          TransporteurCollectionContainer listeTransporteur = SerializeHelper.Deserialize<TransporteurCollectionContainer>(listeTransporteursString);
          foreach (TransporteurInterop transporteurInterop in listeTransporteur.Items)
          {
            if (!GuidHelper.IsNullOrEmpty(transporteurInterop.TiersId))
            {
              // Only the shipping charges are mapped.
              transporteurExp = TransporteurExpeditionTransformation.TransporteurInteropVersTransporteurExpedition(transporteurInterop, TransporteurChargementEnum.FraisPort);
              listeResultat.Add(transporteurExp);

            }
          }
        }
      }
      return listeResultat;

    }

    /// <summary>
    /// Méthode permettant de charger un transporteur de Paradox à partir de son code
    /// </summary>  
    /// <param name="code">Code transporteur</param>
    /// <param name="br">Container d'erreur</param>
    /// <returns>Transporteur trouvé ou null si inexistant ou erreur</returns>
    public TransporteurExpedition ChargerTransporteurExpeditionParCode(string code, out BusinessResult br)
    {
      TransporteurExpedition transporteurExp = null;
      br = new BusinessResult();
      // A null or empty code returns null without calling the native side.
      if (!string.IsNullOrEmpty(code))
      {
        //Appel de la méthode interop
        string transporteurInteropString = ExecuteToNativeWorld("ChargerTransporteurParCode", code);
        if (!String.IsNullOrEmpty(transporteurInteropString))
        {
          TransporteurInterop transporteurInterop = Lanlavik.Runtime.InteropServices.Serialization.SerializeHelper.Deserialize<TransporteurInterop>(transporteurInteropString);
          // An empty TiersId means the code was not found, and null is returned.
          if (!GuidHelper.IsNullOrEmpty(transporteurInterop.TiersId))
          {
            transporteurExp = TransporteurExpeditionTransformation.TransporteurInteropVersTransporteurExpedition(transporteurInterop, TransporteurChargementEnum.Infos);
          }
        }
      }
      return transporteurExp;
    }
    #endregion

    #region Contacts
    /// <summary>
    /// Invalider les caches listes.
    /// </summary>    
    public void InvaliderCachesListesTiers()
    {
      // Every cached list a tiers change can affect is invalidated, so the next read reloads from
      // the services.
      var proxyDataProvider = InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription);
      proxyDataProvider.RepreFiscUIService.InvaliderListe();

      var proxyDataProviderParam = InstanceFor<ParametresTiersBusinessDataProvider>(ParametresTiersBusinessDataProvider.DefaultDescription);
      proxyDataProviderParam.InvalideCacheTitre();

      var proxyVendeur = InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription).VendeurUIService;
      proxyVendeur.InvaliderListe();

      var proxyDepotSite = InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).SiteSocieUIService;
      proxyDepotSite.InvaliderListe();

      var listeCollaborateur = InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription).CollaborateurUIService;
      listeCollaborateur.InvaliderListe();

      var listeTranspExpedition = InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription).TransporteurExpeditionUIService;
      listeTranspExpedition.InvaliderListe();

      InstanceFor<Expeditions.ExpeditionDataProvider>(Expeditions.ExpeditionDataProvider.DefaultDescription).ZoneGeographiqueUIService.InvaliderListe();

      InstanceFor<ParametresTiersBusinessDataProvider>(ParametresTiersBusinessDataProvider.DefaultDescription).InvalideCacheTitre();

      var transporteurUi = InstanceFor<TransporteurUIService>(TransporteurUIService.DefaultDescription);
      transporteurUi.InvaliderListe();

      var transporteurGCUi = InstanceFor<TransporteurGCUIService>(TransporteurGCUIService.DefaultDescription);
      transporteurGCUi.InvaliderListe();

      var zoneLibreUi = InstanceFor<ZonesLibresUIService>(ZonesLibresUIService.DefaultDescription);
      zoneLibreUi.InvaliderListe();

      var depotUi = InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).DepotUIService;
      depotUi.InvaliderListe();

      var depotSocieteUi = InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).DepotSocieteUIService;
      depotSocieteUi.InvaliderListe();
    }
    #region Collaborateurs

    /// <summary>
    /// Méthode qui obtient la liste de Collaborateur avec les infos principales.
    /// </summary>
    /// <param name="br">Container d'erreur</param>
    /// <returns>Liste des collaborateurs</returns>
    public List<Collaborateur> ChargerListeCollaborateur(out BusinessResult br)
    {
      List<Collaborateur> listeResultat;

      br = new BusinessResult();

      // Appel de la méthode interop
      string stringRetour = ExecuteToNativeWorld("ChargerListeCollaborateur", "");

      CollaborateurCollectionContainer listeCollaborateurs;
      // The SOAP reply is decoded as UTF-8 before deserializing.
      using (MemoryStream ms = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(stringRetour)))
      {
      	SoapFormater.Deserialize(ms, out listeCollaborateurs);
      }
      listeResultat = new List<Collaborateur>();
      // Collaborateurs are copied as received, with no mapping.
      foreach (Collaborateur collab in listeCollaborateurs.Items)
      {
        listeResultat.Add(collab);
      }

      return listeResultat;
    }

    /// <summary>
    /// Permet de savoir s'il existe un représentant
    /// </summary>    
    /// <param name="br">Container d'erreur</param>
    /// <returns>Bool de retour</returns>
    public Boolean ExisterUnRepresentant(out BusinessResult br)
    {
      // br is assigned by the call itself.
      string resString = ExecuteToNativeWorld("ExisterUnRepresentant", "", out br);
      // The reply must equal CODE_OUI exactly, case included. A failed call or an empty reply
      // means false.
      return br.IsSuccess && !string.IsNullOrEmpty(resString) && (resString == CommonCst.CODE_OUI);
    }
    #endregion
    #region ClientBase

    /// <summary>
    /// Méthode permettant de charger la liste de client de Paradox avec les informations
    /// basiques en fonction des clients recherché
    /// </summary>
    /// <param name="listeClientId">Liste des Id des clients </param>
    /// <param name="infosEnTeteACharger">Infos en tête à charger</param>
    /// <param name="br">Gestion des erreurs</param>
    /// <returns>Liste des clients</returns>
    public List<ClientBase> ChargerListeClientBase(List<Guid> listeClientId,
                                                   ClientChargementEnum infosEnTeteACharger,
                                                   out BusinessResult br)
    {
      // Returned empty, never null.
      List<ClientBase> listeResultat = new List<ClientBase>();
      ClientBaseInteropListeACharger demandeInterop = new ClientBaseInteropListeACharger();
      demandeInterop.ListeClientChargementEnumString = new StringCollectionContainer2();
      demandeInterop.ListeClientId = new GuidNullableCollectionContainer();
      // Ajout des id recherchés
      foreach (Guid id in listeClientId)
      {
        // Ids are sent as strings in nullable Guid containers.
        demandeInterop.ListeClientId.Items.Add(new GuidNullableContainer
        {
          GuidString = id.ToString()
        });
      }
      // Ajout des informations client à charger
      // Attention vu que ClientChargementEnum s'apparente à d'un flag, il faut tester les informations demandées avec une opération bit à bit:
      // pour tester, on fait une opération "et" bit à bit puis on compare à la valeur désirée  
      if ((infosEnTeteACharger & ClientChargementEnum.Siret) == ClientChargementEnum.Siret)
      {
        demandeInterop.ListeClientChargementEnumString.Items.Add(new StringContainer2
        {
          Valeur = EnumHelper.GetDataValue<ClientChargementInteropEnum>(ClientChargementInteropEnum.Siret)
        });
      }
      if ((infosEnTeteACharger & ClientChargementEnum.Siren) == ClientChargementEnum.Siren)
      {
        demandeInterop.ListeClientChargementEnumString.Items.Add(new StringContainer2
        {
          Valeur = EnumHelper.GetDataValue<ClientChargementInteropEnum>(ClientChargementInteropEnum.Siren)
        });
      }
      if ((infosEnTeteACharger & ClientChargementEnum.NAF) == ClientChargementEnum.NAF)
      {
        demandeInterop.ListeClientChargementEnumString.Items.Add(new StringContainer2
        {
          Valeur = EnumHelper.GetDataValue<ClientChargementInteropEnum>(ClientChargementInteropEnum.NAF)
        });
      }
      if ((infosEnTeteACharger & ClientChargementEnum.CodeReferenceExterne) == ClientChargementEnum.CodeReferenceExterne)
      {
        demandeInterop.ListeClientChargementEnumString.Items.Add(new StringContainer2
        {
          Valeur = EnumHelper.GetDataValue<ClientChargementInteropEnum>(ClientChargementInteropEnum.CodeReferenceExterne)
        });
      }
      if ((infosEnTeteACharger & ClientChargementEnum.CodeHermesPourVSCPro) == ClientChargementEnum.CodeHermesPourVSCPro)
      {
        demandeInterop.ListeClientChargementEnumString.Items.Add(new StringContainer2
        {
          Valeur = EnumHelper.GetDataValue<ClientChargementInteropEnum>(ClientChargementInteropEnum.CodeHermesPourVSCPro)
        });
      }
      if ((infosEnTeteACharger & ClientChargementEnum.CodeRevendeur) == ClientChargementEnum.CodeRevendeur)
      {
        demandeInterop.ListeClientChargementEnumString.Items.Add(new StringContainer2
        {
          Valeur = EnumHelper.GetDataValue<ClientChargementInteropEnum>(ClientChargementInteropEnum.CodeRevendeur)
        });
      }
      if ((infosEnTeteACharger & ClientChargementEnum.CodeDestinataire) == ClientChargementEnum.CodeDestinataire)
      {
        demandeInterop.ListeClientChargementEnumString.Items.Add(new StringContainer2
        {
          Valeur = EnumHelper.GetDataValue<ClientChargementInteropEnum>(ClientChargementInteropEnum.CodeDestinataire)
        });
      }
      if ((infosEnTeteACharger & ClientChargementEnum.UtilisableEDI) == ClientChargementEnum.UtilisableEDI)
      {
        demandeInterop.ListeClientChargementEnumString.Items.Add(new StringContainer2
        {
          Valeur = EnumHelper.GetDataValue<ClientChargementInteropEnum>(ClientChargementInteropEnum.UtilisableEDI)
        });
      }
      // br comes from the call, but a non-empty reply is still parsed whatever br says.
      string clientBaseString = ExecuteToNativeWorld("ChargerListeClientBase", SerializeHelper.Serialize(demandeInterop), out br);
      if (!string.IsNullOrEmpty(clientBaseString))
      {
        ClientBaseInteropCollectionContainer listeClient = SerializeHelper.Deserialize<ClientBaseInteropCollectionContainer>(clientBaseString);
        foreach (ClientBaseInterop clientBaseInterop in listeClient.Items)
        {
          // The requested flags are passed on so only the loaded parts are mapped.
          ClientBase clientBase = ClientInteropBaseTransformation.ClientBaseInteropVersClientBase(clientBaseInterop, infosEnTeteACharger);
          listeResultat.Add(clientBase);
        }
      }
      return listeResultat;
    }
    #endregion

    #region Fournisseurs
    /// <summary>
    /// Méthode permettant de charger la liste de fournisseurs de Paradox
    /// </summary>
    /// <param name="br">Container d'erreur</param>
    /// <returns>Liste des fournisseurs</returns>
    public List<Fournisseur> ChargerListeFournisseur(out BusinessResult br)
    {
      List<Fournisseur> liste = new List<Fournisseur>();
      br = new BusinessResult();

      // Replaces the result created above with the one from the call. The reply is parsed only
      // when the call succeeded.
      string resString = ExecuteToNativeWorld(CommandChargerListeFournisseurs, "", out br);
      if (br.IsSuccess)
      {
        TiersDocCollectionContainer listeInterop;
        using (MemoryStream ms = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(resString)))
        {
        	SoapFormater.Deserialize(ms, out listeInterop);
        }

        foreach (TiersDoc tiersC in listeInterop.Items)
        {
          // Each TiersDoc is mapped to a Fournisseur.
          liste.Add(TiersTransformation.TiersDocVersFournisseur(tiersC));
        }
      }
      return liste;
    }
    #endregion
    #region Familles tiers

    /// <summary>
    /// Méthode permettant de sauver une famille de tiers.
    /// </summary>
    /// <param name="familleTiersId">L'id de la famille.</param>    
    public void SauverFamilleTiers(Guid familleTiersId)
    {
      GuidContainer idFamilleTiersContainer = new GuidContainer();
      idFamilleTiersContainer.GuidId = familleTiersId;
      ExecuteToNativeWorld(CommandSauverFamilleTiers, idFamilleTiersContainer.SerializerObjet());
    }
    /// <summary>
    /// Méthode permettant de supprimer une famille tiers à partir de son code.
    /// </summary>
    /// <param name="codeFamilleTiers">Le code de la famille de tiers à supprimer.</param>   
    public void SupprimerFamilleTiers(String codeFamilleTiers)
    {
      ExecuteToNativeWorld(CommandSupprimerFamilleTiers, codeFamilleTiers);
    }
    #endregion
    #region Collaborateurs

    /// <summary>
    /// Méthode permettant de savoir s'il existe des événements d'agenda
    /// concernant le collaborateur passé en paramètre.
    /// </summary>
    /// <param name="codeCollaborateur">Code du collaborateur</param>        
    /// <returns>Un booléen qui vaut "true" s'il existe des événements d'agenda.</returns>
    public bool ExisteTravailPourCollaborateurApresDate(String codeCollaborateur)
    {
      String result = ExecuteToNativeWorld(CommandExisteTravailPourCollaborateurApresDate, codeCollaborateur);
      // Compared ignoring case, unlike the deletion checks, which need an exact match. A null
      // reply gives false.
      return (String.Compare(result, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase) == 0);
    }

    /// <summary>
    /// Méthode permettant de savoir s'il existe des RDV GRC
    /// concernant le collaborateur passé en paramètre.
    /// </summary>
    /// <param name="codeCollaborateur">Code du collaborateur</param>        
    /// <returns>Un booléen qui vaut "true" s'il existe des RDV.</returns>
    public bool ExisteRDVPourCollaborateurApresDate(String codeCollaborateur)
    {
      String result = ExecuteToNativeWorld(CommandExisteRDVPourCollaborateurApresDate, codeCollaborateur);
      // Compared ignoring case; a null reply gives false.
      return (String.Compare(result, CommonCst.CODE_OUI, StringComparison.OrdinalIgnoreCase) == 0);
    }

    /// <summary>
    /// Méthode permettant de savoir si on peut supprimer le collaborateur passé
    /// en paramètre.
    /// </summary>
    /// <param name="codeCollaborateur">Code du collaborateur</param>        
    /// <returns>Un booléen qui vaut "true" s'il est possible de supprimer l'élément.</returns>
    public BusinessResult<Boolean> EstSuppressionCollaborateurAutorise(String codeCollaborateur)
    {
      BusinessResult<Boolean> result = new BusinessResult<Boolean>();
      BusinessResult br;
      String interopRetour = ExecuteToNativeWorld(CommandPeutSupprimerCollaborateur, codeCollaborateur, out br);
      result.Merge(br);
      // Exact, case-sensitive match; any other reply, including null, means deletion is refused.
      // Call errors are still returned in the result.
      result.Value = (interopRetour == Lanlavik.GC.Common.CommonCst.CODE_OUI);
      return result;
    }
    #endregion

    /// <summary>
    /// Méthode permettant de sauvegarder le paramétrage général des tiers.
    /// </summary>        
    public void SauverParamGenTiers()
    {
      ExecuteToNativeWorld(CommandSauverParamGenTiers, "");
    }

    #region Collaborateurs
    /// <summary>
    /// Méthode permettant de sauver un collaborateur.
    /// </summary>
    /// <param name="collaborateurId">L'id du collaborateur.</param>    
    public void SauverCollaborateur(Guid collaborateurId)
    {
      GuidContainer idCollaborateurContainer = new GuidContainer();
      idCollaborateurContainer.GuidId = collaborateurId;
      ExecuteToNativeWorld(CommandSauverCollaborateur, idCollaborateurContainer.SerializerObjet());
    }

    /// <summary>
    /// Méthode permettant de supprimer un collaborateur à partir de son code.
    /// </summary>
    /// <param name="codeCollaborateur">Le code du collaborateur à supprimer.</param>   
    public void SupprimerCollaborateurParCode(String codeCollaborateur)
    {
      ExecuteToNativeWorld(CommandSupprimerCollaborateur, codeCollaborateur);
    }
    #endregion

    #region Vendeurs
    /// <summary>
    /// Méthode permettant de sauver un vendeur.
    /// </summary>
    /// <param name="vendeurId">L'id du vendeur.</param>    
    public void SauverVendeur(Guid vendeurId)
    {
      GuidContainer idVendeurContainer = new GuidContainer();
      idVendeurContainer.GuidId = vendeurId;
      ExecuteToNativeWorld(CommandSauverVendeur, idVendeurContainer.SerializerObjet());
    }

    /// <summary>
    /// Méthode permettant de supprimer un vendeur à partir de son code.
    /// </summary>
    /// <param name="codeVendeur">Le code du vendeur à supprimer.</param>   
    public void SupprimerVendeurParCode(String codeVendeur)
    {
      ExecuteToNativeWorld(CommandSupprimerVendeur, codeVendeur);
    }
    #endregion

    #region Transporteurs
    /// <summary>
    /// Méthode permettant d'imprimer la liste des transporteurs.
    /// </summary>
    public void ImprimerListeTransporteurs()
    {
      ExecuteToNativeWorld(CommandImprimerListeTransporteurs, "");
    }

    /// <summary>
    /// Méthode permettant de sauver un transporteur.
    /// </summary>
    /// <param name="transporteurId">L'id du transporteur.</param>    
    public void SauverTransporteur(Guid transporteurId)
    {
      GuidContainer idTransporteurContainer = new GuidContainer();
      idTransporteurContainer.GuidId = transporteurId;
      ExecuteToNativeWorld(CommandSauverTransporteur, idTransporteurContainer.SerializerObjet());
    }

    /// <summary>
    /// Méthode permettant de supprimer un transporteur à partir de son code.
    /// </summary>
    /// <param name="codeTransporteur">Le code du transporteur à supprimer.</param>   
    public void SupprimerTransporteurParCode(String codeTransporteur)
    {
      ExecuteToNativeWorld(CommandSupprimerTransporteur, codeTransporteur);
    }

    /// <summary>
    /// Méthode permettant de savoir si on peut supprimer le transporteur passé
    /// en paramètre.
    /// </summary>
    /// <param name="codeTransporteur">Code du transporteur</param>        
    /// <returns>Un booléen qui vaut "true" s'il est possible de supprimer l'élément.</returns>
    public BusinessResult<Boolean> EstSuppressionTransporteurAutorise(String codeTransporteur)
    {
      BusinessResult<Boolean> result = new BusinessResult<Boolean>();
      BusinessResult br;
      String interopRetour = ExecuteToNativeWorld(CommandPeutSupprimerTransporteur, codeTransporteur, out br);
      result.Merge(br);
      // Exact match with CODE_OUI only.
      result.Value = (interopRetour == Lanlavik.GC.Common.CommonCst.CODE_OUI);
      return result;
    }
    #endregion

    #region Représentants fiscaux
    /// <summary>
    /// Méthode permettant de sauver un représentant fiscal.
    /// </summary>
    /// <param name="representantFiscalId">L'id du représentant fiscal.</param>    
    public void SauverRepresentantFiscal(Guid representantFiscalId)
    {
      GuidContainer idRepresentantFiscalContainer = new GuidContainer();
      idRepresentantFiscalContainer.GuidId = representantFiscalId;
      ExecuteToNativeWorld(CommandSauverRepresentantFiscal, idRepresentantFiscalContainer.SerializerObjet());
    }

    /// <summary>
    /// Méthode permettant de supprimer un représentant fiscal à partir de son code.
    /// </summary>
    /// <param name="codeRepresentantFiscal">Le code du représentant fiscal à supprimer.</param>
    public void SupprimerRepresentantFiscalParCode(String codeRepresentantFiscal)
    {
      ExecuteToNativeWorld(CommandSupprimerRepresentantFiscal, codeRepresentantFiscal);
    }

    /// <summary>
    /// Méthode permettant de savoir si on peut supprimer le représentant fiscal passé
    /// en paramètre.
    /// </summary>
    /// <param name="codeRepresentantFiscal">Code du représentant fiscal</param>        
    public BusinessResult<Boolean> EstSuppressionRepresentantFiscalAutorise(String codeRepresentantFiscal)
    {
      BusinessResult<Boolean> result = new BusinessResult<Boolean>();
      BusinessResult br;
      String interopRetour = ExecuteToNativeWorld(CommandPeutSupprimerRepresentantFiscal, codeRepresentantFiscal, out br);
      result.Merge(br);
      // Exact match with CODE_OUI only.
      result.Value = (interopRetour == Lanlavik.GC.Common.CommonCst.CODE_OUI);
      return result;
    }
    #endregion

    #region Clients
    /// <summary>
    /// Méthode permettant de sauver un client.
    /// </summary>
    /// <param name="clientId">L'id du client.</param>    
    public void SauverClient(Guid clientId)
    {
      GuidContainer idClientContainer = new GuidContainer();
      idClientContainer.GuidId = clientId;
      ExecuteToNativeWorld(CommandSauverClient, idClientContainer.SerializerObjet());
    }

    /// <summary>
    /// Méthode permettant de sauver une entreprise.
    /// </summary>
    /// <param name="entrepriseId">L'id de l'entreprise.</param>        
    /// <param name="paramNouvelleEntreprise">cf. dénomination</param>
    public void SauverEntreprise(Guid entrepriseId, ParamNouvelleEntrepriseFacturante paramNouvelleEntreprise = null)
    {
      String entrepriseString = string.Empty;
      // Without parameters, a new object carrying only the id is sent.
      if (paramNouvelleEntreprise == null)
      {
        entrepriseString = SoapFormater.Serialize(new ParamNouvelleEntrepriseFacturante { Id = entrepriseId });
      }
      else
      {
        // The caller's object gets its Id overwritten before it is serialized.
        paramNouvelleEntreprise.Id = entrepriseId;
        entrepriseString = SoapFormater.Serialize(paramNouvelleEntreprise);
      }
      ExecuteToNativeWorld(CommandSauverEntreprise, entrepriseString);
    }

    /// <summary>
    /// Méthode permettant de supprimer un client à partir de son code.
    /// </summary>
    /// <param name="codeClient">Le code du client à supprimer.</param>   
    public void SupprimerClientParCode(String codeClient)
    {
      ExecuteToNativeWorld(CommandSupprimerClient, codeClient);
    }

    /// <summary>
    /// Méthode permettant de savoir si on peut supprimer le client passé
    /// en paramètre.
    /// </summary>
    /// <param name="codeClient">Code du client</param>        
    public BusinessResult<Boolean> EstSuppressionClientAutorise(String codeClient)
    {
      BusinessResult<Boolean> result = new BusinessResult<Boolean>();
      BusinessResult br;
      String interopRetour = ExecuteToNativeWorld(CommandPeutSupprimerClient, codeClient, out br);
      result.Merge(br);
      // Exact match with CODE_OUI only.
      result.Value = (interopRetour == Lanlavik.GC.Common.CommonCst.CODE_OUI);
      return result;
    }

    /// <summary>
    /// Méthode permettant de savoir si on peut rendre le client passé en parametre inutilisable.
    /// </summary>
    /// <param name="GLNFacturation">GLN de facturation du client</param>        
    public String PeutRendreClientInutilisable(String GLNFacturation)
    {
      // The native reply is returned as is; its meaning is left to the caller.
      return ExecuteToNativeWorld(CommandPeutRendreClientInutilisable, GLNFacturation);
    }
    #endregion

    #region Moyen contact
    /// <summary>
    /// Méthode permettant le chargement de la liste des moyens de contact.
    /// </summary>
    public BusinessResult<IEnumerable<MoyenContact>> ChargerListeMoyenContact()
    {
      BusinessResult<IEnumerable<MoyenContact>> result = new BusinessResult<IEnumerable<MoyenContact>>();
      List<MoyenContact> listeResultat = new List<MoyenContact>();
      string chaineInterop = ExecuteToNativeWorld(CommandChargerListeMoyenContact, string.Empty);
      // An empty reply gives a successful result with an empty list.
      if (!string.IsNullOrEmpty(chaineInterop))
      {
        GCCodeLibelleInteropCollectionContainer listMoyenContactInterop = SerializeHelper.Deserialize<GCCodeLibelleInteropCollectionContainer>(chaineInterop);
        foreach (GCCodeLibelleInterop moyenContactInterop in listMoyenContactInterop.Items)
        {
          MoyenContact moyenContact = new MoyenContact();
          moyenContact.Code = moyenContactInterop.Code;
          moyenContact.Libelle = moyenContactInterop.Libelle;
          listeResultat.Add(moyenContact);
        }
      }
      result.Value = listeResultat;
      return result;
    }
    #endregion
    #region Représentants
    /// <summary>
    /// Méthode permettant de sauver un représentant.
    /// </summary>
    /// <param name="representantId">L'id du représentant.</param>    
    public void SauverRepresentant(Guid representantId)
    {
      ExecuteToNativeWorld(CommandSauverRepresentant, new GuidContainer { GuidId = representantId }.SerializerObjet());
    }

    /// <summary>
    /// Méthode permettant de supprimer un représentant à partir de son code.
    /// </summary>
    /// <param name="codeRepresentant">Le code du représentant à supprimer.</param>   
    public void SupprimerRepresentantParCode(String codeRepresentant)
    {
      ExecuteToNativeWorld(CommandSupprimerRepresentant, codeRepresentant);
    }

    /// <summary>
    /// Méthode permettant de savoir si on peut supprimer le représentant passé
    /// en paramètre.
    /// </summary>
    /// <param name="codeRepresentant">Code du représentant</param>        
    public BusinessResult<Boolean> EstSuppressionRepresentantAutorisee(String codeRepresentant)
    {
      BusinessResult<Boolean> result = new BusinessResult<Boolean>();
      BusinessResult br;
      String interopRetour = ExecuteToNativeWorld(CommandPeutSupprimerRepresentant, codeRepresentant, out br);
      result.Merge(br);
      // Exact match with CODE_OUI only.
      result.Value = (interopRetour == Lanlavik.GC.Common.CommonCst.CODE_OUI);
      return result;
    }

    /// <summary>
    /// Méthode permettant de mettre à jour les documents associés à un représentant.
    /// </summary>
    /// <param name="codeRepresentant">Code du représentant</param>
    public void LancerMiseAJourDocumentsAssociesRepresentant(String codeRepresentant)
    {
      ExecuteToNativeWorld(CommandLancerMiseAJourDocumentsAssociesRepresentant, codeRepresentant);
    }

    /// <summary>
    /// Méthode permettant de mettre à jour la base et le taux de commission d'un représentant.
    /// </summary>
    /// <param name="codeRepresentant">Code du représentant</param>
    public void LancerMiseAJourBaseEtTauxCommission(String codeRepresentant)
    {
      ExecuteToNativeWorld(CommandLancerMiseAJourBaseEtTauxCommission, codeRepresentant);
    }


    #endregion
    #region Vendeurs
    /// <summary>
    /// Méthode permettant de savoir si on peut supprimer le vendeur passé
    /// en paramètre.
    /// </summary>
    /// <param name="codeVendeur">Code du vendeur</param>        
    public BusinessResult<Boolean> EstSuppressionVendeurAutorisee(String codeVendeur)
    {
      BusinessResult<Boolean> result = new BusinessResult<Boolean>();
      BusinessResult br;
      String interopRetour = ExecuteToNativeWorld(CommandPeutSupprimerVendeur, codeVendeur, out br);
      result.Merge(br);
      // Exact match with CODE_OUI only.
      result.Value = (interopRetour == Lanlavik.GC.Common.CommonCst.CODE_OUI);
      return result;
    }
    #endregion

    #region Bureaux de douanes
    /// <summary>
    /// Méthode permettant de sauver un bureau de douane.
    /// </summary>
    /// <param name="bureauDouaneId">L'id du bureau de douane.</param>    
    public void SauverBureauDouane(Guid bureauDouaneId)
    {
      ExecuteToNativeWorld(CommandSauverBureauDouane, new GuidContainer { GuidId = bureauDouaneId }.SerializerObjet());
    }

    /// <summary>
    /// Méthode permettant de supprimer un bureau de douane à partir de son code.
    /// </summary>
    /// <param name="codeBureauDouane">Le code du bureau de douane à supprimer.</param>   
    public void SupprimerBureauDouaneParCode(String codeBureauDouane)
    {
      ExecuteToNativeWorld(CommandSupprimerBureauDouane, codeBureauDouane);
    }
    #endregion

    #region Fournisseurs

    /// <summary>
    /// Méthode permettant de sauver un fournisseur.
    /// </summary>
    /// <param name="fournisseurId">L'id du fournisseur.</param>    
    public void SauverFournisseur(Guid fournisseurId)
    {
      GuidContainer idFournisseurContainer = new GuidContainer();
      idFournisseurContainer.GuidId = fournisseurId;
      ExecuteToNativeWorld(CommandSauverFournisseur, idFournisseurContainer.SerializerObjet());
    }

    /// <summary>
    /// Méthode permettant de savoir si on peut supprimer le fournisseur passé
    /// en paramètre.
    /// </summary>
    /// <param name="codeFournisseur">Code du fournisseur</param>        
    public BusinessResult<Boolean> EstSuppressionFournisseurAutorise(String codeFournisseur)
    {
      BusinessResult<Boolean> result = new BusinessResult<Boolean>();
      BusinessResult br;
      String interopRetour = ExecuteToNativeWorld(CommandPeutSupprimerFournisseur, codeFournisseur, out br);
      result.Merge(br);
      // Exact match with CODE_OUI only.
      result.Value = (interopRetour == Lanlavik.GC.Common.CommonCst.CODE_OUI);
      return result;
    }

    /// <summary>
    /// Méthode permettant de supprimer un fournisseur à partir de son code.
    /// </summary>
    /// <param name="codeFournisseur">Le code du fournisseur à supprimer.</param>   
    public void SupprimerFournisseurParCode(String codeFournisseur)
    {
      ExecuteToNativeWorld(CommandSupprimerFournisseur, codeFournisseur);
    }
    #endregion

    #region Synchronisation après maj groupée
    /// <summary>
    /// Méthode permettant de synchroniser les tiers après une mise à jour groupée
    /// </summary>
    /// <param name="listeTiersId">Id des tiers à synchroniser</param>
    /// <param name="typeTiers">Type des tiers à synchroniser</param>    
    public void SynchroniserParadoxSuiteMajGroupeeTiers(List<Guid> listeTiersId, TypeTiersEnum typeTiers)
    {
      GuidCollectionContainer tiersIdContainer = new GuidCollectionContainer();
      foreach (Guid tiersId in listeTiersId)
      {
        tiersIdContainer.Items.Add(new GuidContainer { GuidId = tiersId });
      }
      // Only Client uses the client command. Every other type, not just Fournisseur, is sent as a
      // supplier synchronisation.
      String commandeInterop = typeTiers == TypeTiersEnum.Client ? CommandSynchroniserClients : CommandSynchroniserFournisseurs;
      // Sent even when the id list is empty.
      ExecuteToNativeWorld(commandeInterop, SoapFormater.Serialize(tiersIdContainer));
    }
    #endregion

    #region Méthode pour mise à jour Paradox
    /// <summary>
    /// Méthode exécutant la synchronisation du fichier paradox tiers
    /// </summary>
    /// <param name="tiersInterop">le client / fournisseur à synchroniser</param>
    public void SynchroniserParadoxTiers(SynchronisationTiersInterop tiersInterop)
    {
      ExecuteToNativeWorld(CommandSynchroniserTiers, SerializeHelper.Serialize(tiersInterop));
    }

    /// <summary>
    /// Méthode permettant de savoir s'il est possible de rendre les clients inutilisables
    /// </summary>
    /// <param name="clientsId">Ids clients</param>
    /// <returns>Message d'erreur, rien si OK</returns>
    public String PeutRendreClientsInutilisable(List<Guid> clientsId)
    {
      GuidCollectionContainer clientsIdContainer = new GuidCollectionContainer();
      foreach (Guid clientId in clientsId)
      {
        clientsIdContainer.Items.Add(new GuidContainer { GuidId = clientId });
      }
      return ExecuteToNativeWorld(CommandEstPossibleRendreClientsInutilisables, SoapFormater.Serialize(clientsIdContainer));
    }
    #endregion

    #region Moyen Contact Préférentiel

    /// <summary>
    /// Méthode permettant de réécrire les moyens de contact associés à une fiche tiers (Fax, Mail, ...) qui ont pour Type de contact "Pas de préférences"
    /// </summary>    
    public void CreerMoyenContactPreferentiel()
    {
      ExecuteToNativeWorld(CommandCreerMoyenContactPreferentiel, "");
    }
    #endregion
    #endregion

    #region Dépôts

    /// <summary>
    /// Méthode permettant de sauver un dépôt.
    /// </summary>
    /// <param name="depotId">L'id du dépôt à sauvegarder.</param>    
    public void SauverDepot(Guid depotId)
    {
      ExecuteToNativeWorld(CommandSauverDepot, new GuidContainer { GuidId = depotId }.SerializerObjet());
    }

    /// <summary>
    /// Méthode permettant de savoir si on peut supprimer le dépôt passé en paramètre.
    /// </summary>
    /// <param name="codeDepot">Code du dépôt</param>        
    /// <returns>Un booléen qui vaut "true" s'il est possible de supprimer l'élément.</returns>
    public BusinessResult<bool> EstSuppressionDepotAutorise(string codeDepot)
    {
      BusinessResult<bool> result = new BusinessResult<bool>();
      BusinessResult br;
      String interopRetour = ExecuteToNativeWorld(CommandPeutSupprimerDepot, codeDepot, out br);
      result.Merge(br);
      // Exact match with CODE_OUI only.
      result.Value = (interopRetour == CommonCst.CODE_OUI);
      return result;
    }

    /// <summary>
    /// Méthode permettant de supprimer un dépôt à partir de son code.
    /// </summary>
    /// <param name="codeDepot">Le code du dépôt à supprimer.</param>   
    public void SupprimerDepotParCode(String codeDepot)
    {
      ExecuteToNativeWorld(CommandSupprimerDepot, codeDepot);
    }
    #endregion


    #region Sujets GRC

    /// <summary>
    /// Méthode permettant le chargement de la liste des sujets GRC.
    /// </summary>
    public BusinessResult<IEnumerable<SujetGRC>> ChargerListeSujetGRC()
    {
      BusinessResult<IEnumerable<SujetGRC>> result = new BusinessResult<IEnumerable<SujetGRC>>();
      List<SujetGRC> listeResultat = new List<SujetGRC>();
      string chaineInterop = ExecuteToNativeWorld(CommandChargerListeSujetGRC, string.Empty);
      // An empty reply gives a successful result with an empty list.
      if (!string.IsNullOrEmpty(chaineInterop))
      {
        GCCodeLibelleInteropCollectionContainer listSujetGRCInterop = SerializeHelper.Deserialize<GCCodeLibelleInteropCollectionContainer>(chaineInterop);
        foreach (GCCodeLibelleInterop sujetGRCInterop in listSujetGRCInterop.Items)
        {
          SujetGRC sujetGRC = new SujetGRC();
          // The native code becomes the subject's Id.
          sujetGRC.Id = sujetGRCInterop.Code;
          sujetGRC.Libelle = sujetGRCInterop.Libelle;
          listeResultat.Add(sujetGRC);
        }
      }
      result.Value = listeResultat;
      return result;
    }
    #endregion
    #region Mise en avant de la liste des clients : impression
    /// <summary>
    /// Ouverture Mailling/Etiquettes de la liste des clients passée en paramètre
    /// </summary>    
    /// <param name="codes">Liste des codes des clients à imprimer</param>
    public void OuvrirMaillingEtiquetteListeClient(IEnumerable<string> codes)
    {
      ExecuteToNativeWorld(CommandOuvrirMaillingEtiquetteListeClient, SerializeHelper.Serialize(codes.IEnumerableStringToStringCollectionContainer2()));
    }
    /// <summary>
    /// Ouverture Mailling/Etiquettes de la liste des fournisseurs passée en paramètre
    /// </summary>    
    /// <param name="codes">Liste des codes des fournisseurs à imprimer</param>
    public void OuvrirMaillingEtiquetteListeFournisseur(IEnumerable<string> codes)
    {
      ExecuteToNativeWorld(CommandOuvrirMaillingEtiquetteListeFournisseur, SerializeHelper.Serialize(codes.IEnumerableStringToStringCollectionContainer2()));
    }
    /// <summary>
    /// Impression de la liste des clients passées en paramètre
    /// </summary>    
    /// <param name="codes">Liste des codes des clients à imprimer</param>
    public void ImprimerVersListeClient(IEnumerable<string> codes)
    {
      ExecuteToNativeWorld(CommandImprimerVersListeClient, SerializeHelper.Serialize(codes.IEnumerableStringToStringCollectionContainer2()));
    }
    /// <summary>
    /// Impression de la liste des fournisseurs passées en paramètre
    /// </summary>    
    /// <param name="codes">Liste des codes des fournisseurs à imprimer</param>
    public void ImprimerVersListeFournisseur(IEnumerable<string> codes)
    {
      ExecuteToNativeWorld(CommandImprimerVersListeFournisseur, SerializeHelper.Serialize(codes.IEnumerableStringToStringCollectionContainer2()));
    }
    #endregion

    #region Récupération liste pays
    /// <summary>
    /// Méthode qui obtient la liste de pays de Delphi avec comme clé le libellé
    /// </summary>    
    /// <returns>Liste des pays</returns>        
    public System.Collections.Generic.Dictionary<string, string> DonnerListePaysDelphi()
    {
      System.Collections.Generic.Dictionary<string, string> diccoPays = new System.Collections.Generic.Dictionary<string, string>();

      // Countries come from the native side as code and label pairs.
      string resString = ExecuteToNativeWorld(CommandDonnerListePays, string.Empty);
      if (!String.IsNullOrEmpty(resString))
      {
        GCCodeLibelleInteropCollectionContainer listeInterop = SerializeHelper.Deserialize<GCCodeLibelleInteropCollectionContainer>(resString);

        foreach (GCCodeLibelleInterop result in listeInterop.Items)
        {
          // The label is the key and the code the value. Two countries with the same label make
          // Add throw an ArgumentException.
          diccoPays.Add(result.Libelle, result.Code);
        }
      }

      return diccoPays;
    }
    #endregion
    #region Liste relation client / travail

    /// <summary>
    /// Méthode permettant de charger la liste des relations clients (Travail + Relation) d'un client passé en paramètre.
    /// </summary>
    /// <param name="codeTiers">Le code du tiers pour lequel on souhaite récupérer la liste des relations clients.</param>
    public List<EvenementGRCListe> ChargerListeRelationClientTravail(String codeTiers)
    {
      List<EvenementGRCListe> resultat = new List<EvenementGRCListe>();
      String stringInterop = ExecuteToNativeWorld(CommandChargerListeRelationClient, codeTiers);
      if (!String.IsNullOrEmpty(stringInterop))
      {
        RelationClientCollectionContainer listeRelationClient = SerializeHelper.Deserialize<RelationClientCollectionContainer>(stringInterop);
        foreach (RelationClient relationClient in listeRelationClient.Items)
        {
          EvenementGRCListe evtGRC = new EvenementGRCListe();
          evtGRC.IdEvenement = relationClient.Id;
          evtGRC.Libelle = relationClient.Libelle;
          // The native relation has one label, used both as Libelle and as Objet.
          evtGRC.Objet = relationClient.Libelle;
          // 1 means incoming; any other value, including 0, means outgoing.
          evtGRC.Sens = relationClient.Sens == 1 ? GRCSensEnum.Entrant : GRCSensEnum.Sortant;
          evtGRC.TypeEvenement = DonnerTypeEvenement(relationClient.TypeRelation);
          evtGRC.Date = relationClient.Date;
          // Marks the event as coming from the native files, as opposed to events loaded
          // elsewhere.
          evtGRC.EstEvenementParadox = true;
          resultat.Add(evtGRC);
        }
      }
      return resultat;
    }
    /// <summary>
    /// Maps the native relation type: 0 gives AGenerer, 1 PlanAction, 2 ParSysteme, 3 and 4 both
    /// AComptabiliser, 5 Prelevement. Any other value falls back to AGenerer, the same as 0.
    /// </summary>
    private static GRCTypeEvenementEnum DonnerTypeEvenement(int typeRelation)
    {
      switch (typeRelation)
      {
        case 0:
          return GRCTypeEvenementEnum.AGenerer;
        case 1:
          return GRCTypeEvenementEnum.PlanAction;
        case 2:
          return GRCTypeEvenementEnum.ParSysteme;
        case 3:
        case 4:
          return GRCTypeEvenementEnum.AComptabiliser;
        case 5:
          return GRCTypeEvenementEnum.Prelevement;
        default:
          return GRCTypeEvenementEnum.AGenerer;
      }
    }
    #endregion

    #region Relation GRC Paradox
    /// <summary>
    /// Méthode permettant de modifier une relation GRC Paradox.
    /// </summary>
    /// <param name="relationGRCId">L'id de la relationGRC.</param>    
    public void ModifierRelationGRC(Guid relationGRCId)
    {
      GuidContainer idRelationGrcContainer = new GuidContainer();
      idRelationGrcContainer.GuidId = relationGRCId;
      ExecuteToNativeWorld(CommandModifierRelationGRC, idRelationGrcContainer.SerializerObjet());
    }
    #endregion

    #region Tables communes

    /// <summary>
    /// Méthode permettant de mettre à jour la tables communes à partir des tiers communes d'un établissement
    /// </summary>
    /// <param name="communes">Les communes à mettre à jour</param>    
    public void MajCommunes(List<MajCommuneInterop> communes)
    {
      MajCommuneInteropCollectionContainer listeCommuneContainer = new MajCommuneInteropCollectionContainer();
      // A null list makes AddRange throw before the native call.
      listeCommuneContainer.Items.AddRange(communes);
      ExecuteToNativeWorld(CommandMajCommunes, listeCommuneContainer.SerializerObjet());
    }

    #endregion
    #endregion

  }
}
