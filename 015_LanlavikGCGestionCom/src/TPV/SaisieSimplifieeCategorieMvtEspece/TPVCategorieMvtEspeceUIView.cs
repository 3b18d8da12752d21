/*
 * Extends the simplified cash-movement category view with a checkbox flag, EstQuantiteDepense. The
 * flag keeps the category's TypeDonneeExtraComptable in step: checked gives Quantite, unchecked
 * gives Aucune. For a new entity, the defaults create the category with the company from the
 * application context, order 1, a fresh Guid and type Aucune. Both handlers are registered once,
 * in the static constructor.
 */
using System;
using System.Data.Common;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.UIContracts;

namespace Lanlavik.GC.GestionCom.TPV.SaisieSimplifieeCategorieMvtEspece
{
    public partial class TPVCategorieMvtEspeceUIView
    {
        /// <summary>
        /// The flag is declared as a view value rather than an entity value. It affects the
        /// category only through the Changed handler below.
        /// </summary>
        public static readonly ViewValueProperty<TPVCategorieMvtEspeceUIView, bool> EstQuantiteDepenseProperty = new ViewValueProperty<TPVCategorieMvtEspeceUIView, bool>("EstQuantiteDepense");

        public bool EstQuantiteDepense
        {
            get { return this.GetValue(EstQuantiteDepenseProperty); }
            set { this.SetValue(EstQuantiteDepenseProperty, value); }
        }

        /// <summary>
        /// Registers the defaults handler and the checkbox handler once per type, so every new
        /// TPVCategorieMvtEspeceUI gets a freshly initialised category.
        /// </summary>
        static TPVCategorieMvtEspeceUIView()
        {
            TPVCategorieMvtEspeceUIViewInstance.SetDefaultValues += TPVCategorieMvtEspeceUIViewInstance_SetDefaultValues;
            EstQuantiteDepenseProperty.Changed += EstQuantiteDepenseProperty_Changed;
        }

        private static void TPVCategorieMvtEspeceUIViewInstance_SetDefaultValues(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<TPVCategorieMvtEspeceUI, TPVCategorieMvtEspeceUIView> e)
        {
            e.NewEntity.TPVCategorieMvtEspece = new TPVCategorieMvtEspece();
            e.NewEntity.TPVCategorieMvtEspece.EntrepriseFacturanteId = InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId;
            e.NewEntity.TPVCategorieMvtEspece.Ordre = 1;
            e.NewEntity.TPVCategorieMvtEspece.Id = Guid.NewGuid();
            // Aucune is the same type the Changed handler writes when the box is unchecked.
            e.NewEntity.TPVCategorieMvtEspece.TypeDonneeExtraComptable = TPVCst.TypeDonneeExtraComptableEnum.Aucune;
        }

        /// <summary>
        /// The category is put into edit mode before its type is assigned. BeginEdit is called only
        /// when the category is not already editing, so an edit session that is already open is
        /// reused.
        /// </summary>
        private static void EstQuantiteDepenseProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TPVCategorieMvtEspeceUI, TPVCategorieMvtEspeceUIView, bool> e)
        {
            // Mettre à jour le type de donnée extra comptable :
            if (!e.EntityView.TPVCategorieMvtEspece.IsEditing)
            {
                e.EntityView.TPVCategorieMvtEspece.BeginEdit();
            }

            // CurrentValue is a plain bool here, so this test simply checks for a ticked box.
            if(e.CurrentValue == true)
            {
                // La case à cocher a été cochée
                e.EntityView.TPVCategorieMvtEspece.TypeDonneeExtraComptable = TPVCst.TypeDonneeExtraComptableEnum.Quantite;
            }
            else
            {
                // La case à cocher a été décochée
                e.EntityView.TPVCategorieMvtEspece.TypeDonneeExtraComptable = TPVCst.TypeDonneeExtraComptableEnum.Aucune;
            }
        }
    }
}
