using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Data;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;


using Lanlavik.Windows.Data.Internal;
using System.Windows.Media;
using System.Windows.Forms;
using Lanlavik.Windows.Controls;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Compta.Lookup.Compte;
using Lanlavik.GC.GestionCom.Tiers.Lookup;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.Common.Lookup;
using System.Linq;
using System.Windows;
using Lanlavik.Data.Security;


namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
	/// <summary>
	/// Classe de view spécifique à l'objet d'entité 'MajGroupeeClientFournisseurDetailUI'
	/// </summary>
	/// <remarks>Cette classe est destinée à gérer un accès direct à l'objet d'entité associé
	/// ou à des composants informatifs associés, tels que:
	/// <list type="bullet">
	/// <item>la mise à jour synchronisée d'un contrôle utilisateur d'un écran si l'EntityView est utilisée comme ressource 
	/// (d'un composant de navigation de lignes d'entités par exemple),</item>
	/// <item>des membres associés à des ressources graphiques telles que les descriptions de propriétés d'entité.</item>
	/// </list> 
	/// L'héritage des membres est assuré par <see cref="EntityView{MajGroupeeClientFournisseurDetailUI}"/></remarks>
	public class MajGroupeeClientFournisseurDetailUIView : EntityViewBase<GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI>, IComptaUIRulesDataProvider
    {
        #region Public Code
        /// <summary>
        /// Constructeur de la classe de view.
        /// </summary>
        public MajGroupeeClientFournisseurDetailUIView()
            : base()
        {
            #region Code auteur : register binding when entity instance created
            MajGroupeeClientFournisseurDetailUIViewInstance.Initialized += MajGroupeeClientFournisseurDetailUIViewInstance_Initialized;
            CompteCentralisateurKeyProperty.Changed += CompteCentralisateurKeyProperty_Changed;
            CompteCentralisateurKeyProperty.Changing += CompteCentralisateurKeyProperty_Changing;
            CompteCentralisateurPrimeurKeyProperty.Changed += CompteCentralisateurPrimeurKeyProperty_Changed;
            CompteCentralisateurPrimeurKeyProperty.Changing += CompteCentralisateurPrimeurKeyProperty_Changing;
            MajGroupeeClientFournisseurDetailView.ValeurBooleenProperty.Changed += ValeurBooleenProperty_Changed;
            MajGroupeeClientFournisseurDetailView.ValeurNumProperty.Changed += ValeurNumProperty_Changed;
            MajGroupeeClientFournisseurDetailView.ValeurStringProperty.Changed += ValeurStringProperty_Changed;
            MajGroupeeClientFournisseurDetailView.ValeurDtProperty.Changed += ValeurDtProperty_Changed;
            MajGroupeeClientFournisseurDetailView.ValeurGuidProperty.Changed += ValeurGuidProperty_Changed;
            MajGroupeeClientFournisseurDetailView.ValeurListGuidProperty.ItemsChanged += ValeurListGuidProperty_ItemsChanged;
            MajGroupeeClientFournisseurDetailView.ValeurStatutMvtPrdtSoumisAcciseProperty.Changed += ValeurStatutMvtPrdtSoumisAcciseProperty_Changed;
            MajGroupeeClientFournisseurDetailView.ValeurTypeDeFacturationProperty.Changed += ValeurTypeDeFacturationProperty_Changed;
            MajGroupeeClientFournisseurDetailView.ValeurTypeDenominationProperty.Changed += ValeurTypeDenominationProperty_Changed;
            #endregion
        }
        #endregion

        #region CouleurFondLigne

        /// <summary>
        /// Cible de binding de la propriété <see cref="CouleurFondLigne"/>.
        /// </summary>
        /// <remarks>Ce membre sert de cible de binding lors de l'utilisation de cet EntityView en tant que 
        /// DataSource d'un contrôle, ainsi que de référence d'un descripteur de propriété graphique.</remarks>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI>.ViewValueProperty<MajGroupeeClientFournisseurDetailUIView, System.Windows.Media.Brush> CouleurFondLigneProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI>.ViewValueProperty<MajGroupeeClientFournisseurDetailUIView, System.Windows.Media.Brush>("CouleurFondLigne", ViewPropertyOptions.None);
        /// <summary>
        /// Couleur de fond de la ligne.
        /// </summary>
        /// <remarks>Ce membre référence le descripteur <see cref="CouleurFondLigneProperty"/>.</remarks>
        public System.Windows.Media.Brush CouleurFondLigne
        {
        	get
        	{
        		return this.GetValue<System.Windows.Media.Brush>(CouleurFondLigneProperty);
        	}
        	set
        	{
        	    this.SetValue<System.Windows.Media.Brush>(CouleurFondLigneProperty, value);
        	}
        }

        #endregion

        #region CouleurFondLigneSauvegardee

        public System.Windows.Media.Brush CouleurFondLigneSauvegardee { get; set; }

        #endregion
        #region ValeurEnumGroupeId

        /// <summary>
        /// Obtient le libellé de la valeur <see cref="GroupeId"/>.
        /// </summary>
        public string ValeurEnumGroupeId
        {
            get
            {
                if (this.GroupeId != null)
                {
                    return Lanlavik.Data.EnumHelper.GetResourceString(this.GroupeId);
                }
                else
                {
                    return "";
                }


            }
        }

        #endregion

        #region ValeurMaxLength

        /// <summary>
        /// Cible de binding de la propriété d'entité <see cref="T:GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI.ValeurMaxLength"/>.
        /// </summary>
        /// <remarks>Ce membre sert de cible de binding lors de l'utilisation de cet EntityView en tant que 
        /// DataSource d'un contrôle, ainsi que de référence d'un descripteur de propriété graphique.</remarks>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI>.ViewValueProperty<MajGroupeeClientFournisseurDetailUIView, int> ValeurMaxLengthProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI>.ViewValueProperty<MajGroupeeClientFournisseurDetailUIView, int>("ValeurMaxLength", 2);
        /// <summary>
        /// Valeur de la propriété d'entité <see cref="T:GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI.ValeurMaxLength"/>.
        /// </summary>
        /// <remarks>Ce membre référence le descripteur <see cref="ValeurMaxLengthProperty"/>.</remarks>
        public int ValeurMaxLength
        {
            get
            {
                return this.GetValue<int>(ValeurMaxLengthProperty);
            }
            set
            {
                this.SetValue<int>(ValeurMaxLengthProperty, value);
            }
        }

        #endregion

        #region ValeurCharacterCasing

        /// <summary>
        /// Cible de binding de la propriété d'entité <see cref="T:GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI.ValeurCharacterCasing"/>.
        /// </summary>
        /// <remarks>Ce membre sert de cible de binding lors de l'utilisation de cet EntityView en tant que 
        /// DataSource d'un contrôle, ainsi que de référence d'un descripteur de propriété graphique.</remarks>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI>.ViewValueProperty<MajGroupeeClientFournisseurDetailUIView, CharacterCasing> ValeurCharacterCasingProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI>.ViewValueProperty<MajGroupeeClientFournisseurDetailUIView, System.Windows.Forms.CharacterCasing>("ValeurCharacterCasing");
        /// <summary>
        /// Valeur de la propriété d'entité <see cref="T:GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI.ValeurCharacterCasing"/>.
        /// </summary>
        /// <remarks>Ce membre référence le descripteur <see cref="ValeurCharacterCasingProperty"/>.</remarks>
        public CharacterCasing ValeurCharacterCasing
        {
            get
            {
                return this.GetValue<CharacterCasing>(ValeurCharacterCasingProperty);
                
            }
            set
            {
                this.SetValue<CharacterCasing>(ValeurCharacterCasingProperty, value);
            }
        }

        #endregion

        #region ValeurFilterCharMode

        /// <summary>
        /// Cible de binding de la propriété d'entité <see cref="T:GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI.ValeurFilterCharMode"/>.
        /// </summary>
        /// <remarks>Ce membre sert de cible de binding lors de l'utilisation de cet EntityView en tant que 
        /// DataSource d'un contrôle, ainsi que de référence d'un descripteur de propriété graphique.</remarks>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI>.ViewValueProperty<MajGroupeeClientFournisseurDetailUIView, Lanlavik.Windows.Controls.FilterCharMode> ValeurFilterCharModeProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI>.ViewValueProperty<MajGroupeeClientFournisseurDetailUIView, Lanlavik.Windows.Controls.FilterCharMode>("ValeurFilterCharMode");
        /// <summary>
        /// Valeur de la propriété d'entité <see cref="T:GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI.ValeurFilterCharMode"/>.
        /// </summary>
        /// <remarks>Ce membre référence le descripteur <see cref="ValeurFilterCharModeProperty"/>.</remarks>
        public Lanlavik.Windows.Controls.FilterCharMode ValeurFilterCharMode
        {
            get
            {
                return this.GetValue<Lanlavik.Windows.Controls.FilterCharMode>(ValeurFilterCharModeProperty);
            }
            set
            {
                this.SetValue<Lanlavik.Windows.Controls.FilterCharMode>(ValeurFilterCharModeProperty, value);
            }
        }

        #endregion

        #region ValeurFilterChar

        /// <summary>
        /// Cible de binding de la propriété d'entité <see cref="T:GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI.ValeurFilterChar"/>.
        /// </summary>
        /// <remarks>Ce membre sert de cible de binding lors de l'utilisation de cet EntityView en tant que 
        /// DataSource d'un contrôle, ainsi que de référence d'un descripteur de propriété graphique.</remarks>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI>.ViewValueProperty<MajGroupeeClientFournisseurDetailUIView, string> ValeurFilterCharProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI>.ViewValueProperty<MajGroupeeClientFournisseurDetailUIView, string>("ValeurFilterChar");
        /// <summary>
        /// Valeur de la propriété d'entité <see cref="T:GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI.ValeurFilterChar"/>.
        /// </summary>
        /// <remarks>Ce membre référence le descripteur <see cref="ValeurFilterCharProperty"/>.</remarks>
        public string ValeurFilterChar
        {
            get
            {
                return this.GetValue<string>(ValeurFilterCharProperty);
            }
            set
            {
                this.SetValue<string>(ValeurFilterCharProperty, value);
            }
        }

        #endregion

        #region CompteCentralisateurKey

        /// <summary>
        /// Cible de binding de la propriété d'entité <see cref="T:GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI.CompteCentralisateurKey"/>.
        /// </summary>
        /// <remarks>Ce membre sert de cible de binding lors de l'utilisation de cet EntityView en tant que 
        /// DataSource d'un contrôle, ainsi que de référence d'un descripteur de propriété graphique.</remarks>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI>.ViewValueProperty<MajGroupeeClientFournisseurDetailUIView, EntityKey> CompteCentralisateurKeyProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI>.ViewValueProperty<MajGroupeeClientFournisseurDetailUIView, EntityKey>("CompteCentralisateurKey", ViewPropertyOptions.Updatable);
        /// <summary>
        /// Valeur de la propriété d'entité <see cref="T:GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI.CompteCentralisateurKey"/>.
        /// </summary>
        /// <remarks>Ce membre référence le descripteur <see cref="CompteCentralisateurKeyProperty"/>.</remarks>
        public Lanlavik.Data.EntityKey CompteCentralisateurKey
        {
            get
            {
                return this.GetValue<Lanlavik.Data.EntityKey>(CompteCentralisateurKeyProperty);
            }
            set
            {
                this.SetValue<Lanlavik.Data.EntityKey>(CompteCentralisateurKeyProperty, value);
            }
        }

        #endregion

        #region CompteCentralisateurPrimeurKey

        /// <summary>
        /// Cible de binding de la propriété d'entité <see cref="T:GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI.CompteCentralisateurPrimeurKey"/>.
        /// </summary>
        /// <remarks>Ce membre sert de cible de binding lors de l'utilisation de cet EntityView en tant que 
        /// DataSource d'un contrôle, ainsi que de référence d'un descripteur de propriété graphique.</remarks>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI>.ViewValueProperty<MajGroupeeClientFournisseurDetailUIView, Lanlavik.Data.EntityKey> CompteCentralisateurPrimeurKeyProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI>.ViewValueProperty<MajGroupeeClientFournisseurDetailUIView, Lanlavik.Data.EntityKey>("CompteCentralisateurPrimeurKey", ViewPropertyOptions.Updatable);
        /// <summary>
        /// Valeur de la propriété d'entité <see cref="T:GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI.CompteCentralisateurPrimeurKey"/>.
        /// </summary>
        /// <remarks>Ce membre référence le descripteur <see cref="CompteCentralisateurPrimeurKeyProperty"/>.</remarks>
        public Lanlavik.Data.EntityKey CompteCentralisateurPrimeurKey
        {
            get
            {
                return this.GetValue<Lanlavik.Data.EntityKey>(CompteCentralisateurPrimeurKeyProperty);
            }
            set
            {
                this.SetValue<Lanlavik.Data.EntityKey>(CompteCentralisateurPrimeurKeyProperty, value);
            }
        }

        #endregion

        #region ValeurTextType

        /// <summary>
        /// Cible de binding de la propriété d'entité <see cref="T:GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI.ValeurTextType"/>.
        /// </summary>
        /// <remarks>Ce membre sert de cible de binding lors de l'utilisation de cet EntityView en tant que 
        /// DataSource d'un contrôle, ainsi que de référence d'un descripteur de propriété graphique.</remarks>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI>.ViewValueProperty<MajGroupeeClientFournisseurDetailUIView, Lanlavik.Windows.Controls.TextType> ValeurTextTypeProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI>.ViewValueProperty<MajGroupeeClientFournisseurDetailUIView, Lanlavik.Windows.Controls.TextType>("ValeurTextType");
        /// <summary>
        /// Valeur de la propriété d'entité <see cref="T:GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI.ValeurTextType"/>.
        /// </summary>
        /// <remarks>Ce membre référence le descripteur <see cref="ValeurTextTypeProperty"/>.</remarks>
        public Lanlavik.Windows.Controls.TextType ValeurTextType
        {
            get
            {
                return this.GetValue<Lanlavik.Windows.Controls.TextType>(ValeurTextTypeProperty);
            }
            set
            {
                this.SetValue<Lanlavik.Windows.Controls.TextType>(ValeurTextTypeProperty, value);
            }
        }

        #endregion

        #region ValeurFormatText

        /// <summary>
        /// Cible de binding de la propriété d'entité <see cref="T:GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI.ValeurFormatText"/>.
        /// </summary>
        /// <remarks>Ce membre sert de cible de binding lors de l'utilisation de cet EntityView en tant que 
        /// DataSource d'un contrôle, ainsi que de référence d'un descripteur de propriété graphique.</remarks>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI>.ViewValueProperty<MajGroupeeClientFournisseurDetailUIView, string> ValeurFormatTextProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI>.ViewValueProperty<MajGroupeeClientFournisseurDetailUIView, string>("ValeurFormatText");
        /// <summary>
        /// Valeur de la propriété d'entité <see cref="T:GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI.ValeurFormatText"/>.
        /// </summary>
        /// <remarks>Ce membre référence le descripteur <see cref="ValeurFormatTextProperty"/>.</remarks>
        public string ValeurFormatText
        {
            get
            {
                return this.GetValue<string>(ValeurFormatTextProperty);
            }
            set
            {
                this.SetValue<string>(ValeurFormatTextProperty, value);
            }
        }

        #endregion

        #region ValeurFixedDecimal

        /// <summary>
        /// Cible de binding de la propriété d'entité <see cref="T:GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI.ValeurFixedDecimal"/>.
        /// </summary>
        /// <remarks>Ce membre sert de cible de binding lors de l'utilisation de cet EntityView en tant que 
        /// DataSource d'un contrôle, ainsi que de référence d'un descripteur de propriété graphique.</remarks>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI>.ViewValueProperty<MajGroupeeClientFournisseurDetailUIView, bool> ValeurFixedDecimalProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI>.ViewValueProperty<MajGroupeeClientFournisseurDetailUIView, bool>("ValeurFixedDecimal");
        /// <summary>
        /// Valeur de la propriété d'entité <see cref="T:GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI.ValeurFixedDecimal"/>.
        /// </summary>
        /// <remarks>Ce membre référence le descripteur <see cref="ValeurFixedDecimalProperty"/>.</remarks>
        public bool ValeurFixedDecimal
        {
            get
            {
                return this.GetValue<bool>(ValeurFixedDecimalProperty);
            }
            set
            {
                this.SetValue<bool>(ValeurFixedDecimalProperty, value);
            }
        }

        #endregion

        #region AEteModifie

        /// <summary>
        /// Cible de binding de la propriété d'entité <see cref="T:GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI.AEteModifie"/>.
        /// </summary>
        /// <remarks>Ce membre sert de cible de binding lors de l'utilisation de cet EntityView en tant que 
        /// DataSource d'un contrôle, ainsi que de référence d'un descripteur de propriété graphique.</remarks>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI>.ViewValueProperty<MajGroupeeClientFournisseurDetailUIView, bool> AEteModifieProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI>.ViewValueProperty<MajGroupeeClientFournisseurDetailUIView, bool>("AEteModifie");
        /// <summary>
        /// Valeur de la propriété d'entité <see cref="T:GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI.AEteModifie"/>.
        /// </summary>
        /// <remarks>Ce membre référence le descripteur <see cref="AEteModifieProperty"/>.</remarks>
        public bool AEteModifie
        {
            get
            {
                return this.GetValue<bool>(AEteModifieProperty);
            }
            set
            {
                this.SetValue<bool>(AEteModifieProperty, value);
            }
        }

        #endregion

        #region ViderProprieteCommand

        /// <summary>
        /// Cible de binding associée à la propriété 'ViderProprieteCommand' d'une <see cref="Lanlavik.Windows.Data.EntityViewBase{T}"/> (voir <see cref="Lanlavik.Windows.Data.EntityViewBase{T}.ViderProprieteCommand"/>).
        /// </summary>
        /// <remarks>Ce membre est destiné à être utilisé pour lier un contrôle d'interface utilisateur avec cette commande. Pour la gestion de cette commande, utilisez les membres
        /// <see cref="Lanlavik.Windows.Input.ViewCommand.CanExecute"/> ou <see cref="Lanlavik.Windows.Input.ViewCommand.Executed"/>.
        /// </remarks>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI>.ViewCommandProperty<MajGroupeeClientFournisseurDetailUIView> ViderProprieteCommandProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI>.ViewCommandProperty<MajGroupeeClientFournisseurDetailUIView>("ViderProprieteCommand", ViderProprieteCommandProperty_Execute, ViderProprieteCommandProperty_CanExecute);
        /// <summary>
        /// Valeur de la propriété <see cref="Lanlavik.Windows.Data.EntityViewBase{T}.ViderProprieteCommand"/> exposée par cette <see cref="Lanlavik.Windows.Data.EntityViewBase{T}"/>.
        /// </summary>
        /// <remarks>
        /// Ce membre peut être utilisé pour liés des contrôles arbitraires à cette commande.
        /// Dans le cas où ces contrôles sont configurés pour interagir avec les composants compatibles avec les commandes (boutons, menus, etc), 
        /// ceux-ci pourront gérer l'état et l'interaction d'utilisateur avec la commande.
        /// </remarks>
        public Lanlavik.Windows.Input.ViewCommand ViderProprieteCommand
        {
            get
            {
                return this.GetValue<Lanlavik.Windows.Input.ViewCommand>(ViderProprieteCommandProperty);
            }
        }

        #endregion

        private static void ViderProprieteCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<MajGroupeeClientFournisseurDetailUIView> e)
        {
            MajGroupeeClientFournisseurDetailView maj = e.EntityView.MajGroupeeClientFournisseurValeur;
            if ((maj.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.IDFICTIF)
                || (maj.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.GROUPEMENT)
                || (maj.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.CODERRELIE)
                || (maj.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.COMPTECENTRALISATEUREMIS)
                || (maj.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.COMPTECENTRALISATEURRECU)
                || (maj.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.NUMEROOPPOSITION)
                || (maj.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.DOMICILIATION)
                || (maj.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.CLEDEPOT)
                || (maj.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.CLEAFFAIRE)
                || (maj.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.CLEJOURNAL)
                || (maj.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.CLECATEGORIE)
                || (maj.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.JOURBLOCAGEPAIEMENT)
                || (maj.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.CLEREMISE)
                || (maj.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.CLEFONCTION)
                || (maj.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.CLEMODEREGLEMENT)
                || (maj.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.NOMBRECOPIES)
                || (maj.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.CLERECOPROD)
                || (maj.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.TYPENOSINSTRUCT)
                || (maj.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.CLENATURETRANSAC))
            {
                e.CanExecute = false;
            }
            else
            {
                e.CanExecute = true;
            }                                      
        }

        private static void ViderProprieteCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<MajGroupeeClientFournisseurDetailUIView> e)
        {
            bool isEditing = false;
            MajGroupeeClientFournisseurDetailView maj = e.EntityView.MajGroupeeClientFournisseurValeur;
            try
            {
                if (!maj.IsEditing)
                {
                    //...alors on empeche les reset dans l'entité maitre
                    isEditing = true;
                    maj.BeginEdit();

                }

                maj.ValeurVide = true;

                e.EntityView.CouleurFondLigne = (Brush)new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
                e.EntityView.MajGroupeeClientFournisseurValeur.ActionVider = true;

                if (maj.ProprieteAModifier != ProprieteMajGroupeeClientFournisseurEnum.DEMASQUERLIGNE
                    && maj.ProprieteAModifier != ProprieteMajGroupeeClientFournisseurEnum.SUPPRIMERLIGNE)
                {
                    maj.AnnulerModifications();
                }

                e.EntityView.AEteModifie = true;
                e.EntityView.MajGroupeeClientFournisseurValeur.ActionVider = false;
            }

            finally
            {
                if (isEditing)
                {
                    maj.EndEdit();
                }
            }
        }

        #region AnnulerModificationCommand

        /// <summary>
        /// Cible de binding associée à la propriété 'AnnulerModificationCommand' d'une <see cref="Lanlavik.Windows.Data.EntityViewBase{T}"/> (voir <see cref="Lanlavik.Windows.Data.EntityViewBase{T}.AnnulerModificationCommand"/>).
        /// </summary>
        /// <remarks>Ce membre est destiné à être utilisé pour lier un contrôle d'interface utilisateur avec cette commande. Pour la gestion de cette commande, utilisez les membres
        /// <see cref="Lanlavik.Windows.Input.ViewCommand.CanExecute"/> ou <see cref="Lanlavik.Windows.Input.ViewCommand.Executed"/>.
        /// </remarks>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Required by EntityView infrastructure")]
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI>.ViewCommandProperty<MajGroupeeClientFournisseurDetailUIView> AnnulerModificationCommandProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI>.ViewCommandProperty<MajGroupeeClientFournisseurDetailUIView>("AnnulerModificationCommand", AnnulerModificationCommandProperty_Execute);
        /// <summary>
        /// Valeur de la propriété <see cref="Lanlavik.Windows.Data.EntityViewBase{T}.AnnulerModificationCommand"/> exposée par cette <see cref="Lanlavik.Windows.Data.EntityViewBase{T}"/>.
        /// </summary>
        /// <remarks>
        /// Ce membre peut être utilisé pour liés des contrôles arbitraires à cette commande.
        /// Dans le cas où ces contrôles sont configurés pour interagir avec les composants compatibles avec les commandes (boutons, menus, etc), 
        /// ceux-ci pourront gérer l'état et l'interaction d'utilisateur avec la commande.
        /// </remarks>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Required by EntityView infrastructure")]
        public Lanlavik.Windows.Input.ViewCommand AnnulerModificationCommand
        {
            get
            {
                return this.GetValue<Lanlavik.Windows.Input.ViewCommand>(AnnulerModificationCommandProperty);
            }
        }

        #endregion

        private static void AnnulerModificationCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<MajGroupeeClientFournisseurDetailUIView> e)
        {
            if (e.EntityView.AEteModifie || (bool)e.EntityView.MajGroupeeClientFournisseurValeur.ValeurVide)
            {
                e.EntityView.AnnulerModifications();
            }
        }

        /// <summary>
        /// Annule les modification de mon entité
        /// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "Lanlavik.Data.BusinessResult")]
        public void AnnulerModifications()
        {
            MajGroupeeClientFournisseurValeur.AnnulationEnCours = true;

            CouleurFondLigne = CouleurFondLigneSauvegardee;

            this.CancelEdit();

            this.MajGroupeeClientFournisseurValeur.AnnulerModifications();

            this.AEteModifie = false;

            ListView<MajGroupeeClientFournisseurDetailUIView> listViewWithState = this.Owner as ListView<MajGroupeeClientFournisseurDetailUIView>;
            if (listViewWithState != null && listViewWithState.Count > 0)
            {
                if (listViewWithState.Where(proprieteAModifier => proprieteAModifier.AEteModifie).Select(proprieteAModifier => proprieteAModifier.Entity).IsNullOrEmpty())
                {
                    base.Module.CancelEdit();
                }
            }

            MajGroupeeClientFournisseurValeur.AnnulationEnCours = false;
        }

        /// <summary>
        /// Donnée nécessaire aux règles pour le paramétrage comptable du dossier à travers le service fournit avec le DataProvider GestionComDataProvider
        /// </summary>
        public Data.BusinessResult<ComptaDossierParam> DonnerDossierParam()
        {
            return this.Module.InstanceFor<ComptaDataProvider>(ComptaDataProvider.DefaultDescription).ComptaDossierParamUIService.DonnerElement();
        }

        /// <summary>
        /// Donnée nécessaire aux règles pour le paramétrage comptable du dossier à travers le service fournit avec le DataProvider GestionComDataProvider
        /// </summary>
        public Data.BusinessResult<EntrepriseFacturante> DonnerEntrepriseFacturante(Guid societe)
        {
            return this.Module.InstanceFor<Lanlavik.GC.Common.CommonDataProvider>(Lanlavik.GC.Common.CommonDataProvider.DefaultDescription).EntrepriseFacturanteUIService.DonnerElement(societe);
        }

        /// <summary>
        /// Donnée nécessaire aux règles pour le paramétrage comptable du dossier à travers le service fournit avec le DataProvider GestionComDataProvider
        /// </summary>
        public Data.BusinessResult<Compte> DonnerCompte(Compte compte, CriteresListeComptes criteres)
        {
            return this.Module.InstanceFor<ComptesBusinessDataProvider>(ComptesBusinessDataProvider.DefaultDescription).LireCompte(compte, criteres, false);
        }

        #region Private Code

        private void ValeurStatutMvtPrdtSoumisAcciseProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetail, MajGroupeeClientFournisseurDetailView, GC.GestionCom.Tiers.StatutMvtProduitSoumisAccisesEnum?> e)
        {
            //remarque: maintien du vide
            if (!e.EntityView.AnnulationEnCours)
            {
                if (e.CurrentValue != null)
                {
                    this.CouleurFondLigne = (Brush)new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
                    this.AEteModifie = true;
                }
                else if (e.EntityView.ActionVider == false)
                {
                    this.AnnulerModifications();
                }
            }
        }

        private void ValeurTypeDeFacturationProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetail, MajGroupeeClientFournisseurDetailView, GC.GestionCom.Tiers.TiersCst.TypeFacturationEnum?> e)
        {
            //remarque: maintien du vide
            if (!e.EntityView.AnnulationEnCours)
            {
                if (e.CurrentValue != null)
                {
                    this.CouleurFondLigne = (Brush)new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
                    this.AEteModifie = true;
                }
                else if (e.EntityView.ActionVider == false)
                {
                    this.AnnulerModifications();
                }
            }
        }

        private void ValeurTypeDenominationProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetail, MajGroupeeClientFournisseurDetailView, CFGIP.General.Parametres.Tiers.TypeDenomination?> e)
        {
            //remarque: maintien du vide
            if (!e.EntityView.AnnulationEnCours)
            {
                if (e.CurrentValue != null)
                {
                    this.CouleurFondLigne = (Brush)new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
                    this.AEteModifie = true;
                }
                else if (e.EntityView.ActionVider == false)
                {
                    this.AnnulerModifications();
                }
            }
        }

        private void ValeurListGuidProperty_ItemsChanged(object sender, PrimitiveItemsChangedEventArgs<Guid> e)
        {
            if (!MajGroupeeClientFournisseurValeur.AnnulationEnCours)
            {
                //remarque: maintien du vide
                if (e.CurrentItems.Count > 0)
                {
                    this.CouleurFondLigne = (Brush)new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
                    this.AEteModifie = true;
                }
                else if (MajGroupeeClientFournisseurValeur.ActionVider == false)
                {
                    this.AnnulerModifications();
                }
            }
        }

        private void ValeurGuidProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetail, MajGroupeeClientFournisseurDetailView, Guid?> e)
        {
            //remarque: maintien du vide
            if (!e.EntityView.AnnulationEnCours)
            {
                if (e.CurrentValue != null)
                {
                    this.CouleurFondLigne = (Brush)new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
                    this.AEteModifie = true;
                }
                else if (e.EntityView.ActionVider == false)
                {
                    this.AnnulerModifications();
                }
            }
        }

        private void ValeurDtProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetail, MajGroupeeClientFournisseurDetailView, DateTime?> e)
        {
            //remarque: maintien du vide
            if (!e.EntityView.AnnulationEnCours)
            {
                if (e.CurrentValue != null)
                {
                    this.CouleurFondLigne = (Brush)new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
                    this.AEteModifie = true;
                }
                else if (e.EntityView.ActionVider == false)
                {
                    this.AnnulerModifications();
                }
            }
        }

        private void ValeurStringProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetail, MajGroupeeClientFournisseurDetailView, string> e)
        {
            if (!e.EntityView.AnnulationEnCours)
            {
                if (StringHelperGc.IsNullOrEmptyWithTrim(e.CurrentValue) == false)
                {
                    this.CouleurFondLigne = (Brush)new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
                    this.AEteModifie = true;
                }
                else if (e.EntityView.ActionVider == false)
                {
                    this.AnnulerModifications();
                }
            }
        }

        private void ValeurNumProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetail, MajGroupeeClientFournisseurDetailView, double?> e)
        {
            //remarque: maintien du vide
            if (!e.EntityView.AnnulationEnCours)
            {
                if (e.CurrentValue != null)
                {
                    this.CouleurFondLigne = (Brush)new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
                    this.AEteModifie = true;
                }
                else if (e.EntityView.ActionVider == false)
                {
                    this.AnnulerModifications();
                }
            }
        }

        private void ValeurBooleenProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetail, MajGroupeeClientFournisseurDetailView, bool?> e)
        {
            //remarque: maintien du vide
            if (!e.EntityView.AnnulationEnCours)
            {
                if (e.CurrentValue != null
                    && e.CurrentValue == true)
                {
                    this.CouleurFondLigne = (Brush)new BrushConverter().ConvertFrom(CommonCst.COULEUR_LIGNE_MAJGROUPEE_MODIFIEE);
                    this.AEteModifie = true;
                }
                else if (e.EntityView.ActionVider == false)
                {
                    this.AnnulerModifications();
                }
            }
        }

        private void CompteCentralisateurKeyProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI, MajGroupeeClientFournisseurDetailUIView, EntityKey> e)
        {
            // propagation en retour sur la propriété description associée
            if (e.CurrentValue != null)
            {
                var wasEditing = false;
                try
                {
                    if (!e.EntityView.MajGroupeeClientFournisseurValeur.IsEditing)
                    {
                        wasEditing = true;
                        e.EntityView.MajGroupeeClientFournisseurValeur.BeginEdit();
                    }
                    e.EntityView.MajGroupeeClientFournisseurValeur.ValeurString = e.CurrentValue["NumeroCompte"].ToString();
                }
                finally
                {
                    if (wasEditing)
                    {
                        e.EntityView.MajGroupeeClientFournisseurValeur.EndEdit();
                    }
                }
            }
        }

        private void CompteCentralisateurPrimeurKeyProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI, MajGroupeeClientFournisseurDetailUIView, EntityKey> e)
        {
            // propagation en retour sur la propriété description associée
            if (e.CurrentValue != null)
            {
                var wasEditing = false;
                try
                {
                    if (!e.EntityView.MajGroupeeClientFournisseurValeur.IsEditing)
                    {
                        wasEditing = true;
                        e.EntityView.MajGroupeeClientFournisseurValeur.BeginEdit();
                    }
                    e.EntityView.MajGroupeeClientFournisseurValeur.ValeurString = e.CurrentValue["NumeroCompte"].ToString();
                }
                finally
                {
                    if (wasEditing)
                    {
                        e.EntityView.MajGroupeeClientFournisseurValeur.EndEdit();
                    }
                }
            }
        }

        #region Controles de la saisie
        /// <summary>
        /// Il est interdit de mettre un compte centralisateur sur un compte saisissable ou avec lettrage correspondant
        /// </summary>
        private void CompteCentralisateurKeyProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI, MajGroupeeClientFournisseurDetailUIView, EntityKey> e)
        {
            if (e.ProposedValue != null)
            {

                BusinessResult busResultCpt = new BusinessResult();

                if (!StringHelperGc.ContientUniquementChiffre(e.ProposedValue["NumeroCompte"].ToString()))
                {
                    busResultCpt.AddWarning(() => e.EntityView.CompteCentralisateurKey,
                        GC.GestionCom.BusinessErrorKindsGestionCom.SaisieClientFournisseur.CompteCentralisateurAvecLettre,
                        GC.GestionCom.BusinessErrorResGestionCom.ClientFournisseur.CompteCentralisateurAvecLettre);
                }

                e.EntityView.CheckBusinessResult(busResultCpt);

                #region controle de classe
                ControlerCompteCentralisateurTiers(e);
                #endregion


            }

        }

        private void CompteCentralisateurPrimeurKeyProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI, MajGroupeeClientFournisseurDetailUIView, EntityKey> e)
        {
            if (e.ProposedValue != null)
            {

                BusinessResult busResultCpt = new BusinessResult();

                if (!StringHelperGc.ContientUniquementChiffre(e.ProposedValue["NumeroCompte"].ToString()))
                {
                    busResultCpt.AddWarning(() => e.EntityView.CompteCentralisateurKey,
                        GC.GestionCom.BusinessErrorKindsGestionCom.SaisieClientFournisseur.CompteCentralisateurAvecLettre,
                        GC.GestionCom.BusinessErrorResGestionCom.ClientFournisseur.CompteCentralisateurAvecLettre);
                }

                BusinessResult<bool> resInterval = ComptaUIRules.VerifierAppartenanceIntervalleCompte(null, e.ProposedValue["NumeroCompte"].ToString(), ComptaCst.IntervalleCompte.IntervalleTiers);
                if (!resInterval.IsSuccess || !resInterval.Value)
                {
                    e.BusinessResult.AddError(() => e.EntityView.CompteCentralisateurKey, GC.GestionCom.BusinessErrorKindsGestionCom.ListeParamComptable.RadicalIntervalleTiers,
                        GC.GestionCom.BusinessErrorResGestionCom.ListeParamComptable.RadicalIntervalleTiers);
                }

                e.EntityView.CheckBusinessResult(busResultCpt);

            }

        }


        private void ControlerCompteCentralisateurTiers(UpdatablePropertyChangingEventArgs<GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI, MajGroupeeClientFournisseurDetailUIView, EntityKey> e)
        {
            Compte compte = new Compte()
            {
                Societe = (Guid)e.ProposedValue["Societe"],
                Exercice = (int)e.ProposedValue["Exercice"],
                NumeroCompte = (string)e.ProposedValue["NumeroCompte"],
            };

            e.BusinessResult.Merge(ComptaUIRules.ControlerCompteCentralisateurTiers(compte, this));
        }

        #endregion



        private void MajGroupeeClientFournisseurDetailUIViewInstance_Initialized(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyInitializedEventArgs<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI, MajGroupeeClientFournisseurDetailUIView> e)
        {
            switch (TypeValeurUtilise)
            {
                case TypeValeurMajGroupeeClientFournisseurEnum.ListeZoneLibre:
                    if (this.MajGroupeeClientFournisseurValeur.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.ZONELIBRE)
                        ValeursZoneLibreListeLookupModule.LookupEvents[MajGroupeeClientFournisseurDetailView.ValeurGuidProperty].Initialize += MajGroupeeClientFournisseurDetailUIView_Initialize;
                    break;
                case TypeValeurMajGroupeeClientFournisseurEnum.DocTypeFiscalOuImpression:
                    if (this.MajGroupeeClientFournisseurValeur.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.TYPEFACTURECOMM
                        || this.MajGroupeeClientFournisseurValeur.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.TYPEAVOIRCOMM
                        || this.MajGroupeeClientFournisseurValeur.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.TYPEBORDEREAUCOMM
                        || this.MajGroupeeClientFournisseurValeur.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.TYPEFACTUREFISC
                        || this.MajGroupeeClientFournisseurValeur.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.TYPEAVOIRFISC
                        || this.MajGroupeeClientFournisseurValeur.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.TYPEBORDEREAUFISC
                        || this.MajGroupeeClientFournisseurValeur.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.TYPEETIQUETTECOLIS
                        || this.MajGroupeeClientFournisseurValeur.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.TYPEETIQUETTEPALETTE
                        || this.MajGroupeeClientFournisseurValeur.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.TYPEFACTUREEXP
                        || this.MajGroupeeClientFournisseurValeur.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.TYPEAVOIREXP
                        || this.MajGroupeeClientFournisseurValeur.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.TYPEEXPFICHEFRIGO
                        || this.MajGroupeeClientFournisseurValeur.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.TYPEBORDEREAUEXP)
                    {
                        FormImpressionLookupModule.LookupEvents[MajGroupeeClientFournisseurDetailView.ValeurStringProperty].Initialize += MajGroupeeClientFournisseurDetailUIView_Initialize;
                    }
                    break;
                case TypeValeurMajGroupeeClientFournisseurEnum.CompteEmis:
                    CompteLookupModule.LookupEvents[CompteCentralisateurKeyProperty].Initialize += LookupCompteCentralisateur_Initialize;
                    this.ValeurMaxLength = CommonCst.TailleDonnees.COMPTE_TAILLE;
                    this.ValeurCharacterCasing = CharacterCasing.Upper;
                    break;
                case TypeValeurMajGroupeeClientFournisseurEnum.CompteRecu:
                    CompteLookupModule.LookupEvents[CompteCentralisateurPrimeurKeyProperty].Initialize += LookupCompteCentralisateurPrimeur_Initialize;
                    this.ValeurMaxLength = CommonCst.TailleDonnees.COMPTE_TAILLE;
                    this.ValeurCharacterCasing = CharacterCasing.Upper;
                    break;                
                case TypeValeurMajGroupeeClientFournisseurEnum.SiteWeb:
                    if (this.MajGroupeeClientFournisseurValeur.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.SIREN)
                    {
                        this.ValeurMaxLength = CommonCst.TailleDonnees.SIREN_TAILLE;
                        this.ValeurFilterChar = Lanlavik.GC.Common.CommonCst.CARACTERES_CHIFFRE;
                        this.ValeurFilterCharMode = Lanlavik.Windows.Controls.FilterCharMode.Include;
                        this.ValeurCharacterCasing = CharacterCasing.Normal;
                    }
                    else if (this.MajGroupeeClientFournisseurValeur.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.ADRESSESITEWEB)
                    {
                        this.ValeurMaxLength = CommonCst.TailleDonnees.SITEWEB_CFGIP_TAILLE;
                        this.ValeurCharacterCasing = CharacterCasing.Normal;
                    }
                    else if (this.MajGroupeeClientFournisseurValeur.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.ZONELIBRE)
                    {
                        this.ValeurMaxLength = CommonCst.TailleDonnees.LIBELLE_ZONESLIBRES_TIERS;
                        this.ValeurCharacterCasing = CharacterCasing.Normal;
                    }
                    break;
                case TypeValeurMajGroupeeClientFournisseurEnum.Decimal:
                    if (this.MajGroupeeClientFournisseurValeur.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.SEUILBLOCAGEELG
                        || this.MajGroupeeClientFournisseurValeur.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.ENCOURSPERMIS
                        || this.MajGroupeeClientFournisseurValeur.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.ENCOURSMAX
                        || this.MajGroupeeClientFournisseurValeur.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.ENCOURSINOPPOSABLE)
                    {
                        this.ValeurMaxLength = 17;
                        this.ValeurFixedDecimal = true;
                        this.ValeurFormatText = "#0.00";
                        this.ValeurTextType = Lanlavik.Windows.Controls.TextType.Decimal;
                    }
                    else if (this.MajGroupeeClientFournisseurValeur.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.CLEJOURNAL
                        || this.MajGroupeeClientFournisseurValeur.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.CLECATEGORIE
                        || this.MajGroupeeClientFournisseurValeur.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.JOURBLOCAGEPAIEMENT
                        || this.MajGroupeeClientFournisseurValeur.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.CLEREMISE
                        || this.MajGroupeeClientFournisseurValeur.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.CLEFONCTION
                        || this.MajGroupeeClientFournisseurValeur.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.CLEMODEREGLEMENT
                        || this.MajGroupeeClientFournisseurValeur.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.NOMBRECOPIES)
                    {
                        this.ValeurMaxLength = 1;
                        this.ValeurFixedDecimal = false;
                        this.ValeurFormatText = "0";
                        this.ValeurTextType = Lanlavik.Windows.Controls.TextType.Decimal;
                    }
                    else
                    {
                        if (this.MajGroupeeClientFournisseurValeur.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.ZONELIBRE)
                        {
                            this.ValeurMaxLength = CommonCst.TailleDonnees.LIBELLE_ZONESLIBRES_TIERS;
                            this.ValeurCharacterCasing = CharacterCasing.Normal;
                        }
                        
                    }
                    break;
            }
        }

        private void LookupCompteCentralisateurPrimeur_Initialize(object sender, InitializeLookupModuleEventArgs<CompteParams> e)
        {
            // initialisation du filtre comme référence pour la lookup, les règles sont appelées quand l'utilisateur choisit un compte
            ComptaUIRules.InitialiserFiltreCompteCentralisateur(e.Params);

            if (this.TypeTiers == TypeTiersEnum.Client)
            {
                e.Params.IntervalleCompte = IntervalleCompteEnum.DebutClientRecu;
            }
            else if (this.TypeTiers == TypeTiersEnum.Fournisseur)
            {
                e.Params.IntervalleCompte = IntervalleCompteEnum.DebutFournisseurRecu;
            }


        }

        private void LookupCompteCentralisateur_Initialize(object sender, InitializeLookupModuleEventArgs<CompteParams> e)
        {
            // initialisation du filtre comme référence pour la lookup, les règles sont appelées quand l'utilisateur choisit un compte
            ComptaUIRules.InitialiserFiltreCompteCentralisateur(e.Params);

            if (this.TypeTiers == TypeTiersEnum.Client)
            {
                e.Params.IntervalleCompte = IntervalleCompteEnum.DebutClientEmis;
            }
            else if (this.TypeTiers == TypeTiersEnum.Fournisseur)
            {
                e.Params.IntervalleCompte = IntervalleCompteEnum.DebutFournisseurEmis;
            }


        }

        private void MajGroupeeClientFournisseurDetailUIView_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.GC.GestionCom.Tiers.TiersZoneLibreLookupFilter> e)
        {
            if (this.MajGroupeeClientFournisseurValeur.ZoneLibreId != null)
            {
                e.Params.ZoneLibreId = (Guid)MajGroupeeClientFournisseurValeur.ZoneLibreId;
            }
        }

        private void MajGroupeeClientFournisseurDetailUIView_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.GC.Common.Lookup.FormImpressionLookupFilter> e)
        {
            if (MajGroupeeClientFournisseurValeur.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.TYPEETIQUETTECOLIS)
            {
                e.Params.FormType = CommonCst.TypForm.TypFormEXPEtiquetteColis;
            }
            else if (MajGroupeeClientFournisseurValeur.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.TYPEETIQUETTEPALETTE)
            {
                e.Params.FormType = CommonCst.TypForm.TypFormEXPEtiquettePalette;
            }
            else
            {
                e.Params.FormType = CommonCst.TypForm.TypForm_Doc;
            }
        }

        #endregion

        #region Code Généré

        #region GroupeId

        /// <summary>
        /// Obtient ou définit la valeur de la propriété d'entité <see cref="GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI.GroupeId"/>.
        /// </summary>
        /// <remarks>Ce membre référence le descripteur <see cref="GroupeIdProperty"/>.</remarks>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<GC.GestionCom.Tiers.MajGroupeeClientFournisseurGroupementEnum> GroupeId
        {
        	get
        	{
        		return this.GetValue<System.Nullable<GC.GestionCom.Tiers.MajGroupeeClientFournisseurGroupementEnum>>(GroupeIdProperty);
        	}
        	set
        	{
        	    this.SetValue<System.Nullable<GC.GestionCom.Tiers.MajGroupeeClientFournisseurGroupementEnum>>(GroupeIdProperty, value);
        	}
        }

        #endregion

        #region Kind

        /// <summary>
        /// Obtient ou définit la valeur de la propriété d'entité <see cref="GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI.Kind"/>.
        /// </summary>
        /// <remarks>Ce membre référence le descripteur <see cref="KindProperty"/>.</remarks>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Kind
        {
        	get
        	{
        		return this.GetValue<string>(KindProperty);
        	}
        	set
        	{
        	    this.SetValue<string>(KindProperty, value);
        	}
        }

        #endregion

        #region Libelle

        /// <summary>
        /// Obtient ou définit la valeur de la propriété d'entité <see cref="GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI.Libelle"/>.
        /// </summary>
        /// <remarks>Ce membre référence le descripteur <see cref="LibelleProperty"/>.</remarks>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Libelle
        {
        	get
        	{
        		return this.GetValue<string>(LibelleProperty);
        	}
        	set
        	{
        	    this.SetValue<string>(LibelleProperty, value);
        	}
        }

        #endregion

        #region LibelleDynamique

        /// <summary>
        /// Obtient ou définit la valeur de la propriété d'entité <see cref="GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI.LibelleDynamique"/>.
        /// </summary>
        /// <remarks>Ce membre référence le descripteur <see cref="LibelleDynamiqueProperty"/>.</remarks>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string LibelleDynamique
        {
        	get
        	{
        		return this.GetValue<string>(LibelleDynamiqueProperty);
        	}
        	set
        	{
        	    this.SetValue<string>(LibelleDynamiqueProperty, value);
        	}
        }

        #endregion

        #region MajGroupeeClientFournisseurValeur

        /// <summary>
        /// Obtient la référence associée à la propriété d'entité <see cref="GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI.MajGroupeeClientFournisseurValeur"/>.
        /// </summary>
        /// <remarks>Ce membre référence le descripteur <see cref="MajGroupeeClientFournisseurValeurProperty"/>.</remarks>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public MajGroupeeClientFournisseurDetailView MajGroupeeClientFournisseurValeur
        {
        	get
        	{
        		return this.GetValue<MajGroupeeClientFournisseurDetailView>(MajGroupeeClientFournisseurValeurProperty);
        	}
        }

        #endregion

        #region TypeTiers

        /// <summary>
        /// Obtient ou définit la valeur de la propriété d'entité <see cref="GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI.TypeTiers"/>.
        /// </summary>
        /// <remarks>Ce membre référence le descripteur <see cref="TypeTiersProperty"/>.</remarks>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public GC.GestionCom.Tiers.TypeTiersEnum TypeTiers
        {
        	get
        	{
        		return this.GetValue<GC.GestionCom.Tiers.TypeTiersEnum>(TypeTiersProperty);
        	}
        	set
        	{
        	    this.SetValue<GC.GestionCom.Tiers.TypeTiersEnum>(TypeTiersProperty, value);
        	}
        }

        #endregion

        #region TypeValeurUtilise

        /// <summary>
        /// Obtient ou définit la valeur de la propriété d'entité <see cref="GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI.TypeValeurUtilise"/>.
        /// </summary>
        /// <remarks>Ce membre référence le descripteur <see cref="TypeValeurUtiliseProperty"/>.</remarks>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public GC.GestionCom.Tiers.TypeValeurMajGroupeeClientFournisseurEnum TypeValeurUtilise
        {
        	get
        	{
        		return this.GetValue<GC.GestionCom.Tiers.TypeValeurMajGroupeeClientFournisseurEnum>(TypeValeurUtiliseProperty);
        	}
        	set
        	{
        	    this.SetValue<GC.GestionCom.Tiers.TypeValeurMajGroupeeClientFournisseurEnum>(TypeValeurUtiliseProperty, value);
        	}
        }

        #endregion

        #region IdFictifOutils

        /// <summary>
        /// Obtient ou définit la valeur de la propriété d'entité <see cref="GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI.IdFictifOutils"/>.
        /// </summary>
        /// <remarks>Ce membre référence le descripteur <see cref="IdFictifOutilsProperty"/>.</remarks>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid IdFictifOutils
        {
        	get
        	{
        		return this.GetValue<System.Guid>(IdFictifOutilsProperty);
        	}
        	set
        	{
        	    this.SetValue<System.Guid>(IdFictifOutilsProperty, value);
        	}
        }

        #endregion

        #region EntityInstanceProperty
        /// <summary>
        /// Propriété d'instance d'EntityView pour l'instance de <see cref="GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI"/> portée par l'EntityView.
        /// </summary>
        /// <remarks>Ce membre est un reflet du membre d'instance <see cref="EntityViewBase{GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI}.Instance"/>. Il permet d'exploiter les fonctionnalités d'accès à l'infrastructure de données de l'EntityView au travers d'implémentation de contrôles utilisateur.</remarks>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Required by EntityView infrastructure")]
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI, MajGroupeeClientFournisseurDetailUIView> MajGroupeeClientFournisseurDetailUIViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI, MajGroupeeClientFournisseurDetailUIView>();
        #endregion
        #region EntityValueProperty
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Required by EntityView infrastructure")]
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI, MajGroupeeClientFournisseurDetailUIView, System.Nullable<GC.GestionCom.Tiers.MajGroupeeClientFournisseurGroupementEnum>> GroupeIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI, MajGroupeeClientFournisseurDetailUIView, System.Nullable<GC.GestionCom.Tiers.MajGroupeeClientFournisseurGroupementEnum>>("GroupeId");
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Required by EntityView infrastructure")]
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI, MajGroupeeClientFournisseurDetailUIView, string> KindProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI, MajGroupeeClientFournisseurDetailUIView, string>("Kind");
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Required by EntityView infrastructure")]
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI, MajGroupeeClientFournisseurDetailUIView, string> LibelleProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI, MajGroupeeClientFournisseurDetailUIView, string>("Libelle");
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Required by EntityView infrastructure")]
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI, MajGroupeeClientFournisseurDetailUIView, string> LibelleDynamiqueProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI, MajGroupeeClientFournisseurDetailUIView, string>("LibelleDynamique");
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Required by EntityView infrastructure")]
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI, MajGroupeeClientFournisseurDetailUIView, GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetail, MajGroupeeClientFournisseurDetailView> MajGroupeeClientFournisseurValeurProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI, MajGroupeeClientFournisseurDetailUIView, GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetail, MajGroupeeClientFournisseurDetailView>("MajGroupeeClientFournisseurValeur");
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Required by EntityView infrastructure")]
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI, MajGroupeeClientFournisseurDetailUIView, GC.GestionCom.Tiers.TypeTiersEnum> TypeTiersProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI, MajGroupeeClientFournisseurDetailUIView, GC.GestionCom.Tiers.TypeTiersEnum>("TypeTiers");
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Required by EntityView infrastructure")]
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI, MajGroupeeClientFournisseurDetailUIView, GC.GestionCom.Tiers.TypeValeurMajGroupeeClientFournisseurEnum> TypeValeurUtiliseProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI, MajGroupeeClientFournisseurDetailUIView, GC.GestionCom.Tiers.TypeValeurMajGroupeeClientFournisseurEnum>("TypeValeurUtilise");
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Required by EntityView infrastructure")]
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI, MajGroupeeClientFournisseurDetailUIView, System.Guid> IdFictifOutilsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.MajGroupeeClientFournisseurDetailUI, MajGroupeeClientFournisseurDetailUIView, System.Guid>("IdFictifOutils");
		#endregion

		#endregion
	}
}
