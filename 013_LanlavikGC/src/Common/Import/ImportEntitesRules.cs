// Missing from the first commit, written from its callers (part 013's Cuverie import rules, part 006's import services):
// the checks that every import line and field goes through. A field that fails its check adds an error of kind
// ProprieteObligatoireIncorrecte (mandatory field) or ProprieteNonObligatoireIncorrecte (optional field), with the
// property's label and the value read, as the first commit's own import rules do (ImportUnitesRules).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;

namespace Lanlavik.GC.Common.Import
{
    public static partial class ImportEntitesRules
    {
        // no file shows the tokens of a yes/no field; chosen: 1/0, O/N, OUI/NON, VRAI/FAUX, TRUE/FALSE (any case)
        private static readonly string[] ValeursVrai = { "1", "O", "OUI", "VRAI", "TRUE" };
        private static readonly string[] ValeursFaux = { "0", "N", "NON", "FAUX", "FALSE" };

        /// <summary>The line must hold exactly the number of fields of its entity.</summary>
        public static BusinessResult<string[]> VerifierLigne(string[] ligne, int nombreProprietes)
        {
            var result = new BusinessResult<string[]>();
            if (ligne == null || ligne.Length != nombreProprietes)
            {
                result.AddError(BusinessErrorKindsCommon.ErreursImport.NombreProprietesIncorrect, BusinessErrorResCommon.ErreursImport.NombreProprieteIncorrect,
                    nombreProprietes, ligne == null ? 0 : ligne.Length);
                return result;
            }
            result.Value = ligne;
            return result;
        }

        /// <summary>The code of the imported entity: mandatory, at most <paramref name="taille"/> characters.</summary>
        public static BusinessResult<string> VerifierProprieteCode(string champ, int taille)
        {
            return VerifierProprieteTexte(champ, taille, ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Code"), true);
        }

        /// <summary>The code of a referenced entity, at most <paramref name="taille"/> characters; empty is allowed when not mandatory.</summary>
        public static BusinessResult<string> VerifierProprieteCodeReference(string champ, int taille, string libellePropriete, bool obligatoire)
        {
            return VerifierProprieteTexte(champ, taille, libellePropriete, obligatoire);
        }

        /// <summary>A text, at most <paramref name="taille"/> characters; empty is allowed when not mandatory.</summary>
        public static BusinessResult<string> VerifierProprieteLibelle(string champ, int taille, string libellePropriete, bool obligatoire)
        {
            return VerifierProprieteTexte(champ, taille, libellePropriete, obligatoire);
        }

        /// <summary>A date; empty is allowed when not mandatory.</summary>
        public static BusinessResult<DateTime?> VerifierProprieteDate(string champ, string libellePropriete, bool obligatoire)
        {
            var result = new BusinessResult<DateTime?>();
            if (StringHelperGc.IsNullOrEmptyWithTrim(champ))
            {
                if (obligatoire)
                {
                    result.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteVide, libellePropriete);
                }
                return result;
            }
            DateTime date;
            // no file shows the date format of the files; chosen: the French culture's dates (dd/MM/yyyy)
            if (!DateTime.TryParse(champ.Trim(), CultureInfo.GetCultureInfo("fr-FR"), DateTimeStyles.None, out date))
            {
                result.AddError(Genre(obligatoire), BusinessErrorResCommon.ErreursImport.ProprieteNonValide, libellePropriete, champ);
                return result;
            }
            result.Value = date;
            return result;
        }

        /// <summary>An optional number, read with the invariant culture as ImportUnitesRules reads the weight.</summary>
        public static BusinessResult<double?> VerifierProprieteValeurDouble(string champ, string libellePropriete)
        {
            var result = new BusinessResult<double?>();
            if (StringHelperGc.IsNullOrEmptyWithTrim(champ))
            {
                return result;
            }
            double valeur;
            if (!double.TryParse(champ, NumberStyles.Any, CultureInfo.InvariantCulture, out valeur))
            {
                result.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteNonObligatoireIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteNonValide, libellePropriete, champ);
                return result;
            }
            result.Value = valeur;
            return result;
        }

        /// <summary>A yes/no field; empty reads as no, and is refused only when mandatory.</summary>
        public static BusinessResult<bool> VerifierProprieteBooleen(string libellePropriete, string champ, bool obligatoire)
        {
            var result = new BusinessResult<bool>();
            if (StringHelperGc.IsNullOrEmptyWithTrim(champ))
            {
                if (obligatoire)
                {
                    result.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteVide, libellePropriete);
                }
                return result;
            }
            if (!ConvertionTxtEnBooleen(champ) && !ValeursFaux.Contains(champ.Trim(), StringComparer.OrdinalIgnoreCase))
            {
                result.AddError(Genre(obligatoire), BusinessErrorResCommon.ErreursImport.ProprieteNonValide, libellePropriete, champ);
                return result;
            }
            result.Value = ConvertionTxtEnBooleen(champ);
            return result;
        }

        /// <summary>True for a yes token, false for anything else.</summary>
        public static bool ConvertionTxtEnBooleen(string champ)
        {
            return champ != null && ValeursVrai.Contains(champ.Trim(), StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>An optional colour, written as the stored colours are: "#AARRGGBB".</summary>
        public static BusinessResult<string> VerifierProprieteCouleur(string champ)
        {
            var result = new BusinessResult<string>();
            if (StringHelperGc.IsNullOrEmptyWithTrim(champ))
            {
                return result;
            }
            string couleur = champ.Trim();
            int argb;
            if (couleur.Length != 9 || couleur[0] != '#' || !int.TryParse(couleur.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out argb))
            {
                result.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteNonObligatoireIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteNonValide,
                    ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Couleur"), champ);
                return result;
            }
            result.Value = couleur;
            return result;
        }

        /// <summary>An optional rate: a number from 0 to 100.</summary>
        public static BusinessResult VerifierProprieteTaux(string libellePropriete, string champ)
        {
            var result = new BusinessResult();
            decimal taux;
            if (!decimal.TryParse(champ, out taux) || taux < 0 || taux > 100)
            {
                result.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteNonObligatoireIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteNonValide, libellePropriete, champ);
            }
            return result;
        }

        /// <summary>A mandatory capacity: a number not below zero.</summary>
        public static BusinessResult<decimal> VerifierProprieteCapacite(string champ)
        {
            var result = new BusinessResult<decimal>();
            string libelle = ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Capacite");
            decimal capacite;
            if (StringHelperGc.IsNullOrEmptyWithTrim(champ))
            {
                result.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteVide, libelle);
            }
            else if (!decimal.TryParse(champ, out capacite) || capacite < 0)
            {
                result.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteNonValide, libelle, champ);
            }
            else
            {
                result.Value = capacite;
            }
            return result;
        }

        /// <summary>A code already stored (any case) rejects its line with a warning; the code is given back as read.</summary>
        public static BusinessResult<string> VerifierCodeExistant(List<string> codesExistants, string code, int numeroLigne)
        {
            var result = new BusinessResult<string> { Value = code };
            if (codesExistants.Exists(x => string.Equals(x, code, StringComparison.OrdinalIgnoreCase)))
            {
                result.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteDejaExistante, BusinessErrorResCommon.ErreursImport.ProprieteDejaExistante, code, numeroLigne);
            }
            return result;
        }

        /// <summary>A label that clashes with a stored one, made unique by the entity's code: "label (code)", the label cut so
        /// that the whole stays within the column size (no file shows this form; chosen).</summary>
        public static string RenommerLibelle(string libelle, string code, int taille)
        {
            string suffixe = " (" + code + ")";
            string renomme = libelle.Substring(0, Math.Max(0, Math.Min(libelle.Length, taille - suffixe.Length))) + suffixe;
            return renomme.Length > taille ? renomme.Substring(0, taille) : renomme;
        }

        private static BusinessResult<string> VerifierProprieteTexte(string champ, int taille, string libellePropriete, bool obligatoire)
        {
            var result = new BusinessResult<string>();
            if (StringHelperGc.IsNullOrEmptyWithTrim(champ))
            {
                if (obligatoire)
                {
                    result.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteVide, libellePropriete);
                }
                return result;
            }
            if (champ.Length > taille)
            {
                result.AddError(Genre(obligatoire), BusinessErrorResCommon.ErreursImport.ProprieteNonValide, libellePropriete, champ);
                return result;
            }
            result.Value = champ;
            return result;
        }

        /// <summary>A decimal number, read with the current culture (as the connectors' document reception reads its file); empty is
        /// allowed when not mandatory.</summary>
        public static BusinessResult<decimal?> VerifierProprieteValeurDecimal(string champ, string libellePropriete, bool obligatoire)
        {
            return VerifierProprieteNombre<decimal>(champ, libellePropriete, obligatoire, (string s, out decimal v) => decimal.TryParse(s, NumberStyles.Number, CultureInfo.CurrentCulture, out v));
        }

        /// <summary>A whole number; empty is allowed when not mandatory.</summary>
        public static BusinessResult<int?> VerifierProprieteValeurInt(string champ, string libellePropriete, bool obligatoire)
        {
            return VerifierProprieteNombre<int>(champ, libellePropriete, obligatoire, (string s, out int v) => int.TryParse(s, NumberStyles.Integer, CultureInfo.CurrentCulture, out v));
        }

        private delegate bool Lecteur<T>(string champ, out T valeur);

        private static BusinessResult<T?> VerifierProprieteNombre<T>(string champ, string libellePropriete, bool obligatoire, Lecteur<T> lire) where T : struct
        {
            var result = new BusinessResult<T?>();
            T valeur;
            if (StringHelperGc.IsNullOrEmptyWithTrim(champ))
            {
                if (obligatoire)
                {
                    result.AddError(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteVide, libellePropriete);
                }
            }
            else if (!lire(champ.Trim(), out valeur))
            {
                result.AddError(Genre(obligatoire), BusinessErrorResCommon.ErreursImport.ProprieteNonValide, libellePropriete, champ);
            }
            else
            {
                result.Value = valeur;
            }
            return result;
        }

        private static int Genre(bool obligatoire)
        {
            return obligatoire ? BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireIncorrecte : BusinessErrorKindsCommon.ErreursImport.ProprieteNonObligatoireIncorrecte;
        }
    }
}
