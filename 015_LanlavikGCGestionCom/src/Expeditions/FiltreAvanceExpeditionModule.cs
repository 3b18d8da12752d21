/*
 * Supplies the data behind the advanced filter dialog. When a new entity is created, its defaults
 * are copied from FiltreACharger, which is then cleared so later new items start blank; list
 * criteria are appended to the new entity's lists. It also exposes an access right that makes the
 * edition-expedition criterion read-only when the number-expedition criterion is explicitly false.
 */
using System;
using System.Collections.Generic;

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;

using Lanlavik.GC.GestionCom.Expeditions.FiltreAvanceExpedition;

namespace Lanlavik.GC.GestionCom.Expeditions
{
   public class FiltreAvanceExpeditionModule : UIItemModule<FiltreAvanceExpeditionUI, Lanlavik.GC.GestionCom.Expeditions.FiltreAvanceExpedition.FiltreAvanceExpeditionUIView>
    {
        public FiltreAvanceExpeditionModule() : base(UIModuleBaseOptions.NotNotifyEditing)
        {
            // These settings go on static property descriptions, so they apply to every view of
            // this type and are set again each time a module is built.
            Lanlavik.GC.GestionCom.Expeditions.FiltreAvanceExpedition.FiltreAvanceExpeditionUIView.ActionComProperty.FilterChar = "-";
            Lanlavik.GC.GestionCom.Expeditions.FiltreAvanceExpedition.FiltreAvanceExpeditionUIView.ActionComProperty.FilterCharMode = Lanlavik.Windows.Controls.FilterCharMode.EnablingRightAlt;

            // The handler is attached to a static instance event, so each module built adds its
            // own subscriber; a module whose FiltreACharger is null does nothing in it.
            Lanlavik.GC.GestionCom.Expeditions.FiltreAvanceExpedition.FiltreAvanceExpeditionUIView.FiltreAvanceExpeditionUIViewInstance.SetDefaultValues += new EventHandler<Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<FiltreAvanceExpeditionUI, FiltreAvanceExpeditionUIView>>(FiltreAvanceExpeditionUIViewInstance_SetDefaultValues);
        }

        void FiltreAvanceExpeditionUIViewInstance_SetDefaultValues(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<FiltreAvanceExpeditionUI, FiltreAvanceExpeditionUIView> e)
        {
            if (FiltreACharger != null)
            {
                // AddRange appends to the lists the new entity already has rather than replacing
                // them.
                e.NewEntity.ListeComiteEntrepriseId.AddRange(this.FiltreACharger.ListeComiteEntrepriseId);
                e.NewEntity.ListeParrainId.AddRange(this.FiltreACharger.ListeParrainId);
                e.NewEntity.EstDocAvecNrExpedition = this.FiltreACharger.EstDocAvecNrExpedition;
                e.NewEntity.EstDocAvecEditionExped = this.FiltreACharger.EstDocAvecEditionExped;
                e.NewEntity.Comptabilises =this.FiltreACharger.Comptabilises;
                e.NewEntity.NonComptabilises = this.FiltreACharger.NonComptabilises;
                e.NewEntity.Reference = this.FiltreACharger.Reference;
                e.NewEntity.ZoneAlphaNum = this.FiltreACharger.ZoneAlphaNum;
                e.NewEntity.ZoneAlphaNumListe.AddRange(this.FiltreACharger.ZoneAlphaNumListe);
                e.NewEntity.ActionCom = this.FiltreACharger.ActionCom;

                // Cleared so the preload happens once, for the first entity created after the form
                // sets it.
                FiltreACharger = null;
            }
        }

        public FiltreAvanceExpeditionUI FiltreACharger { get; set; }

        [Lanlavik.Data.DependOn("CurrentItem.EstDocAvecNrExpedition")]
        public RightType AccesEstAvecDocEditionExped
        {
            get
            {
                // A null criterion gives Alter, false gives Read and true gives Alter, so the
                // other field is locked only when numbered documents are explicitly excluded.
                return (CurrentItem.EstDocAvecNrExpedition != null) ? ((CurrentItem.EstDocAvecNrExpedition.Value == false) ? RightType.Read : RightType.Alter) : RightType.Alter;
            }
        }

        /// <summary>
        /// The form resolves this module through this description when its parameter carries a
        /// context.
        /// </summary>
        public static ObjectDescription<FiltreAvanceExpeditionModule> Description = new ObjectDescription<FiltreAvanceExpeditionModule>(ObjectScope.AutoFactoryContext);

    }
}
