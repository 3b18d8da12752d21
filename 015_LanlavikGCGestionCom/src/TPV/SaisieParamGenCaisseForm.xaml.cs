/*
 * Hosts the general till parameter screen, creating its module and, on each parameter change,
 * possibly showing a one-time help dialog about cash-movement categories before selecting a tab.
 * The dialog appears only on a central site, outside critical state, outside window-opening tests,
 * when the parameter doesn't list that help as already shown and the help service says to display
 * it. Ticking the "don't show again" box saves the help as hidden and refreshes the cached help
 * list.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.ComponentModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;

using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Resources;

using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Client.Requests;
using Lanlavik.GC.GestionCom.TPV;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class SaisieParamGenCaisseForm : UIFormGC
    {
        private void InitializeModule()
        {
            Module = UIModuleFactory.CreateModule<SaisieParamGenCaisseModule>();

        }

        public new SaisieParamGenCaisseModule Module
        {
            // A direct cast, so it throws if the base holds a module of another type.
            get { return (SaisieParamGenCaisseModule)base.InternalModule; }
            set { base.InternalModule = value; }
        }

        public SaisieParamGenCaisseForm()
        {
            InitializeComponent();
            // The contextual toolbar applies only with per-site setup; if the resource is missing
            // or of another type, the source stays null.
            if (ParamTPVUIRules.ParametrageTPVParSiteActif())
            {
                ContextualTabGroupSource = TryFindResource("xToolBarContext") as ToolBarContextualTabGroupAction;
            }
            // The module is created after InitializeComponent, so the form's components exist
            // before the module is attached.
            InitializeModule();

            this.ParamChanged += SaisieParamGenCaisseForm_ParamChanged;
        }

        private void SaisieParamGenCaisseForm_ParamChanged(object sender, ParamChangeEventArgs e)
        {
            ParamParamGenCaisseUI paramParamGenCaisseUI = e.Param as ParamParamGenCaisseUI;
            if (!Module.IsCriticalState && UIContextBase<InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral)
            {
                // A null parameter counts as the help not having been shown yet.
                if (paramParamGenCaisseUI == null || paramParamGenCaisseUI.ListeAidesUtilisateurDejaAffichees.Any(aide => aide == CommonCst.TypeAideUtilisateurEnum.TPVMouvementEspecesTPV) == false)
                {
                    // Set by MethodePourTestOuvertureFenetres, so automated opening tests never
                    // block on the modal dialog.
                    if (EstTestOuvertureFenetreActif == false)
                    {
                        var businessResult = Module.InstanceFor<AideUtilisateurUIService>().EstTypeAideUtilisateurAAfficher(CommonCst.TypeAideUtilisateurEnum.TPVMouvementEspecesTPV);
                        if (Module.CheckBusinessResult(businessResult) && businessResult.Value)
                        {
                            NePlusVoirMsgUI uiEntity = new NePlusVoirMsgUI()
                            {
                                Titre = ApplicationResources.Instance.GetString("Common.AideUtilisateur.TPV.TitreMouvementsEspeces"),
                                MessagePrincipal = ApplicationResources.Instance.GetString("Common.AideUtilisateur.TPV.InfoNouveauParamCategMvtEspeceMsg")
                            };
                            DialogResult dialogResult = AffichageNePlusVoirMsgFormProxy.Instance.OuvrirModaleAideUtilisateurOkEtCustomUn(uiEntity, "Common.AideUtilisateur.TPV.AccederParametrage");
                            if (uiEntity.NePlusVoirMsg)
                            {
                                var businessResultAide = ServiceModel.ServiceProviderHelper<IAideUtilisateurService>.Instance.SauverAideUtilisateur(new AideUtilisateur() { EstAAfficher = false, TypeAideUtilisateur = CommonCst.TypeAideUtilisateurEnum.TPVMouvementEspecesTPV });
                                if (Module.CheckBusinessResult(businessResultAide))
                                {
                                    Module.InstanceFor<Lanlavik.GC.Common.AideUtilisateurUIService>().InvaliderListe();
                                }
                                else
                                {
                                    // A failed save ends the handler here, so the tab requested in
                                    // the parameter is not applied.
                                    return;
                                }
                            }
                            // The custom button jumps straight to the cash-movement category tab.
                            if (dialogResult == DialogResult.Custom1)
                            {
                                Module.ChangerOngletSelectionne(TPVCst.OngletParamTPVSelectionne.ParamCateMvtEspeceTPV);
                            }
                        }
                    }
                }
            }

            // Runs after the help dialog, so a tab named in the parameter overrides the one the
            // dialog selected.
            if (paramParamGenCaisseUI != null)
            {
                if (paramParamGenCaisseUI.OngletSelectionne.HasValue)
                {
                    Module.ChangerOngletSelectionne(paramParamGenCaisseUI.OngletSelectionne.Value);
                }
            }
        }

        /// <summary>
        /// Flags the form as being opened by a test so the help dialog is skipped.
        /// </summary>
        [UIFormProxyOpenerInitializeMethod]
        public void MethodePourTestOuvertureFenetres()
        {
            base.EstTestOuvertureFenetreActif = true;
        }
    }
}
