/*
 * Holds the criteria of an advanced expedition filter as a view over FiltreAvanceExpeditionUI.
 * Every public property reads and writes through a static descriptor named after the entity
 * member: single values go through EntityValueProperty, and lists of Guids or strings go through
 * EntityListPrimitiveProperty. The only logic is a pair of static Changing handlers, attached once
 * in the static constructor. They refuse any change that would leave NonComptabilises and
 * Comptabilises both false, so at least one of the two flags stays set.
 */
using System.Collections.Generic;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Expeditions.FiltreAvanceExpedition
{
    public class FiltreAvanceExpeditionUIView : EntityViewBase<FiltreAvanceExpeditionUI>
    {
        /// <summary>
        /// The Changing handlers are attached once for the type and read the view from the event
        /// arguments, so each view enforces the rule on its own entity.
        /// </summary>
        static FiltreAvanceExpeditionUIView()
        {
            NonComptabilisesProperty.Changing += NonComptabilisesProperty_Changing;
            ComptabilisesProperty.Changing += ComptabilisesProperty_Changing;
        }

        /// <summary>
        /// Cancels a proposed false only when Comptabilises is already false. For example, with
        /// both flags true, setting NonComptabilises to false is accepted; afterwards, setting
        /// Comptabilises to false is cancelled. Setting the flag to true is never blocked. Both the
        /// proposed value and the other flag are read through .Value, so neither may be null when
        /// this runs.
        /// </summary>
        private static void NonComptabilisesProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<FiltreAvanceExpeditionUI, FiltreAvanceExpeditionUIView, System.Nullable<bool>> e)
        {
            if (!e.ProposedValue.Value) // si on essaie de mettre noncomptabilises = false
            {
                if (!e.EntityView.Comptabilises.Value) // et si l'autre est aussi à false
                {
                    e.CancelValue = true; // on ne le permet pas
                }
            }
        }

        /// <summary>
        /// Mirrors the NonComptabilises handler: a false for Comptabilises is cancelled while
        /// NonComptabilises is false, and any true passes. Starting from NonComptabilises false and
        /// Comptabilises true, the change to false is refused and the view keeps true.
        /// </summary>
        private static void ComptabilisesProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<FiltreAvanceExpeditionUI, FiltreAvanceExpeditionUIView, System.Nullable<bool>> e)
        {
            if (!e.ProposedValue.Value) // si on essaie de mettre comptabilises = false
            {
                if (!e.EntityView.NonComptabilises.Value) // et si l'autre est aussi à false
                {
                    e.CancelValue = true; // on ne le permet pas
                }
            }
        }

        /// <summary>
        /// Instance-level descriptor for the view; this class attaches no default-value or
        /// validation handlers to it.
        /// </summary>
        public static readonly EntityInstanceProperty<FiltreAvanceExpeditionUI, FiltreAvanceExpeditionUIView> FiltreAvanceExpeditionUIViewInstance = new EntityInstanceProperty<FiltreAvanceExpeditionUI, FiltreAvanceExpeditionUIView>();

        /// <summary>
        /// A list of Guids held by the entity as primitive values through
        /// EntityListPrimitiveProperty. No rule in this view restricts its content or whether it is
        /// empty.
        /// </summary>
        public IList<System.Guid> ListeComiteEntrepriseId
        {
            get { return GetValue(ListeComiteEntrepriseIdProperty); }
            set { SetValue(ListeComiteEntrepriseIdProperty, value); }
        }

        public static readonly EntityListPrimitiveProperty<FiltreAvanceExpeditionUI, FiltreAvanceExpeditionUIView, System.Guid> ListeComiteEntrepriseIdProperty = new EntityListPrimitiveProperty<FiltreAvanceExpeditionUI, FiltreAvanceExpeditionUIView, System.Guid>("ListeComiteEntrepriseId");

        public IList<System.Guid> ListeParrainId
        {
            get { return GetValue(ListeParrainIdProperty); }
            set { SetValue(ListeParrainIdProperty, value); }
        }

        public static readonly EntityListPrimitiveProperty<FiltreAvanceExpeditionUI, FiltreAvanceExpeditionUIView, System.Guid> ListeParrainIdProperty = new EntityListPrimitiveProperty<FiltreAvanceExpeditionUI, FiltreAvanceExpeditionUIView, System.Guid>("ListeParrainId");

        /// <summary>
        /// Tri-state criterion: null, true and false are all accepted, since this class attaches no
        /// Changing handler to this descriptor.
        /// </summary>
        public System.Nullable<bool> EstDocAvecNrExpedition
        {
            get { return GetValue(EstDocAvecNrExpeditionProperty); }
            set { SetValue(EstDocAvecNrExpeditionProperty, value); }
        }

        public static readonly EntityValueProperty<FiltreAvanceExpeditionUI, FiltreAvanceExpeditionUIView, System.Nullable<bool>> EstDocAvecNrExpeditionProperty = new EntityValueProperty<FiltreAvanceExpeditionUI, FiltreAvanceExpeditionUIView, System.Nullable<bool>>("EstDocAvecNrExpedition");

        /// <summary>
        /// Nullable like EstDocAvecNrExpedition, and it has no Changing rule of its own.
        /// </summary>
        public System.Nullable<bool> EstDocAvecEditionExped
        {
            get { return GetValue(EstDocAvecEditionExpedProperty); }
            set { SetValue(EstDocAvecEditionExpedProperty, value); }
        }

        public static readonly EntityValueProperty<FiltreAvanceExpeditionUI, FiltreAvanceExpeditionUIView, System.Nullable<bool>> EstDocAvecEditionExpedProperty = new EntityValueProperty<FiltreAvanceExpeditionUI, FiltreAvanceExpeditionUIView, System.Nullable<bool>>("EstDocAvecEditionExped");

        public string Reference
        {
            get { return GetValue(ReferenceProperty); }
            set { SetValue(ReferenceProperty, value); }
        }

        public static readonly EntityValueProperty<FiltreAvanceExpeditionUI, FiltreAvanceExpeditionUIView, string> ReferenceProperty = new EntityValueProperty<FiltreAvanceExpeditionUI, FiltreAvanceExpeditionUIView, string>("Reference");

        /// <summary>
        /// Single string value. ZoneAlphaNumListe below holds a list of strings alongside it, and
        /// nothing in this view keeps the two in step.
        /// </summary>
        public string ZoneAlphaNum
        {
            get { return GetValue(ZoneAlphaNumProperty); }
            set { SetValue(ZoneAlphaNumProperty, value); }
        }

        public static readonly EntityValueProperty<FiltreAvanceExpeditionUI, FiltreAvanceExpeditionUIView, string> ZoneAlphaNumProperty = new EntityValueProperty<FiltreAvanceExpeditionUI, FiltreAvanceExpeditionUIView, string>("ZoneAlphaNum");

        public IList<string> ZoneAlphaNumListe
        {
            get { return GetValue(ZoneAlphaNumListeProperty); }
            set { SetValue(ZoneAlphaNumListeProperty, value); }
        }

        public static readonly EntityListPrimitiveProperty<FiltreAvanceExpeditionUI, FiltreAvanceExpeditionUIView, string> ZoneAlphaNumListeProperty = new EntityListPrimitiveProperty<FiltreAvanceExpeditionUI, FiltreAvanceExpeditionUIView, string>("ZoneAlphaNumListe");

        /// <summary>
        /// Guarded by NonComptabilisesProperty_Changing. Both flags must hold non-null values
        /// before either one is changed, because the handlers read both through .Value.
        /// </summary>
        public System.Nullable<bool> NonComptabilises
        {
            get { return GetValue(NonComptabilisesProperty); }
            set { SetValue(NonComptabilisesProperty, value); }
        }

        public static readonly EntityValueProperty<FiltreAvanceExpeditionUI, FiltreAvanceExpeditionUIView, System.Nullable<bool>> NonComptabilisesProperty = new EntityValueProperty<FiltreAvanceExpeditionUI, FiltreAvanceExpeditionUIView, System.Nullable<bool>>("NonComptabilises");

        public System.Nullable<bool> Comptabilises
        {
            get { return GetValue(ComptabilisesProperty); }
            set { SetValue(ComptabilisesProperty, value); }
        }

        public static readonly EntityValueProperty<FiltreAvanceExpeditionUI, FiltreAvanceExpeditionUIView, System.Nullable<bool>> ComptabilisesProperty = new EntityValueProperty<FiltreAvanceExpeditionUI, FiltreAvanceExpeditionUIView, System.Nullable<bool>>("Comptabilises");

        /// <summary>
        /// Nullable Guid, so this criterion can be left unset as null.
        /// </summary>
        public System.Nullable<System.Guid> ActionCom
        {
            get { return GetValue(ActionComProperty); }
            set { SetValue(ActionComProperty, value); }
        }

        public static readonly EntityValueProperty<FiltreAvanceExpeditionUI, FiltreAvanceExpeditionUIView, System.Nullable<System.Guid>> ActionComProperty = new EntityValueProperty<FiltreAvanceExpeditionUI, FiltreAvanceExpeditionUIView, System.Nullable<System.Guid>>("ActionCom");
    }
}
