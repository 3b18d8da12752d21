/*
 * Presents a DroitsTaxesDouane entity as a view with typed properties for its id, comment, customs
 * code, optional date, type id and taxable category id. Each property is backed by a static
 * EntityValueProperty descriptor. Its getter and setter simply pass that descriptor to GetValue or
 * SetValue from EntityViewBase. The descriptors are static and readonly, so one set is shared by
 * every instance of the view, while the values themselves sit behind those per-instance calls.
 */
using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.ComptaMat.Parametre.Interfaces.Services;
using Lanlavik.GC.ComptaMat.Rules;
using Lanlavik.GC.Common.Rules;
using System.Windows;

namespace Lanlavik.GC.ComptaMat.Parametre.SaisieVinAlc
{
    public class DroitsTaxesPourVinAlcView : EntityViewBase<DroitsTaxesDouane>
    {
        /// <summary>
        /// Instance descriptor for this entity and view pair, declared like the one in CouleurView,
        /// again with no value name.
        /// </summary>
        public static readonly EntityInstanceProperty<DroitsTaxesDouane, DroitsTaxesPourVinAlcView> DroitsTaxesDouaneViewInstance =
            new EntityInstanceProperty<DroitsTaxesDouane, DroitsTaxesPourVinAlcView>();
                
        /// <summary>
        /// Here the identifier is a Guid, while CouleurView uses a string and INAOAppellationView
        /// an int.
        /// </summary>
        public static readonly EntityValueProperty<DroitsTaxesDouane, DroitsTaxesPourVinAlcView, Guid>
            IdProperty = new EntityValueProperty<DroitsTaxesDouane, DroitsTaxesPourVinAlcView, Guid>("Id");

        public static readonly EntityValueProperty<DroitsTaxesDouane, DroitsTaxesPourVinAlcView, string>
            CommentaireProperty = new EntityValueProperty<DroitsTaxesDouane, DroitsTaxesPourVinAlcView, string>("Commentaire");

        public static readonly EntityValueProperty<DroitsTaxesDouane, DroitsTaxesPourVinAlcView, string>
           CodeDouaneProperty = new EntityValueProperty<DroitsTaxesDouane, DroitsTaxesPourVinAlcView, string>("CodeDouane");

        /// <summary>
        /// Nullable, so Dt can hold null when no date is set; readers should check HasValue before
        /// using the date.
        /// </summary>
        public static readonly EntityValueProperty<DroitsTaxesDouane, DroitsTaxesPourVinAlcView, DateTime?>
            DtProperty = new EntityValueProperty<DroitsTaxesDouane, DroitsTaxesPourVinAlcView, DateTime?>("Dt");

        public static readonly EntityValueProperty<DroitsTaxesDouane, DroitsTaxesPourVinAlcView, string>
            DroitsTaxesDouaneTypeIdProperty = new EntityValueProperty<DroitsTaxesDouane, DroitsTaxesPourVinAlcView, string>("DroitsTaxesDouaneTypeId");

        #region Getter/Setter        
        public Guid Id
        {
            get
            {
                return GetValue(IdProperty);
            }
            set
            {
                SetValue(IdProperty, value);
            }
        }      
        
        public string Commentaire
        {
            get
            {
                return GetValue(CommentaireProperty);
            }
            set
            {
                SetValue(CommentaireProperty, value);
            }
        }
                
        public string CodeDouane
        {
            get
            {
                return GetValue(CodeDouaneProperty);
            }
            set
            {
                SetValue(CodeDouaneProperty, value);
            }
        }

        public DateTime? Dt
        {
            get
            {
                return GetValue(DtProperty);
            }
            set
            {
                SetValue(DtProperty, value);
            }
        }

        /// <summary>
        /// Descriptor for CategPdtImposableId, declared inside the accessor region but used the
        /// same way as the descriptors above.
        /// </summary>
        public static readonly EntityValueProperty<DroitsTaxesDouane, DroitsTaxesPourVinAlcView, string>
           CategPdtImposableIdProperty = new EntityValueProperty<DroitsTaxesDouane, DroitsTaxesPourVinAlcView, string>("CategPdtImposableId");

        /// <summary>
        /// Read and written through DroitsTaxesDouaneTypeIdProperty, which is declared with the
        /// other descriptors at the top of the class.
        /// </summary>
        public string DroitsTaxesDouaneTypeId
        {
            get
            {
                return GetValue(DroitsTaxesDouaneTypeIdProperty);
            }
            set
            {
                SetValue(DroitsTaxesDouaneTypeIdProperty, value);
            }
        }

        public string CategPdtImposableId
        {
            get
            {
                return GetValue(CategPdtImposableIdProperty);
            }
            set
            {
                SetValue(CategPdtImposableIdProperty, value);
            }
        }

        #endregion
    }
}
