/*
 * Drives a VCI harvest entry dialog. LireParamSaisieRecolteVCIForm takes the input parameters and
 * makes their RecolteDetail the current item. It also copies the product and harvest date onto
 * that item, and builds the unit label plus two formatted labels from the current and previous
 * vintages. The labels are view properties held through GetValue/SetValue, and they have values
 * only after that method has run. A help command opens contextual help, and a static visibility
 * shows that help only in a France application context.
 */
using System;
using System.Windows;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Stock.SaisieRecolteVCI;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using GC.GestionCom.Rules;
using GC.GestionCom.UIEntities;

namespace Lanlavik.GC.GestionCom.Stock
{
    public class SaisieRecolteVCIModule : UIItemModule<RecolteDetailUI, RecolteDetailUIView>
    {
        #region Attributs

        /// <summary>
        /// The current vintage stays null until parameters are read; it is used only to format the
        /// VCI-constituted label.
        /// </summary>
        private int? _millesimeEnCours = null;
        /// <summary>
        /// The previous vintage also stays null until parameters are read, and it feeds the
        /// VCI-to-distribute label.
        /// </summary>
        private int? _millesimePrecedent = null;

        #endregion

        #region Constructeur

        public SaisieRecolteVCIModule()
        {
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Méthode permettant de mettre a jour le contexte de la medthode avec les parametres recus en entree
        /// </summary>
        public void LireParamSaisieRecolteVCIForm(ParamSaisieRecolteVCIUI paramSaisieRecolteVCIUI)
        {
            // A null parameter object leaves the current item, vintages and labels unchanged.
            if (paramSaisieRecolteVCIUI != null)
            {
                // The manager moves to the new wrapper first so that CurrentItem on the following
                // lines refers to it; reversing the order would write onto the previous item.
                Manager.MoveCurrentTo(new RecolteDetailUI() { RecolteDetail = paramSaisieRecolteVCIUI.RecolteDetail });
                CurrentItem.RecolteDetail.ProduitDuDetail = paramSaisieRecolteVCIUI.ProduitDuDetail;
                CurrentItem.RecolteDetail.DtRecolte = paramSaisieRecolteVCIUI.DtRecolte;
                // Both vintages must be set in the parameters, because .Value below throws
                // InvalidOperationException on null.
                this._millesimeEnCours = paramSaisieRecolteVCIUI.MillesimeEnCours;
                this._millesimePrecedent = paramSaisieRecolteVCIUI.MillesimePrecedent;
                this.LibelleUnite = paramSaisieRecolteVCIUI.LibelleUnite;
                // For example, with MillesimeEnCours 2023, the label is built from the
                // "VolVCIConstitueFmt" resource and 2023.
                this.LibelleVCIConstitue = RecolteRules.ObtenirResourceSaisieRecolteVCI("VolVCIConstitueFmt", this._millesimeEnCours.Value);
                // With MillesimePrecedent 2022, the label is built from the "UtilisationVCIFmt"
                // resource and 2022.
                this.LibelleVCIARepartir = RecolteRules.ObtenirResourceSaisieRecolteVCI("UtilisationVCIFmt", this._millesimePrecedent.Value);
            }
        }

        #endregion

        #region Propriétés

        #region LibelleUnite

        /// <summary>
        /// LibelleUnite property definition
        /// </summary>
        public static readonly ViewValueProperty<SaisieRecolteVCIModule, string> LibelleUniteProperty = new ViewValueProperty<SaisieRecolteVCIModule, string>("LibelleUnite");

        /// <summary>
        /// Accesses the LibelleUnite
        /// </summary>
        public string LibelleUnite
        {
            get { return GetValue(LibelleUniteProperty); }
            // The value lives in the module's view property store under LibelleUniteProperty, not
            // in a field.
            set { SetValue(LibelleUniteProperty, value); }
        }
        #endregion

        #region LibelleVCIConstitue

        /// <summary>
        /// LibelleVCIConstitue property definition
        /// </summary>
        public static readonly ViewValueProperty<SaisieRecolteVCIModule, string> LibelleVCIConstitueProperty = new ViewValueProperty<SaisieRecolteVCIModule, string>("LibelleVCIConstitue");

        /// <summary>
        /// Accesses the LibelleVCIConstitue
        /// </summary>
        public string LibelleVCIConstitue
        {
            get { return GetValue(LibelleVCIConstitueProperty); }
            // This label is set only by LireParamSaisieRecolteVCIForm.
            set { SetValue(LibelleVCIConstitueProperty, value); }
        }
        #endregion

        #region LibelleVCIARepartir

        /// <summary>
        /// LibelleVCIARepartir property definition
        /// </summary>
        public static readonly ViewValueProperty<SaisieRecolteVCIModule, string> LibelleVCIARepartirProperty = new ViewValueProperty<SaisieRecolteVCIModule, string>("LibelleVCIARepartir");

        /// <summary>
        /// Accesses the LibelleVCIARepartir
        /// </summary>
        public string LibelleVCIARepartir
        {
            get { return GetValue(LibelleVCIARepartirProperty); }
            // This label is likewise set only by LireParamSaisieRecolteVCIForm, from the previous
            // vintage.
            set { SetValue(LibelleVCIARepartirProperty, value); }
        }
        #endregion

        #region EnSavoirPlusCommand

        /// <summary>
        /// EnSavoirPlusCommand property definition
        /// </summary>
        public static readonly ViewCommandProperty<SaisieRecolteVCIModule> EnSavoirPlusCommandProperty = new ViewCommandProperty<SaisieRecolteVCIModule>("EnSavoirPlusCommand", EnSavoirPlusCommandProperty_Execute);

        /// <summary>
        /// Accesses the EnSavoirPlusCommand
        /// </summary>
        public ViewCommand EnSavoirPlusCommand
        {
            // The command is read-only; its handler is the static method registered in the
            // property definition.
            get { return GetValue(EnSavoirPlusCommandProperty); }
        }

        /// <summary>
        /// EnSavoirPlusCommand extension OnExecute
        /// </summary>
        static void EnSavoirPlusCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieRecolteVCIModule> e)
        {
            // The handler ignores sender and arguments and always opens the same harvest VCI help
            // topic.
            AideContextuelleHelper.OuvrirAide(AideContextuelle.Default.EnSavoirPlus.RecolteVCI);
        }

        /// <summary>
        /// The property is static, so every instance shares it, and it is recomputed on each read.
        /// </summary>
        public static Visibility EnSavoirPlusVisibilite
        {
            get
            {
                if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstAppliFrance)
                {
                    return Visibility.Visible;
                }
                // Any application context other than France hides the help link.
                return Visibility.Collapsed;
            }
        }
        #endregion

        #endregion
    }
}
