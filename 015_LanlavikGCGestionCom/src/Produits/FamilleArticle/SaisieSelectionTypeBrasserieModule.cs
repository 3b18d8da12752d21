/*
 * Read-only module whose entity is a SelectionTypeBrasserieUI. It exposes that entity's
 * TypeBrasserie through a registered entity value property, along with a visibility flag.
 */
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using System.Windows;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.GC.GestionCom.Produits.FamilleArticle
{
    public class SaisieSelectionTypeBrasserieModule : UICustomModule<SelectionTypeBrasserieUI>
    {
        public SaisieSelectionTypeBrasserieModule() : base(UIModuleBaseOptions.ReadOnly){ }

        public static Visibility TypeBrasserieVisibilite
        {
            get
            {
                // This is constant, so every binding to it gets Visible.
                return Visibility.Visible;
            }
        }

        public TypeBrasserie TypeBrasserie
        {
            get { return this.GetValue(TypeBrasserieProperty); }
            set { this.SetValue(TypeBrasserieProperty, value); }
        }
        /// <summary>
        /// Registered under the name "TypeBrasserie". The instance property's getter and setter go
        /// through it, with no backing field.
        /// </summary>
        public static readonly EntityValueProperty<SelectionTypeBrasserieUI, SaisieSelectionTypeBrasserieModule, TypeBrasserie> TypeBrasserieProperty = new EntityValueProperty<SelectionTypeBrasserieUI, SaisieSelectionTypeBrasserieModule, TypeBrasserie>("TypeBrasserie");
    }
}
