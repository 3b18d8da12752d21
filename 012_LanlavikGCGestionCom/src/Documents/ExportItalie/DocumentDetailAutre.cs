using System;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
    /// <summary>
    /// Représente un détail avec des informations de la gestion de stock (balance, emballage, condition et lot),
    /// pour faciliter l'interop dispatch où cela ne se passe pas sur les détails des documents commerciaux.
    /// Utilisé exclusivement pour l'export italie.
    /// </summary>
    public class DocumentDetailAutre
    {
        /// <summary>
        /// Récupère ou définit le nombre de colis.
        /// </summary>
        public int NbColis { get; set; }

        /// <summary>
        /// Récupère ou définit la désignation emballage.
        /// </summary>
        public string DesignationEmballage { get; set; }

        /// <summary>
        /// Récupère ou définit la désignation condition.
        /// </summary>
        public string DesignationConditionnement { get; set; }

        /// <summary>
        /// Récupère ou définit le dt lot sous le format XXYZ où XX est le jour,Y est le mois et Z l'année calendaire sur 1 char.
        /// </summary>
        public string CodeLot { get; set; }

        /// <summary>
        /// Récupère ou définit le poids brut.
        /// </summary>
        public double PoidsBrut { get; set; }

        /// <summary>
        /// Récupère ou définit le poids net.
        /// </summary>
        public double PoidsNet { get; set; }

        /// <summary>
        /// Récupère ou définit la tare.
        /// </summary>
        public double Tare { get; set; }
    }
}
