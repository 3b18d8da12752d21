/*
 * Answers callbacks from the native side about cash-register settings and sends one call the other
 * way. CallFromNativeWorld compares the command name without regard to case and hands it to one of
 * three handlers. The help handler runs a modal dialog, can save the user's choice to stop seeing
 * it, and can open the settings form. The sync handler clears the cached settings and then aligns
 * payment modes. MajLibLongCommentaire is the only outbound call: it serializes an article for the
 * native side.
 */
using System;
using System.Text;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.Runtime.InteropServices.Serialization;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Interop
{
    public class ParamGenCaisseInteropService : InteropServiceBase, IParamGenCaisseInteropService
    {
        private const string ClassNameInterop = "TParamGenCaisseInteropManager";

        private const string CommandMajLibLongCommentaire = "MajLibLongCommentaire";
        private const string CommandAfficherAideParamCaisse = "CommandAfficherAideParamCaisse";
        private const string CommandInvaliderCacheEtMettreAJourParamGenCaisse = "CommandInvaliderCacheEtMettreAJourParamGenCaisse";
        private const string CommandDonnerModeRegltTPVAComptabiliser = "CommandDonnerModeRegltTPVAComptabiliser";

        /// <summary>
        /// A command that matches none of the three names leaves e untouched, so the native side
        /// gets neither a result nor a business result.
        /// </summary>
        protected override void CallFromNativeWorld(object sender, CallBackEventArgs e)
        {
            if (string.Equals(e.Command, CommandAfficherAideParamCaisse, StringComparison.OrdinalIgnoreCase))
            {
                BusinessResult<bool> works = AfficherAideParamCaisse();
                // The boolean goes back as CODE_OUI or CODE_NON; CODE_NON means the user chose to
                // open the settings form from the help dialog.
                e.Result = works.Value ? CommonCst.CODE_OUI : CommonCst.CODE_NON;
                e.BusinessResult = works;
            }
            else if (string.Equals(e.Command, CommandInvaliderCacheEtMettreAJourParamGenCaisse, StringComparison.OrdinalIgnoreCase))
            {
                e.BusinessResult = InvaliderCacheEtMettreAJourParamGenCaisse();
            }
            else if (string.Equals(e.Command, CommandDonnerModeRegltTPVAComptabiliser, StringComparison.OrdinalIgnoreCase))
            {                
                BusinessResult businessResult = new BusinessResult();

                // Arguments carry the Guid as text; a string that is not a valid Guid makes the
                // constructor throw FormatException before any lookup.
                var paramGenCaisseId = new Guid(e.Arguments);
                var paramGenCaisseResult = this.InstanceFor<ParamGenCaisseUIService>().DonnerElementParSiteId(paramGenCaisseId);
                businessResult.Merge(paramGenCaisseResult);
                // When the lookup fails or finds nothing, e.Result stays unset and the native side
                // only receives the merged business result with any violations.
                if ( businessResult.IsSuccess && paramGenCaisseResult.Value != null )
                {
                    // Only the payment modes that TPVRules keeps as to be posted to accounting are
                    // serialized into e.Result.
                    TPVModeRgltTypeComptaCollectionContainer modeRgltAComptabiliser =
                        TPVRules.DonnerListeModeReglementAComptabiliser(paramGenCaisseResult.Value.ModesReglements);
                    e.Result = InteropHelper.SerializerObjet(modeRgltAComptabiliser);
                }

                e.BusinessResult = businessResult;
            }
        }

        /// <summary>
        /// The outcome of the native call comes back through br, set by ExecuteToNativeWorld.
        /// </summary>
        public void MajLibLongCommentaire(Produits.Article article, out BusinessResult br)
        {
            ExecuteToNativeWorld(CommandMajLibLongCommentaire, InteropHelper.SerializerObjet(article), out br);
        }

        /// <summary>
        /// Value starts as true, so a site that is not central, a help already turned off, or a
        /// failed check all report true; only opening the settings form turns it false.
        /// </summary>
        private BusinessResult<bool> AfficherAideParamCaisse()
        {
            BusinessResult<bool> works = new BusinessResult<bool>();
            works.Value = true;
            if (InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral)
            {
                BusinessResult<bool> result = InstanceFor<AideUtilisateurUIService>().EstTypeAideUtilisateurAAfficher(CommonCst.TypeAideUtilisateurEnum.TPV_ParamCategEspece);
                works.Merge(result);
                if (works.IsSuccess && result.Value)
                {
                    //Aide utilisateur, sur la gestion de la caisse et des modes de règlement
                    NePlusVoirMsgUI nePlusVoirMsgUI = new NePlusVoirMsgUI();
                    nePlusVoirMsgUI.Titre = ApplicationResources.Instance.GetString("Common.AideUtilisateur.TPV.TitreMouvementsEspeces");
                    nePlusVoirMsgUI.MessagePrincipal = ApplicationResources.Instance.GetString("Common.AideUtilisateur.TPV.InfoNouveauParamCategMvtEspeceMsg");

                    Lanlavik.Windows.DialogResult dialogResultcustom = AffichageNePlusVoirMsgFormProxy.Instance.OuvrirModaleAideUtilisateurOkEtCustomUn
                        (nePlusVoirMsgUI,
                         "Common.AideUtilisateur.TPV.AccederParametrage");

                    // A ticked "don't show again" box saves EstAAfficher as false and clears the
                    // help list cache so the next check reads the new setting; if the save fails,
                    // the method returns at once and the settings form is never opened.
                    if (nePlusVoirMsgUI.NePlusVoirMsg)
                    {
                        BusinessResult businessResult = ServiceProviderHelper<IAideUtilisateurService>.Instance.SauverAideUtilisateur(new AideUtilisateur() 
                        { EstAAfficher = false, TypeAideUtilisateur = CommonCst.TypeAideUtilisateurEnum.TPV_ParamCategEspece });
                        works.Merge(businessResult);
                        if (works.IsSuccess)
                        {
                            InstanceFor<AideUtilisateurUIService>().InvaliderListe();
                        }
                        else
                        {
                            return works;
                        }
                    }
                    // The settings form opens on the category tab only when the dialog returns
                    // Custom5 and the user holds the TPV settings right; otherwise Value stays
                    // true.
                    if (dialogResultcustom == Lanlavik.Windows.DialogResult.Custom5 && Common.Droits.DroitsRules.PossedeDroit(Common.Droits.IdentifiantsFonctionnalites.General.ParametresTpv))
                    {
                        works.Value = false;
                        ParamParamGenCaisseUI paramCaisseUI = new ParamParamGenCaisseUI();
                        paramCaisseUI.OngletSelectionne = TPVCst.OngletParamTPVSelectionne.TPV_ParamCateg;
                        paramCaisseUI.ListeAidesUtilisateurDejaAffichees.Add(CommonCst.TypeAideUtilisateurEnum.TPV_ParamCategEspece);
                        SaisieParamGenCaisseFormProxy.Instance.Show(paramCaisseUI);
                    }
                }
            }
            return works;

        }

        /// <summary>
        /// Invalide le cache des paramétrages de la caisse
        /// Met à jour les modes de règlement à comptabiliser dans le paramétrage de la caisse
        /// </summary>
        public BusinessResult InvaliderCacheEtMettreAJourParamGenCaisse()
        {
            // The cache is cleared before the sync so that the next read of the settings reloads
            // the synchronized data.
            this.InstanceFor<ParamGenCaisseUIService>().InvaliderListe();

            BusinessResult result;
            var modesReglement = this.InstanceFor<ReglementDataProvider>().ModeReglementUIService.DonnerListe(out result);
            // The sync only runs if the payment mode list loaded; otherwise result already holds
            // the load violations.
            if (result.IsSuccess)
            {
                result.Merge(ServiceProviderHelper<IParamGenCaisseService>.Instance.SynchroniserModeReglements(modesReglement));
            }
            // Any failure, from the load or the sync, gets a sync-specific error added on top of
            // the violations it already has.
            if (!result.IsSuccess)
            {
                result.AddError(BusinessErrorKindsGestionCom.ParamGenCaisse.SynchronisationParametrageModeRglt,
                    BusinessErrorResGestionCom.ParamGenCaisse.SynchronisationParametrageModeRglt);
            }

            return result;

        }

    }
}
