/*
 * Multiline entry dialog whose module is built only once parameters arrive, because it needs the
 * site id they carry. PrepareParamChanged creates a SaisieIllustrationCodeBarresModule for
 * param.SiteId, passes it CodeBarreInfoMultDescription and adds an item. The Return key is
 * swallowed so it cannot close the form. The window-opening test hook sets a flag that makes
 * parameter preparation skip all of this.
 */
using Lanlavik.GC.Common;
using Lanlavik.Windows;
using System.Windows;
using System.Windows.Input;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Data;
using Lanlavik.GC.GestionCom.Contracts;
using System;
namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Interaction logic for SaisieIllustrationCodeBarresForm.xaml
    /// </summary>
    public partial class SaisieIllustrationCodeBarresForm : UIFormGC
    {
        #region Constructeur

        public SaisieIllustrationCodeBarresForm()
        {
            this.InitializeComponent();

            this.KeyDown += SaisieIllustrationCodeBarresForm_KeyDown;
            this.PrepareParamChanged += SaisieIllustrationCodeBarresForm_PrepareParamChanged;
        }

        #endregion


        #region Methodes

       
        private void InitializeModule(Guid siteId)
        {
            // The site id travels in the TPVModuleOption given to UIModuleFactory, so each valid
            // parameter set builds a fresh module.
            this.Module = UIModuleFactory.CreateModule<SaisieIllustrationCodeBarresModule>(new TPVModuleOption("TPVModuleOption", true) { SiteId = siteId });                                                                                                    
        }
        #endregion

        #region Proprietés

        /// <summary>
        /// Acces au module.
        /// </summary>
        public new SaisieIllustrationCodeBarresModule Module
        {
            get
            {
                return (SaisieIllustrationCodeBarresModule)this.InternalModule;
            }
            set
            {
                this.InternalModule = value;
            }
        }

        #endregion

        #region Methodes proxy
        /// <summary>
        /// Methode proxy pour le test les ouvertures de fenetre
        /// </summary>
        [UIFormProxyOpenerInitializeMethod]
        public void MethodePourTestOuvertureFenetres()
        {            
            // With this flag set, PrepareParamChanged returns without building a module.
            EstTestOuvertureFenetreActif = true;
        }
        #endregion


        #region Evenements

        private void SaisieIllustrationCodeBarresForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Ne pas permettre de fermer le formulaire avec la touche entrée car on est dans une zone de saisie multiligne
            if(e.Key == Key.Return)
                e.Handled = true;
        }

        private void SaisieIllustrationCodeBarresForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            //Ne pas passer dans le cas lors de l'affichage de la fenetre de debug dans la methode proxy.
            if(e.Param != null && !EstTestOuvertureFenetreActif)
                {
                // A parameter of another type becomes null through as and is ignored without
                // error.
                ParamIllustrationCodeBarresUI param = e.Param as ParamIllustrationCodeBarresUI;

                if(param != null)
                    {
                    // A site id is required: without it no module can be created, so the form
                    // throws instead of continuing.
                    if(!param.SiteId.IsNullOrEmpty())
                        {
                    InitializeModule(param.SiteId);                                          
                        }
                    else
                        {
                        throw new InvalidOperationException(BusinessErrorResGestionCom.Ticket.SiteCaisseNonTrouve);
                    }

                    // InitialiserParametreEchange and Manager.Add must follow InitializeModule, as
                    // they act on the module just created; with no description no item is added.
                    if(param.CodeBarreInfoMultDescription != null)
                        {
                    Module.InitialiserParametreEchange(param.CodeBarreInfoMultDescription);
                    Module.Manager.Add();
                }
            }
        }
            }
        #endregion
    }
}
