/*
 * Backs the company-identification part of a client or supplier entry form and keeps split entry
 * fields in step with the underlying Entreprise and Etablissement entities. The intra-community
 * VAT number is shown as a four-character prefix (DebutNrTva) and a remainder (FinNumTva), and
 * changing either half rebuilds the entity's number from both. A complete fourteen-character SIRET
 * typed by the user is cut into the 9-character Siren and the 5-character Nic, and the reverse
 * happens when an instance is initialized. SIRET visibility follows the application's country and
 * the head-office country and is refreshed through a weakly held subscription to the shared
 * address country property. The static constructor wires the shared handlers once, and the
 * instance constructor adds the per-view country handler.
 */
using System.Windows;
using System;
namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
    using Windows.Data;
    using Entities;
    using CFGIP.General.Tiers;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Rights;
    using Lanlavik.Windows.Input;
    using Lanlavik.GC.Common;
    using System.Windows.Controls;
    using Lanlavik.GC.GestionCom.Tiers.Rules;
    using System.Linq;
    using Lanlavik.GC.Common.UIEntities;
    using Lanlavik.Data;

    public class ClientFournisseurEntrepriseUIView : EntityViewBase<ClientFournisseurEntrepriseUI>
    {
        /// <summary>
        /// Command bound to the VAT check; executing it asks the bound EntrepriseView to verify its
        /// own VAT number and takes nothing from the command arguments.
        /// </summary>
        public static readonly ViewCommandProperty<ClientFournisseurEntrepriseUIView> VerifierNrTVACommandProperty =
            new ViewCommandProperty<ClientFournisseurEntrepriseUIView>(
                "VerifierNrTVACommand",
                VerifierNrTVACommandProperty_Execute);

        public ViewCommand VerifierNrTVACommand
        {
            get { return GetValue(VerifierNrTVACommandProperty); }
        }

        private static void VerifierNrTVACommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ClientFournisseurEntrepriseUIView> e)
        {
            e.EntityView.Entreprise.VerifierNumeroTva();
        }
        

        #region Propriétés

        /// <summary>
        /// First four characters of the VAT number, forced to upper case and capped at DEBUT_NR_TVA
        /// by the static constructor; it is a view-only value and reaches the entity only through
        /// DebutNrTvaProperty_Changed.
        /// </summary>
        public static readonly ViewValueProperty<ClientFournisseurEntrepriseUIView, string> DebutNrTvaProperty = new ViewValueProperty<ClientFournisseurEntrepriseUIView, string>("DebutNrTva");

        public string DebutNrTva
        {
            get { return GetValue(DebutNrTvaProperty); }
            set { SetValue(DebutNrTvaProperty, value); }
        }

        /// <summary>
        /// Rest of the VAT number after the prefix; any change is written back to
        /// Entreprise.NrTvaIntracommunautaire, joined after DebutNrTva.
        /// </summary>
        public static readonly ViewValueProperty<ClientFournisseurEntrepriseUIView, string> FinNumTvaProperty = new ViewValueProperty<ClientFournisseurEntrepriseUIView, string>("FinNumTva");
        public string FinNumTva
        {
            get { return GetValue(FinNumTvaProperty); }
            set { SetValue(FinNumTvaProperty, value); }
        }

        /// <summary>
        /// Digits-only SIRET entry field; it is not stored on an entity itself but is split into
        /// Siren and Nic once it is complete.
        /// </summary>
        public static readonly ViewValueProperty<ClientFournisseurEntrepriseUIView, string> SiretProperty = new ViewValueProperty<ClientFournisseurEntrepriseUIView, string>("Siret");
        public string Siret
        {
            get { return GetValue(SiretProperty); }
            set { SetValue(SiretProperty, value); }
        }

        /// <summary>
        /// Access right for the Siren and VAT fields: Acces once a complete SIRET is known,
        /// FullAcces when the SIRET is empty or could not be built.
        /// </summary>
        public static readonly ViewValueProperty<ClientFournisseurEntrepriseUIView, RightType> AccesSirenTvaProperty = new ViewValueProperty<ClientFournisseurEntrepriseUIView, RightType>("AccesSirenTva");
        public RightType AccesSirenTva
        {
            get { return GetValue(AccesSirenTvaProperty); }
            set { SetValue(AccesSirenTvaProperty, value); }
        }

        /// <summary>
        /// Collapsed unless the application runs in its French variant and the head-office country
        /// is in the Pays_France list.
        /// </summary>
        public static readonly ViewValueProperty<ClientFournisseurEntrepriseUIView, System.Windows.Visibility> VisibiliteSiretProperty = new ViewValueProperty<ClientFournisseurEntrepriseUIView, System.Windows.Visibility>("VisibiliteSiret");
        public System.Windows.Visibility VisibiliteSiret
        {
            get { return GetValue(VisibiliteSiretProperty); }
            set { SetValue(VisibiliteSiretProperty, value); }
        }

        /// <summary>
        /// Label resource chosen by application country: the French and Spanish variants use the
        /// IdentificationEntreprises key, and every other variant uses the Identification key.
        /// </summary>
        public static string IdentificationEntreprises
        {
            get
            {
                if (InfosAppliUIContext.DefaultContext.EstAppliFrance || InfosAppliUIContext.DefaultContext.EstAppliEspagne)
                {
                    return ApplicationResources.Instance.GetString("GestionCom.Tiers.EntrepriseControl.IdentificationEntreprises");
                }
                else
                {
                    return ApplicationResources.Instance.GetString("GestionCom.Tiers.EntrepriseControl.Identification");
                }
            }
        }

        #endregion

        #region Evènements

        /// <summary>
        /// Runs when an entity instance is attached and derives the view-only fields from the
        /// stored entities.
        /// </summary>
        private static void ClientFournisseurEntrepriseUIViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<ClientFournisseurEntrepriseUI, ClientFournisseurEntrepriseUIView> e)
        {
            if (InfosAppliUIContext.DefaultContext.EstAppliFrance && CommonCst.Pays.Pays_France.Contains(e.EntityView.Entreprise.Description.AdresseSiegeSocial.Pays))
            {
                e.EntityView.VisibiliteSiret = System.Windows.Visibility.Visible;
            }
            else
            {
                e.EntityView.VisibiliteSiret = System.Windows.Visibility.Collapsed;
            }

            // SIRET is rebuilt only in the French variant and only when Siren has exactly 9 and
            // Nic exactly 5 characters, e.g. Siren 123456789 and Nic 00012 give 12345678900012; in
            // every other case the fields stay open with FullAcces.
            if (InfosAppliUIContext.DefaultContext.EstAppliFrance && !(string.IsNullOrEmpty(e.EntityView.Entreprise.Siren)) && !(string.IsNullOrEmpty(e.EntityView.Etablissement.Nic)) && e.EntityView.Entreprise.Siren.Length == 9 && e.EntityView.Etablissement.Nic.Length == 5)
            {
                e.EntityView.Siret = e.EntityView.Entreprise.Siren + e.EntityView.Etablissement.Nic;
                e.EntityView.AccesSirenTva = RightType.Acces;
            }
            else
            {
                e.EntityView.AccesSirenTva = RightType.FullAcces;
            }
            // The stored VAT number is split at index 4: AB12345678901 gives DebutNrTva AB12 and
            // FinNumTva 345678901, while numbers of four characters or fewer leave both fields
            // unset.
            if (!string.IsNullOrEmpty(e.EntityView.Entreprise.NrTvaIntracommunautaire) && e.EntityView.Entreprise.NrTvaIntracommunautaire.Length > 4)
            {
                e.EntityView.DebutNrTva = e.EntityView.Entreprise.NrTvaIntracommunautaire.Substring(0, 4);
            }
            if (!string.IsNullOrEmpty(e.EntityView.Entreprise.NrTvaIntracommunautaire) && e.EntityView.Entreprise.NrTvaIntracommunautaire.Length > 5)
            {
                e.EntityView.FinNumTva = e.EntityView.Entreprise.NrTvaIntracommunautaire.Substring(4, e.EntityView.Entreprise.NrTvaIntracommunautaire.Length - 4);
            }
        }

        /// <summary>
        /// Gives every newly created entity its own empty ClientChorusPro object.
        /// </summary>
        private static void ClientFournisseurEntrepriseUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<ClientFournisseurEntrepriseUI, ClientFournisseurEntrepriseUIView> e)
        {
            e.NewEntity.ClientChorusPro = new ClientChorusPro();
        }

        #endregion

        /// <summary>
        /// Property descriptors are static and shared by all views of this type, so the handlers
        /// and input constraints are registered here once per type rather than per instance.
        /// </summary>
        static ClientFournisseurEntrepriseUIView()
        {
            FinNumTvaProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ClientFournisseurEntrepriseUI, ClientFournisseurEntrepriseUIView, string>>(
                FinNumTvaProperty_Changed);
            SiretProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ClientFournisseurEntrepriseUI, ClientFournisseurEntrepriseUIView, string>>(
                SiretProperty_Changed);
            SiretProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<ClientFournisseurEntrepriseUI, ClientFournisseurEntrepriseUIView, string>>(
                SiretProperty_Changing);            
           
            ((ValuePropertyDescriptor<ClientFournisseurEntrepriseUI, ClientFournisseurEntrepriseUIView, string>)SiretProperty).FilterChar = CommonCst.CARACTERES_CHIFFRE;
            ((ValuePropertyDescriptor<ClientFournisseurEntrepriseUI, ClientFournisseurEntrepriseUIView, string>)FinNumTvaProperty).MaxLength = CommonCst.TailleDonnees.FINNUMTVA_TAILLE;
            ((ValuePropertyDescriptor<ClientFournisseurEntrepriseUI, ClientFournisseurEntrepriseUIView, string>)SiretProperty).MaxLength = CommonCst.TailleDonnees.SIRET_TAILLE;
            
            ((ValuePropertyDescriptor<ClientFournisseurEntrepriseUI, ClientFournisseurEntrepriseUIView, string>)DebutNrTvaProperty).MaxLength = CommonCst.TailleDonnees.DEBUT_NR_TVA;
            ((ValuePropertyDescriptor<ClientFournisseurEntrepriseUI, ClientFournisseurEntrepriseUIView, string>)DebutNrTvaProperty).CharacterCasing = CharacterCasing.Upper;

            // Initialized fills the derived fields from loaded data, while SetDefaultValues runs
            // for new entities.
            ClientFournisseurEntrepriseUIViewInstance.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<ClientFournisseurEntrepriseUI, ClientFournisseurEntrepriseUIView>>(ClientFournisseurEntrepriseUIViewInstance_Initialized);
            ClientFournisseurEntrepriseUIViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<ClientFournisseurEntrepriseUI, ClientFournisseurEntrepriseUIView>>(ClientFournisseurEntrepriseUIViewInstance_SetDefaultValues);

            DebutNrTvaProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ClientFournisseurEntrepriseUI, ClientFournisseurEntrepriseUIView, string>>(DebutNrTvaProperty_Changed);
        }

        /// <summary>
        /// AdresseView.PaysProperty.Changed is a static event, so subscribing an instance method
        /// directly would keep every view reachable for the life of the program. The lambda holds
        /// the view only through a WeakReference and removes itself the first time it fires after
        /// the view has been collected. It does not check the sender, so it reacts to any address
        /// country change.
        /// </summary>
        public ClientFournisseurEntrepriseUIView()
        {
            WeakReference weakThis = new WeakReference(this);
            // Declared before it is assigned so the lambda can refer to itself when it
            // unsubscribes.
            EventHandler<UpdatablePropertyChangedEventArgs<Adresse, AdresseView, string>> handler = null;
            handler = (s, args) =>
            {
                ClientFournisseurEntrepriseUIView view = weakThis.Target as ClientFournisseurEntrepriseUIView;
                if (view != null)
                {
                    view.PaysProperty_Changed(s, args);
                }
                else
                {
                    AdresseView.PaysProperty.Changed -= handler;
                }
            };
            AdresseView.PaysProperty.Changed += handler;
            ((ValuePropertyDescriptor<Entreprise, EntrepriseView, string>)EntrepriseView.SirenProperty).FilterChar = CommonCst.CARACTERES_CHIFFRE;
            ((ValuePropertyDescriptor<Entreprise, EntrepriseView, string>)EntrepriseView.SirenProperty).MaxLength =
                CommonCst.TailleDonnees.SIREN_TAILLE;
            ((ValuePropertyDescriptor<Entreprise, EntrepriseView, string>)EntrepriseView.LieuInscriptionRCSProperty).MaxLength =
                CommonCst.TailleDonnees.VILLE_RCS;
            ((ValuePropertyDescriptor<EntrepriseDescription, EntrepriseDescriptionView, decimal?>)EntrepriseDescriptionView.MontantCapitalProperty).FixedDecimal = true;
        }

        /// <summary>
        /// Recomputes SIRET visibility from the current head-office country whenever an address
        /// country changes, using the same rule as the Initialized handler.
        /// </summary>
        private void PaysProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Adresse, AdresseView, string> e)
        {
            if (InfosAppliUIContext.DefaultContext.EstAppliFrance && CommonCst.Pays.Pays_France.Contains(Entreprise.Description.AdresseSiegeSocial.Pays))
            {
                this.VisibiliteSiret = System.Windows.Visibility.Visible;
            }
            else
            {
                this.VisibiliteSiret = System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Validates a proposed SIRET before it is stored. A non-empty value whose length is not 14
        /// is an error. In any other case EntrepriseRules.EstSiretValide decides, and a failure
        /// there is reported only as a warning. Both outcomes are collected in one BusinessResult
        /// and passed to the view's CheckBusinessResult.
        /// </summary>
        private static void SiretProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurEntrepriseUI, ClientFournisseurEntrepriseUIView, string> e)
        {
            BusinessResult result = new BusinessResult();
            if (!string.IsNullOrEmpty(e.ProposedValue) && e.ProposedValue.Length != 14)
            {
                result.AddError(() => e.EntityView.Siret, BusinessErrorKindsGestionCom.SaisieClientFournisseur.SiretA14Caracteres);
            }
            else if (!Lanlavik.CFGIP.General.Rules.Tiers.EntrepriseRules.EstSiretValide(e.ProposedValue))
            {
                result.AddWarning(() => e.EntityView.Siret, BusinessErrorKindsGestionCom.SaisieClientFournisseur.SiretNonValide);
            }
            e.EntityView.CheckBusinessResult(result);
            
        }

        /// <summary>
        /// Rebuilds the entity's VAT number from the prefix and the remainder, opening an edit
        /// session on the Entreprise first if none is active. With DebutNrTva AB12 and FinNumTva
        /// 345678901, the stored number becomes AB12345678901.
        /// </summary>
        private static void FinNumTvaProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ClientFournisseurEntrepriseUI, ClientFournisseurEntrepriseUIView, string> e)
        {
            if (!e.EntityView.Entreprise.IsEditing)
            {
                e.EntityView.Entreprise.BeginEdit();
            }
            e.EntityView.Entreprise.NrTvaIntracommunautaire = e.EntityView.DebutNrTva + e.EntityView.FinNumTva;
        }

        /// <summary>
        /// Only a complete 14-character SIRET is propagated; other non-empty lengths leave the
        /// entities untouched.
        /// </summary>
        private static void SiretProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ClientFournisseurEntrepriseUI, ClientFournisseurEntrepriseUIView, string> e)
        {
            if (!string.IsNullOrEmpty(e.EntityView.Siret) && e.EntityView.Siret.Length == 14)
            {
                // Both entities are put into edit mode before their Siren and Nic are written.
                if (!e.EntityView.Entreprise.IsEditing)
                {
                    e.EntityView.Entreprise.BeginEdit();
                }
                if (!e.EntityView.Etablissement.IsEditing)
                {
                    e.EntityView.Etablissement.BeginEdit();
                }
                e.EntityView.AccesSirenTva = RightType.Acces;
                // 12345678900012 splits into Siren 123456789 (characters 0 to 8) and Nic 00012
                // (characters 9 to 13).
                e.EntityView.Entreprise.Siren = e.EntityView.Siret.Substring(0, 9);
                e.EntityView.Etablissement.Nic = e.EntityView.Siret.Substring(9, 5);
                // An existing VAT prefix is kept; only an empty one is computed by
                // ClientFournisseurRules.CalculerNumTVA from the head-office country and the new
                // Siren.
                if (StringHelper.IsNullOrEmpty(e.EntityView.DebutNrTva))
                {
                    e.EntityView.DebutNrTva = ClientFournisseurRules.CalculerNumTVA(e.EntityView.Entreprise.Description.AdresseSiegeSocial.Pays, e.EntityView.Entreprise.Siren);
                }
                // The VAT remainder becomes the Siren. These assignments reach the entity through
                // the DebutNrTva and FinNumTva Changed handlers, which rebuild
                // NrTvaIntracommunautaire as prefix plus Siren.
                e.EntityView.FinNumTva = e.EntityView.Siret.Substring(0, 9);
            }
            else if (string.IsNullOrEmpty(e.EntityView.Siret))
            {
                // Clearing the SIRET restores FullAcces but leaves Siren, Nic and the VAT number
                // as they were.
                e.EntityView.AccesSirenTva = RightType.FullAcces;
            }
        }

        /// <summary>
        /// Performs the same recombination as FinNumTvaProperty_Changed, so editing either half
        /// keeps the stored number whole.
        /// </summary>
        private static void DebutNrTvaProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ClientFournisseurEntrepriseUI, ClientFournisseurEntrepriseUIView, string> e)
        {
            if (!e.EntityView.Entreprise.IsEditing)
            {
                e.EntityView.Entreprise.BeginEdit();
            }
            e.EntityView.Entreprise.NrTvaIntracommunautaire = e.EntityView.DebutNrTva + e.EntityView.FinNumTva;
        }

        /// <summary>
        /// Descriptor for the view's entity instance; its Initialized and SetDefaultValues events
        /// are subscribed in the static constructor.
        /// </summary>
        public static readonly EntityInstanceProperty<ClientFournisseurEntrepriseUI, ClientFournisseurEntrepriseUIView> ClientFournisseurEntrepriseUIViewInstance = new EntityInstanceProperty<ClientFournisseurEntrepriseUI, ClientFournisseurEntrepriseUIView>();
        /// <summary>
        /// These reference properties expose sub-views of the related ClientChorusPro, Entreprise
        /// and Etablissement entities, and the handlers above reach Siren, Nic and the VAT number
        /// through them.
        /// </summary>
        public static readonly EntityReferenceProperty<ClientFournisseurEntrepriseUI, ClientFournisseurEntrepriseUIView, Lanlavik.GC.GestionCom.Tiers.ClientChorusPro, ClientChorusProView> ClientChorusProProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurEntrepriseUI, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.ClientFournisseurEntrepriseUIView, Lanlavik.GC.GestionCom.Tiers.ClientChorusPro, ClientChorusProView>("ClientChorusPro");
        public ClientChorusProView ClientChorusPro
        {
            get
            {
                return GetValue(ClientFournisseurEntrepriseUIView.ClientChorusProProperty);
            }
        }
        public static readonly EntityReferenceProperty<ClientFournisseurEntrepriseUI, ClientFournisseurEntrepriseUIView, Lanlavik.CFGIP.General.Tiers.Entreprise, Lanlavik.CFGIP.General.Tiers.EntrepriseView> EntrepriseProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurEntrepriseUI, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.ClientFournisseurEntrepriseUIView, Lanlavik.CFGIP.General.Tiers.Entreprise, Lanlavik.CFGIP.General.Tiers.EntrepriseView>("Entreprise");
        public Lanlavik.CFGIP.General.Tiers.EntrepriseView Entreprise
        {
            get
            {
                return GetValue(ClientFournisseurEntrepriseUIView.EntrepriseProperty);
            }
        }
        public static readonly EntityReferenceProperty<ClientFournisseurEntrepriseUI, ClientFournisseurEntrepriseUIView, Lanlavik.CFGIP.General.Tiers.Etablissement, Lanlavik.CFGIP.General.Tiers.EtablissementView> EtablissementProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurEntrepriseUI, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.ClientFournisseurEntrepriseUIView, Lanlavik.CFGIP.General.Tiers.Etablissement, Lanlavik.CFGIP.General.Tiers.EtablissementView>("Etablissement");
        public Lanlavik.CFGIP.General.Tiers.EtablissementView Etablissement
        {
            get
            {
                return GetValue(ClientFournisseurEntrepriseUIView.EtablissementProperty);
            }
        }
        public static readonly EntityValueProperty<ClientFournisseurEntrepriseUI, ClientFournisseurEntrepriseUIView, Guid> IdFictifOutilsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ClientFournisseurEntrepriseUI, Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur.ClientFournisseurEntrepriseUIView, System.Guid>("IdFictifOutils");
        public System.Guid IdFictifOutils
        {
            get
            {
                return GetValue(ClientFournisseurEntrepriseUIView.IdFictifOutilsProperty);
            }
            set
            {
                SetValue(ClientFournisseurEntrepriseUIView.IdFictifOutilsProperty, value);
            }
        }
    }
}
