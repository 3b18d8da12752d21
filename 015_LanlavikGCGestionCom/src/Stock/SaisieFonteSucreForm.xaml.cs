/*
 * A form that creates its module at construction and, whenever its parameter changes to a Guid,
 * asks that module to load the matching fonte de sucre record.
 */
using System;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UI;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Host;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.Common.Entities;
using Lanlavik.Windows.Data.Internal;


namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Logique d'interaction pour SaisieFonteSucreForm.xaml
    /// </summary>
    public partial class SaisieFonteSucreForm : UIFormGC
    {
        private void InitializeModule()
        {
            // The Module property casts InternalModule to SaisieFonteSucreModule, so a module of
            // another type here would make that cast throw.
            this.InternalModule = UIModuleFactory.CreateModule<SaisieFonteSucreModule>();
        }

        public SaisieFonteSucreModule Module
        {
            get
            {
                return (SaisieFonteSucreModule)this.InternalModule;
            }
        }

        #region Constructeurs
        public SaisieFonteSucreForm()
        {
            this.InitializeComponent();
            this.InitializeModule();

            // The handler is attached only after InitializeModule, so Module is already set
            // whenever a parameter change reaches it.
            this.ParamChanged += new EventHandler<ParamChangeEventArgs>(SaisieFonteSucreForm_ParamChanged);
        }

        // Charge la fonte de sucre dont l'identifiant est passé en paramètre.
        private void SaisieFonteSucreForm_ParamChanged(object sender, ParamChangeEventArgs e)
        {
            // A null parameter or any non-Guid value gives null here, so it is ignored instead of
            // throwing.
            Guid? lFonteSucreId = e.Param as Guid?;
            if (lFonteSucreId != null)
            {
                this.Module.ChargerFonteSucreParId((Guid)lFonteSucreId);
            }
        }
        #endregion Constructeurs

        public override bool IsScrollableDefault
        {
            // Overrides the base form's default so this form is not scrollable by default.
            get { return false; }
        }
    }
}
