// GC's own module (GC.Common.UI), missing from the first commit, written from its caller (009's InitialisationBusinessDataProvider,
// through RecodificationDossierModuleProxy) and ParamRecodif (002): the recoding of a newly initialised dossier. The recoding itself
// is the platform's (Lanlavik.Diagnostics.ITiersService.RecodifierDossier, as 009's InitBaseSQLInteropService calls it), which
// these sources do not host; the module shows its progress message, then says how it ends.
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Module de recodification du dossier créé : lancé par du code .Net avec ses paramètres (ParamRecodif).
    /// </summary>
    public class RecodificationDossierModule : IModuleProxy
    {
        /// <summary>
        /// Recodifie le dossier en cours, puis affiche le message de sortie demandé.
        /// </summary>
        /// <param name="param">Paramètres du recodificateur (ParamRecodif)</param>
        /// <returns>Le résultat de la recodification, null sans paramètres</returns>
        public object Execute(object param)
        {
            // Any other parameter type returns null without recoding.
            ParamRecodif paramRecodif = param as ParamRecodif;
            if (paramRecodif == null)
            {
                return null;
            }

            BusinessResult result = Recodifier(paramRecodif);
            if (!result.IsSuccess)
            {
                result.ShowViolations();
                return result;
            }

            // Mobilier dossiers leave the application after the recoding, with the message given.
            if (!string.IsNullOrEmpty(paramRecodif.MessageIdSortieAppli))
            {
                SortirApplication(paramRecodif.MessageIdSortieAppli);
            }
            return result;
        }

        /// <summary>
        /// Affiche le message de sortie puis ferme l'application.
        /// </summary>
        private static void SortirApplication(string messageIdSortieAppli)
        {
            DialogBox.ShowMessage(messageIdSortieAppli);
            if (System.Windows.Application.Current != null)
            {
                System.Windows.Application.Current.Shutdown();
            }
        }

        /// <summary>
        /// Recodifie le dossier en cours (son code) pendant que la progression affiche le message donné.
        /// EstOuvertureCompta, EstFusionCompta et CheminSVG choisissent la sauvegarde que le recodificateur de la plate-forme
        /// relit : son contrat (RecodifierDossier) n'en reçoit aucun.
        /// </summary>
        internal static BusinessResult Recodifier(ParamRecodif paramRecodif)
        {
            BusinessResult result = new BusinessResult();
            var attente = new Lanlavik.Wait();
            attente.Start(WaitOptions.ShowProgress, 1, ApplicationResources.Instance.GetString(paramRecodif.MessageIdProgressBar ?? string.Empty));
            try
            {
                // The dossier is the company the new dossier was entered with (chosen: no file shows which id the platform's
                // recoding takes), under the dossier's code.
                ServiceProviderHelper<ITiersService>.Instance.RecodifierDossier(InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId, InfosDossierUIContext.DefaultContext.CodeDossier, result);
                attente.Progress(1);
            }
            finally
            {
                attente.Stop();
            }
            return result;
        }
    }
}
