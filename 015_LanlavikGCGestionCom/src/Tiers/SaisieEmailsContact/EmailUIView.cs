/*
 * Wraps an Email entity for contact e-mail entry. The static constructor caps the address length
 * on EmailView and hooks a validation handler that reports a blank address as a required-field
 * error. The read-only Email property returns the bound view, and DroitSaisieDecentralisee makes
 * entry editable only on a central site.
 */
using System;

using Lanlavik.Windows.Data;

using Lanlavik.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.Common;
using Lanlavik.Rights;
using static Lanlavik.GC.Common.CommonCst;
using System.ComponentModel.Composition;
using Lanlavik.GC.Common.CommonResources;
using Lanlavik.GC.Common.CommonErrorResources;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieEmailsContact
{
    /// <summary> 
    /// E-Mail defined with the name <see cref="EmailUI" /> 
    /// </summary> 
    public class EmailUIView : EntityViewBase<EmailUI>
    {
        public static readonly EntityInstanceProperty<EmailUI, EmailUIView> EmailUIViewInstance = new EntityInstanceProperty<EmailUI, EmailUIView>();

        public static readonly EntityReferenceProperty<EmailUI, EmailUIView, Email, EmailView> EmailProperty = new EntityReferenceProperty<EmailUI, EmailUIView, Email, EmailView>("Email");

        #region CONSTRUCTOR / DESTRUCTOR
        static EmailUIView()
        {
            // The limit is set on the shared static EmailView property, so it applies to every
            // EmailView once this type is first used, not only to the ones wrapped here.
            EmailView.AdresseProperty.MaxLength = CommonCst.TailleDonnees.EMAIL_CFGIP_TAILLE;
            // Registered once on the static property, shared by every view.
            EmailUIViewInstance.Validating += EmailUIViewInstance_Validating;
        }

        /// <summary>Constructeur</summary>
        public EmailUIView()
        {
            // The validation handler is registered once in the static constructor.
        }

        /// <summary>
        /// Runs when the whole wrapper is validated; the error is attached to Email.Adresse so that
        /// it is reported against that field.
        /// </summary>
        private static void EmailUIViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<EmailUI, EmailUIView> e)
        {
            if (StringHelperGc.IsNullOrEmptyWithTrim(e.EntityView.Email.Adresse))
                e.BusinessResult.AddError(() => e.EntityView.Email.Adresse, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResCommon.Coordonnees.EmailObligatoire);
        }
        #endregion
        #region DROITS
        /// <summary>
        /// Droit de saisie pour les emails présents en décentralisé
        /// </summary>
        public static RightType DroitSaisieDecentralisee
        {
            get
            {
                // Read from the default context on each get, so the result follows that context
                // and is not cached.
                if (InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral)
                    return RightType.ReadWrite;
                else
                    return RightType.ReadOnly;
            }
        }        
        #endregion

        public EmailView Email
        {
            get
            {
                // There is no setter; changes go through the returned EmailView's own properties.
                return GetValue<EmailView>(EmailProperty);
            }
        }
    }
}
