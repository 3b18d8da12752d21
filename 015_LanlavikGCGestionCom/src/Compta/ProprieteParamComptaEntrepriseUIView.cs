namespace Lanlavik.GC.GestionCom.Compta
{
    using System;
    using GC.Common;
    using System.Windows.Data;
    using Lanlavik.Data;
    using Windows.Data;
    using Windows.Data.PropertyDescription;

    /// <summary>
    /// Définition de la vue pour la propriété comptabilité entreprise.
    /// </summary>
    public class ProprieteParamComptaEntrepriseUIView : EntityViewBase<ProprieteParamComptaEntrepriseUI>
    {
        /// <summary>
        /// Propriété statique décrivant le <see cref="ProprieteParamComptaEntrepriseUIView"/>.
        /// </summary>
        public static readonly EntityInstanceProperty<ProprieteParamComptaEntrepriseUI, ProprieteParamComptaEntrepriseUIView> ProprieteParamComptaEntrepriseUIViewInstance = new EntityInstanceProperty<ProprieteParamComptaEntrepriseUI, ProprieteParamComptaEntrepriseUIView>();

        /// <summary>
        /// Propriété statique de type <see cref="EntityValueProperty{TView, TValue}"/> décrivant la propriété <see cref="EntrepriseFacturanteId"/>.
        /// </summary>
        public static readonly EntityValueProperty<ProprieteParamComptaEntrepriseUIView, System.Guid> EntrepriseFacturanteIdProperty = new EntityValueProperty<ProprieteParamComptaEntrepriseUIView, System.Guid>("EntrepriseFacturanteId");
        /// <summary>
        /// Propriété statique de type <see cref="EntityListProperty{TView, TItem, TItemView}"/> décrivant la propriété <see cref="ListeLigneProprieteParamComptaEntreprise"/>.
        /// </summary>
        public static readonly EntityListProperty<ProprieteParamComptaEntrepriseUIView, LigneProprieteParamComptaEntrepriseUI, LigneProprieteParamComptaEntrepriseUIView> ListeLigneProprieteParamComptaEntrepriseProperty = new EntityListProperty<ProprieteParamComptaEntrepriseUIView, LigneProprieteParamComptaEntrepriseUI, LigneProprieteParamComptaEntrepriseUIView>("ListeLigneProprieteParamComptaEntreprise");
        
        static ProprieteParamComptaEntrepriseUIView()
        {
            // Handler is attached once to the static property's event and is shared by all views.
            ProprieteParamComptaEntrepriseUIViewInstance.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<ProprieteParamComptaEntrepriseUI, ProprieteParamComptaEntrepriseUIView>>(ProprieteParamComptaEntrepriseUIViewInstance_Initialized);
        }

        private static void ProprieteParamComptaEntrepriseUIViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<ProprieteParamComptaEntrepriseUI, ProprieteParamComptaEntrepriseUIView> e)
        {
            // Grouping is added only when no groups exist yet, to avoid stacking a second Groupe
            // description on repeated initialisation.
            if (e.EntityView.ListeLigneProprieteParamComptaEntreprise.Groups.IsNullOrEmpty())
            {
                // Groups the rows by the Groupe property so journals, entry types and file number
                // appear under separate headings.
                e.EntityView.ListeLigneProprieteParamComptaEntreprise.GroupDescriptions.Add(new PropertyGroupDescription("Groupe"));
            }
        }

        /// <summary>
        /// Propriété Entité
        /// </summary>
        public System.Guid EntrepriseFacturanteId
        {
            get { return this.GetValue(EntrepriseFacturanteIdProperty); }
            set { this.SetValue(EntrepriseFacturanteIdProperty, value); }
        }

        /// <summary>
        /// Propriété Liste de type liste de détail
        /// </summary>
        public ListView<LigneProprieteParamComptaEntrepriseUIView> ListeLigneProprieteParamComptaEntreprise
        {
            get { return this.GetValue(ListeLigneProprieteParamComptaEntrepriseProperty); }
        }
    }
}
