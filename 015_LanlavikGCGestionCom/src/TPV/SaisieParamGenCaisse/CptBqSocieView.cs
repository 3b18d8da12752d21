/*
 * Presents one CptBqSocie entity to the UI as two editable text values, CptBq and Socie. Each
 * property forwards its get and set to the base class's GetValue and SetValue, keyed by a static
 * descriptor built once per type and shared by every instance. The view therefore keeps no fields
 * of its own. These rows are the item type of the Items list in CptBqSocieCollectionContainerView.
 */
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using System;

namespace Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse
{
    public class CptBqSocieView : EntityViewBase<CptBqSocie>
    {
        /// <summary>
        /// Type-level descriptor for the whole view, tying the CptBqSocie entity type to this view
        /// class.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.GC.GestionCom.Reglements.CptBqSocie, global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.CptBqSocieView> CptBqSocieViewInstance = new global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.GC.GestionCom.Reglements.CptBqSocie, global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.CptBqSocieView>();


        /// <summary>
        /// Both reads and writes go through CptBqProperty, so every change passes through the base
        /// class's SetValue rather than a backing field.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.String CptBq
        {
            get
            {
                return base.GetValue<global::System.String>(global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.CptBqSocieView.CptBqProperty);
            }
            set
            {
                base.SetValue<global::System.String>(global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.CptBqSocieView.CptBqProperty, value);
            }
        }

        /// <summary>
        /// Named "CptBq", the same as its property, and typed with the entity, this view and
        /// string.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Reglements.CptBqSocie, global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.CptBqSocieView, global::System.String> CptBqProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Reglements.CptBqSocie, global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.CptBqSocieView, global::System.String>("CptBq");


        /// <summary>
        /// Works like CptBq but is keyed by SocieProperty, so the two values are stored separately
        /// in the base class.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public global::System.String Socie
        {
            get
            {
                return base.GetValue<global::System.String>(global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.CptBqSocieView.SocieProperty);
            }
            set
            {
                base.SetValue<global::System.String>(global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.CptBqSocieView.SocieProperty, value);
            }
        }

        /// <summary>
        /// Named "Socie" and typed as a string value of the same entity and view pair.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Reglements.CptBqSocie, global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.CptBqSocieView, global::System.String> SocieProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.Reglements.CptBqSocie, global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.CptBqSocieView, global::System.String>("Socie");


        /// <summary>
        /// Needs no setup, because the values behind both properties are held by the base class
        /// under the static descriptors.
        /// </summary>
        public CptBqSocieView()
        {
        }
    }
}
