/*
 * Describes one currency unit for the till: a label, a face value, a resource string, country and
 * currency codes, and a resource type taken from ReglementCst.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.GC.GestionCom.Reglements;

namespace Lanlavik.GC.GestionCom.TPV
{
    [DataContract()]
    public class Piece
    {
        #region Properties

        [DataMember()]
        public string Libelle { get; set; }

        /// <summary>
        /// Valeur is a decimal, so face values such as 0.01 are held exactly.
        /// </summary>
        [DataMember()]
        public decimal Valeur { get; set; }

        [DataMember()]
        public string Ressource { get; set; }

        [DataMember()]
        public string CodePays { get; set; }

        [DataMember()]
        public string CodeDevise { get; set; }

        [DataMember()]
        public ReglementCst.TypeRessource TypeRessourceId { get; set; }

        #endregion

    }
}
