using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Liste des champs qui sont uniques pour un bordereau d'Expedition
    /// </summary>
    /// <since>GC 11.5.102</since>
    public partial class ChampsUniquesExpedition
    {
        /// <summary>
        /// Poids net
        /// </summary>
        /// <since>11.5.105 - DEVGCCPT-30967</since>
        public double PoidsNet { get; set; }

        /// <summary>
        /// Poids brut
        /// </summary>
        /// <since>11.5.105 - DEVGCCPT-30967</since>
        public double PoidsBrut { get; set; }

        /// <summary>
        /// Consignes de préparation
        /// </summary>
        public string ConsignesPreparation { get; set; }

        /// <summary>
        /// Consignes d'expédition
        /// </summary>
        public string ConsignesExpedition { get; set; }

        /// <summary>
        /// Le tableau de remarques
        /// </summary>
        /// <since>11.5.102 - DEVGCCPT-30967</since>
        private List<string> _remarquesLivraison = new List<string>();

        /// <summary>
        /// Le tableau de remarques
        /// </summary>
        /// <since>11.5.102 - DEVGCCPT-30967</since>
        public List<string> RemarquesLivraison
        {
            // The list is created with the object and the setter is private, so callers add
            // remarks to it rather than replace it; it is empty, not null, when nothing is added.
            get { return _remarquesLivraison; }
            private set { _remarquesLivraison = value; }
        }

        /// <summary>
        /// Le nombre de palette issue du récapitulatif des palettes
        /// </summary>
        /// <since>11.5.100</since>
        public int NbPalette { get; set; }

        /// <summary>
        /// Le nombre de colis issue du récapitulatif des palettes
        /// </summary>
        /// <since>11.5.100</since>
        public int NbColis { get; set; }
        /// <summary>
        /// Volume
        /// </summary>
        /// <since>11.5.100</since>
        public double Volume { get; set; }

        /// <summary>
        /// Equivalent 75
        /// </summary>
        /// <since>11.5.100</since>
        public double Equivalent75 { get; set; }

        /// <summary>
        /// Code unité de volume
        /// </summary>
        /// <since>11.5.100</since>
        public string CodeVolume { get; set; }

        /// <summary>
        /// Code unité de quantité
        /// </summary>
        /// <since>11.5.100</since>
        public string CodeQtColis { get; set; }

        /// <summary>
        /// Le commentaire commun des palettes
        /// </summary>
        /// <since>11.5.100</since>
        public string CommentaireCommunPalette { get; set; }
    }
}
