// GC's own module (GC.Common.UI), missing from the first commit, written for the company's signature settings window
// (SaisieParamSignatureForm) from the contract IParamSignatureStreamingService (002), the entities beside it and 002's
// signature error kinds: loads the company's settings, lets the user pick the certificate in the Windows store, and saves.
// The contract saves a deactivation (DesactiverSignature) and holds no save of a certificate: keeping one for the company is
// the platform's signing, which these sources do not hold, so an active signature is refused once its checks hold.
using System;
using System.Security.Cryptography.X509Certificates;
using Lanlavik.Data;
using Lanlavik.GC.Common.SignaturesNumeriques.SaisieParamSignature;
using Lanlavik.Security.Certificat;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;

namespace Lanlavik.GC.Common.SignaturesNumeriques
{
    /// <summary>
    /// Module de saisie des paramètres de signature numérique d'une société.
    /// </summary>
    public class SaisieParamSignatureModule : UIItemModule<ParamSignature, ParamSignatureView>
    {
        public SaisieParamSignatureModule()
        {
            this.Manager.SaveExecuted += new EventHandler<ExecutedEventArgs>(this.Manager_SaveExecuted);
        }

        /// <summary>
        /// Charge les paramètres de signature de la société ; une société sans paramètres commence sans signature.
        /// </summary>
        public BusinessResult Charger(Guid societeId)
        {
            BusinessResult result = new BusinessResult();
            using (var reponse = ServiceProviderHelper<IParamSignatureStreamingService>.Instance.ChargerParamSignature(new ParamSignatureParameters { SocieteId = societeId }))
            {
                result.Merge(reponse.Br);
                if (result.IsSuccess)
                {
                    this.CurrentEntity = VersParamSignature(societeId, reponse.ParametreSignature);
                }
            }
            return result;
        }

        private static ParamSignature VersParamSignature(Guid societeId, ParamSignatureMessage message)
        {
            if (message == null)
            {
                return new ParamSignature { SocieteId = societeId };
            }
            return new ParamSignature
            {
                SocieteId = message.SocieteId,
                EstSignatureActive = message.EstSignatureActive,
                TypeSignature = message.TypeSignature,
                NomSociete = message.NomSociete,
                NomSignataire = message.NomSignataire,
                Email = message.Email,
                MotDePasse = message.MotDePasse,
                Emetteur = message.Emetteur,
                NumeroDeSerie = message.NumeroDeSerie,
                CountryId = message.CountryId,
            };
        }

        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // The edited copy is saved, so the user's pending changes are what is checked and sent.
            BusinessResult result = Sauver(this.CurrentItem.UpdatingEntity);
            e.Success = result.IsSuccess;
            if (!result.IsSuccess)
            {
                this.ThrowBusinessResult(result);
            }
        }

        /// <summary>
        /// Enregistre les paramètres : une signature inactive est désactivée pour la société ; une signature active demande
        /// son certificat (magasin Windows ou fichier PKCS#12), puis est refusée (aucun enregistrement de certificat ici).
        /// </summary>
        internal static BusinessResult Sauver(ParamSignature paramSignature)
        {
            BusinessResult result = new BusinessResult();
            if (!paramSignature.EstSignatureActive)
            {
                result.Merge(ServiceProviderHelper<IParamSignatureStreamingService>.Instance.DesactiverSignature(paramSignature.SocieteId));
                return result;
            }
            if (paramSignature.TypeSignature != TypeSignatureEnum.MaSignature && (string.IsNullOrEmpty(paramSignature.Emetteur) || string.IsNullOrEmpty(paramSignature.NumeroDeSerie)))
            {
                result.AddError(BusinessErrorKindsCommon.SignatureNumerique.ChoixCertificatObligatoire, BusinessErrorResCommon.SignatureNumerique.ChoixCertificatObligatoire);
                return result;
            }
            result.AddError(SignatureNumeriqueHelper.SignatureNonDisponible, "La signature numérique des PDF n'est pas disponible ({0}).", paramSignature.NomSociete);
            return result;
        }

        public ViewCommand SelectionCertificatCommand
        {
            get { return GetValue<ViewCommand>(SelectionCertificatCommandProperty); }
        }

        /// <summary>
        /// Choix du certificat dans le magasin personnel de l'utilisateur : son émetteur et son numéro de série sont gardés, un
        /// certificat pas encore valable ou expiré est refusé.
        /// </summary>
        private static void SelectionCertificatCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamSignatureModule> e)
        {
            X509Certificate2 certificat = CertificatLib.PickCertificate(StoreLocation.CurrentUser, StoreName.My);
            // A null certificate means the user cancelled the picker: the chosen one stays.
            if (certificat == null)
            {
                return;
            }
            BusinessResult result = new BusinessResult();
            if (certificat.NotBefore > DateTime.Now)
            {
                result.AddError(BusinessErrorKindsCommon.SignatureNumerique.ErreurDateDebut, BusinessErrorResCommon.SignatureNumerique.ErreurDateDebut);
            }
            else if (certificat.NotAfter < DateTime.Now)
            {
                result.AddError(BusinessErrorKindsCommon.SignatureNumerique.ErreurDateFin, BusinessErrorResCommon.SignatureNumerique.ErreurDateFin);
            }
            if (!result.IsSuccess)
            {
                e.EntityView.ThrowBusinessResult(result);
                return;
            }
            e.EntityView.CurrentItem.BeginEdit();
            e.EntityView.CurrentItem.TypeSignature = TypeSignatureEnum.MagasinWindows;
            e.EntityView.CurrentItem.Emetteur = certificat.Issuer;
            e.EntityView.CurrentItem.NumeroDeSerie = certificat.SerialNumber;
        }

        public static readonly ViewBase<ItemOfEntity<ParamSignature>>.ViewCommandProperty<SaisieParamSignatureModule> SelectionCertificatCommandProperty = new ViewBase<ItemOfEntity<ParamSignature>>.ViewCommandProperty<SaisieParamSignatureModule>("SelectionCertificatCommand", new EventHandler<ViewCommandExecutedEventArgs<SaisieParamSignatureModule>>(SelectionCertificatCommandProperty_Execute), new IExtendedInputGesture[0]);
    }
}
