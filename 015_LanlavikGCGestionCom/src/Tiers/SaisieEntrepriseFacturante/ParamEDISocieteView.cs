namespace Lanlavik.GC.GestionCom.Tiers.SaisieEntrepriseFacturante
{
    using Lanlavik.GC.GestionCom.Expeditions;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using System;
    using System.Globalization;
    using Lanlavik.GC.Common;
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;

    /// <summary>
    /// Vue de l'entité ParamEDISociete
    /// </summary>
    public class ParamEDISocieteView : EntityViewBase<ParamEDISociete>
    {
        /// <summary>
        /// Longueur correspondant au GLN AVEC clé de contrôle.
        /// </summary>
        private const int Longueur_GLN = 13;

        /// <summary>
        /// Longueur correspondant au GLN SANS clé de contrôle.
        /// </summary>
        private const int Longueur_GLN_HorsCle = 12;

        /// <summary>
        /// Longueur maximale du code NUF.
        /// </summary>
        private const int Longueur_CNUF_Max = 8;

        /// <summary>
        /// Longueur minimale du code NUF.
        /// </summary>
        private const int Longueur_CNUF_Min = 5;

        /// <summary>
        /// Longueur du pérfixe pays.
        /// </summary>
        private const int Longueur_PrefixePays = 1;

        /// <summary>
        /// Longueur du caractère d'extension.
        /// </summary>
        private const int Longueur_CaracExtension = 1;

        /// <summary>
        /// Longueur du numéro de séquence maximal.
        /// </summary>
        private const int Longueur_NSeq = 10;

        /// <summary>
        /// Longueur du code interne produit.
        /// </summary>
        private const int Longueur_CIP = 10;

        /// <summary>
        /// Longueur d'un SSCC sans la clé de contrôle.
        /// </summary>
        private const int longueur_SSCC_HorsCle = 17;

        /// <summary>
        /// Longueur d'un code EAN13 sans la clé de contrôle.
        /// </summary>
        private const int longueur_EAN13_HorsCle = 12;

        /// <summary>
        /// Propriété "CNUFPourAffichage".
        /// </summary>
        public static readonly ViewValueProperty<ParamEDISocieteView, string> CNUFPourAffichageProperty;

        /// <summary>
        /// Propriété "PrefixePaysPourAffichage".
        /// </summary>
        public static readonly ViewValueProperty<ParamEDISocieteView, string> PrefixePaysPourAffichageProperty;

        /// <summary>
        /// Propriété "ExempleGTIN".
        /// </summary>
        public static readonly ViewValueProperty<ParamEDISocieteView, string> ExempleGTINProperty;

        /// <summary>
        /// Propriété d'instance de l'entité.
        /// </summary>
        public static readonly EntityInstanceProperty<ParamEDISociete, ParamEDISocieteView> ParamEDISocieteViewInstance;

        /// <summary>
        /// Propriété "CaracExtension".
        /// </summary>
        public static readonly EntityValueProperty<ParamEDISociete, ParamEDISocieteView, string> CaracExtensionProperty;

        /// <summary>
        /// Propriété "CIP".
        /// </summary>
        public static readonly EntityValueProperty<ParamEDISociete, ParamEDISocieteView, string> CIPProperty;

        /// <summary>
        /// Propriété "CNUF".
        /// </summary>
        public static readonly EntityValueProperty<ParamEDISociete, ParamEDISocieteView, string> CNUFProperty;

        /// <summary>
        /// Propriété "EnTest".
        /// </summary>
        public static readonly EntityValueProperty<ParamEDISociete, ParamEDISocieteView, bool?> EnTestProperty;

        /// <summary>
        /// Propriété "GLN".
        /// </summary>
        public static readonly EntityValueProperty<ParamEDISociete, ParamEDISocieteView, string> GLNProperty;

        /// <summary>
        /// Propriété "Id".
        /// </summary>
        public static readonly EntityValueProperty<ParamEDISociete, ParamEDISocieteView, Guid> IdProperty;

        /// <summary>
        /// Propriété "NSeq".
        /// </summary>
        public static readonly EntityValueProperty<ParamEDISociete, ParamEDISocieteView, string> NSeqProperty;

        /// <summary>
        /// Propriété "PrefixePays".
        /// </summary>
        public static readonly EntityValueProperty<ParamEDISociete, ParamEDISocieteView, string> PrefixePaysProperty;

        /// <summary>
        /// Propriété "SocieteId".
        /// </summary>
        public static readonly EntityValueProperty<ParamEDISociete, ParamEDISocieteView, Guid> SocieteIdProperty;

        /// <summary>
        /// Valeur CNUF en cours d'affichage.
        /// </summary>
        public string CNUFPourAffichage
        {
            get { return GetValue(CNUFPourAffichageProperty); }
            set { SetValue(CNUFPourAffichageProperty, value); }
        }

        /// <summary>
        /// Valeur du préfixe pays en cours d'affichage.
        /// </summary>
        public string PrefixePaysPourAffichage
        {
            get { return GetValue(PrefixePaysPourAffichageProperty); }
            set { SetValue(PrefixePaysPourAffichageProperty, value); }
        }

        /// <summary>
        /// Exemple de code GTIN calculé.
        /// </summary>
        public string ExempleGTIN
        {
            get { return GetValue(ExempleGTINProperty); }
            set { SetValue(ExempleGTINProperty, value); }
        }

        /// <summary>
        /// Initialiseur statique de la classe.
        /// </summary>
        static ParamEDISocieteView()
        {
            CNUFPourAffichageProperty = new ViewValueProperty<ParamEDISocieteView, string>("CNUFPourAffichage");
            PrefixePaysPourAffichageProperty = new ViewValueProperty<ParamEDISocieteView, string>("PrefixePaysPourAffichage");
            ExempleGTINProperty = new ViewValueProperty<ParamEDISocieteView, string>("ExempleGTIN");
            ParamEDISocieteViewInstance = new EntityInstanceProperty<ParamEDISociete, ParamEDISocieteView>();
            CaracExtensionProperty = new EntityValueProperty<ParamEDISociete, ParamEDISocieteView, string>("CaracExtension");
            CIPProperty = new EntityValueProperty<ParamEDISociete, ParamEDISocieteView, string>("CIP");
            CNUFProperty = new EntityValueProperty<ParamEDISociete, ParamEDISocieteView, string>("CNUF");
            EnTestProperty = new EntityValueProperty<ParamEDISociete, ParamEDISocieteView, bool?>("EnTest");
            GLNProperty = new EntityValueProperty<ParamEDISociete, ParamEDISocieteView, string>("GLN");
            IdProperty = new EntityValueProperty<ParamEDISociete, ParamEDISocieteView, Guid>("Id");
            NSeqProperty = new EntityValueProperty<ParamEDISociete, ParamEDISocieteView, string>("NSeq");
            PrefixePaysProperty = new EntityValueProperty<ParamEDISociete, ParamEDISocieteView, string>("PrefixePays");
            SocieteIdProperty = new EntityValueProperty<ParamEDISociete, ParamEDISocieteView, Guid>("SocieteId");

            // Each code property accepts digits only. Its maximum length is the initial one; NSeq
            // and CIP get new limits later from MajMaxLengthSSCCEtCIP, once the CNUF length is
            // known.
            CNUFProperty.MaxLength = Longueur_CNUF_Max;
            CNUFProperty.FilterChar = "0123456789";
            CNUFProperty.FilterCharMode = Windows.Controls.FilterCharMode.Filter;

            PrefixePaysProperty.MaxLength = Longueur_PrefixePays;
            PrefixePaysProperty.FilterChar = "0123456789";
            PrefixePaysProperty.FilterCharMode = Windows.Controls.FilterCharMode.Filter;

            CaracExtensionProperty.MaxLength = Longueur_CaracExtension;
            CaracExtensionProperty.FilterChar = "0123456789";
            CaracExtensionProperty.FilterCharMode = Windows.Controls.FilterCharMode.Filter;

            NSeqProperty.MaxLength = Longueur_NSeq;
            NSeqProperty.FilterChar = "0123456789";
            NSeqProperty.FilterCharMode = Windows.Controls.FilterCharMode.Filter;

            CIPProperty.MaxLength = Longueur_CIP;
            CIPProperty.FilterChar = "0123456789";
            CIPProperty.FilterCharMode = Windows.Controls.FilterCharMode.Filter;

            // GLN gets a length limit but no digit filter. Non-numeric input is instead screened
            // out by the long.TryParse test in GLNProperty_Changed.
            GLNProperty.MaxLength = Longueur_GLN;
        }

        /// <summary>
        /// Constructeur.
        /// </summary>
        public ParamEDISocieteView()
        {
            // CNUF is checked in Changing, so a bad length is reported before the value is
            // committed. NSeq, PrefixePays, CIP and GLN react in Changed because they derive or
            // rewrite values from the committed one.
            CNUFProperty.Changing += CNUFProperty_Changing;
            NSeqProperty.Changed += NSeqProperty_Changed;
            PrefixePaysProperty.Changed += PrefixePaysProperty_Changed;
            CIPProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ParamEDISociete, ParamEDISocieteView, string>>(CIPProperty_Changed);
            GLNProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ParamEDISociete, ParamEDISocieteView, string>>(GLNProperty_Changed);

            ParamEDISocieteViewInstance.Validating += ParamEDISocieteViewInstance_Validating;
            ParamEDISocieteViewInstance.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<Expeditions.ParamEDISociete, ParamEDISocieteView>>(ParamEDISocieteViewInstance_Initialized);
        }

        /// <summary>
        /// Initialisation du paramétrage EDI Societe.
        /// Initialisation de l'exemple par défaut.        
        /// Initialisation des valeurs pour affichage.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">EventArgs</param>
        private void ParamEDISocieteViewInstance_Initialized(object sender, EntityInstancePropertyBaseEventArgs<ParamEDISociete, ParamEDISocieteView> e)
        {
            // The example and the display copies must be rebuilt here because the Changed handlers
            // do not run when the entity is first loaded.
            MajExempleGTIN();
            CNUFPourAffichage = this.CNUF;
            PrefixePaysPourAffichage = this.PrefixePays;
        }

        /// <summary>
        /// Validation du paramétrage de la société
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">EventArgs</param>
        private void ParamEDISocieteViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<Expeditions.ParamEDISociete, ParamEDISocieteView> e)
        {
            // When EstLogicielCuve is true, none of these checks run, not even the required GLN.
            if (!UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve)
            {
                Boolean isError = false;
                if (String.IsNullOrEmpty(this.CNUF))
                {
                    e.EntityView.CheckBusinessError(() => e.EntityView.CNUF, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.ParamEDI.CNUFObligatoire);
                    isError = true;
                }
                if (String.IsNullOrEmpty(this.PrefixePays))
                {
                    e.EntityView.CheckBusinessError(() => e.EntityView.PrefixePays, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.ParamEDI.PrefixePaysObligatoire);
                    isError = true;
                }
                if (String.IsNullOrEmpty(this.CaracExtension))
                {
                    e.EntityView.CheckBusinessError(() => e.EntityView.CaracExtension, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.ParamEDI.CaractExtensionObligatoire);
                    isError = true;
                }
                if (String.IsNullOrEmpty(this.NSeq))
                {
                    e.EntityView.CheckBusinessError(() => e.EntityView.NSeq, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.ParamEDI.NrIncrementalObligatoire);
                    isError = true;
                }
                if (String.IsNullOrEmpty(this.CIP))
                {
                    e.EntityView.CheckBusinessError(() => e.EntityView.CIP, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.ParamEDI.CIPObligatoire);
                    isError = true;
                }

                // The length checks run only when all five required fields are filled, so none of
                // the .Length reads below can meet a null or empty value.
                if (!isError)
                {
                    // Vérifier que le code NUF est compris entre 5 et 8 caractères.
                    if (CNUF.Length < Longueur_CNUF_Min || CNUF.Length > Longueur_CNUF_Max)
                    {
                        e.BusinessResult.AddError(() => e.EntityView.CNUF, BusinessErrorKindsGestionCom.ParamEDI.ParamEDICNUFLongueurIncorrect, BusinessErrorResGestionCom.ParamEDI.ParamEDICNUFLongueurIncorrect);
                    }

                    // Vérifier que la longueur des caractères ne dépasse pas 17
                    if (CNUF.Length + CaracExtension.Length + PrefixePays.Length + NSeq.Length > longueur_SSCC_HorsCle)
                    {
                        e.BusinessResult.AddError(BusinessErrorKindsGestionCom.ParamEDI.ParamEDILongueurIncorrect, BusinessErrorResGestionCom.ParamEDI.ParamEDILongueurIncorrect);
                    }
                    else
                    {
                        // The service is asked about SSCC use only when the length fits, so an
                        // oversized value never reaches it.
                        BusinessResult resultat;
                        if (ServiceProviderHelper<IExpeditionService>.Instance.VerifierUtilisationSSCC(e.EntityView.NSeq, out resultat))
                        {
                            e.BusinessResult.AddError(BusinessErrorKindsGestionCom.ParamEDI.ParamEDISSCCExistant, BusinessErrorResGestionCom.ParamEDI.ParamEDISSCCExistant, e.EntityView.NSeq);
                        }
                    }

                    // Vérifier que la taille du code interne ne dépasse pas 12 
                    if (CNUF.Length + PrefixePays.Length + CIP.Length > longueur_EAN13_HorsCle)
                    {
                        e.EntityView.CheckBusinessError(() => e.EntityView.CIP, BusinessErrorKindsGestionCom.ParamEDI.ParamEDICIPLongueurIncorrect, BusinessErrorResGestionCom.ParamEDI.ParamEDICIPLongueurIncorrect, (longueur_EAN13_HorsCle - CNUF.Length) - PrefixePays.Length);
                    }
                }

                // GLN is required even when the other fields already have errors, because it is
                // tested outside the isError block.
                if (String.IsNullOrEmpty(this.GLN))
                {
                    e.EntityView.CheckBusinessError(() => e.EntityView.GLN, BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire, BusinessErrorResGestionCom.ParamEDI.GLNObligatoire);
                }
            }
        }

        /// <summary>
        /// Evenement Changed sur le code GLN.
        /// </summary>
        /// <param name="sender">de l'évènement.</param>
        /// <param name="e">d'action sur la propriété changed.</param>
        private void GLNProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ParamEDISociete, ParamEDISocieteView, string> e)
        {
            long enterValue;
            // The check digit is tested only on a full 13-character value made entirely of digits.
            // Shorter or non-numeric entries are left alone here.
            if (e.EntityView.GLN.Length == Longueur_GLN && long.TryParse(e.EntityView.GLN, out enterValue))
            {
                // The expected digit is computed from the whole 13-character value and compared
                // with the last character typed. An empty or blank result skips the warning.
                var cleGLN13Reelle = SSCCRules.DonnerCaractereControlGenCode(e.EntityView.GLN, e.EntityView.GLN.Length);
                var cleSaisie = e.EntityView.GLN.Substring(e.EntityView.GLN.Length - 1, 1);
                if (!String.IsNullOrWhiteSpace(cleGLN13Reelle) &&
                    cleGLN13Reelle != cleSaisie)
                {
                    // Affichage du message pour la clé erronée
                    if (Lanlavik.Windows.DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Tiers.SaisieEntrepriseFacturante.ParamEdiSsccControl.MessageCleGLNIncorrecte", e.EntityView.GLN, cleGLN13Reelle), System.Windows.MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.Yes)
                    {
                        // The first 12 characters are kept and the computed digit is appended.
                        // Assigning GLN raises Changed again, but the digit then matches, so the
                        // warning is not shown a second time.
                        e.EntityView.GLN = e.EntityView.GLN.Substring(0, Longueur_GLN_HorsCle) + cleGLN13Reelle;
                    }
                }
            }
        }

        /// <summary>
        /// Gestion du changement de propriété CNUF
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">EventArgs</param>
        private void CNUFProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ParamEDISociete, ParamEDISocieteView, string> e)
        {
            // Vérifier que le code NUF est compris entre 5 et 8 caractères.
            if (e.ProposedValue.Length < Longueur_CNUF_Min || e.ProposedValue.Length > Longueur_CNUF_Max)
            {
                e.BusinessResult.AddError(() => e.EntityView.CNUF, BusinessErrorKindsGestionCom.ParamEDI.ParamEDICNUFLongueurIncorrect, BusinessErrorResGestionCom.ParamEDI.ParamEDICNUFLongueurIncorrect);
            }
        }

        /// <summary>
        /// Déclencheur de l'événement Changed du préfixe pays.
        /// </summary>
        /// <param name="sender">de l'évènement.</param>
        /// <param name="e">d'action sur la propriété changed.</param>
        private void PrefixePaysProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ParamEDISociete, ParamEDISocieteView, string> e)
        {
            this.MajExempleGTIN();

            PrefixePaysPourAffichage = this.PrefixePays;
        }

        /// <summary>
        /// Déclencheur de l'événement Changed du Numéro de séquence.
        /// </summary>
        /// <param name="sender">de l'évènement.</param>
        /// <param name="e">d'action sur la propriété changed.</param>
        private void NSeqProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ParamEDISociete, ParamEDISocieteView, string> e)
        {
            // The maximum length is recomputed before padding, so the zeros fill up to the new
            // limit that follows from the current CNUF length.
            MajMaxLengthSSCCEtCIP();

            // Zeros are added on the left up to MaxLength. For example, with a limit of 9, "42"
            // becomes "000000042".
            string recopieStr = string.Empty;
            for (int i = e.CurrentValue.Length; i < NSeqProperty.MaxLength; i++)
            {
                recopieStr += "0";
            }
            if (recopieStr.Length > 0)
            {
                // The assignment raises Changed again. The value is then at full length, so no
                // zeros are added and the recursion stops. A value already at or above the limit
                // is never rewritten.
                e.EntityView.NSeq = recopieStr + e.CurrentValue;
            }
        }

        /// <summary>
        /// Déclencheur de l'événement Changed du CIP.
        /// </summary>
        /// <param name="sender">de l'évènement.</param>
        /// <param name="e">d'action sur la propriété changed.</param>
        void CIPProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ParamEDISociete, ParamEDISocieteView, string> e)
        {
            // Same order as for NSeq: the limit is updated first, then zeros are added on the left
            // up to it.
            MajMaxLengthSSCCEtCIP();

            string recopieStr = string.Empty;
            for (int i = e.CurrentValue.Length; i < CIPProperty.MaxLength; i++)
            {
                recopieStr += "0";
            }
            if (recopieStr.Length > 0)
            {
                // The assignment fires this handler again. That pass adds nothing, but it does
                // refresh the example once more.
                e.EntityView.CIP = recopieStr + e.CurrentValue;
            }

            // The example is built from the padded CIP, so this call must stay after the padding.
            this.MajExempleGTIN();
        }

        /// <summary>
        /// Calcule la longueur max pour le SSCC et le CIP.
        /// </summary>
        internal void MajMaxLengthSSCCEtCIP()
        {
            // Without a CNUF, the previous limits for NSeq and CIP stay in force.
            if (CNUF != null)
            {
                int longueurNSeq;
                int longueurCip;
                SSCCRules.CalculerTailleMaxSSCCEtCIP(CNUF.Length, out longueurNSeq, out longueurCip);
                NSeqProperty.MaxLength = longueurNSeq;
                CIPProperty.MaxLength = longueurCip;
            }
        }

        /// <summary>
        /// Met à jour l'exemple de code GTIN. 
        /// </summary>
        internal void MajExempleGTIN()
        {
            // If any of the three parts is empty, ExempleGTIN keeps its previous value.
            if (!string.IsNullOrEmpty(this.CNUF) && !string.IsNullOrEmpty(this.PrefixePays) && !string.IsNullOrEmpty(this.CIP))
            {
                this.ExempleGTIN = SSCCRules.CalculGTIN(CNUF, PrefixePays, CIP);
            }
        }    

        /// <summary>
        /// Affichage localisee de l'exemple GTIN
        /// </summary>
        [DependOn("ExempleGTIN")]
        public string AffichageExempleGTIN
        {
            get
            {
                return ApplicationResources.Instance.GetStringByLanguage("GestionCom.Tiers.SaisieEntrepriseFacturante.ParamEdiSsccControl.ExempleGTIN", CultureInfo.CurrentUICulture, this.ExempleGTIN);
            }
        }

        /// <summary>
        /// Caractère d'extension.
        /// </summary>
        public string CaracExtension
        {
            get { return GetValue(CaracExtensionProperty); }
            set { SetValue(CaracExtensionProperty, value); }
        }

        /// <summary>
        /// Code interne produit.
        /// </summary>
        public string CIP
        {
            get { return GetValue(CIPProperty); }
            set { SetValue(CIPProperty, value); }
        }

        /// <summary>
        /// Code NUF.
        /// </summary>
        public string CNUF
        {
            get { return GetValue(CNUFProperty); }
            set { SetValue(CNUFProperty, value); }
        }

        /// <summary>
        /// Indique si le paramétrage est en test.
        /// </summary>
        public bool? EnTest
        {
            get { return GetValue(EnTestProperty); }
            set { SetValue(EnTestProperty, value); }
        }

        /// <summary>
        /// Code GLN.
        /// </summary>
        public string GLN
        {
            get { return GetValue(GLNProperty); }
            set { SetValue(GLNProperty, value); }
        }

        /// <summary>
        /// Identifiant.
        /// </summary>
        public Guid Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        /// <summary>
        /// Numéro de séquence.
        /// </summary>
        public string NSeq
        {
            get { return GetValue(NSeqProperty); }
            set { SetValue(NSeqProperty, value); }
        }

        /// <summary>
        /// Préfixe pays.
        /// </summary>
        public string PrefixePays
        {
            get { return GetValue(PrefixePaysProperty); }
            set { SetValue(PrefixePaysProperty, value); }
        }

        /// <summary>
        /// Identifiant de la société.
        /// </summary>
        public Guid SocieteId
        {
            get { return GetValue(SocieteIdProperty); }
            set { SetValue(SocieteIdProperty, value); }
        }
    }
}
