using System;
using System.Windows;
using System.Windows.Controls;

using Lanlavik.Windows;
using Lanlavik.Windows.Commands;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Input;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Data;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Tiers.SaisieEntrepriseFacturante;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Logique d'interaction pour SaisieEntrepriseFacturanteForm.xaml
    /// </summary>
    public partial class SaisieEntrepriseFacturanteForm : UIFormGC, ISaisieEntrepriseFacturante
    {
        #region Constructeur

        /// <summary>
        /// Constructeur
        /// </summary>
        public SaisieEntrepriseFacturanteForm()
        {
            // Initialise les composants graphiques
            this.InitializeComponent();


            // Initialise le module d'entité EditableEntityForm
            this.InitializeModule();

            // The module gets this form as ISaisieEntrepriseFacturante so it can ask for focus
            // without knowing the form type; this needs InitializeModule to have run first.
            this.Module.SaisieEntrepriseFacturante = this;

        }

        #endregion

        #region Propriétés

        /// <summary>
        /// Classe principale du module de la fenêtre.
        /// </summary>
        public new SaisieEntrepriseFacturanteModule Module
        {
            get
            {
                // Throws if InternalModule holds another module type; only InitializeModule sets
                // it here.
                return (SaisieEntrepriseFacturanteModule)this.InternalModule;
            }
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Afectation du module principal (à appeller dans le constructeur)
        /// </summary>
        public void InitializeModule()
        {
            // Called from the constructor before the module is used; calling it again replaces the
            // module, dropping the form reference given to the old one.
            this.InternalModule = new SaisieEntrepriseFacturanteModule();
        }

        /// <summary>
        /// Méthode exposée au module permettant de donner le focus sur l'element de saisie demandé
        /// </summary>
        public void MettreFocusSurCode()
        {
            // Prise de l'identification.
            IdentificationControl identification = xEntrepriseContentControl.TrouverElementParNom<IdentificationControl>("xIdentification");

            // The identification control may not be in the content yet, for example before the
            // entity view is shown, so a missing control leaves focus unchanged.
            if (identification != null)
            {
                identification.DonnerFocusSurCode();
            }
        }

        #endregion
    }
}
