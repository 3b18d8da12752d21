using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.Common.Tiers;

namespace Lanlavik.GC.Common
{
    /// <summary>Journal des sauvegardes de dossier : un fichier CSV, une ligne par sauvegarde.</summary>
    public static class FichierLogSauvegardeRules
    {
        public static readonly int ErreurEcritureLog = BusinessErrorKinds.GetNewId(BusinessErrorKinds.GetNewBaseId(Lanlavik.Progiciel.Data.ApplicationsBusinessErrorKinds.GCBase, 9000, 100), 1);

        private const string Entete = "CodeDossier;Date;RaisonSociale;Chemin;Couleur;AvecDocAssocies;TypeStockage;Utilisateur;NomPC";

        /// <summary>La ligne du journal pour une sauvegarde ; null sans informations de sauvegarde.</summary>
        public static FichierLogSauvegarde ConstruireFichierLogSauvegarde(InfosSauvegardeInterop infos, EntrepriseFacturante entreprise, DateTime date, string utilisateur, string nomPC)
        {
            if (infos == null)
            {
                return null;
            }
            return new FichierLogSauvegarde
            {
                CodeDossier = infos.CodeDossier,
                Date = date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
                RaisonSociale = entreprise != null && entreprise.Dossier != null && entreprise.Dossier.Entreprise != null ? entreprise.Dossier.Entreprise.RaisonSociale : string.Empty,
                Chemin = infos.Chemin,
                Couleur = infos.Couleur,
                AvecDocAssocies = infos.AvecDocAssocies,
                Utilisateur = utilisateur,
                NomPC = nomPC,
            };
        }

        /// <summary>Ajoute la ligne au fichier, créé avec son en-tête s'il n'existe pas.</summary>
        public static BusinessResult CreerFichierLogSauvegarde(string cheminFichier, FichierLogSauvegarde ligne)
        {
            var result = new BusinessResult();
            try
            {
                var texte = new StringBuilder();
                if (!File.Exists(cheminFichier))
                {
                    texte.AppendLine(Entete);
                }
                var valeurs = new[] { ligne.CodeDossier, ligne.Date, ligne.RaisonSociale, ligne.Chemin, ligne.Couleur, ligne.AvecDocAssocies, ligne.TypeStockage, ligne.Utilisateur, ligne.NomPC };
                texte.AppendLine(string.Join(";", valeurs.Select(v => (v ?? string.Empty).Replace(";", ","))));
                File.AppendAllText(cheminFichier, texte.ToString(), Encoding.UTF8);
            }
            catch (IOException ex)
            {
                result.AddError(ErreurEcritureLog, ex.Message);
            }
            catch (UnauthorizedAccessException ex)
            {
                result.AddError(ErreurEcritureLog, ex.Message);
            }
            return result;
        }
    }
}
