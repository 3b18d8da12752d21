using System;
using System.Text;

namespace Lanlavik.GC.Cuverie.Parametres
{
    /// <summary>
    /// Regles metier de l'entité TypeContenant
    /// </summary>
    public static class TypeContenantRules
    {
        /// <summary>
        /// Retroune le libelle pour le typeContenant spécifié.
        /// </summary>
        /// <param name="typeContenant">Le type de contenant</param>
        /// <returns>Le libelle pour le type de contenant</returns>
        public static string DonnerLibelle(TypeContenantEnum typeContenant)
        {
            switch (typeContenant)
            {
                case TypeContenantEnum.Barrique:
                    return ApplicationResources.Instance.GetString(@"Cuverie.Parametres.TypesContenants.Barrique");
                case TypeContenantEnum.Cuve:
                    return ApplicationResources.Instance.GetString(@"Cuverie.Parametres.TypesContenants.Cuve");
                case TypeContenantEnum.Groupe:
                // A real group and a virtual group share one label, but DonnerNomIcone gives them
                // different icons.
                case TypeContenantEnum.GroupeVirtuel:
                    return ApplicationResources.Instance.GetString(@"Cuverie.Parametres.TypesContenants.GroupeContenants");
                case TypeContenantEnum.LotBouteilles:
                    return ApplicationResources.Instance.GetString(@"Cuverie.Parametres.TypesContenants.LotBouteilles");
                case TypeContenantEnum.LotBouteillesDegorgees:
                    return ApplicationResources.Instance.GetString(@"Cuverie.Parametres.TypesContenants.LotBouteillesDegorgees");
                // PileBarriques has no case of its own here and falls to the unknown label,
                // although it has an icon below.
                default:
                    return ApplicationResources.Instance.GetString(@"Cuverie.Parametres.TypesContenants.Inconnu");
            }
        }

        /// <summary>
        /// Retroune le libelle de l'icone pour le typeContenant spécifié.
        /// </summary>
        /// <param name="typeContenant">Le type de contenant</param>
        /// <returns>Le libelle pour le type de contenant</returns>
        public static string DonnerNomIcone(TypeContenantEnum typeContenant)
        {
            switch (typeContenant)
            {
                case TypeContenantEnum.Barrique:
                    return @"IconeBarrique";
                case TypeContenantEnum.Cuve:
                    return @"IconeCuve";
                case TypeContenantEnum.Groupe:
                    return @"IconeBarriqueMultiple";
                case TypeContenantEnum.GroupeVirtuel:
                    return @"IconeCuveMultiple";
                case TypeContenantEnum.LotBouteilles:
                    return @"IconeBouteilleNeutre";
                case TypeContenantEnum.PileBarriques:
                    return @"IconePileBarriques";
                case TypeContenantEnum.LotBouteillesDegorgees:
                    return @"IconeBouteillesSuiteDegorgement";
                // Unlisted types get an empty icon name rather than a fallback icon.
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Action : Indique si la construction doit être considérée comme un groupe ou non
        /// </summary>
        /// <param name="typeContenant">Type du contenant</param>
        /// <returns>True si c'est un groupe</returns>
        public static bool EstUnGroupe(TypeContenantEnum typeContenant)
        {
            // Keep this in step with the group cases in DonnerLibelle, which also pair Groupe and
            // GroupeVirtuel.
            return (typeContenant == TypeContenantEnum.GroupeVirtuel) || (typeContenant == TypeContenantEnum.Groupe);
        }
    }
}
