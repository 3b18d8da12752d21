using System;
using System.IO;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data.Licence;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Emplacements des dossiers et de leur initialisation, et logiciel GC porté par la licence.
    /// </summary>
    public static partial class ApplicationRules
    {
        /// <summary>Le répertoire des dossiers d'initialisation, sous le répertoire de l'application.</summary>
        public static string DonnerCheminInit(string cheminApplication)
        {
            return Path.Combine(cheminApplication, "Initialisation GC-W");
        }

        /// <summary>L'archive d'initialisation du dossier de référence.</summary>
        public static string DonnerCheminFichierInitZip(string cheminApplication, string codeDossierReference)
        {
            return Path.Combine(DonnerCheminInit(cheminApplication), codeDossierReference + ".zip");
        }

        /// <summary>Le répertoire du dossier dans le répertoire des données.</summary>
        public static string DonnerCheminCompletDossier(string cheminPathData, string codeDossier)
        {
            return Path.Combine(cheminPathData, codeDossier);
        }

        /// <summary>L'étiquette du jeu de données du dossier : son code et son répertoire de données.</summary>
        public static string DonnerDataSetLabel(string cheminPathData, string codeDossier)
        {
            return codeDossier + " (" + cheminPathData + ")";
        }

        /// <summary>Le logiciel dont la licence porte le nom ; Inconnu sans licence ou pour un autre nom.</summary>
        public static CommonCst.LogicielGC DeterminerTypeLogicielCourantAvecLicence(InstalledLicenceBase licence)
        {
            CommonCst.LogicielGC logiciel;
            if (licence == null || !EnumHelper.Parse(licence.ApplicationName, out logiciel))
            {
                return CommonCst.LogicielGC.Inconnu;
            }
            return logiciel;
        }

        /// <summary>
        /// Le domaine du dossier d'initialisation du logiciel : registre de cave, vigne, sinon facturation.
        /// </summary>
        public static int DeterminerDomainIdPourTypeLogicielCourantAvecLicence(CommonCst.LogicielGC logiciel)
        {
            switch (logiciel)
            {
                case CommonCst.LogicielGC.RegistreDeCave:
                case CommonCst.LogicielGC.CaveAutonome:
                    return CommonCst.InformationInitDossier.NumeroDomaineInitRCA;
                case CommonCst.LogicielGC.Isavigne:
                    return CommonCst.InformationInitDossier.NumeroDomaineInitVIG;
                default:
                    return CommonCst.InformationInitDossier.NumeroDomaineInitFAC;
            }
        }

        /// <summary>Le dossier tient un registre de cave, intégré ou autonome.</summary>
        public static bool EstRegistreDeCave(bool possedeModuleRegistreDeCave, bool possedeModuleRegistreDeCaveAutonome)
        {
            return possedeModuleRegistreDeCave || possedeModuleRegistreDeCaveAutonome;
        }
    }
}
