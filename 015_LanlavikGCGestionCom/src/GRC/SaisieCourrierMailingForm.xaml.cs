/*
 * Hosts the courrier-mailing entry module in a form and hands it its opening parameters. The
 * constructor builds the UI, creates the module through the factory and subscribes to
 * PrepareParamChanged. When that event fires, the handler turns the parameter into an
 * InfosOuvertureCourrierMailingUI and passes it to InitialiserCourrierMailing.
 * MethodePourTestOuvertureFenetres stores a default parameter and sets a flag, so a later event
 * with no parameter still initializes the module.
 */
namespace Lanlavik.GC.GestionCom.GRC
{
    using Lanlavik.ComponentModel;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.GestionCom.GRC;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using System;

    public partial class SaisieCourrierMailingForm : UIFormGC
    {
        /// <summary>
        /// Set only by MethodePourTestOuvertureFenetres and read only when the event carries no
        /// parameter.
        /// </summary>
        private InfosOuvertureCourrierMailingUI _paramPourTestOuvertureFenetre;

        public SaisieCourrierMailingModule Module
        {
            get
            {
                return (SaisieCourrierMailingModule)base.InternalModule;
            }
            set
            {
                base.InternalModule = value;
            }
        }

        private void IntializeModule()
        {
            Module = UIModuleFactory.CreateModule<SaisieCourrierMailingModule>();
        }

        public SaisieCourrierMailingForm()
        {
            InitializeComponent();
            IntializeModule();
            base.FormatStateSaveMode = FormatStateSaveMode.SuperFormatAndForm;
            // Subscribed after IntializeModule, so Module already exists when the handler calls
            // it.
            base.PrepareParamChanged += new EventHandler<ParamChangeEventArgs>(SaisieCourrierMailingForm_PrepareParamChanged);
        }

        private void SaisieCourrierMailingForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // A null parameter uses the stored test parameter, but only while the base test flag
            // is on.
            if (e.Param == null && this._paramPourTestOuvertureFenetre != null && base.EstTestOuvertureFenetreActif)
            {
                Module.InitialiserCourrierMailing(_paramPourTestOuvertureFenetre);
            }
            // An enum value is wrapped in a new info object that has only ParamCourrierMailing
            // set.
            if (e.Param != null && e.Param is ParamCourrierMailingEnum)
            {
                InfosOuvertureCourrierMailingUI param = new InfosOuvertureCourrierMailingUI()
                {
                    ParamCourrierMailing = (ParamCourrierMailingEnum)e.Param
                };
                Module.InitialiserCourrierMailing(param);
            }
            else
            {
                // A parameter of any other type leaves the module uninitialized.
                if (e.Param != null && e.Param is InfosOuvertureCourrierMailingUI)
                {
                    Module.InitialiserCourrierMailing((InfosOuvertureCourrierMailingUI)e.Param);
                }
            }
        }

        [UIFormProxyOpenerInitializeMethod]
        public void MethodePourTestOuvertureFenetres()
        {
            this._paramPourTestOuvertureFenetre = new InfosOuvertureCourrierMailingUI();
            this._paramPourTestOuvertureFenetre.ParamCourrierMailing = ParamCourrierMailingEnum.CourriersMailingOnly;
            base.EstTestOuvertureFenetreActif = true;
        }

        public void FermerFenetre()
        {
            Close();
        }
    }
}
