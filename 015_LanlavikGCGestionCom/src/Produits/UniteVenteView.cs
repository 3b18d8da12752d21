using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Produits
{
   
    /// <summary>
    /// Defines the <see cref="UniteVenteView" />.
    /// Class for viewing unités de vente.
    /// </summary>
    public class UniteVenteView : EntityViewBase<UniteVente>
    {

        #region properties definition
        /// <summary>
        /// Instance descriptor that binds this view to its UniteVente entity.
        /// </summary>
        public static readonly EntityInstanceProperty<UniteVente, UniteVenteView> UniteVenteViewInstance =
            new EntityInstanceProperty<UniteVente, UniteVenteView>();

        /// <summary>
        /// Defines the CodeProperty.
        /// Code de l'unité.
        /// </summary>
        public static readonly EntityValueProperty<UniteVente, UniteVenteView, string> CodeProperty =
            new EntityValueProperty<UniteVente, UniteVenteView, string>(nameof(UniteVente.Code));

        /// <summary>
        /// Defines the LibelleProperty.
        /// Libelle de l'unité.
        /// </summary>
        public static readonly EntityValueProperty<UniteVente, UniteVenteView, string> LibelleProperty =
            new EntityValueProperty<UniteVente, UniteVenteView, string>(nameof(UniteVente.Libelle));

        /// <summary>
        /// Defines the TypeUniteProperty.
        /// Type de l'unité de vente.
        /// </summary>
        public static readonly EntityValueProperty<UniteVente, UniteVenteView, string> TypeUniteProperty =
            new EntityValueProperty<UniteVente, UniteVenteView, string>(nameof(UniteVente.TypeUnite));


        /// <summary>
        /// Gets or sets the Code.
        /// Code de l'unité.
        /// </summary>
        public string Code
        {
            // Reads and writes go through the property descriptors rather than a field, so the
            // view always reflects the wrapped entity.
            get { return GetValue(CodeProperty); }
            set { SetValue(CodeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Libelle.
        /// Libelle de l'unité.
        /// </summary>
        public string Libelle
        {
            get { return GetValue(LibelleProperty); }
            set { SetValue(LibelleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the TypeUnite.
        /// Type de l'unité de vente.
        /// </summary>
        public string TypeUnite
        {
            get { return GetValue(TypeUniteProperty); }
            set { SetValue(TypeUniteProperty, value); }
        }

        #endregion

        #region constructors

        public UniteVenteView() { }
        #endregion
    }
}
