using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.ServiceModel;

using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.Common.Validation;
using Lanlavik.GC.GestionCom.Import.ChorusPro;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Documents.DataProvider;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.Validation;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;
using Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro;

namespace Lanlavik.GC.GestionCom.Documents
{
  /// <summary>
  /// Module de saison du type de l'entité EnvoiChorusProUI
  /// </summary>
  public class SaisieEnvoiChorusProModule : UIItemModule<EnvoiChorusProUI, EnvoiChorusProUIView>, IDocumentFacturXDataProvider
  {
    #region Fields

    /// <summary>
    /// Contient les parametres d'ouverture de la saisie
    /// </summary>
    private EnvoiChorusProParam _parametres;

    /// <summary>
    /// Définit la propriété de vue pour la propriété RapportEnvoiChorusPro
    /// </summary>
    public static readonly ViewValueProperty<SaisieEnvoiChorusProModule, string> RapportEnvoiChorusProProperty =
      new ViewValueProperty<SaisieEnvoiChorusProModule, string>("RapportEnvoiChorusPro");

    /// <summary>
    /// Définit la commande EnvoyerCommand
    /// </summary>
    public static readonly ViewCommandProperty<SaisieEnvoiChorusProModule> EnvoyerCommandProperty =
      new ViewCommandProperty<SaisieEnvoiChorusProModule>("EnvoyerCommand", EnvoyerCommandProperty_Execute);

    #endregion

    /// <summary>
    /// Initialise une nouvelle instance de la classe <see cref="SaisieEnvoiChorusProModule"/>
    /// </summary>
    public SaisieEnvoiChorusProModule()
    {
      // The handler is attached to the shared view instance, so every new entity created through
      // Manager.Add is filled by this module.
      EnvoiChorusProUIView.EnvoiChorusProUIViewInstance.SetDefaultValues += EnvoiChorusProUIViewInstance_SetDefaultValues;
    }

    /// <summary>
    /// Initialisation des données par defaut, Methode appelé dès le debut de la saisie
    /// </summary>
    /// <param name="sender">L'instance de l'emetteur</param>
    /// <param name="e">L'evenement</param>
    private void EnvoiChorusProUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<EnvoiChorusProUI, EnvoiChorusProUIView> e)
    {
      //2) Initialiser la saisie avec les valeur retournées par le Rules
      var br = ChorusProUIRules.InitialiserSaisieEnvoiChorusProUI(_parametres, this);

      //3) Vérifier que tout c'est bien passé
      if (CheckBusinessResult(br) && br.Value != null)
      {
        //4) Mettre à jour la ChorusProUI avec la valeur retournée par le Rules
        e.NewEntity.EstDocumentDefinitif = br.Value.EstDocumentDefinitif;
        e.NewEntity.TypeDocument = br.Value.TypeDocument;
        e.NewEntity.NumeroDocument = br.Value.NumeroDocument;
        // CodeClient receives the billing company code, the same value as
        // CodeEntrepriseFacturante, not a customer code.
        e.NewEntity.CodeClient = br.Value.CodeEntrepriseFacturante;
        e.NewEntity.TiersId = br.Value.TiersId;
        e.NewEntity.CodeEntrepriseFacturante = br.Value.CodeEntrepriseFacturante;
        e.NewEntity.Siret = br.Value.Siret;
        e.NewEntity.ReferenceAcheteur = br.Value.ReferenceAcheteur;
        // The entity is marked recordable only when the rules succeed and return a value;
        // otherwise it keeps its defaults.
        e.IsRecordable = true; 
      }
    }
      
    #region DataProvider
    /// <summary>
    /// Retourne le client auquelle appartient le document.
    /// </summary>
    /// <param name="id">La clef du client.</param>
    /// <returns>Les informations du client suite à la recherche.</returns>
    public BusinessResult<ClientSaisie> DonnerClientParId(Guid id)
    {
      var srvClient = ServiceProviderHelper<IClientService>.Instance;
      BusinessResult<ClientSaisie> br = new BusinessResult<ClientSaisie>();

      // Recuperation du client complet (pas que les libelles)
      var brClient = srvClient.ChargerClientParId(id, InfosAChargerClientEnum.Complet);
      br.Merge(brClient);

      if (br.IsSuccess)
      {
        // Item1 is read only when the merged result succeeded, which assumes the service returns a
        // value whenever it reports success.
        br.Value = brClient.Value.Item1;
      }

      return br;
    }

    /// <summary>
    /// Retourne l'entreprise facturante auquelle appartient le document.
    /// </summary>
    /// <param name="id">La clef de l'entité.</param>
    /// <returns>L'entreprise facturante suite à la recherche.</returns>
    public BusinessResult<EntrepriseFacturante> DonnerEntrepriseFacturanteParId(Guid id)
    {
      EntrepriseFacturanteUIService srvEntrepriseFacturante = InstanceFor<EntrepriseFacturanteUIService>(EntrepriseFacturanteUIService.DefaultDescription);
      return srvEntrepriseFacturante.DonnerElement(id);
    }

    /// <summary>
    /// Récupérer le code de la devise courante (prise en session).
    /// </summary>
    /// <returns>Le code de la devise courante.</returns>
    public BusinessResult<string> DonnerCodeDevise()
    {
      BusinessResult<string> br = new BusinessResult<string>();
      var brDevise = InstanceFor<DeviseUIService>(DeviseUIService.DefaultDescription).DonnerDeviseCourante();
      br.Merge(brDevise);

      // A missing current currency leaves the value null without adding an error, so callers must
      // handle a successful null.
      if (br.IsSuccess && brDevise.Value != null)
      {
        br.Value = brDevise.Value.Code;
      }

      return br;
    }
    #endregion

    /// <summary>
    /// Invoqué par la saisie avant de deplacer le focus sur celle ci.
    /// </summary>
    /// <param name="parametres">Les parametres</param>
    public void InitialiserSaisie(EnvoiChorusProParam parametres)
    {
      Requires.NotNull(parametres, "parametres");

      // _parametres is read only by the SetDefaultValues handler that Manager.Add raises, so it
      // must be set before Add and is cleared afterwards so that later entity creations do not
      // reuse it.
      _parametres = parametres;
      Manager.Add();
      _parametres = null;
    }

    /// <summary>
    /// Accesseur pour RapportEnvoiChorusPro.
    /// </summary>
    public string RapportEnvoiChorusPro
    {
      get
      {
        return GetValue(RapportEnvoiChorusProProperty);
      }

      set
      {
        SetValue(RapportEnvoiChorusProProperty, value);
      }
    }

    /// <summary>
    /// Accesseur pour EnvoyerCommand.
    /// </summary>
    public ViewCommand EnvoyerCommand
    {
      get
      {
        return GetValue(EnvoyerCommandProperty);
      }
    }

       /// <summary>
    /// Envoi d'un document vers ChorusPro.
    /// </summary>
    /// <param name="sender">L'objet émetteur de l'évènement.</param>
    /// <param name="e">Les arguments de la commande.</param>
    private static void EnvoyerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieEnvoiChorusProModule> e)
    {
      // Edits are committed only after validation passes; if validation fails nothing is sent and
      // the report is not cleared.
      if (e.EntityView.Validate(System.Globalization.CultureInfo.CurrentCulture))
      {
        e.EntityView.EndEdit();
      }
      else
      {
        return;
      }

      BusinessResult<bool> br = e.EntityView.GenererPdfEnvoyerVersChorusPro();
      // The "processing finished" line is appended on both success and failure, after the report
      // lines written by the send.
      e.EntityView.RapportEnvoiChorusPro += ChorusProRules.AjouterLigneAuRapport(ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieEnvoiChorusProForm.TraitementTermine"));

      // Le BR a renvoyé bien envoyé la facturX
      if (e.EntityView.CheckBusinessResult(br))
      {
        DialogButtonDescription buttonTerminer = new DialogButtonDescription()
        {
          Content = ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieEnvoiChorusProForm.Terminer"),
          Button = DialogHostFlags.OK,
          WindowDialogResult = true
        };

        var listButtons = new System.Collections.Generic.List<DialogButtonDescription>()
        {
          buttonTerminer
        };

        // L'envoi s'est bien passé
        DialogResult choix = DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieEnvoiChorusProForm.EnvoiSucces"), listButtons);

        // L'utilisateur a cliqué sur le bouton Terminer
        if (choix == DialogResult.OK)
        {
          // The modal is closed through the form proxy because this handler is static and holds no
          // reference to the window.
          UIFormProxy<SaisieEnvoiChorusProFormProxy>.Instance.FermerModale();
        } 
      }
      else // Aucun retour ou retour incorrect de ChorusPro
      {
        // Remettre le document comme non envoyé
        e.EntityView.CurrentItem.BeginEdit();
        // On failure br.Value is false unless the PDF was already generated, in which case it is
        // true, because GenererPdfEnvoyerVersChorusPro sets it before the upload. BeginEdit
        // reopens the item so the user can correct it and send again.
        e.EntityView.CurrentItem.EstDocumentDefinitif = br.Value;
      }
    }

    /// <summary>
    /// Génère le pdf de la FactureX, lit le document, envoie le flux vers ChorusPro.
    /// </summary>
    /// <returns>Le resultat de la commande. Si le webservice a répondu OK.</returns>
    public BusinessResult<bool> GenererPdfEnvoyerVersChorusPro()
    {
      // The report is rebuilt on each send, so lines from an earlier attempt are lost.
      RapportEnvoiChorusPro = string.Empty;
      var br = new BusinessResult<bool>();
      var wait = new Lanlavik.Wait();
      // The progress bar has five steps, matching the five ProgressOne calls. It is stopped in the
      // finally block, so an early return or an exception never leaves it open.
      wait.Start(WaitDialogMode.Default, WaitOptions.None, 5, ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieEnvoiChorusProForm.BarreProgressionTitre"), ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieEnvoiChorusProForm.BarreProgressionEtape1"));

      try
      {
        RapportEnvoiChorusPro += ChorusProRules.AjouterLigneAuRapport(ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieEnvoiChorusProForm.RapportEtape1"));
        Guid docId;
        BusinessResult brDocId;

        // Récupère le contenu de la facture
        docId = ServiceProviderHelper<IDocumentService>.Instance.GetDocumentId(CurrentItem.NumeroDocument, CurrentItem.TypeDocument, CurrentItem.CodeEntrepriseFacturante, out brDocId);
        br.Merge(brDocId);

        // An empty document id is also treated as a failure, even when the service reported no
        // error.
        EmettreErreurRapport(br, (!br.IsSuccess || GuidHelper.IsNullOrEmpty(docId)), ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieEnvoiChorusProForm.ErreurRecuperationFacture"));
        if (!br.IsSuccess)
        {
          return br;
        }

        // Recupère l'entreprise facturante
        var brGetEntrepriseParCode = InstanceFor<EntrepriseFacturanteUIService>(EntrepriseFacturanteUIService.DefaultDescription).DonnerEntrepriseFacturantePourCode(CurrentItem.CodeEntrepriseFacturante);
        br.Merge(brGetEntrepriseParCode);
        // The Chorus Pro email and password of the billing company are required, because both
        // later web service calls receive this entity.
        EmettreErreurRapport(br, (!br.IsSuccess || brGetEntrepriseParCode.Value == null || brGetEntrepriseParCode.Value.EmailChorusPro.IsNullOrEmpty() || brGetEntrepriseParCode.Value.MotPasseChorusPro.IsNullOrEmpty()), ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieEnvoiChorusProForm.ErreurRecuperationInformations"));
        if (!br.IsSuccess)
        {
          return br;
        }

        RapportEnvoiChorusPro += ChorusProRules.AjouterLigneAuRapport(ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieEnvoiChorusProForm.OK"));
        wait.Status = ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieEnvoiChorusProForm.BarreProgressionEtape2");
        wait.ProgressOne();
        RapportEnvoiChorusPro += ChorusProRules.AjouterLigneAuRapport(ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieEnvoiChorusProForm.RapportEtape2"));

        // Effectuer le test SIRET (WebService) si Facture CLIENT Non définitive
        if (CurrentItem.EstDocumentDefinitif.HasValue)
        {
          // The SIRET is checked only when EstDocumentDefinitif is known and false. A null value
          // skips the check, the same as a definitive document.
          if (!CurrentItem.EstDocumentDefinitif.Value)
          {
            // Ne rien faire pour les factures client définitive
            // Vérifier le SIRET client saisi par l'utilisateur pour les facture Non définitive.
            var wsStructure = ChorusProWebServiceHelper.VerifierSiret(CurrentEntity.Siret, brGetEntrepriseParCode.Value);
            br.Merge(wsStructure);
            EmettreErreurRapport(br, (!br.IsSuccess || wsStructure.Value == null), ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieEnvoiChorusProForm.ErreurRecuperationSiret"));
            if (!br.IsSuccess)
            {
              return br;
            }

            // A structure that was found but fails validation is reported with the entered SIRET
            // inserted into the message.
            EmettreErreurRapport(br, (!ChorusProRules.ValiderChorusProReponseRechercherStructure(wsStructure.Value)), string.Format(CultureInfo.InvariantCulture, ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieEnvoiChorusProForm.ErreurSiretInexistantChorusPro"), CurrentEntity.Siret));
            if (!br.IsSuccess)
            {
              return br;
            }
          }
        }

        RapportEnvoiChorusPro += ChorusProRules.AjouterLigneAuRapport(ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieEnvoiChorusProForm.OK"));
        wait.Status = ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieEnvoiChorusProForm.BarreProgressionEtape3");
        wait.ProgressOne();
        RapportEnvoiChorusPro += ChorusProRules.AjouterLigneAuRapport(ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieEnvoiChorusProForm.RapportEtape3"));

        // Récupérer le chemin complet de la FactureX
        var brChemin = RecupererCheminPdfFactureX(docId);
        br.Merge(brChemin);

        EmettreErreurRapport(br, (!br.IsSuccess || string.IsNullOrEmpty(brChemin.Value)), ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieEnvoiChorusProForm.ErreurGenerationPDF"));
        if (!br.IsSuccess)
        {
          return br;
        }

        // Le document a bien été généré et sera envoyé à ChorusPro
        br.Value = true;

        RapportEnvoiChorusPro += ChorusProRules.AjouterLigneAuRapport(ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieEnvoiChorusProForm.OK"));
        wait.Status = ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieEnvoiChorusProForm.BarreProgressionEtape4");
        wait.ProgressOne();

        // Lire le fichier FactureX
        RapportEnvoiChorusPro += ChorusProRules.AjouterLigneAuRapport(ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieEnvoiChorusProForm.RapportEtape4"));
        // The whole file is read into memory and sent as Base64, which is about four bytes for
        // every three: a 300 KB PDF becomes roughly 400 KB of text.
        var wsDepot = ChorusProWebServiceHelper.DeposerFactureX(Convert.ToBase64String(File.ReadAllBytes(brChemin.Value)), brChemin.Value, brGetEntrepriseParCode.Value);
        br.Merge(wsDepot);

        // Suppression du fichier généré
        if (File.Exists(brChemin.Value))
        {
          File.Delete(brChemin.Value);
        }

        EmettreErreurRapport(br, (!br.IsSuccess || wsDepot.Value == null), ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieEnvoiChorusProForm.ErreurTechniqueEnvoi"));
        if (!br.IsSuccess)
        {
          return br;
        }

        // Marquer le document comme déposé
        DocumentInteropServiceProxy.Instance.IndiquerDocumentChorusProEnvoye(docId);

        RapportEnvoiChorusPro += ChorusProRules.AjouterLigneAuRapport(ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieEnvoiChorusProForm.OK"));
        wait.Status = ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieEnvoiChorusProForm.BarreProgressionEtape5");
        wait.ProgressOne();

        RapportEnvoiChorusPro += ChorusProRules.AjouterLigneAuRapport(ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieEnvoiChorusProForm.RapportEtape5"));
        // Si toutes les vérifications de ChorusPro ont été correctes
        if (wsDepot.Value.CodeRetour == 0)
        {
          DocumentInteropServiceProxy.Instance.IndiquerDocumentChorusProRecu(docId);
        }
        else
        {
          RapportEnvoiChorusPro += ChorusProRules.AjouterLigneAuRapport(string.Format(CultureInfo.InvariantCulture, ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieEnvoiChorusProForm.ErreurTechniqueRetourneeParChorusPro"), wsDepot.Value.Libelle));
          br.AddError(BusinessErrorKindsGestionCom.ChorusPro.EnvoiEchec, BusinessErrorResGestionCom.ChorusPro.EnvoiEchec);
          Trace.WriteLine("Chorus Pro - " + string.Format(CultureInfo.InvariantCulture, ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieEnvoiChorusProForm.ErreurTechniqueRetourneeParChorusPro"), wsDepot.Value.Libelle), TraceLevel.Error);
          return br;
        }

        RapportEnvoiChorusPro += ChorusProRules.AjouterLigneAuRapport(ApplicationResources.Instance.GetString("GestionCom.Documents.SaisieEnvoiChorusProForm.OK"));
      }
      finally
      {
        Lanlavik.Wait.DefaultWaitService.Stop();
      }

      return br;
    }

    /// <summary>
    /// Recupérer le chemin complet de la FactureX.
    /// </summary>
    /// <param name="docId">Identifiant du document</param>
    /// <returns>L'information contenant le chemin du document pdf </returns>
    private BusinessResult<string> RecupererCheminPdfFactureX(Guid docId)
    {
      DocumentGestionEditionInterop docInterop = new DocumentGestionEditionInterop()
      {
        DocumentId = docId,
        EditionChorusPro = true,
        ReferenceAcheteurChorusPro = CurrentItem.ReferenceAcheteur,
        NumeroCommandeChorusPro = CurrentItem.ReferenceCommande
      };

      return DocumentInteropServiceProxy.Instance.DonnerEdition(docInterop);
    }

    /// <summary>
    /// Emettre un messageErreur dans le rapport à condition
    /// </summary>
    /// <param name="br">Le br</param>
    /// <param name="condition">La condition pour l'emission du message d'erreur</param>
    /// <param name="messageErreur">Le message d'erreur</param>
    public void EmettreErreurRapport(BusinessResult br, bool condition, string messageErreur)
    {
      // The error is added only when the condition holds. Callers then test br.IsSuccess, which
      // also catches errors merged earlier from the services.
      if (condition)
      {
        RapportEnvoiChorusPro += ChorusProRules.AjouterLigneAuRapport(messageErreur);
        br.AddError(BusinessErrorKindsGestionCom.ChorusPro.EnvoiEchec, BusinessErrorResGestionCom.ChorusPro.EnvoiEchec);
      }
    }

    #region Properties

    /// <summary>
    /// Cette propriété permet de savoir si le document de la facture dans FactureX est définitif ou non
    /// </summary>
    [DependOn("CurrentItem.EstDocumentDefinitif")]
    public RightType ModificationSiDocumentNonDefinitifRightType
    {
      get
      {
        //permet d'attendre l'initialisation de la propriété Mode pear le pallier en cours
        if (CurrentItem != null)
        {
          // The field is editable only for a document known to be non-definitive. A null item or
          // an unknown state stays read-only.
          if (CurrentItem.EstDocumentDefinitif.HasValue)
          {
            if (!CurrentItem.EstDocumentDefinitif.Value)
            {
              return Lanlavik.Rights.RightType.WritingAllowed;
            }
          }
        }

        return Lanlavik.Rights.RightType.ReadOnly;
      }
    }

    #endregion
  }
}
