/*
 * Builds the article family entry window and attaches a new SaisieFamArtModule as its module. When
 * the application runs as viticultural software, it swaps the window title for the viticultural
 * one.
 */
using System;
using Lanlavik.GC.Common;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Produits.FamilleArticle
{
    /// <summary>
    /// Logique d'interaction pour SaisieFamArtForm.xaml
    /// </summary>
    public partial class SaisieFamArtForm : UIFormGC
    {
        private void InitializeModule()
        {
            this.Module = new SaisieFamArtModule();
        }

        public SaisieFamArtModule Module
        {
            get { return (SaisieFamArtModule)this.InternalModule; }
            set { this.InternalModule = value; }
        }

        public SaisieFamArtForm()
        {
            this.InitializeComponent();

            // The title is set after InitializeComponent, so it overrides any title the XAML
            // gives.
            InitializeModule();

            if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole)
            {
                this.Title = ApplicationResources.Instance.GetString("GestionCom.Produits.SaisieFamArt.FamArtVitiTitre");
            }
        }
    }
}
