using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;

using Lanlavik.Windows.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.GC.Common;
using Lanlavik.ApplicationServices;
using Lanlavik.Windows.Forms;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Parametre
{
    /// <summary>
    /// Interaction logic for ParamGenTiersProfComm.xaml
    /// </summary>
    public partial class ParamGenTiersProfComm : SaisieCodeLibelleFormBase
    {
        public ParamGenTiersProfComm()
        {
            InitializeComponent();
            // The handler is attached after InitializeComponent, so the key arrives through
            // PrepareParamChanged rather than at construction; the module is expected to exist by
            // then.
            PrepareParamChanged += new EventHandler<ParamChangeEventArgs>(ParamGenTiersProfComm_PrepareParamChanged);
        }

        /// ParamGenTiersProfComm_PrepareParamChanged : récupère la clé du module.
        /// 
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ParamGenTiersProfComm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // A null or non-CodeLibelle parameter is ignored and the module keeps its previous
            // key.
            if (e.Param != null)
            {
                CodeLibelle lCleModule = e.Param as CodeLibelle;
                if (lCleModule != null)
                {
                    Module.InitialiserCle(lCleModule);
                }
            }
        }

        /// TitreFenetre : récupération du titre de la fenêtre.
        /// 
        protected override string TitreFenetre
        {
            get
            {
                return ApplicationResources.Instance.GetString("GestionCom.Parametre.ParamGenTiersProfComm.Titre");
            }
        }

        /// ViderCachesCodeLibelles : vider le cache des profils commerciaux.
        /// 
        public override void ViderCachesCodesLibelles()
        {
            // Récupération du service des profils commerciaux et invalidation de sa liste.
            Module.
                InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription).
                ProfilCommUIService.InvaliderListe();
        }

        /// InitialiserVisuel ; initialiseration du visuel.
        /// 
        protected override void InitialiserVisuel()
        {
            // The group box content is replaced here, so anything declared in the XAML for it does
            // not survive.
            xGroupBox.Content = new CodeLibelleControl();
        }

        /// IsScrollableDefault : même s'il n'y a pas de contrôles obligatoires, pas de scroll sur cette page.
        /// 
        public override bool IsScrollableDefault
        {
            get
            {
                // Returning false disables scrolling even when no mandatory controls would
                // otherwise require it.
                return false;
            }
        }
    }
}
