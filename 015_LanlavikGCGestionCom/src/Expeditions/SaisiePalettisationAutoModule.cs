/*
 * Module behind the automatic palletisation entry form, which exchanges data with the shipment
 * entry through a ParamModalePaletAuto. AppelDepuisSaisieExpedition stores the parameter and adds
 * a new item. That item's defaults come from the parameter's palette when one is set, otherwise
 * from the palette catalogue when it holds exactly one palette. When the entity validates, it is
 * written back into the parameter so the caller can read the palette, parcel count and tare.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.Rules;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.GestionCom.Expeditions.SaisiePalettisationAuto;
using Lanlavik.Windows.Data;
namespace Lanlavik.GC.GestionCom.Expeditions
{
    using Palette = Lanlavik.GC.GestionCom.Produits.Palette;
    /// <summary>
    /// Fiche de saisie de palettisation auto
    /// </summary>
    public class SaisiePalettisationAutoModule : UIItemModule<PalettisationAutoUI, PalettisationAutoUIView>
    {

        public SaisiePalettisationAutoModule()
            : base(UIModuleBaseOptions.NotNotifyEditing)
        {
            // The handlers are attached to the view's shared PalettisationAutoUIViewInstance, and
            // both read ParamModalePaletAutoRetour. That parameter, with a non-null
            // PalettisationAutoUI for the defaults, must be set before an item is added.
            PalettisationAutoUIView.PalettisationAutoUIViewInstance.SetDefaultValues += PalettisationAutoUIViewInstance_SetDefaultValues;
            PalettisationAutoUIView.PalettisationAutoUIViewInstance.Validating += PalettisationAutoUIViewInstance_Validating;

        }
        /// <summary>
        /// Paramétres retour modale
        /// </summary>
        public ParamModalePaletAuto ParamModalePaletAutoRetour { get; set; }

        /// <summary>
        /// Validation de palettisation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PalettisationAutoUIViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<PalettisationAutoUI, PalettisationAutoUIView> e)
        {
            // The validated entity replaces the parameter's PalettisationAutoUI, which is how the
            // result reaches the caller.
            ParamModalePaletAutoRetour.PalettisationAutoUI = e.EntityView.Entity;
        }
        /// <summary>
        /// Definit les valeur par defauts 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PalettisationAutoUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<PalettisationAutoUI, PalettisationAutoUIView> e)
        {
            e.IsRecordable = true;
            // A palette already chosen in the parameter takes precedence; its parcel count and
            // tare are copied with it.
            if (!GuidHelper.IsNullOrEmpty(ParamModalePaletAutoRetour.PalettisationAutoUI.PaletteId))
            {
                e.NewEntity.PaletteId = ParamModalePaletAutoRetour.PalettisationAutoUI.PaletteId;
                e.NewEntity.NbColis = ParamModalePaletAutoRetour.PalettisationAutoUI.NbColis;
                e.NewEntity.Tare = ParamModalePaletAutoRetour.PalettisationAutoUI.Tare;
            }
            else
            {
                BusinessResult businessResult;
                IList<Palette> listePalette = InstanceFor<PaletteUIService>().DonnerListe(out businessResult).ToList();
                // Any business error from loading the palettes is thrown before the list is used.
                ThrowBusinessResult(businessResult);
                if (listePalette != null)
                {
                    // Defaults are filled only when exactly one palette exists; with none or
                    // several, the new entity keeps its own values. The int cast drops any
                    // fractional part of QtColis.
                    if (listePalette.Count == 1)
                    {
                        Palette palletteUniqueImpact = listePalette.First();
                        e.NewEntity.PaletteId = palletteUniqueImpact.Id;
                        e.NewEntity.NbColis = (int)palletteUniqueImpact.QtColis;
                        e.NewEntity.Tare = palletteUniqueImpact.Tare;
                    }
                }
            }
        }

        /// <summary>
        /// Ouvre-t-on le formulaire en mode modal, pour un usage dans les autres formulaires
        /// </summary>
        /// <param name="param">Paramètres d'entrée/sortie</param>
        public void AppelDepuisSaisieExpedition(ParamModalePaletAuto param)
        {
            // Stored before Manager.Add, since both view handlers read it.
            ParamModalePaletAutoRetour = param;
            Manager.Add();          
        }

    }

    /// <summary>
    /// Paramètres d'entrée/sortie pour la fiche de palettisation auto
    /// </summary>
    public class ParamModalePaletAuto
    {
        /// <summary>
        /// Palettisation 
        /// </summary>
        public PalettisationAutoUI PalettisationAutoUI
        {
            get;
            set;
        }

        /// <summary>
        /// Type de palettisation
        /// </summary>
        public ExpeditionCst.ModePalettisationEnum ModePalettisationEnum
        {
            get;
            set;
        }

        /// <summary>
        ///  Constructeur d'origine
        /// </summary>
        public ParamModalePaletAuto()
        { }
    }
}
