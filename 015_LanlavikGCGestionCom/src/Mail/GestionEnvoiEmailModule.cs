/*
 * Provides the mail module for commercial management. The constructor registers the message-model
 * provider. Execute builds a support request and sends it through EnvoiMailHelper.
 * CreerGRCAutomatique reads the mail GRC parameter to say whether a relation should be created
 * automatically. CreerRelationGRC builds an AutreGRC record for a sent mail, attaches the files,
 * serializes the record to a stream for the GRC streaming service, then synchronizes each event
 * the service returns.
 */
using Lanlavik.GC.GestionCom.Interop;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.GestionCom.Mail
{
    using System.IO;
    using System.Runtime.Serialization;
    using System.Text.RegularExpressions;
    using Lanlavik.Data;
    using Lanlavik.Data.Messaging;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Mail;
    using Lanlavik.GC.Common.Messaging;
    using Lanlavik.GC.Common.UIServices;
    using Lanlavik.GC.Common.UIServices.Tiers;
    using Lanlavik.GC.Common.UIContracts;
    using Lanlavik.GC.GestionCom.GRC;
    using Lanlavik.GC.GestionCom.Interop;
    using Lanlavik.GC.GestionCom.Tiers;
    using Lanlavik.Progiciel.ServiceModel;
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Streaming;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Messaging;
    using System.Text;
    using Lanlavik.GC.Common.UIEntities.Annuaire;
    using Lanlavik.GC.GestionCom.Parametre.Internet;
    using Lanlavik.CFGIP.General.Parametres.Internet;
    using Lanlavik.CO.Comptabilite.ExternalEntities;
    using Lanlavik.CFGIP.General.Tiers;
    using Lanlavik.GC.Common.UIContracts.Annuaire;
    using Lanlavik.CFGIP.General.Tiers.Utilisateurs;


    public class GestionEnvoiEmailModule : GCEnvoiEmailModule, IModuleProxy
    {
        public GestionEnvoiEmailModule()
            : base()
        {
            // This runs on every construction, and EnvoiMailHelper creates a new module for each
            // send, so the registration is repeated each time.
            UIMessageManager.RegisterMessageModelDataProvider(GCMessageModeleDataProvider.Description);
        }

        /// <summary>
        /// Méthode permettant de récupérer la liste des id des tiers à partir des codes tiers.
        /// </summary>
        /// <param name="listeCodesTiers">liste des codes tiers.</param>
        /// <returns>liste des id tiers.</returns>
        public override List<Guid> RecupererIdTiersAPartirCodeTiers(List<string> listeCodesTiers)
        {
            // Returns an empty list when the tiers service fails or finds no id, never null.
            return EnvoiMailHelper.RecupererIdTiersAPartirCodeTiers(listeCodesTiers);
        }

        #region Transformer l'envoi de mail en GRC

        /// <summary>
        /// Indique si la création automatique d'une relation GRC est paramétrée.
        /// </summary>
        /// <returns>boolean si le parametre correspond a Creation automatique d'un GRC</returns>
        public override bool CreerGRCAutomatique()
        {
            // The result depends only on the ParamMailGRC read below, not on the base call.
            base.CreerGRCAutomatique();
            BusinessResult<ParamMailGRC> brMail = InstanceFor<ParamMailGRCUIService>(ParamMailGRCUIService.DefaultDescription).DonnerElement();
            // Any failed read or missing parameter gives false, so automatic GRC creation happens
            // only when CreationRelationTiersAuto is explicitly set.
            if (CheckBusinessResult(brMail) && brMail.Value != null && brMail.Value.CreationRelationTiersAuto)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// enregistre en memoire la copie du mail vers autre en rattachant la piece jointe
        /// </summary>
        /// <param name="idTiers">Id du tiers associé à l'envoi de mail</param>
        /// <param name="message">Résultat du message pour le mail</param>
        /// <param name="idTiersContactEnvoi">Id du tiers sélectionné pour l'envoi de mail</param>
        public override void CreerRelationGRC(IEnumerable<Guid> idTiers, Message message, Guid idTiersContactEnvoi)
        {
            BusinessResult br = new BusinessResult();
            AutreGRC element = new AutreGRC
            {
                Id = Guid.NewGuid(),
                Date = DateTime.Now,
                ActionComPeriodeId = this.ActionCommercialePeriodeId,
                TypeAutre = GRCTypeAutreEnum.EMail,
                SensAutre = GRCSensAutreEnum.Envoye,
                SocieteId = InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId,
                Objet = message.Title,
            };
            // With a contact tiers given, that tiers becomes the record's only tiers and every id
            // in idTiers is stored as a contact. For example, contact A with ids [B, C] gives
            // tiers [A] and contacts [B, C]. With no contact, B and C go straight into the tiers
            // list.
            if (!idTiersContactEnvoi.IsNullOrEmpty())
            {
                element.ListeTiersId.Add(idTiersContactEnvoi);
                element.ListeContactCliFourId.AddRange(idTiers);
            }
            else
            {
                element.ListeTiersId.AddRange(idTiers);
            }

            // If this lookup fails, CheckBusinessResult reports it and no GRC record is built or
            // sent.
            BusinessResult<Guid> brIdColla = ServiceProviderHelper<IUtilisateursService>.Instance.RecupereIdentifiantCollaborateurPourUnUtilisateur(ClientContext.Current.AuthenticatedUser.Id);
            br.Merge(brIdColla);
            if (CheckBusinessResult(br))
            {
                BusinessResult brListe;
                var resultCollaborateur = InstanceFor<CollaborateurGCUIService>(CollaborateurGCUIService.DefaultDescription).DonnerListe(out brListe).ToList();
                br.Merge(brListe);
                Lanlavik.GC.GestionCom.Tiers.CollaborateurGC collaborateurLorrazo = null;
                if (CheckBusinessResult(brListe) && resultCollaborateur.IsNotNullOrEmpty())
                {
                    // When the user has a collaborator id, the match uses it. Otherwise the user's
                    // own id is compared with collaborator ids. If nothing matches, no
                    // collaborator is added to the record.
                    if (!brIdColla.Value.IsNullOrEmpty())
                    {
                        collaborateurLorrazo = resultCollaborateur.FirstOrDefault(c => c.Id.IsEqual(brIdColla.Value));
                    }
                    else
                    {
                        collaborateurLorrazo = resultCollaborateur.FirstOrDefault(c => c.Id.IsEqual(ClientContext.Current.AuthenticatedUser.Id));
                    }
                }

                // A central site records the event as a draft. Any other site marks it as to be
                // transferred.
                element.EtatSynchroId = InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral ? CommonCst.EtatSynchro.BROUILLON.GetDataValue() : CommonCst.EtatSynchro.ATRANSFERER.GetDataValue();
                if (collaborateurLorrazo != null)
                {
                    element.ListeCollaborateurId.Add(collaborateurLorrazo.Id);
                }

                // The plain text is preferred over the HTML. If both are blank, Libelle stays
                // unset and the cleanup below is skipped.
                if (!string.IsNullOrWhiteSpace(message.ContentText))
                {
                    element.Libelle = message.ContentText;
                }
                else if (!string.IsNullOrWhiteSpace(message.ContentHtml))
                {
                    element.Libelle = message.ContentHtml;
                }

                if (!string.IsNullOrWhiteSpace(element.Libelle))
                {
                    // Strips tags, then removes blank lines, then turns each &nbsp; into a line
                    // break. For example, "<p>Hi</p>&nbsp;Bye" becomes "Hi" + newline + "Bye".
                    element.Libelle = Regex.Replace(element.Libelle, "<[^>]*>", string.Empty);
                    element.Libelle = Regex.Replace(element.Libelle, @"^\s*$\n", string.Empty, RegexOptions.Multiline);
                    element.Libelle = element.Libelle.Replace("&nbsp;", Environment.NewLine);
                }

                // Each attachment path is uploaded through the action interop proxy, and the
                // returned ids are linked to the record.
                element.ListePieceJointeId.AddRange(ActionComInteropServiceProxy.Instance.AjouterFichiers(message.Attachment.Select(x => x.Path)));

                EvenementGRCStreamParameters param = new EvenementGRCStreamParameters();
                // The record is written to an in-memory stream. Position is reset to 0 so the
                // service reads it from the start. The stream is disposed when the using block
                // ends.
                DataContractSerializer ser = new DataContractSerializer(typeof(AutreGRC));
                using (param.InStream = new MemoryStream())
                {
                    ser.WriteObject(param.InStream, element);
                    param.InStream.Position = 0;

                    EvenementGRCResponse resultAutre = ServiceProviderHelper<IGRCStreamingService>.Instance.AjouterAutre(param);
                    br.Merge(resultAutre.Br);
                    // On success with at least one event id, each event is synchronized as an
                    // Autre event and the method returns without reporting. A failure, or a
                    // success with no ids, falls through to the report below.
                    if (resultAutre.Br.IsSuccess && resultAutre.ListeEvenementId.IsNotNullOrEmpty())
                    {
                        foreach (var idEvenement in resultAutre.ListeEvenementId)
                        {
                            ActionComInteropServiceProxy.Instance.SynchroniserEvenement(idEvenement, GRCTypeEvenementEnum.Autre);
                        }

                        return;
                    }
                }

                // This shows the merged errors from the collaborator lookup, the collaborator list
                // and the streaming call.
                this.CheckBusinessResult(br);
            }
        }
        #endregion

        /// <summary>
        /// Execute the module
        /// </summary>
        /// <param name="param">Parameters of the execution</param>
        /// <returns>Result of the module execution</returns>
        public object Execute(object param)
        {
            // The parameter is ignored. The boolean send result is returned boxed as an object.
            return this.EnvoyerMailSupport();
        }

        /// <summary>
        /// Méthode permettant d'envoyer un Email au support.
        /// </summary>
        /// <returns>retourne si le mail est correctement envoyé.</returns>
        private bool EnvoyerMailSupport()
        {
            Wait.EnableWaitStatus();

            // The same dated text fills both HTML and plain content. The helper's cleanup then
            // clears one of them, depending on the user's mail client settings.
            string content = ApplicationResources.Instance.GetString("Common.EnvoiMailSupport.QuestionPoseeLe", DateTime.Today.ToShortDateString());

            Message mail = new Message(new Sender())
            {
                Title = ApplicationResources.Instance.GetString("Common.EnvoiMailSupport.QuestionClient"),
                ContentHtml = content,
                ContentText = content,
            };

            string destinataire = string.Empty;
            // Each known application maps to its own support address resource. Any other
            // application leaves the address empty, and it is still added as a receiver.
            switch (InfosAppliUIContext.DefaultContext.ApplicationGC)
            {
                case CommonCst.LogicielGC.LORRAZO_SITE:
                    destinataire = ApplicationResources.Instance.GetString("Common.EnvoiMailSupport.AdresseMailLorraZoSite");
                    break;

                case CommonCst.LogicielGC.LORRAZO_ETA:
                    destinataire = ApplicationResources.Instance.GetString("Common.EnvoiMailSupport.AdresseMailLorraZoETA");
                    break;

                case CommonCst.LogicielGC.LORRAZO_ADV:
                    destinataire = ApplicationResources.Instance.GetString("Common.EnvoiMailSupport.AdresseMailLorraZoFact");
                    break;

                case CommonCst.LogicielGC.LORRAZO_TPV:
                    destinataire = ApplicationResources.Instance.GetString("Common.EnvoiMailSupport.AdresseMailLorraZoTPV");
                    break;

                case CommonCst.LogicielGC.LORRAZO_VIGNE:
                    destinataire = ApplicationResources.Instance.GetString("Common.EnvoiMailSupport.AdresseMailLorraZoVigne");
                    break;

                case CommonCst.LogicielGC.LORRAZO_CVRECOLTE:
                    destinataire = ApplicationResources.Instance.GetString("Common.EnvoiMailSupport.AdresseMailLorraZoCuve");
                    break;

                default:
                    break;
            }

            // Adding this receiver before the call matters because the helper receives an empty
            // tiers list. That means no tiers addresses are loaded and no recipients are assigned
            // for it.
            mail.To.Add(new Receiver()
            {
                Id = Guid.NewGuid(),
                EMail = destinataire,
            });

            Wait.DisableWaitStatus();

            // The mail is sent with envoiSilencieux false, SilentSend mode and GRC relation
            // creation requested. CheckBusinessResult turns the business result into the returned
            // boolean.
            return this.CheckBusinessResult(EnvoiMailHelper.EnvoyerEmail(mail, false, new List<Guid>(), SendMode.SilentSend, true));
        }
    }
}
