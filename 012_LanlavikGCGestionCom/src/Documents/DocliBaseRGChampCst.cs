using System;
using Lanlavik.GC.GestionCom.Articles;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.ComptaMat.TVA;
using Lanlavik.GC.Gamma.DonneursOrdres;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Constantes pour les champs de l'itération <see cref="DocliBaseRGIteration"/>
    /// </summary>
    public static class DocliBaseRGChampCst
    {
        /// <summary>
        /// Champs Lot
        /// </summary>
        public static readonly string Lot = "Lot";

        /// <summary>
        /// Champs PuHt
        /// </summary>
        public static readonly string PuHt = "PuHt";

        /// <summary>
        /// Champs PuTtc
        /// </summary>
        public static readonly string PuTtc = "PuTtc";

        /// <summary>
        /// Champs ZlListe1
        /// </summary>
        public static readonly string ZlListe1 = "ZlListe1";
		
        /// <summary>
        /// Champs ZlListe1Libelle
        /// </summary>
        public static readonly string ZlListe1Libelle = "ZlListe1Libelle";
		
        /// <summary>
        /// Champs ZlListe2
        /// </summary>
        public static readonly string ZlListe2 = "ZlListe2";
		
        /// <summary>
        /// Champs ZlListe2Libelle
        /// </summary>
        public static readonly string ZlListe2Libelle = "ZlListe2Libelle";

		/// <summary>
		/// Champs DesignationLongue
		/// </summary>
		public static readonly string DesignationLongue = "DesignationLongue";
    }
}
