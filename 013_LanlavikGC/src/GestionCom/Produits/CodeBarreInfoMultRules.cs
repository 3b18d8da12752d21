using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using Lanlavik.GC.Common;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Articles;

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Comparateur des instances de la classe CodeBarreInfoMultLongueurPrefixe
    /// </summary>
    public class EqualityComparerCodeBarreInfoMultLongueurPrefixe : IEqualityComparer<CodeBarreInfoMultLongueurPrefixe>
    {
        /// <summary>
        /// Vérifie si deux objets sont égaux
        /// </summary>
        /// <returns>True s'ils sont égaux</returns>
        public bool Equals(CodeBarreInfoMultLongueurPrefixe x, CodeBarreInfoMultLongueurPrefixe y)
        {
            // A null prefix and an empty prefix count as equal, so both describe the same
            // no-prefix format.
            return x.Longeur.Equals(y.Longeur) && ((x.Prefixe != null && y.Prefixe != null && x.Prefixe.Equals(y.Prefixe)) ||
                (string.IsNullOrEmpty(x.Prefixe) && string.IsNullOrEmpty(y.Prefixe)));
        }

        /// <summary>
        /// Donne le HashCode de l'objet concaténant la longeur et le prefixe.
        /// </summary>
        /// <returns>Le HashCode</returns>
        public int GetHashCode(CodeBarreInfoMultLongueurPrefixe obj)
        {
            // GetHashCode must agree with Equals. An empty prefix appends nothing, so it hashes
            // the same as a null one.
            if (obj.Prefixe == null)
            {
                return obj.Longeur.ToString(System.Globalization.CultureInfo.CurrentCulture).GetHashCode();
            }
            else
            {
                return (obj.Longeur.ToString(System.Globalization.CultureInfo.CurrentCulture) + obj.Prefixe).GetHashCode();
            }
        }
    }

    /// <summary>
    /// Contient les règles métier relatives au code barre multidonné
    /// </summary>
    public static class CodeBarreInfoMultRules
    {
        /// <summary>
        /// Construit un dictionnaire unique à utiliser lors de la lecture d'un code barre.
        /// </summary>
        /// <param name="listeCodeBarreInfoMulDescriptions">La liste issue d'une transformation d'un fichier avec une liste de types CodeBarreInfoMultDescription</param>
        /// <param name="taillesPrefixesParLongeur">Le dictionnaire permettant d'identifier les clés à tester</param>
        /// <returns>Un dictionnaire avec la clé CodeBarreInfoMultLongueurPrefixe et la valeur CodeBarreInfoMultElementDescription</returns>
        public static Dictionary<CodeBarreInfoMultLongueurPrefixe, IEnumerable<CodeBarreInfoMultElementDescription>> InitialiserDictionnairesFormatCodeBarreInfoMultParDescriptions(
            IEnumerable<CodeBarreInfoMultDescription> listeCodeBarreInfoMulDescriptions, out Dictionary<int, List<int>> taillesPrefixesParLongeur)
        {
            Dictionary<CodeBarreInfoMultLongueurPrefixe, IEnumerable<CodeBarreInfoMultElementDescription>> dictionnaire = 
                new Dictionary<CodeBarreInfoMultLongueurPrefixe, IEnumerable<CodeBarreInfoMultElementDescription>>(new EqualityComparerCodeBarreInfoMultLongueurPrefixe());
            taillesPrefixesParLongeur = new Dictionary<int, List<int>>();
            CodeBarreInfoMultLongueurPrefixe cbInfoMultLongeurPrefixe;
            foreach (CodeBarreInfoMultDescription codeBarreInfoMultDescription in listeCodeBarreInfoMulDescriptions)
            {
                cbInfoMultLongeurPrefixe = new CodeBarreInfoMultLongueurPrefixe { Longeur = codeBarreInfoMultDescription.LongueurCodeBarre, Prefixe = codeBarreInfoMultDescription.Prefixe };
                // A second description with the same length and prefix voids the whole result.
                // Both outputs become null, and callers must test for null.
                if (!dictionnaire.ContainsKey(cbInfoMultLongeurPrefixe))
                {
                    dictionnaire[cbInfoMultLongeurPrefixe] = codeBarreInfoMultDescription.ElementsDescription;
                    if (!taillesPrefixesParLongeur.ContainsKey(codeBarreInfoMultDescription.LongueurCodeBarre))
                    {
                        taillesPrefixesParLongeur[codeBarreInfoMultDescription.LongueurCodeBarre] = new List<int>();
                    }
                    if (string.IsNullOrEmpty(codeBarreInfoMultDescription.Prefixe))
                    {
                        // A length of 0 records the no-prefix format for this barcode length. For
                        // example, length 13 with prefixes "2" and none gives [1, 0].
                        taillesPrefixesParLongeur[codeBarreInfoMultDescription.LongueurCodeBarre].Add(0);
                    }
                    else
                    {
                        taillesPrefixesParLongeur[codeBarreInfoMultDescription.LongueurCodeBarre].Add(codeBarreInfoMultDescription.Prefixe.Length);
                    }
                }
                else
                {
                    dictionnaire = null;
                    taillesPrefixesParLongeur = null;
                    break;
                }
            }

            return dictionnaire;
        }

        /// <summary>
        /// Identifie la référence article et les prix à partir d'une chaine et d'un ensemble de description d'éléments de CodeBarreInfoMult de même longueur et préfixe
        /// </summary>
        /// <param name="chaineADecoder">La chaine à décoder</param>
        /// <param name="devisePrix">La devise du prix</param>
        /// <param name="listeCodeBarreInfoMultElementDescription">Les descriptions des éléments du CodeBarreInfoMult ayant les mêmes caractéristiques de longueur et préfixe</param>
        /// <param name="br">Résultat du décodage</param>
        /// <returns>Un CodeArticlePoidsPrix avec le code identifié et le prix associé</returns>
        public static CodeArticlePoidsPrix DonnerCodeArticlePoidsPrixParChaineEtListeCodeBarreInfoMultElementDescription(string chaineADecoder, Devise devisePrix,
            IEnumerable<CodeBarreInfoMultElementDescription> listeCodeBarreInfoMultElementDescription, out BusinessResult br)
        {
            CodeArticlePoidsPrix codeArticlePoidsPrix = null;
            br = new BusinessResult();
            // Elements are handled in order, so a later element of the same type overwrites an
            // earlier one. When no element is recognised the method returns null.
            foreach (CodeBarreInfoMultElementDescription description in listeCodeBarreInfoMultElementDescription)
            {
                switch (description.TypeElementDescription)
                {
                    case CodeBarreInfoMultTypeElementDescriptionEnum.none:
                        break;
                    case CodeBarreInfoMultTypeElementDescriptionEnum.CodeArticle:
                        if (codeArticlePoidsPrix == null)
                            codeArticlePoidsPrix = new CodeArticlePoidsPrix();
                        // IndexDebut is 1-based. Substring throws when the element goes past the
                        // end of the string.
                        codeArticlePoidsPrix.CodeArticle = chaineADecoder.Substring(description.IndexDebut - 1, description.Longueur);
                        break;
                    case CodeBarreInfoMultTypeElementDescriptionEnum.Poids:
                        if (codeArticlePoidsPrix == null)
                            codeArticlePoidsPrix = new CodeArticlePoidsPrix();
                        double poids;
                        // The parse uses the current culture. The value is read in thousandths, so
                        // "01250" gives 1.25.
                        if (double.TryParse(chaineADecoder.Substring(description.IndexDebut - 1, description.Longueur), out poids))
                        {
                            codeArticlePoidsPrix.Poids = poids / 1000;
                        }
                        else
                        {
                            // On a parse error the object is still returned with this field unset,
                            // so callers must check br.
                            br.AddError(BusinessErrorKindsGestionCom.CodeBarreInfoMult.PoidsIncorrect, BusinessErrorResGestionCom.CodeBarreInfoMult.PoidsIncorrect);
                        }
                        break;
                    case CodeBarreInfoMultTypeElementDescriptionEnum.Prix:
                        if (codeArticlePoidsPrix == null)
                            codeArticlePoidsPrix = new CodeArticlePoidsPrix();
                        decimal prix;
                        // The value is read in hundredths, so "1250" gives 12.50 and is rounded to
                        // the currency's number of unit-price decimals.
                        if (decimal.TryParse(chaineADecoder.Substring(description.IndexDebut - 1, description.Longueur), out prix))
                        {
                            // The value is converted only when the element unit is a currency
                            // other than devisePrix and a rate to that unit exists. Otherwise it
                            // is taken as already in devisePrix.
                            if (!string.IsNullOrEmpty(description.UniteCode) && !description.UniteCode.Equals(devisePrix.Code) && devisePrix.Taux.Items.Count > 0)
                            {
                                DeviseTaux deviseTaux = devisePrix.Taux.Items.FirstOrDefault(tx => tx.DeviseArrivee.Equals(description.UniteCode));
                                if (deviseTaux != null)
                                {
                                    // The price is divided by the rate, so 1250 at a rate of 2
                                    // gives 6.25.
                                    codeArticlePoidsPrix.Prix = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Standard, (prix / Convert.ToDecimal(deviseTaux.Taux)) / 100, devisePrix.NbDecimalesPrixUnitaires);
                                }
                                else
                                {
                                    codeArticlePoidsPrix.Prix = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Standard, prix / 100, devisePrix.NbDecimalesPrixUnitaires);
                                }
                            }
                            else
                            {
                                codeArticlePoidsPrix.Prix = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Standard, prix / 100, devisePrix.NbDecimalesPrixUnitaires);
                            }
                        }
                        else
                        {
                            br.AddError(BusinessErrorKindsGestionCom.CodeBarreInfoMult.PrixIncorrect, BusinessErrorResGestionCom.CodeBarreInfoMult.PrixIncorrect);
                        }
                        break;
                    default:
                        break;
                }
            }
            return codeArticlePoidsPrix;
        }

        /// <summary>
        /// Créer une chaine de code à barre en se basant sur sa Description.
        /// </summary>
        /// <param name="codeBarreInfoMultDescription">La description du CodeBarreInfoMult</param>
        /// <returns>Une chaine de code à barre</returns>
        public static string CreerChaineCodeBarrePourDescription(CodeBarreInfoMultDescription codeBarreInfoMultDescription)
        {
            // This builds a preview: the prefix, then each element's positions filled with its
            // 1-based ordinal digit, and zeros everywhere else.
            StringBuilder codeBarre = new StringBuilder(string.Empty);
            if (codeBarreInfoMultDescription == null)
            {
                return string.Empty;
            }
            // On contrôle si la description est supérieure à la longueur du code barre.
            if (codeBarreInfoMultDescription.ElementsDescription.Exists(item => item.Longueur + item.IndexDebut - 1 > codeBarreInfoMultDescription.LongueurCodeBarre))
            {
                return string.Empty;
            }
            // On crée une chaine composée uniquement de 0
            codeBarre.Append(new string('0', codeBarreInfoMultDescription.LongueurCodeBarre));
            // Si il y a un préfixe, on le place au début de la chaine
            if (!string.IsNullOrEmpty(codeBarreInfoMultDescription.Prefixe))
            {
                // The prefix overwrites the leading zeros and keeps the length unchanged.
                codeBarre.Remove(0, codeBarreInfoMultDescription.Prefixe.Length);
                codeBarre.Insert(0, codeBarreInfoMultDescription.Prefixe);
            }
            int nombreElements = 0;
            foreach (CodeBarreInfoMultElementDescription codeBarreMultDescription in codeBarreInfoMultDescription.ElementsDescription)
            {
                nombreElements++;
                // Each position gets an insert and then the removal of the shifted old character,
                // which keeps the length fixed. From the tenth element on, the ordinal has two
                // digits and the string grows.
                for (int i = 0; i < codeBarreMultDescription.Longueur; i++)
                {
                    codeBarre.Insert(codeBarreMultDescription.IndexDebut - 1 + i, nombreElements);
                    codeBarre.Remove(codeBarreMultDescription.IndexDebut + i, 1);
                }
            }
            return codeBarre.ToString();
        }
    }
}
