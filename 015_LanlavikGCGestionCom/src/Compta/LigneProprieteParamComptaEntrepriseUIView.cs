/*
 * Presents one row of a company's accounting settings in an editable grid, with a separate edit
 * property for each kind of value. When a row is initialized, its ContentType picks which edit
 * property is seeded from Valeur and given a length limit and a character filter. Edits go through
 * that property's Changing check, which can add a business error tied to Valeur, and its Changed
 * handler then copies the accepted value back into Valeur. The edit properties are static, so
 * their handlers and limits are shared by every row.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;


namespace Lanlavik.GC.GestionCom.Compta
{
    /// <summary>
    /// Row view for accounting settings. Valeur stays the stored value, and ValeurNum, ValeurVente,
    /// ValeurOD and ValeurAlphaNumNullable are the edit properties the grid binds to, depending on
    /// the row's ContentType.
    /// </summary>
    public class LigneProprieteParamComptaEntrepriseUIView : LigneProprieteEntityUIView<LigneProprieteParamComptaEntrepriseUI, LigneProprieteParamComptaEntrepriseUIView, TypeProprieteParamComptaEntrepriseEnum, GroupeProprieteParamComptaEntrepriseEnum>
    {
        /// <summary>
        /// constructeur
        /// </summary>
        static LigneProprieteParamComptaEntrepriseUIView()
        {
            // Each editor property's Changing event checks the proposed value, and its Changed
            // event copies the accepted value back to Valeur. The handlers are attached once and
            // act on the row passed in the event arguments.
            LigneProprieteEntityUIViewInstance.Initialized += LigneProprieteEntityUIViewInstance_Initialized;
            // The static readonly property fields below are initialized before this constructor
            // body runs, so they already exist when the handlers are attached here.
            ValeurNumProperty.Changing += ValeurNumProperty_Changing;
            ValeurNumProperty.Changed += ValeurNumProperty_Changed;
            ValeurODProperty.Changing += ValeurODProperty_Changing;
            ValeurODProperty.Changed += ValeurODProperty_Changed;
            ValeurVenteProperty.Changing += ValeurVenteProperty_Changing;
            ValeurVenteProperty.Changed += ValeurVenteProperty_Changed;
            // ValeurAlphaNumNullable gets only a Changed handler, so any value it receives,
            // including an empty one, is copied to Valeur unchecked.
            ValeurAlphaNumNullableProperty.Changed += ValeurAlphaNumNullableProperty_Changed;
        }

        /// <summary>
        /// Chaine d'aide associée à un controle
        /// </summary>
         [DependOn("ContentType")]
        public string Aide
        {
            // The help text is read from application resources by a fixed key for each
            // ContentType; DependOn ties its refresh to ContentType.
            get
            {
                // Types without a case below, such as TypeComptaEcriture rows whose key differs,
                // fall through and return this empty string.
                string aide = string.Empty;
                TypeProprieteParamComptaEntrepriseEnum type = ContentType;
                switch (type)
                {
                    case TypeProprieteParamComptaEntrepriseEnum.JnVente:
                        aide = ApplicationResources.Instance.GetString("GestionCom.Compta.ParamComptaEntreprise.AideJournalVente");
                        break;
                    case TypeProprieteParamComptaEntrepriseEnum.JnOD:
                        aide = ApplicationResources.Instance.GetString("GestionCom.Compta.ParamComptaEntreprise.AideJournalOD");
                        break;
                    case TypeProprieteParamComptaEntrepriseEnum.JnAchat:
                        aide = ApplicationResources.Instance.GetString("GestionCom.Compta.ParamComptaEntreprise.AideJournalAchat");
                        break;
                    case TypeProprieteParamComptaEntrepriseEnum.TypeComptaEcritureQte1Id:
                        aide = ApplicationResources.Instance.GetString("GestionCom.Compta.ParamComptaEntreprise.AideTypeComptaEcritureQte1Id");
                        break;
                    case TypeProprieteParamComptaEntrepriseEnum.TypeComptaEcritureQte2Id:
                        aide = ApplicationResources.Instance.GetString("GestionCom.Compta.ParamComptaEntreprise.AideTypeComptaEcritureQte2Id");
                        break;
                    case TypeProprieteParamComptaEntrepriseEnum.NumeroDossier:
                        aide = ApplicationResources.Instance.GetString("GestionCom.Compta.ParamComptaEntreprise.AideNumeroDossier");
                        break;
                }
                return aide;
            }
        }


        private static void LigneProprieteEntityUIViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<LigneProprieteParamComptaEntrepriseUI, LigneProprieteParamComptaEntrepriseUIView> e)
        {

            // Picks the edit property for the row. ContentType values without a case here get no
            // edit property seeded, so their value stays only in Valeur.
            switch (e.EntityView.ContentType)
            {
                case TypeProprieteParamComptaEntrepriseEnum.JnAchat:
                    e.EntityView.InitialiserJournauxNonObligatoires();
                    break;
                case TypeProprieteParamComptaEntrepriseEnum.JnOD:
                    e.EntityView.InitialiserJournauxOD();
                    break;
                case TypeProprieteParamComptaEntrepriseEnum.JnVente:
                    e.EntityView.InitialiserJournauxVente();
                    break;
                case TypeProprieteParamComptaEntrepriseEnum.NumeroDossier:
                    e.EntityView.InitialiserNumeroDossier();
                    break;
            }

        }

        private void InitialiserNumeroDossier()
        {
            // Copies the stored value into the edit property before setting limits, so the editor
            // opens on the current setting. MaxLength and FilterChar are set on the shared static
            // property, so every row gets the same limits.
            ValeurNum = Valeur;
            ValeurNumProperty.MaxLength = CommonCst.TailleDonnees.CHIFFRE_TAILLE_SEPT;
            ValeurNumProperty.FilterChar = CommonCst.CARACTERES_CHIFFRE;
        }

        private static void ValeurNumProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<LigneProprieteParamComptaEntrepriseUI, LigneProprieteParamComptaEntrepriseUIView, object> e)
        {
            // A value that yields no integer adds no error. For example, 12345678 gives 12345678 >
            // 9999999, so an error is added, while 0 and 9999999 pass.
            int? val = ParamComptaEntrepriseUIRules.ConversionIntNullable(e.ProposedValue);
            if (val.HasValue)
            {
                if (val.Value < 0 || val.Value > 9999999)
                {
                    // The error is attached to Valeur rather than ValeurNum, with the proposed
                    // value and the row's Libelle passed in for the message.
                    e.BusinessResult.AddError(() => e.EntityView.Valeur, BusinessErrorKindsCommon.ErreursGeneriques.NombreSuperieurAZeroEtInferieurADixMillions, BusinessErrorResCommon.ErreursCommunes.NombreSuperieurAZeroEtInferieurADixMillions,
                                              e.ProposedValue, e.EntityView.Libelle);
                }
            }
        }

        private static void ValeurNumProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<LigneProprieteParamComptaEntrepriseUI, LigneProprieteParamComptaEntrepriseUIView, object> e)
        {
            // Runs only after the change has been accepted, and keeps Valeur equal to the numeric
            // editor's value.
            e.EntityView.Valeur = e.EntityView.ValeurNum;
        }

        public object ValeurNum
        {
            get { return GetValue(ValeurNumProperty); }
            set { SetValue(ValeurNumProperty, value); }
        }

        /// <summary>
        /// ClearPattern is the option that the comment on ValeurODProperty says keeps the edit
        /// property in sync with Valeur.
        /// </summary>
        public static readonly ViewValueProperty<LigneProprieteParamComptaEntrepriseUI, LigneProprieteParamComptaEntrepriseUIView, object> ValeurNumProperty = new ViewValueProperty<LigneProprieteParamComptaEntrepriseUI, LigneProprieteParamComptaEntrepriseUIView, object>("ValeurNum", ViewPropertyOptions.ClearPattern);


        public object ValeurVente
        {
            get { return GetValue(ValeurVenteProperty); }
            set { SetValue(ValeurVenteProperty, value); }
        }

        /// <summary>
        /// Bound for rows whose ContentType is JnVente.
        /// </summary>
        public static readonly ViewValueProperty<LigneProprieteParamComptaEntrepriseUI, LigneProprieteParamComptaEntrepriseUIView, object> ValeurVenteProperty = new ViewValueProperty<LigneProprieteParamComptaEntrepriseUI, LigneProprieteParamComptaEntrepriseUIView, object>("ValeurVente", ViewPropertyOptions.ClearPattern);


        public object ValeurAlphaNumNullable
        {
            get { return GetValue(ValeurAlphaNumNullableProperty); }
            set { SetValue(ValeurAlphaNumNullableProperty, value); }
        }

        /// <summary>
        /// Bound for rows whose ContentType is JnAchat, a journal that may be left empty.
        /// </summary>
        public static readonly ViewValueProperty<LigneProprieteParamComptaEntrepriseUI, LigneProprieteParamComptaEntrepriseUIView, object> ValeurAlphaNumNullableProperty = new ViewValueProperty<LigneProprieteParamComptaEntrepriseUI, LigneProprieteParamComptaEntrepriseUIView, object>("ValeurAlphaNumNullable", ViewPropertyOptions.ClearPattern);


        public object ValeurOD
        {
            get { return GetValue(ValeurODProperty); }
            set { SetValue(ValeurODProperty, value); }
        }

        //Attention ValeurOD remplace Valeur dans LigneProprieteEntityUIView, pas de pattern clear -> désynchronisation
        public static readonly ViewBase<LigneProprieteParamComptaEntrepriseUI>.ViewValueProperty<LigneProprieteParamComptaEntrepriseUIView, object> ValeurODProperty = new ViewBase<LigneProprieteParamComptaEntrepriseUI>.ViewValueProperty<LigneProprieteParamComptaEntrepriseUIView, object>("ValeurOD");

        private void InitialiserJournauxVente()
        {
            // Same seeding as for the numeric case, but with the journal length and a filter of
            // digits and letters.
            ValeurVente = Valeur;
            ValeurVenteProperty.MaxLength = CommonCst.TailleDonnees.JOURNAL_TAILLE;
            ValeurVenteProperty.FilterChar = CommonCst.CARACTERES_CHIFFRES_LETTRES;
        }

        private void InitialiserJournauxOD()
        {
            ValeurOD = Valeur;
            ValeurODProperty.MaxLength = CommonCst.TailleDonnees.JOURNAL_TAILLE;
            ValeurODProperty.FilterChar = CommonCst.CARACTERES_CHIFFRES_LETTRES;
        }

        private static void ValeurVenteProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<LigneProprieteParamComptaEntrepriseUI, LigneProprieteParamComptaEntrepriseUIView, object> e)
        {
            // A value that is not a string becomes null through "as" and is rejected. For example,
            // "   " is empty after trimming and raises JournalObligatoire, so a sales journal
            // cannot be left blank.
            if (StringHelperGc.IsNullOrEmptyWithTrim(e.ProposedValue as string))
            {
                e.BusinessResult.AddError(() => e.EntityView.Valeur, BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResGestionCom.ListeParamComptable.JournalObligatoire,
                                          e.ProposedValue, e.EntityView.Libelle);
            }
        }

        private static void ValeurVenteProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<LigneProprieteParamComptaEntrepriseUI, LigneProprieteParamComptaEntrepriseUIView, object> e)
        {
            // Opens an edit on the row if none is active, so the following write to Valeur happens
            // inside an edit of the row.
            if (!e.EntityView.IsEditing)
            {
                e.EntityView.BeginEdit();
            }
            e.EntityView.Valeur = e.EntityView.ValeurVente;
        }

        private static void ValeurODProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<LigneProprieteParamComptaEntrepriseUI, LigneProprieteParamComptaEntrepriseUIView, object> e)
        {
            if (!e.EntityView.IsEditing)
            {
                e.EntityView.BeginEdit();
            }
            // Keeps Valeur equal to ValeurOD after each accepted change, the same way the
            // sales-journal handler does.
            e.EntityView.Valeur = e.EntityView.ValeurOD;
        }

        private static void ValeurODProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<LigneProprieteParamComptaEntrepriseUI, LigneProprieteParamComptaEntrepriseUIView, object> e)
        {
            // Uses the same mandatory-journal rule as ValeurVente, so an OD journal made only of
            // blanks is rejected.
            if (StringHelperGc.IsNullOrEmptyWithTrim(e.ProposedValue as string))
            {
                e.BusinessResult.AddError(() => e.EntityView.Valeur, BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResGestionCom.ListeParamComptable.JournalObligatoire,
                                          e.ProposedValue, e.EntityView.Libelle);
            }
        }

        private void InitialiserJournauxNonObligatoires()
        {
            // The purchase journal uses the same length and filter as the other journals, but its
            // Changing event has no check, so it can be left empty.
            ValeurAlphaNumNullable = Valeur;
            ValeurAlphaNumNullableProperty.MaxLength = CommonCst.TailleDonnees.JOURNAL_TAILLE;
            ValeurAlphaNumNullableProperty.FilterChar = CommonCst.CARACTERES_CHIFFRES_LETTRES;
        }

        private static void ValeurAlphaNumNullableProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<LigneProprieteParamComptaEntrepriseUI, LigneProprieteParamComptaEntrepriseUIView, object> e)
        {
            if (!e.EntityView.IsEditing)
            {
                e.EntityView.BeginEdit();
            }
            // Opens an edit first, then copies the value to Valeur even when it is null or empty.
            e.EntityView.Valeur = e.EntityView.ValeurAlphaNumNullable;
        } 
    }
}
