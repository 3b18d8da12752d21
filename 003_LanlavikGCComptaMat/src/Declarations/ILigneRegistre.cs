using Lanlavik.GC.ComptaMat.Parametre;
using System;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// One movement line in the register. The Sens and SensLib pair must describe the same
    /// direction.
    /// </summary>
    public interface ILigneRegistre
    {
        /// <summary>
        /// Permet d'ordonner les lignes du registre
        /// </summary>
        int Ordre { get; set; }

        /// <summary>
        /// Date de déclaration - i.e. que les mvt, pour toute la journée, seront comptés
        /// dans la déclaration du mois n
        /// </summary>
        DateTime DateDeclaration { get; set; }

        /// <summary>
        /// Code de mouvement
        /// </summary>
        string TypeMouvement { get; set; }

        /// <summary>
        /// Libellé du type de mouvement
        ///  - Permet de qualifier le mouvement. Ce champ n'est pas utilisé dans le cas d'une entrée utilisateur libre à l'entrée d'une opération de nature "identifiable".
        /// </summary>
        string Observation { get; set; }

        /// <summary>
        /// Libellé du sens du mouvement
        ///  - E: Entrée (produit en hausse dans la cave),
        ///  - ES: Entrée Suspendue (en hausse mais suspendu des droits)
        ///  - S: Sortie (produit en baisse de la cave),
        ///  - SS: Sortie Suspendue (mouvement de sortie normale, mais avec une suspension des droits)
        /// </summary>
        string SensLib { get; set; }

        /// <summary>
        /// MvtComptaMatSens
        ///  - E: Entrée (produit en hausse dans la cave),
        ///  - ES: Entrée Suspendue (en hausse mais suspendu des droits)
        ///  - S: Sortie (produit en baisse de la cave),
        ///  - SS: Sortie Suspendue (mouvement de sortie normale, mais avec une suspension des droits)
        /// </summary>
        ParametreCst.MvtComptaMatSens Sens { get; set; }
    }
}
