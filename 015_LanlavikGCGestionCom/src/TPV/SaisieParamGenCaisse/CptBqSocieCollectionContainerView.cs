/*
 * Exposes a container of CptBqSocie entities to the UI as a view whose only data is a read-only
 * list of CptBqSocieView rows. The static ItemsProperty descriptor links the container entity and
 * view to their item entity and item view types. Items reads the list from the base class through
 * that descriptor, so the property and its descriptor must stay in step. No setter is declared, so
 * the list object itself cannot be replaced through this view.
 */
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using System;

namespace Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse
{
    public class CptBqSocieCollectionContainerView : EntityViewBase<CptBqSocieCollectionContainer>
    {
        /// <summary>
        /// Descriptor for the view as a whole, typed by the entity it wraps and by this view class;
        /// being static, it is created once per type and shared by every instance.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.GC.GestionCom.Reglements.CptBqSocieCollectionContainer, global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.CptBqSocieCollectionContainerView> CptBqSocieCollectionContainerViewInstance = new global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.GC.GestionCom.Reglements.CptBqSocieCollectionContainer, global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.CptBqSocieCollectionContainerView>();


        /// <summary>
        /// Read-only: the list comes from the base class's GetValue keyed by ItemsProperty, and
        /// there is no backing field in this class.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::Lanlavik.Windows.Data.ListView<global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.CptBqSocieView> Items
        {
            get
            {
                return base.GetValue<global::Lanlavik.Windows.Data.ListView<global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.CptBqSocieView>>(global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.CptBqSocieCollectionContainerView.ItemsProperty);
            }
        }

        /// <summary>
        /// Keyed by the name "Items", which matches the property above; its four type arguments tie
        /// the container entity and view to CptBqSocie items shown as CptBqSocieView rows.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<global::Lanlavik.GC.GestionCom.Reglements.CptBqSocieCollectionContainer, global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.CptBqSocieCollectionContainerView, global::Lanlavik.GC.GestionCom.Reglements.CptBqSocie, global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.CptBqSocieView> ItemsProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<global::Lanlavik.GC.GestionCom.Reglements.CptBqSocieCollectionContainer, global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.CptBqSocieCollectionContainerView, global::Lanlavik.GC.GestionCom.Reglements.CptBqSocie, global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.CptBqSocieView>("Items");


        public CptBqSocieCollectionContainerView()
        {
        }
    }
}
