using System;

using Lanlavik.Progiciel;
using Lanlavik.Progiciel.ServiceModel;

using Lanlavik.GC.Common;


namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Méthodes communes à tous les écrans saisissant des écritures (saisie journée, saisie mixte, report à nouveau, 
    /// écritures de régularisation-déclaration, import piece salariés à affecter).
    /// </summary>
    public static class JournalUIRules
    {
        /// <summary>
        /// Retourner le contexte du journal.
        /// </summary>
        public static Divers.ContexteJournal DonnerContexteJournal(InfosDossierUIContext contexteDossier, ClientContext contexteClient)
        {
            // Contrôle des paramètres
            Requires.NotNull(contexteDossier, "contexteDossier");

            // The single-argument overload uses the file's entry company (SocieteEntreeAppliId) as
            // the journal company; call the three-argument overload to post against another
            // company.
            return JournalUIRules.DonnerContexteJournal(contexteDossier, contexteDossier.SocieteEntreeAppliId, contexteClient);
        }


        public static Divers.ContexteJournal DonnerContexteJournal(InfosDossierUIContext contexteDossier, Guid entrepriseId, ClientContext contexteClient)
        {
            // Contrôle des paramètres
            Requires.NotNull(contexteDossier, "contexteDossier");
            // The context client is only checked here, because AuthenticatedUser.Login is read
            // below to fill UserCode.
            Requires.NotNull(contexteClient, "contexteClient");

            // Each call builds a new context, so the machine name, site and user are read again at
            // that moment and not kept from an earlier call.
            return new Divers.ContexteJournal()
            {
                ComputerName = DonnerComputerNameParDefaut(),
                EstSurSiteCentral = contexteDossier.EstSurUnSiteCentral,
                SiteId = contexteDossier.SiteId,
                SocieteId = entrepriseId,
                UserCode = contexteClient.AuthenticatedUser.Login,
                PossedePlusieursSocietes = contexteDossier.PossedePlusieursSocietes
            };
        }


        /// <summary>
        /// Donner le nom du poste de travail du client par défaut
        /// </summary>
        public static string DonnerComputerNameParDefaut()
        {
            // Both the machine name and the Windows user name go into the formatted name, so two
            // users on one workstation get different values.
            return JournalRules.FormaterComputerName(System.Environment.MachineName, System.Environment.UserName);
        }
    }
}
