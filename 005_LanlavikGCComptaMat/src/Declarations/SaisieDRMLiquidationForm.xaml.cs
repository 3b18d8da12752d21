/*
 * Hosts SaisieDRMLiquidationModule in a window. The constructor builds the XAML components before
 * it creates the module, and the typed Module property casts base.InternalModule. ShowModal hands
 * the fiscal company id, declaration month and reason to Module.Initialiser before it opens the
 * dialog, so the entity exists when the window appears.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DeclarationCst = Lanlavik.GC.ComptaMat.Declarations.DeclarationCst;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Data;
using System.Linq.Expressions;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Rights;
using Lanlavik.Rights;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial class SaisieDRMLiquidationForm : UIFormGC
    {
        /// <inheritdoc/>
        private void InitializeModule()
        {
            Module = new SaisieDRMLiquidationModule();
        }

        /// <summary>
        /// Le module de la vue
        /// </summary>
        public new SaisieDRMLiquidationModule Module
        {
            get
            {
                // The cast relies on InitializeModule having stored a SaisieDRMLiquidationModule.
                return (SaisieDRMLiquidationModule)base.InternalModule;
            }
            set
            {
                base.InternalModule = value;
            }
        }

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public SaisieDRMLiquidationForm()
        {
            InitializeComponent();
            // The module is created only after InitializeComponent has built the visual tree.
            InitializeModule();
        }

        /// <inheritdoc/>
        public override bool IsScrollableDefault
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Méthode de lancement de la saisie en mode modal
        /// </summary>
        public DialogResult ShowModal(Guid entrFiscId, DateTime moisDeclaration, DeclarationCst.DRMLiquidationUIMotif motif)
        {
            // Must come before ShowDialog because Initialiser creates the entity the window binds
            // to.
            Module.Initialiser(entrFiscId, moisDeclaration, motif);
            // The dialog offers only a Close button.
            return ShowDialog(Windows.Host.DialogHostButton.Close);
        }
    }
}
