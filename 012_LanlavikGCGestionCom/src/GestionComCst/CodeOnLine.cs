// Missing from the first commit, written from its callers (CodeOnLineDAL, CodeOnLineRules): the codes of the CodeOnLine
// partner's protocol (certifications, allergens, volume unit, GPC class of sparkling wines, "no geographical indication",
// container formats). No file shows them and they are not invented: each is read from the application setting
// "GC.CodeOnLine.<Name>"; none is shipped, so an unset one throws ConfigurationErrorsException.
using System.Configuration;

namespace Lanlavik.GC.GestionCom.GestionComCst
{
    public static class CodeOnLine
    {
        public static string CertifAgriBiologique
        {
            get { return Lire("CertifAgriBiologique"); }
        }

        public static string CertifBiodyvin
        {
            get { return Lire("CertifBiodyvin"); }
        }

        public static string CertifDemeterLabel
        {
            get { return Lire("CertifDemeterLabel"); }
        }

        public static string CertifEcocertLabel
        {
            get { return Lire("CertifEcocertLabel"); }
        }

        public static string CertifEuroFeuille
        {
            get { return Lire("CertifEuroFeuille"); }
        }

        public static string CertifHauteValeurEnvironnement
        {
            get { return Lire("CertifHauteValeurEnvironnement"); }
        }

        public static string CertifNatureProgres
        {
            get { return Lire("CertifNatureProgres"); }
        }

        public static string CertifOrigineFranceGarantie
        {
            get { return Lire("CertifOrigineFranceGarantie"); }
        }

        public static string CertifTerraVitis
        {
            get { return Lire("CertifTerraVitis"); }
        }

        public static string CertifVinNaturel
        {
            get { return Lire("CertifVinNaturel"); }
        }

        public static string CertifViticultureDurable
        {
            get { return Lire("CertifViticultureDurable"); }
        }

        public static string CodeAllergeneAE
        {
            get { return Lire("CodeAllergeneAE"); }
        }

        public static string CodeAllergeneAM
        {
            get { return Lire("CodeAllergeneAM"); }
        }

        public static string CodeAllergeneAU
        {
            get { return Lire("CodeAllergeneAU"); }
        }

        public static string CodeCentilitres
        {
            get { return Lire("CodeCentilitres"); }
        }

        public static string CodeClassificationVinEffervescent
        {
            get { return Lire("CodeClassificationVinEffervescent"); }
        }

        public static string CodeSansIndicationGeographique
        {
            get { return Lire("CodeSansIndicationGeographique"); }
        }

        public static string FormatContenantAutres
        {
            get { return Lire("FormatContenantAutres"); }
        }

        public static string FormatContenantBagInBox
        {
            get { return Lire("FormatContenantBagInBox"); }
        }

        public static string FormatContenantBouteilleEnVerre
        {
            get { return Lire("FormatContenantBouteilleEnVerre"); }
        }

        private static string Lire(string nom)
        {
            string valeur = ConfigurationManager.AppSettings["GC.CodeOnLine." + nom];
            if (valeur == null)
            {
                throw new ConfigurationErrorsException("Setting GC.CodeOnLine." + nom + " is missing.");
            }

            return valeur;
        }
    }
}
