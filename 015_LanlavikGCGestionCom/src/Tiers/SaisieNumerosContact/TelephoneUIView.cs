/*
 * Wraps a Telephone entity for contact phone-number entry. The static constructor caps the number
 * length and restricts which characters can be typed on TelephoneView's shared number property.
 * Telephone exposes the bound view read-only, and DroitSaisieDecentralisee allows editing only on
 * a central site.
 */
using System;

using Lanlavik.Windows.Data;

using Lanlavik.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.Common;
using Lanlavik.Rights;
using static Lanlavik.GC.Common.CommonCst;
using System.ComponentModel.Composition;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieNumerosContact
{
    /// <summary> 
    /// Téléphone defined with the name <see cref="TelephoneUI" /> 
    /// </summary> 
    public class TelephoneUIView : EntityViewBase<TelephoneUI>
    {
        public static readonly EntityInstanceProperty<TelephoneUI, TelephoneUIView> TelephoneUIViewInstance = new EntityInstanceProperty<TelephoneUI, TelephoneUIView>();

        public static readonly EntityReferenceProperty<TelephoneUI, TelephoneUIView, Telephone, TelephoneView> TelephoneProperty = new EntityReferenceProperty<TelephoneUI, TelephoneUIView, Telephone, TelephoneView>("Telephone");

        #region CONSTRUCTOR / DESTRUCTOR
        /// <summary>Constructeur</summary>
        static TelephoneUIView()
        {
            TelephoneView.NumeroProperty.MaxLength = CommonCst.TailleDonnees.NUM_TEL_CFGIP_TAILLE;
            // Only characters from CommonCst.CARACTERES_CHIFFRE are accepted in the field. This is
            // set on the shared static descriptor, so it applies to every TelephoneView once this
            // type is first used.
            TelephoneView.NumeroProperty.FilterChar = CommonCst.CARACTERES_CHIFFRE;
        }
        #endregion
        #region DROITS
        /// <summary>
        /// Droit de saisie pour les telephones présents en décentralisé
        /// </summary>
        public static RightType DroitSaisieDecentralisee
        {
            get
            {
                // Evaluated from the default context on every get, so the result is not cached.
                if (InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral)
                    return RightType.ReadWrite;
                else
                    return RightType.ReadOnly;
            }
        }        
        #endregion

        public TelephoneView Telephone
        {
            get
            {
                return GetValue<TelephoneView>(TelephoneProperty);
            }
        }
    }
}
