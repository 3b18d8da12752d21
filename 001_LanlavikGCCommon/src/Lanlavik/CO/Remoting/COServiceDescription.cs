/*
 * Declares four CO remoting services, Commun, Consultation, InitialisationDossier and
 * TransfertPosteServeur, each as a pair: a public RefObjectDescription that callers use and a
 * private process-scoped RemotingServiceDescription bound to the shared CO manager from
 * COManagerDescription. The static constructor ties every public description to its remoting
 * counterpart. Because the class has an explicit static constructor, the whole type initializer
 * runs on first access to any public field, so no caller sees an untied description. Adding a
 * service means adding both fields and one more TranslateFor call.
 */
using Lanlavik.CO.Remoting.V13_83;
using Lanlavik.ComponentModel;
using Lanlavik.Runtime.Remoting;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.CO.Remoting
{
    /// <summary>
    /// Classe description des services CO.
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.OrderingRules", "SA1201:ElementsMustAppearInTheCorrectOrder", Justification = "Ordre imposé respectant une logique")]
    public static class COServiceDescription
    {
        #region Services Remoting TransfertPosteServeur

        /// <summary>
        /// La description du service de rémoting du transfert poste serveur.
        /// </summary>
        [SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1311:StaticReadonlyFieldsMustBeginWithUpperCaseLetter", Justification = "Lecture seule")]
        public static readonly RefObjectDescription<ITransfertPosteServeurRemotingService> TransfertPosteServeurDescription =
            new RefObjectDescription<ITransfertPosteServeurRemotingService>();

        /// <summary>
        /// Reading COManagerDescription.RemotingManagerDescription here triggers that class's own
        /// static initialization, so the manager description is already built and translated before
        /// this service description is constructed.
        /// </summary>
        private static readonly RemotingServiceDescription<RemotingManager, ITransfertPosteServeurRemotingService> TransfertPosteServeurRemotingServiceDescription =
            new RemotingServiceDescription<RemotingManager, ITransfertPosteServeurRemotingService>(ObjectScope.Process, COManagerDescription.RemotingManagerDescription);

        #endregion Services Remoting TransfertPosteServeur

        #region Services Remoting Common

        /// <summary>
        /// La description du service de rémoting du Commun.
        /// </summary>
        [SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1311:StaticReadonlyFieldsMustBeginWithUpperCaseLetter", Justification = "Lecture seule")]
        public static readonly RefObjectDescription<ICommunRemotingService> CommunDescription =
            new RefObjectDescription<ICommunRemotingService>();

        /// <summary>
        /// Same pattern for the Commun service; it stays private and is reached only through
        /// CommunDescription.
        /// </summary>
        private static readonly RemotingServiceDescription<RemotingManager, ICommunRemotingService> CommunRemotingServiceDescription =
            new RemotingServiceDescription<RemotingManager, ICommunRemotingService>(ObjectScope.Process, COManagerDescription.RemotingManagerDescription);

        #endregion Services Remoting Common

        #region Services Remoting Consultation

        /// <summary>
        /// La description du service de rémoting de la Consultation.
        /// </summary>
        [SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1311:StaticReadonlyFieldsMustBeginWithUpperCaseLetter", Justification = "Lecture seule")]
        public static readonly RefObjectDescription<IConsultationRemotingService> ConsultationDescription =
            new RefObjectDescription<IConsultationRemotingService>();

        /// <summary>
        /// Uses the same manager description as the other three services.
        /// </summary>
        private static readonly RemotingServiceDescription<RemotingManager, IConsultationRemotingService> ConsultationRemotingServiceDescription =
            new RemotingServiceDescription<RemotingManager, IConsultationRemotingService>(ObjectScope.Process, COManagerDescription.RemotingManagerDescription);

        #endregion Services Remoting, Consultation

        #region Services Remoting InitialisationDossier

        /// <summary>
        /// La description du service de rémoting de l'InitialisationDossier.
        /// </summary>
        [SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1311:StaticReadonlyFieldsMustBeginWithUpperCaseLetter", Justification = "Lecture seule")]
        public static readonly RefObjectDescription<IInitialisationDossierRemotingService> InitialisationDossierDescription =
            new RefObjectDescription<IInitialisationDossierRemotingService>();

        /// <summary>
        /// Last of the four private descriptions; the static constructor below depends on it being
        /// initialized.
        /// </summary>
        private static readonly RemotingServiceDescription<RemotingManager, IInitialisationDossierRemotingService> InitialisationDossierRemotingServiceDescription =
            new RemotingServiceDescription<RemotingManager, IInitialisationDossierRemotingService>(ObjectScope.Process, COManagerDescription.RemotingManagerDescription);

        #endregion Services Remoting, InitialisationDossier

        /// <summary>
        /// Initializers for all eight fields run in textual order before this body, so every
        /// TranslateFor call receives an already constructed description on both sides.
        /// </summary>
        static COServiceDescription()
        {
            // Each call pairs the two descriptions of one service interface, for example
            // ICommunRemotingService on both sides here.
            CommunDescription.TranslateFor(CommunRemotingServiceDescription);
            ConsultationDescription.TranslateFor(ConsultationRemotingServiceDescription);
            InitialisationDossierDescription.TranslateFor(InitialisationDossierRemotingServiceDescription);
            // TransfertPosteServeur is declared first but linked last; all four links are in place
            // before the constructor returns.
            TransfertPosteServeurDescription.TranslateFor(TransfertPosteServeurRemotingServiceDescription);
        }
    }
}
