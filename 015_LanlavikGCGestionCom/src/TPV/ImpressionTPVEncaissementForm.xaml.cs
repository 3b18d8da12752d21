/*
 * Form code-behind that attaches its print module and, whenever its parameters change, checks that
 * till printing can apply. On a non-central site it checks that the current site has ticket-entry
 * counters; on a central site it checks that at least one till site exists. When the check fails
 * it shows a message and closes itself.
 */
using System;
using System.Linq;
using Lanlavik.Windows;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Utils;
using Lanlavik.GC.GestionCom.Client;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Code-Behind du formulaire ImpressionTPVEncaissement.  
    /// </summary>      
    public partial class ImpressionTPVEncaissementForm : UIFormGC
    {

        /// <summary>
        /// Initialize le module.
        /// </summary>
        private void InitializeModule()
        {
            Module = new ImpressionTPVEncaissementModule();
        }

        /// <summary>
        /// Obtient le module.
        /// </summary>
        public ImpressionTPVEncaissementModule Module
        {
            // The cast throws InvalidCastException if InternalModule holds another module type.
            get { return (ImpressionTPVEncaissementModule)this.InternalModule; }
            set { this.InternalModule = value; }
        }      

        /// <summary>
        /// Initializes une nouvelle instance de la classe ImpressionTPVEncaissementForm.
        /// </summary>
        public ImpressionTPVEncaissementForm()
        {
            InitializeComponent();

            // Must run before any ParamChanged event, since the handler resolves its services
            // through Module.
            InitializeModule();

            this.ParamChanged += new EventHandler<ParamChangeEventArgs>(ImpressionTPVEncaissementForm_ParamChanged);
        }

        /// <summary>
        /// Parametre en entrée
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ImpressionTPVEncaissementForm_ParamChanged(object sender, ParamChangeEventArgs e)
        {
            // Vérification si site central (pour choix du site)
            if (!InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral)
            {
                BusinessResult business;
                // Récupération du site source

                Site siteSource = Module.InstanceFor<SiteUIService>(SiteUIService.DefaultDescription).DonnerElement(InfosDossierUIContext.DefaultContext.SiteId, out business);


                // The counter check takes the site code, not its id; a false result shows the
                // message and closes the form.
                if (!DocumentInteropServiceProxy.Instance.EstCompteursSaisieTicketParametresSite(siteSource.Code, out business))
                {
                    DialogBox.ShowMessage("GestionCom.TPV.ImpressionTPVEncaissementForm.PasSiteTPV", System.Windows.MessageBoxButton.OK);
                    this.Close();
                }
            }
            else
            {
                BusinessResult business;
                // ToList materialises the sites so that Count can be tested.
                var listeSites = Module.InstanceFor<SiteCaisseUIService>(SiteCaisseUIService.DefaultDescription).DonnerListe(out business).ToList();
                // A failed service result, a null list or an empty list all count as having no
                // till site.
                if (!business.IsSuccess || listeSites == null || listeSites.Count <= 0)
                {
                    DialogBox.ShowMessage("GestionCom.TPV.ImpressionTPVEncaissementForm.PasSitesTPV", System.Windows.MessageBoxButton.OK);
                    this.Close();
                }
            }
        }
    }

}
