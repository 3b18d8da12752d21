using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Module pour la saisie des salons export
    /// </summary>
    public class SaisieSalonExportModule : UIItemModule<SalonExportUI, SaisieSalonExport.SalonExportUIView>
    {
        /// <summary>
        /// Shared with the caller: it seeds the default country and receives the country once the
        /// entry is validated.
        /// </summary>
        private SalonExportUI _parametreEntreeSortie;

        /// <summary>
        /// Dernier module abonné aux événements de la vue statique (la saisie est modale).
        /// </summary>
        private static SaisieSalonExportModule _moduleAbonne;

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="SaisieSalonExportModule"/>.
        /// </summary>
        public SaisieSalonExportModule()
            : base()
        {
            //Déclaration des événements de l'UI view
            // These handlers are attached to a shared view instance, so each new module first
            // removes the previous module's subscription to it.
            if (_moduleAbonne != null)
            {
                SaisieSalonExport.SalonExportUIView.SalonExportUIViewInstance.SetDefaultValues -= _moduleAbonne.SalonExportUIViewInstance_SetDefaultValues;
                SaisieSalonExport.SalonExportUIView.SalonExportUIViewInstance.Validated -= _moduleAbonne.SalonExportUIViewInstance_Validated;
            }
            _moduleAbonne = this;
            SaisieSalonExport.SalonExportUIView.SalonExportUIViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<SalonExportUI, SaisieSalonExport.SalonExportUIView>>(SalonExportUIViewInstance_SetDefaultValues);
            SaisieSalonExport.SalonExportUIView.SalonExportUIViewInstance.Validated += new EventHandler<EntityInstancePropertyValidatedEventArgs<SalonExportUI, SaisieSalonExport.SalonExportUIView>>(SalonExportUIViewInstance_Validated);
        }
       

        void SalonExportUIViewInstance_Validated(object sender, EntityInstancePropertyValidatedEventArgs<SalonExportUI, SaisieSalonExport.SalonExportUIView> e)
        {
            // Writes the chosen country back into the caller's object so it can be read after the
            // form closes.
            _parametreEntreeSortie.PaysId = e.EntityView.UpdatingEntity.PaysId;
        }

        void SalonExportUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<SalonExportUI, SaisieSalonExport.SalonExportUIView> e)
        {
            // Pre-selects the country the caller passed in; InitialiserSaisie must have run first
            // or this dereferences null.
            e.NewEntity.PaysId = _parametreEntreeSortie.PaysId;
        }

        public void InitialiserSaisie(SalonExportUI parametreES)
        {
            // Must be set before Add, which raises SetDefaultValues and reads this field.
            _parametreEntreeSortie = parametreES;
            this.Manager.Add();
        }
    }
}
