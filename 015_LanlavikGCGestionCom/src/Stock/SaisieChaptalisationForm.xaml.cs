namespace Lanlavik.GC.GestionCom.Stock
{
    using Lanlavik.GC.Common;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Data;

    /// <summary>
    /// Vue de saisie des informations de chaptalisation
    /// </summary>
    public partial class SaisieChaptalisationForm : UIFormGC
    {
        #region Constructeurs

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="SaisieChaptalisationForm"/>.
        /// </summary>
        public SaisieChaptalisationForm()
        {
            this.InitializeComponent();
            // The module is created after the XAML is loaded and before ParamChanged is attached,
            // so a parameter can never arrive while Module is still null.
            this.InitializeModule();
            this.ParamChanged += this.SaisieChaptalisationForm_ParamChanged;
        }

        #endregion // Constructeurs

        /// <summary>
        /// Touche entrée ou TAB clic bouton valider => mais il y a une action TAB qui déplace le curseur sur le bouton annuler, à éviter
        /// </summary>
        public override bool IsScrollableDefault
        {
            get
            {
                // Returning false prevents Enter or Tab from moving focus onto the cancel button
                // instead of triggering validate.
                return false;
            }
        }

        #region Module & autres

        private void InitializeModule()
        {
            this.Module = UIModuleFactory.CreateModule<SaisieChaptalisationModule>();
        }

        #endregion Module & autres

        /// <summary>
        /// Récupère ou définit le module d'édition.
        /// </summary>
        public SaisieChaptalisationModule Module
        {
            get
            {
                // This cast assumes InternalModule was set through this property; any other module
                // type makes the getter throw.
                return (SaisieChaptalisationModule)this.InternalModule;
            }

            set
            {
                base.InternalModule = value;
            }
        }

        /// <summary>
        /// Validation de l'id chargé lors d'un click sur le DDC
        /// </summary>
        /// <param name="sender"> La propriété envoyant la demande. </param>
        /// <param name="e"> Contient la donnée de nouveau paramètre. </param>
        private void SaisieChaptalisationForm_ParamChanged(object sender, ParamChangeEventArgs e)
        {
            // Only a Guid parameter opens an entry; null or any other type is ignored and the
            // current entry stays on screen.
            System.Guid? param = e.Param as System.Guid?;
            if (param.HasValue)
            {
                this.Module.ChargerChaptalisationParId(param.Value);
            }
        }
     }
}
