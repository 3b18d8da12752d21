using Lanlavik.GC.ComptaMat.Parametre;
using System.Windows;

namespace Lanlavik.GC.GestionCom.Produits.FamilleArticle
{
    /// <summary>
    /// Display row for one customs duty or tax, holding the linked entity and the labels and flags
    /// the screen binds to.
    /// </summary>
    public class DroitsTaxesDouaneVisuel
    {
        /// <summary>
        /// Liaison
        /// </summary>
        public DroitsTaxesDouane DroitsTaxes { get; set; }

        /// <summary>
        /// Pour savoir si il faut afficher le CheckBox
        /// </summary>
        public bool Selectionne { get; set; }

        /// <summary>
        /// Libelle de la Catégorie du Produit imposable
        /// </summary>
        public string CategPdtImposableLibelle { get; set; }

        /// <summary>
        /// Libelle du droit et taxe douane Type
        /// </summary>
        public string DroitTaxeDouaneTypeLibelle { get; set; }

        /// <summary>
        /// Libelle
        /// </summary>
        public string Libelle { get; set; }

        /// <summary>
        /// Visibilité de l'élément
        /// </summary>
        public Visibility Visibilite { get; set; }
    }
}
