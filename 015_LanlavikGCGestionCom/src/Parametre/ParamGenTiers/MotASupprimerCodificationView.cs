/*
 * Exposes a MotASupprimerCodification entity to data binding through two typed properties, Id and
 * Libelle, each read and written through a shared static descriptor. The static constructor runs
 * once per type. It caps the Libelle length and hooks default-value setup, so that a new entity
 * gets a fresh Guid whenever its Id is empty.
 */
using System;
using Lanlavik.Windows.Data;
using Lanlavik.ComponentModel;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Lookup;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.ComptaMat.UI;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Parametre;
using Lanlavik.Rights;
using Lanlavik.GC.GestionCom.Common;
using Lanlavik.GC.GestionCom.Contracts;
using static Lanlavik.GC.GestionCom.BusinessErrorKindsGestionCom.Tiers;
using Lanlavik.GC.GestionCom.RulesGestionCom;
using Lanlavik.GC.GestionCom.Client;
using Lanlavik.Data;
using static Lanlavik.GC.GestionCom.BusinessErrorResGestionCom;
using static Lanlavik.GC.GestionCom.BusinessErrorKindsGestionCom;
using static Lanlavik.GC.GestionCom.BusinessErrorResGestionCom.Tiers;
using Lanlavik.GC.GestionCom.RulesGestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Parametre.ParamGenTiers
{
    public class MotASupprimerCodificationView : EntityViewBase<MotASupprimerCodification>
    {
        #region Constructeurs et méthodes d'Initialisation

        /// <summary>
        /// Static descriptor for the whole entity instance; the static constructor subscribes to
        /// its SetDefaultValues event.
        /// </summary>
        public static readonly EntityInstanceProperty<MotASupprimerCodification, MotASupprimerCodificationView> MotASupprimerCodificationViewInstance = new EntityInstanceProperty<MotASupprimerCodification, MotASupprimerCodificationView>();
        /// <summary>
        /// Descriptor keyed by the name "Id"; the Id property below reads and writes through it
        /// with GetValue and SetValue.
        /// </summary>
        public static readonly EntityValueProperty<MotASupprimerCodification, MotASupprimerCodificationView, Guid> IdProperty = new EntityValueProperty<MotASupprimerCodification, MotASupprimerCodificationView, Guid>("Id");
        /// <summary>
        /// Descriptor for Libelle; its MaxLength is set in the static constructor, so the same
        /// limit applies to every view of this type.
        /// </summary>
        public static readonly EntityValueProperty<MotASupprimerCodification, MotASupprimerCodificationView, string> LibelleProperty = new EntityValueProperty<MotASupprimerCodification, MotASupprimerCodificationView, string>("Libelle");
        static MotASupprimerCodificationView()
        {
            LibelleProperty.MaxLength = CommonCst.TailleDonnees.LIBELLE_MOTASUPPRIMER_CODIFICATION_AUTO;
            // Subscribed in the static constructor, so the handler is attached once and runs for
            // every new entity of this view type.
            MotASupprimerCodificationViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<MotASupprimerCodification, MotASupprimerCodificationView>>(MotASupprimerCodificationViewInstance_SetDefaultValues);
        }

        private static void MotASupprimerCodificationViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<MotASupprimerCodification, MotASupprimerCodificationView> e)
        {
            // Only an empty Id is replaced; an Id already set before defaults are applied is kept
            // as it is.
            if (e.NewEntity.Id.IsNullOrEmpty())
            {
                e.NewEntity.Id = Guid.NewGuid();
            }
        }
        #endregion

        #region Proprietes/Champ


        public Guid Id
        {
            get { return GetValue<Guid>(IdProperty); }
            set { SetValue<Guid>(IdProperty, value); }
        }

        public string Libelle
        {
            get { return GetValue<string>(LibelleProperty); }
            set { SetValue<string>(LibelleProperty, value); }
        }
        #endregion
    }
}
