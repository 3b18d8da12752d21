/*
 * Drives a dialog where the user picks which word processor letters and mailings use. The
 * constructor adds an item and wires the path property to it.
 * InitialiserSelectionTraitementDeTexte must then be called: it keeps the processors available on
 * the workstation as flags and reduces the parameter to one selected processor, chosen by a fixed
 * priority. The visibility getters hide each radio button whose flag is missing.
 * AutreTraitementDeTexteEstSelectionne enables the path entry only for the "other" choice. A path
 * chosen in the file dialog goes through the property's Changed handler into the current item;
 * Valider checks it, ends the edit and closes with true, while Annuler closes with false.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.GC.GestionCom.GRC.Views;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Rights;

namespace Lanlavik.GC.GestionCom.GRC.SaisieCourrierMailing
{
    /// <summary>
    /// Classe de gestion des événements et des données sur la vue de saisie des types de traitement de texte (courrier/mailing) 
    /// </summary>
    /// <since>11.0</since>
    /// <see cref="Lanlavik.Windows.Data.UIItemModule{ParamCourrierMailingUI,ParamCourrierMailingUIView}"/>
    /// <version>7200</version>
    public class SaisieParamTraitementDeTexteCourrierMailingModule : UIItemModule<ParamCourrierMailingUI, ParamCourrierMailingUIView>
    {
        #region Constructeurs

        /// <summary>
        /// Besides the path subscription, the constructor adds an item through the manager, because
        /// the change handler, the initialisation method and the commands all dereference
        /// CurrentItem.
        /// </summary>
        public SaisieParamTraitementDeTexteCourrierMailingModule()
            : base(UIModuleBaseOptions.NotNotifyEditing)
        {
            // Each change to the path property is forwarded to the item's parameter object by the
            // handler below, so the UI property and the stored parameter stay in step.
            CheminAutreTraitementDeTexteRenseigneProperty.Changed +=
                new EventHandler<UpdatablePropertyChangedEventArgs<ItemOfEntity<ParamCourrierMailingUI>,
                                SaisieParamTraitementDeTexteCourrierMailingModule, string>>(CheminAutreTraitementDeTexteRenseigneProperty_Changed);
            this.Manager.Add();
        }

        /// <summary>
        /// Runs for every assignment of CheminAutreTraitementDeTexteRenseigne, whether it comes
        /// from the file dialog command or from InitialiserSelectionTraitementDeTexte.
        /// </summary>
        void CheminAutreTraitementDeTexteRenseigneProperty_Changed(object sender,
                                                    UpdatablePropertyChangedEventArgs<ItemOfEntity<ParamCourrierMailingUI>,
                                                    SaisieParamTraitementDeTexteCourrierMailingModule, string> e)
        {
            // The parameter object is put into edit mode before its path is overwritten; the
            // matching EndEdit on the module happens only in the Valider command.
            this.CurrentItem.ParamTypeTraitementDeTexte.BeginEdit();
            this.CurrentItem.ParamTypeTraitementDeTexte.CheminAutreTraitementDeTexte = this.CheminAutreTraitementDeTexteRenseigne;
        }
        #endregion

        #region Méthode publique
        /// <summary>
        /// Méthode d'initialisation des propriétés du module de saisie en cours
        /// </summary>
        /// <param name="param">Objet permettant de récupérer les valeurs des propriétés des types de traitement de texte</param>
        public void InitialiserSelectionTraitementDeTexte(ParamTypeTraitementDeTexteUI param)
        {
            // The full set of flags is saved before param.TypeTraitementDeTexte is overwritten
            // below, because the visibility getters keep reading every available processor from
            // this copy.
            ListeTraitementDeTexte = param.TypeTraitementDeTexte;

            // Priority order is Autre, Word, OpenOffice, Word365, Aucun, and the first flag
            // present becomes the single selected value. Example: flags Word|OpenOffice select
            // Word, while ListeTraitementDeTexte keeps Word|OpenOffice so both buttons stay
            // visible. If no branch matches, the parameter keeps its incoming value.
            if (ListeTraitementDeTexte.HasFlag(TypeTraitementDeTexteEnum.AutreTraitementDeTexte))
            {
                param.TypeTraitementDeTexte = TypeTraitementDeTexteEnum.AutreTraitementDeTexte;
            }
            else if (ListeTraitementDeTexte.HasFlag(TypeTraitementDeTexteEnum.Word))
            {
                param.TypeTraitementDeTexte = TypeTraitementDeTexteEnum.Word;
            }
            else if (ListeTraitementDeTexte.HasFlag(TypeTraitementDeTexteEnum.OpenOffice))
            {
                param.TypeTraitementDeTexte = TypeTraitementDeTexteEnum.OpenOffice;
            }
            else if (ListeTraitementDeTexte.HasFlag(TypeTraitementDeTexteEnum.Word365))
            {
                param.TypeTraitementDeTexte = TypeTraitementDeTexteEnum.Word365;
            }
            else if (ListeTraitementDeTexte.HasFlag(TypeTraitementDeTexteEnum.AucunTraitementDeTexte))
            {
                param.TypeTraitementDeTexte = TypeTraitementDeTexteEnum.AucunTraitementDeTexte;
            }
            // The module enters edit mode before the parameter is attached to the entity, so this
            // initial selection is part of the edit that Valider ends.
            this.BeginEdit();
            this.CurrentItem.Entity.ParamTypeTraitementDeTexte = param; 
            // Only a non-empty path is pushed to the UI property; assigning it raises the Changed
            // handler, which writes the same value back into param, now attached to the current
            // item.
            if (!param.CheminAutreTraitementDeTexte.IsNullOrEmpty())
            {
                CheminAutreTraitementDeTexteRenseigne = param.CheminAutreTraitementDeTexte;
            }
        }
        #endregion

        #region Propriétés

        #region Propriétés
        /// <summary>
        /// Holds the flags of the processors available on the workstation; in this class it is only
        /// assigned by InitialiserSelectionTraitementDeTexte.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<ParamCourrierMailingUI>>.ViewValueProperty<SaisieParamTraitementDeTexteCourrierMailingModule, TypeTraitementDeTexteEnum> ListeTraitementDeTexteProperty = new ViewBase<ItemOfEntity<ParamCourrierMailingUI>>.ViewValueProperty<SaisieParamTraitementDeTexteCourrierMailingModule, TypeTraitementDeTexteEnum>("ListeTraitementDeTexte");
        /// <summary>
        /// Propriété permettant de connaître les types de traitements de texte disponibles sur la workstation
        /// </summary>
        ///<version>7200</version>
        public TypeTraitementDeTexteEnum ListeTraitementDeTexte
        {
            get { return this.GetValue(ListeTraitementDeTexteProperty); }
            set { this.SetValue(ListeTraitementDeTexteProperty, value); }
        }
        /// <summary>
        /// The path shown in the dialog; values reach the stored parameter only through this
        /// property's Changed event, subscribed in the constructor.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<ParamCourrierMailingUI>>.ViewValueProperty<SaisieParamTraitementDeTexteCourrierMailingModule, string> CheminAutreTraitementDeTexteRenseigneProperty = new ViewBase<ItemOfEntity<ParamCourrierMailingUI>>.ViewValueProperty<SaisieParamTraitementDeTexteCourrierMailingModule, string>("CheminAutreTraitementDeTexteRenseigne");
        /// <summary>
        /// Propriété permettant de connaître le chemin renseigné lorsque l'on souhaite 
        /// sélectionner un autre traitement de texte
        /// </summary>
        ///<version>7200</version>
        public string CheminAutreTraitementDeTexteRenseigne
        {
            get { return this.GetValue(CheminAutreTraitementDeTexteRenseigneProperty); }
            set { this.SetValue(CheminAutreTraitementDeTexteRenseigneProperty, value); }
        }

        /// <summary>
        /// This visibility property and the three after it have a getter only, computed from
        /// ListeTraitementDeTexte each time it is read.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<ParamCourrierMailingUI>>.ViewValueProperty<SaisieParamTraitementDeTexteCourrierMailingModule, Visibility> VisibiliteWordProperty = new ViewBase<ItemOfEntity<ParamCourrierMailingUI>>.ViewValueProperty<SaisieParamTraitementDeTexteCourrierMailingModule, Visibility>("VisibiliteWord");
        /// <summary>
        /// Propriété permettant de connaître la visibilité du RadioButton Word en fonction des types de traitements de texte disponibles
        /// </summary>
        ///<version>7200</version>
        public Visibility VisibiliteWord
        {
            get
            {
                // The Word radio button is collapsed when the Word flag is absent and visible
                // otherwise; the OpenOffice and Word365 getters follow the same pattern.
                if (!ListeTraitementDeTexte.HasFlag(TypeTraitementDeTexteEnum.Word))
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        public static readonly ViewBase<ItemOfEntity<ParamCourrierMailingUI>>.ViewValueProperty<SaisieParamTraitementDeTexteCourrierMailingModule, Visibility> VisibiliteOpenOfficeProperty = new ViewBase<ItemOfEntity<ParamCourrierMailingUI>>.ViewValueProperty<SaisieParamTraitementDeTexteCourrierMailingModule, Visibility>("VisibiliteOpenOffice");
        /// <summary>
        /// Propriété permettant de connaître la visibilité du RadioButton OpenOffice en fonction des types de traitements de texte disponibles
        /// </summary>
        ///<version>7200</version>
        public Visibility VisibiliteOpenOffice
        {
            get
            {
                if (!ListeTraitementDeTexte.HasFlag(TypeTraitementDeTexteEnum.OpenOffice))
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        public static readonly ViewBase<ItemOfEntity<ParamCourrierMailingUI>>.ViewValueProperty<SaisieParamTraitementDeTexteCourrierMailingModule, Visibility> VisibiliteWord365Property = new ViewBase<ItemOfEntity<ParamCourrierMailingUI>>.ViewValueProperty<SaisieParamTraitementDeTexteCourrierMailingModule, Visibility>("VisibiliteWord365");
        /// <summary>
        /// Propriété permettant de connaître la visibilité du RadioButton Word365 en fonction des types de traitements de texte disponibles
        /// </summary>
        ///<version>8600</version>
        public Visibility VisibiliteWord365
        {
            get
            {
                if (!ListeTraitementDeTexte.HasFlag(TypeTraitementDeTexteEnum.Word365))
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        public static readonly ViewBase<ItemOfEntity<ParamCourrierMailingUI>>.ViewValueProperty<SaisieParamTraitementDeTexteCourrierMailingModule, Visibility> VisibiliteAucunTraitementdeTexteProperty = new ViewBase<ItemOfEntity<ParamCourrierMailingUI>>.ViewValueProperty<SaisieParamTraitementDeTexteCourrierMailingModule, Visibility>("VisibiliteAucunTraitementdeTexte");
        /// <summary>
        /// Propriété permettant de connaître la visibilité du RadioButton AucunTraitementDeTexte en fonction des types de traitements de texte disponibles
        /// </summary>
        ///<version>7200</version>
        public Visibility VisibiliteAucunTraitementdeTexte
        {
            get
            {
                // For an enum backed by int, GetHashCode returns the numeric value, so in that
                // case the "none" button is visible only when no flag at all is set, and hidden as
                // soon as any processor is available.
                if (ListeTraitementDeTexte.GetHashCode() != 0)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }
        /// <summary>
        /// Returns a RightType rather than a bool so the view can make the path entry interactive
        /// or disabled.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<ParamCourrierMailingUI>>.ViewValueProperty<SaisieParamTraitementDeTexteCourrierMailingModule, RightType> AutreTraitementDeTexteEstSelectionneProperty = new ViewBase<ItemOfEntity<ParamCourrierMailingUI>>.ViewValueProperty<SaisieParamTraitementDeTexteCourrierMailingModule, RightType>("AutreTraitementDeTexteEstSelectionne");
        /// <summary>
        /// Propriété permettant de connaître le type de traitement de texte sélectionné
        /// </summary>
        ///<version>7200</version>
        [DependOn("CurrentItem.ParamTypeTraitementDeTexte.TypeTraitementDeTexte")]
        public RightType AutreTraitementDeTexteEstSelectionne
        {
            get
            {
                // Before an item or its parameter exists, the path entry is disabled; afterwards
                // it is interactive only while "other" is the selected type.
                if (this.CurrentItem != null && this.CurrentItem.ParamTypeTraitementDeTexte!=null)
                {
                    if (CurrentItem.ParamTypeTraitementDeTexte.TypeTraitementDeTexte != TypeTraitementDeTexteEnum.AutreTraitementDeTexte)
                    {
                        return RightType.Disabled;
                    }
                    return RightType.Interactive;
                }
                return RightType.Disabled;
            }
        }
        #endregion

        #region Commandes

        /// <summary>
        /// Registers the command under its name and binds it to the static handler below, which
        /// receives the module as e.EntityView.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<ParamCourrierMailingUI>>.ViewCommandProperty<SaisieParamTraitementDeTexteCourrierMailingModule> SelectionDuCheminCommandProperty = new ViewBase<ItemOfEntity<ParamCourrierMailingUI>>.ViewCommandProperty<SaisieParamTraitementDeTexteCourrierMailingModule>("SelectionDuCheminCommand", SelectionDuCheminCommandProperty_Execute);
        /// <summary>
        /// Commande "Sélection du chemin" permettant de récupérer le chemin d'accès de l'exécutable souhaité par l'utilisateur pour les courriers mailings
        /// </summary>
        ///<version>7200</version>
        public ViewCommand SelectionDuCheminCommand
        {
            get { return this.GetValue(SelectionDuCheminCommandProperty); }
        }

        private static void SelectionDuCheminCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamTraitementDeTexteCourrierMailingModule> e)
        {
            // Opens a file selector filtered on executables, with the filter label taken from the
            // application resources.
            var f = FileDialog.SelectFile("", false, "GestionCom.GRC.SaisieParamTraitementDeTexteCourrierMailingForm.SelectionTraitementDeTexte",
                                    ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieParamTraitementDeTexteCourrierMailingForm.FichierExe") + "|*.exe");
            // The path is applied only when the dialog result passes CheckBusinessResult and
            // carries a value; First takes the first selected path and would throw on an empty
            // collection.
            if (e.EntityView.CheckBusinessResult(f) && null != f.Value)
            {
                // Setting the path property raises its Changed handler, which copies the chosen
                // executable into the item's parameter.
                e.EntityView.BeginEdit();
                e.EntityView.CheminAutreTraitementDeTexteRenseigne = f.Value.First(); 
            }
        }

        public static readonly ViewBase<ItemOfEntity<ParamCourrierMailingUI>>.ViewCommandProperty<SaisieParamTraitementDeTexteCourrierMailingModule> ValiderCommandProperty = new ViewBase<ItemOfEntity<ParamCourrierMailingUI>>.ViewCommandProperty<SaisieParamTraitementDeTexteCourrierMailingModule>("ValiderCommand", ValiderCommandProperty_Execute);
        /// <summary>
        /// Commande "Valider" permettant d'enregistrer les changements qui ont été apportés sur la vue des courriers/mailing
        /// </summary>
        ///<version>7200</version>
        public ViewCommand ValiderCommand
        {
            get { return this.GetValue(ValiderCommandProperty); }
        }

        private static void ValiderCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamTraitementDeTexteCourrierMailingModule> e)
        {
            // Selecting "other" without a path shows an information message; the edit stays open
            // and the window is not closed, so the user can pick a path and validate again.
            if (e.EntityView.CurrentItem.ParamTypeTraitementDeTexte.TypeTraitementDeTexte == TypeTraitementDeTexteEnum.AutreTraitementDeTexte &&
                string.IsNullOrEmpty(e.EntityView.CurrentItem.ParamTypeTraitementDeTexte.CheminAutreTraitementDeTexte))
            {
                DialogBox.ShowInformation(ApplicationResources.Instance.GetString("GestionCom.GRC.SaisieCourrierMailing.CheminNonRenseigne"));
            }
            else
            {
                // EndEdit ends the edit begun during initialisation and path selection before the
                // form closes with true.
                e.EntityView.EndEdit();
                UIFormProxy<SaisieParamTraitementDeTexteCourrierMailingFormProxy>.Instance.FermerFenetre(true);
            }
        }

        public static readonly ViewBase<ItemOfEntity<ParamCourrierMailingUI>>.ViewCommandProperty<SaisieParamTraitementDeTexteCourrierMailingModule> AnnulerCommandProperty = new ViewBase<ItemOfEntity<ParamCourrierMailingUI>>.ViewCommandProperty<SaisieParamTraitementDeTexteCourrierMailingModule>("AnnulerCommand", AnnulerCommandProperty_Execute);
        /// <summary>
        /// Commande "Annuler" permettant d'annuler les changements qui ont été apportés sur la vue des courriers/mailing et de fermer la fenêtre
        /// </summary>
        ///<version>7200</version>
        public ViewCommand AnnulerCommand
        {
            get { return this.GetValue(AnnulerCommandProperty); }
        }

        private static void AnnulerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamTraitementDeTexteCourrierMailingModule> e)
        {
            // Closes the form with false and calls no EndEdit, unlike Valider.
            UIFormProxy<SaisieParamTraitementDeTexteCourrierMailingFormProxy>.Instance.FermerFenetre(false);
        }
        #endregion

        #endregion
    }
}
