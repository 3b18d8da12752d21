// The rest of the GC's description of a dynamic column, as the customer/supplier lookups build theirs
// (ClientFournisseurListeUIRules): the column's name, the kind of data it shows, its bindings, its width and header.
using System.Windows;

namespace Lanlavik.GC.Common.Controles.ExtendedDataGridWithDynamicColumn
{
    public partial class DynamicColumnDescription
    {
        /// <summary>Nom de la colonne.</summary>
        public string Name { get; set; }
        /// <summary>Type de donnée affichée (choisit la cellule de la colonne).</summary>
        public Lanlavik.GC.Common.Controles.DynamicDataTypeEnum DataType { get; set; }
        /// <summary>Chemin de binding de la valeur.</summary>
        public string ValueBindingPath { get; set; }
        /// <summary>Chemin de binding de l'élément de la ligne que montre la colonne (la valeur se lit sous ce chemin).</summary>
        public string BindingBasePath { get; set; }
        /// <summary>Chemin de binding du fond de cellule.</summary>
        public string CellBackgroundBindingPath { get; set; }
        /// <summary>Chemin de binding de la couleur du texte de cellule.</summary>
        public string CellForegroundBindingPath { get; set; }
        /// <summary>Retour à la ligne de l'en-tête.</summary>
        public TextWrapping HeaderTextWrapping { get; set; }
        /// <summary>Alignement du texte des cellules.</summary>
        public TextAlignment TextAlignment { get; set; }
        /// <summary>Largeur de la colonne.</summary>
        public System.Windows.Controls.DataGridLength Width { get; set; }
        /// <summary>Kind_Id du lookup d'une colonne de type lookup.</summary>
        public string Kind { get; set; }
    }
}
