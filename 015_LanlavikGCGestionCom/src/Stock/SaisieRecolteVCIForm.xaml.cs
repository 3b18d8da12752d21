using Lanlavik.ComponentModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.GestionCom.Stock.SaisieRecolteVCI;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Host;
using GC.GestionCom.Entities;
using GC.GestionCom.UIEntities;
using GC.GestionCom.UI.Properties;
using System.Windows;
using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Interaction logic for SaisieRecolteVCIForm.xaml
    /// </summary>
    public partial class SaisieRecolteVCIForm : UIFormGC
    {
        #region Constructeur
        private void InitializeModule()
        {
            // The module is created before the ParamChanged subscription in the constructor, so
            // the handler can use Module as soon as it fires.
            this.InternalModule = UIModuleFactory.CreateModule<SaisieRecolteVCIModule>();
        }

        /// <summary>
        /// Retourne le module attaché
        /// </summary>
        /// <remarks>
        /// Cette propriété est obsolète.
        /// Pour récupérer le module attaché au formulaire, utilisez plutôt la propriété <see cref="UIControl.Module"/>
        /// </remarks>
        public SaisieRecolteVCIModule Module
        {
            get
            {
                return (SaisieRecolteVCIModule)this.InternalModule;
            }
        }

        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        public SaisieRecolteVCIForm()
        {
            this.InitializeComponent();
            this.InitializeModule();

            // Souscription à l'évènement permettant de passer des paramètres à la fenêtre
            this.ParamChanged += SaisieRecolteVCIForm_ParamChanged;
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Méthode permettant de lancer l'affichage de la fenêtre de saisie de la récolte
        /// </summary>
        /// <param name="paramSaisieRecolteVCIUI">Paramètre de la recolte a saisir</param>
        /// <param name="dialogHostButton"></param>
        public RecolteDetail LancerSaisieRecolteVCI(ParamSaisieRecolteVCIUI paramSaisieRecolteVCIUI, DialogHostButton dialogHostButton)
        {
            // The parameters passed to ShowDialog arrive through ParamChanged, which copies them
            // into the module before the user edits anything.
            DialogResult pResult = this.ShowDialog(paramSaisieRecolteVCIUI, dialogHostButton);

            if (pResult == DialogResult.Ok)
            {
                // The detail returned is the one the module took over in
                // LireParamSaisieRecolteVCIForm, with the user's entries applied to it.
                return this.Module.CurrentEntity.RecolteDetail;
            }
            else
            {
                // Any result other than Ok, including closing the window, returns null, so callers
                // must treat null as "nothing entered".
                return null; //Pas de récolte n'est crée
            }
        }

        /// <summary>
        /// Appelée lorsque la méthode ParamChanged est appelée en réception des paramètres d’entrée de la fenêtre
        /// </summary>
        /// <param name="pSender">Objet émetteur</param>
        /// <param name="e">Les arguments d'évènement</param>
        private void SaisieRecolteVCIForm_ParamChanged(object pSender, ParamChangeEventArgs e)
        {
            // Parameters of any other type, or null, are ignored and leave the module as it was.
            ParamSaisieRecolteVCIUI pParamSaisieRecolteVCIUI = e.Param as ParamSaisieRecolteVCIUI;

            if (pParamSaisieRecolteVCIUI != null)
            {
                this.Module.LireParamSaisieRecolteVCIForm(pParamSaisieRecolteVCIUI);
            }
        }

        /// <summary>
        /// Méthode qui gère les tests d'ouvertures de fenêtre en mode composite
        /// </summary>
        [UIFormProxyOpenerInitializeMethod]
        public void MethodePourTestOuvertureFenetres()
        {

            // Used only when windows are opened as a test; it sets a flag and loads no data.
            this.EstTestOuvertureFenetreActif = true;
        }
        #endregion

    }
}
