// Missing from the first commit, written from its caller (part 015's invoicing company module, which, after saving the
// company the application was opened on, has the application's title follow it): the application's title names the
// company it is opened on, by its file's code and its name ("code - name": chosen, no file shows the form). Without a
// main window (no display) there is no title to change.
using Lanlavik.GC.Common.Tiers;

namespace Lanlavik.GC.Common.EntreeApplication
{
    public static class EntreeApplicationUIRules
    {
        /// <summary>The title that names the company: its file's code and its name.</summary>
        public static string DonnerTitreApplication(EntrepriseFacturante entrepriseFacturante)
        {
            string code = entrepriseFacturante.Dossier != null ? entrepriseFacturante.Dossier.Code : null;
            string nom = entrepriseFacturante.Dossier != null && entrepriseFacturante.Dossier.Entreprise != null && entrepriseFacturante.Dossier.Entreprise.Description != null
                ? entrepriseFacturante.DonnerRaisonSociale()
                : null;
            return string.IsNullOrEmpty(code) ? nom : string.IsNullOrEmpty(nom) ? code : code + " - " + nom;
        }

        /// <summary>Sets the application's main window title to name the company.</summary>
        public static void MettreAJourTitreApplication(EntrepriseFacturante entrepriseFacturante)
        {
            System.Windows.Application application = System.Windows.Application.Current;
            if (entrepriseFacturante == null || application == null || application.MainWindow == null)
            {
                return;
            }
            application.MainWindow.Title = DonnerTitreApplication(entrepriseFacturante);
        }
    }
}
