/*
 * Builds what the end-of-tirage declaration print needs. It produces a timestamped PDF file name
 * and derives the export folder and the PDF form path from one interop root directory. It also
 * supplies the lookup tables the print uses to fill the form: one maps each single-value field key
 * to a getter on ImpressionDeclarationTirageChampsUniques. The other, chosen by the override of
 * DonnerDictionnaireAssociation, maps each detail or synthesis RG key to its column label.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Lanlavik.GC.GestionCom.Stock
{
    public class ImpressionDeclarationTirageRules : ImpressionMouvementMetierRules
    {

        /// <summary>
        /// The name uses a year-month-day, underscore, 24-hour hour-minute-second local timestamp
        /// formatted with the invariant culture, so the digits do not depend on the user's culture;
        /// two names generated in the same second are identical.
        /// </summary>
        public static string GenererNomPdf()
        {
            string nomPdf = "Decl_fin_tirage_" + DateTime.Now.ToString("yyyyMMdd_HHmmss", CultureInfo.InvariantCulture) + ".pdf";

            return nomPdf;
        }

        public static string DonnerCheminExport(string interopPath)
        {
            // Only null is turned into an empty string; an empty or invalid path still reaches
            // Path.GetFullPath, which throws, and a relative path is resolved against the current
            // working directory.
            if (interopPath == null)
            {
                return string.Empty;
            }

            return Path.Combine(Path.GetFullPath(interopPath), "EXPORT");
        }

        public static string DonnerCheminPdf(string interopPath)
        {
            if (interopPath == null)
            {
                return string.Empty;
            }

            // For a root R the result is R\Activites\RegistreDeCave\Decl_Fin_De_Tirage_CIVC.pdf,
            // with the same null rule as DonnerCheminExport.
            return Path.Combine(Path.GetFullPath(interopPath), "Activites", "RegistreDeCave", "Decl_Fin_De_Tirage_CIVC.pdf");
        }

        /// <summary>
        /// A new dictionary is built on every call, so callers may change it freely. Each key is a
        /// ChampsUniquesRG label and each value reads that field from a ChampsUniques object. The
        /// string getters convert to Func returning object because string is a reference type. Two
        /// labels with the same value would make the initializer throw when it builds the
        /// dictionary.
        /// </summary>
        public static Dictionary<string, Func<ImpressionDeclarationTirageChampsUniques, object>> DonnerDictionnaireAssociationChampsUniques()
        {
            return new Dictionary<string, Func<ImpressionDeclarationTirageChampsUniques, object>>()
            {
                {ImpressionDeclarationTirageLibelleRG.ChampsUniquesRG.AdresseEntrFisc, GetAdresseEntrFisc},
                {ImpressionDeclarationTirageLibelleRG.ChampsUniquesRG.DateDuJour, GetDateDuJour},
                {ImpressionDeclarationTirageLibelleRG.ChampsUniquesRG.NumeroAccise, GetNumeroAccise},
                {ImpressionDeclarationTirageLibelleRG.ChampsUniquesRG.NumeroCIVC, GetNumeroCIVC},
                {ImpressionDeclarationTirageLibelleRG.ChampsUniquesRG.NumeroEVV, GetNumeroEVV},
                {ImpressionDeclarationTirageLibelleRG.ChampsUniquesRG.RaisonSociale, GetRaisonSociale},
                {ImpressionDeclarationTirageLibelleRG.ChampsUniquesRG.StatutDeclarant, GetStatutDeclarant},
                {ImpressionDeclarationTirageLibelleRG.ChampsUniquesRG.Telephone, GetTelephone},
                {ImpressionDeclarationTirageLibelleRG.ChampsUniquesRG.VilleEntrFisc, GetVilleEntrFisc},
            };
        }

        /// <summary>
        /// None of these getters checks its argument, so invoking a delegate from the table with a
        /// null object throws NullReferenceException.
        /// </summary>
        private static string GetAdresseEntrFisc(ImpressionDeclarationTirageChampsUniques champsUniques)
        {
            return champsUniques.AdresseEntrFisc;
        }

        /// <summary>
        /// Unlike the other getters this one is declared to return object, so the value of
        /// DateDuJour goes into the form without being converted to a string.
        /// </summary>
        private static object GetDateDuJour(ImpressionDeclarationTirageChampsUniques champsUniques)
        {
            return champsUniques.DateDuJour;
        }

        private static string GetNumeroAccise(ImpressionDeclarationTirageChampsUniques champsUniques)
        {
            return champsUniques.NumeroAccise;
        }

        private static string GetNumeroCIVC(ImpressionDeclarationTirageChampsUniques champsUniques)
        {
            return champsUniques.NumeroCIVC;
        }

        private static string GetNumeroEVV(ImpressionDeclarationTirageChampsUniques champsUniques)
        {
            return champsUniques.NumeroEVV;
        }

        private static string GetRaisonSociale(ImpressionDeclarationTirageChampsUniques champsUniques)
        {
            return champsUniques.RaisonSociale;
        }

        private static string GetStatutDeclarant(ImpressionDeclarationTirageChampsUniques champsUniques)
        {
            return champsUniques.StatutDeclarant;
        }

        private static string GetTelephone(ImpressionDeclarationTirageChampsUniques champsUniques)
        {
            return champsUniques.Telephone;
        }

        private static string GetVilleEntrFisc(ImpressionDeclarationTirageChampsUniques champsUniques)
        {
            return champsUniques.VilleEntrFisc;
        }

        protected override Dictionary<string, string> DonnerDictionnaireAssociation(Type typeFichierRG)
        {
            Requires.NotNull(typeFichierRG, "typeFichierRG");

            // The check is reversed on purpose: it is true when typeFichierRG is TirageDetailsRG
            // or any base type or interface of it. For example, typeof(object) matches here, so
            // details win over synthesis because they are tested first.
            if (typeFichierRG.IsAssignableFrom(typeof(ImpressionDeclarationTirageLibelleRG.TirageDetailsRG)))
            {
                return DonnerDictionnaireAssociationDetails();
            }

            if (typeFichierRG.IsAssignableFrom(typeof(ImpressionDeclarationTirageLibelleRG.TirageSyntheseRG)))
            {
                return DonnerDictionnaireAssociationSynthese();
            }

            // Any type related to neither RG class gets an empty mapping rather than an error.
            return new Dictionary<string, string>();
        }

        private static Dictionary<string, string> DonnerDictionnaireAssociationSynthese()
        {
            // The six synthesis RG keys are each paired with the column label of the same name.
            return new Dictionary<string, string>()
            {
                {ImpressionDeclarationTirageLibelleRG.TirageSyntheseRG.DateTirage, ImpressionDeclarationTirageLibelleColonne.TirageSyntheseColonne.DateTirage},
                {ImpressionDeclarationTirageLibelleRG.TirageSyntheseRG.Degre,  ImpressionDeclarationTirageLibelleColonne.TirageSyntheseColonne.Degre},
                {ImpressionDeclarationTirageLibelleRG.TirageSyntheseRG.NrPiece,  ImpressionDeclarationTirageLibelleColonne.TirageSyntheseColonne.NrPiece},
                {ImpressionDeclarationTirageLibelleRG.TirageSyntheseRG.TotalFlacons,  ImpressionDeclarationTirageLibelleColonne.TirageSyntheseColonne.TotalFlacons},
                {ImpressionDeclarationTirageLibelleRG.TirageSyntheseRG.VolCercles,  ImpressionDeclarationTirageLibelleColonne.TirageSyntheseColonne.VolCercles},
                {ImpressionDeclarationTirageLibelleRG.TirageSyntheseRG.VolSucres,  ImpressionDeclarationTirageLibelleColonne.TirageSyntheseColonne.VolSucres},
            };
        }

        private static Dictionary<string, string> DonnerDictionnaireAssociationDetails()
        {
            // The four detail RG keys are each paired with the column label of the same name.
            return new Dictionary<string, string>()
            {
                {ImpressionDeclarationTirageLibelleRG.TirageDetailsRG.Centilisation, ImpressionDeclarationTirageLibelleColonne.TirageDetailsColonne.Centilisation},
                {ImpressionDeclarationTirageLibelleRG.TirageDetailsRG.NbFlacons, ImpressionDeclarationTirageLibelleColonne.TirageDetailsColonne.NbFlacons},
                {ImpressionDeclarationTirageLibelleRG.TirageDetailsRG.Qualite, ImpressionDeclarationTirageLibelleColonne.TirageDetailsColonne.Qualite},
                {ImpressionDeclarationTirageLibelleRG.TirageDetailsRG.Revendication, ImpressionDeclarationTirageLibelleColonne.TirageDetailsColonne.Revendication},
            };
        }
    }
}
