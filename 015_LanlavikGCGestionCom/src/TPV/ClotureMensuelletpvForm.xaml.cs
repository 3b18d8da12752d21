/*
 * Runs the monthly closing of a point-of-sale register as a form built around a
 * ClotureMensuelleTPVModule. The constructor wires three handlers. PrepareParamChanged checks that
 * a free register exists, creates the module and opens a session through ChoisirSiteCaisse when
 * none exists yet, then passes on the register opening date. ParamChanged closes the form when
 * there is no module, no site, or no month to close. Closing ends the module session.
 * ClotureDepuisOuvertureCaisse builds the module first, shows the dialog for the previous month,
 * and reports whether the closing was confirmed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.BusinessRules;
using Lanlavik.GC.Common.Protection;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Host;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Touch;

namespace Lanlavik.GC.GestionCom.TPV
{
    [UIFormProxyOpenerCategory(UIFormProxyOpenerCategory.Selfcare, "Si aucune caisse n'est ouverte la fenêtre ne s'execute pas et affiche des message qui posent problèmes")]
    public partial class ClotureMensuelleTPVForm : UIFormGC
    {
        /// <summary>
        /// Each call replaces Module with a new instance bound to siteId, so a retry in
        /// ChoisirSiteCaisse drops the module from the previous attempt.
        /// </summary>
        private void InitializeModule(Guid siteId)
        {
            Module = UIModuleFactory.CreateModule<ClotureMensuelleTPVModule>(new UIModuleOption[] { new TPVModuleOption("TPVModuleOption", true) { SiteId = siteId } });
        }

        /// <summary>
        /// Null until InitializeModule has run, which is why every handler tests it first.
        /// </summary>
        public ClotureMensuelleTPVModule Module
        {
            get { return (ClotureMensuelleTPVModule)InternalModule; }
            set { InternalModule = value; }
        }

        public ClotureMensuelleTPVForm()
        {
            this.InitializeComponent();

            PrepareParamChanged += ClotureMensuelleTPVForm_PrepareParamChanged;
            ParamChanged += ClotureMensuelleTPVForm_ParamChanged;
            // Ends the session on close, whichever path opened the form.
            Closing += ClotureMensuelleTPVForm_Closing;
        }

        private void ClotureMensuelleTPVForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (Module != null)
                Module.FermerSession(); 
        }

        private void ClotureMensuelleTPVForm_ParamChanged(object sender, ParamChangeEventArgs e)
        {
            // A missing module or an empty SiteId closes the form silently; a valid site with
            // nothing to close shows a message first.
            if(Module != null && !GuidHelper.IsNullOrEmpty(Module.SiteId))
            {
                if (!Module.EstOuverturePossible())
                {
                    DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.TPV.ClotureMensuelleTPV.AucunMoisACloturer"), MessageBoxButton.OK);
                    FermerModale();
                }
            }
            else
                FermerModale();
        }

        private void ClotureMensuelleTPVForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // Counts only registers that are not open, not in use and not on SD; the lookup in
            // ChoisirSiteCaisse applies the first two conditions again.
            SiteCaisseOuvertureClotureFiltre filtreCaisse = new SiteCaisseOuvertureClotureFiltre
                                                            {
                                                                EstCaisseOuverte = false,
                                                                EstFiltreSurCaisseNonUtilisee = true,
                                                                EstCaisseSurSD = false
                                                            };

            List<string> libellesCaisses;
            // libellesCaisses receives register labels that are shown in the error message when no
            // register is free.
            var exist = ServiceProviderHelper<ICaisseService>.Instance.ExisteCaisseDisponible(filtreCaisse, 
                                                                                               UIContextBase<InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral, 
                                                                                               UIContextBase<InfosDossierUIContext>.DefaultContext.SiteId,
                                                                                               ClientContext.Current.AuthenticatedUser.Id, 
                                                                                               out libellesCaisses);
            // Both early returns leave Module as it was, so a form opened without a module will be
            // closed by ParamChanged.
            if(!exist.IsSuccess)
            {
                UIBusinessResultHelper.ShowViolations(exist, false);
                return;
            }
            else 
                if (!exist.Value)
                {
                    TPVUIRules.AfficherErreurAucuneCaisseDispo("GestionCom.TPV.ClotureMensuelleTPV.AucuneCaisseDisponible", libellesCaisses);
                    return;
                }

            // Module is already set when the form comes from ClotureDepuisOuvertureCaisse, so the
            // site choice and session opening happen only on a direct open.
            if (Module == null)
                 ChoisirSiteCaisse();
            
            // ChoisirSiteCaisse can still leave Module null, for example when the site lookup is
            // cancelled on its first showing.
            if (Module != null)
            {
                if (e.Param != null)
                {
                    DateTime? dateOuvertureCaisse = (DateTime)e.Param;
                    if (dateOuvertureCaisse != null)
                        Module.SaisieDepuisOuvertureCaisse(dateOuvertureCaisse.Value);
                }
            }
        }

        /// <summary>
        /// Removes any dialog host buttons so that the form's own controls are the only way to
        /// answer.
        /// </summary>
        private void ClotureMensuelleTPV_Loaded(object sender, RoutedEventArgs e)
        {
            UIFormGC form = sender as UIFormGC;
            if (form == null)
                return;
            DialogHost dialogHost = form.Parent as DialogHost;
            if (dialogHost == null)
                return;
            if (dialogHost.DialogHostButton != DialogHostButton.None)
            {
                dialogHost.DialogHostButton = DialogHostButton.None;
            }
        }

        public void FermerModale()
        {
            Close();
        }

        /// <summary>
        /// Entry point from a register opening. AddMonths(-1) targets the previous month and clamps
        /// the day, so an opening on 31 March passes 28 or 29 February.
        /// </summary>
        public Lanlavik.Windows.DialogResult ClotureDepuisOuvertureCaisse(DateTime dateOuvertureCaisse, Guid siteId)
        {
            InitializeModule(siteId);

            // The touch presenter and the TPV flag are set on the new module before the dialog
            // opens, so they apply while it is shown.
            UIManager.SetPresenter(this, UITouchPresenter.Instance);         
            Module.EstOuvertureDepuisTPV = true;

            UIFormProxy<ClotureMensuelleTPVFormProxy>.Instance.ShowDialog(dateOuvertureCaisse.AddMonths(-1), DialogHostButton.None);

            // ShowDialog returns only after the dialog closes, so EstClotureConfirme holds the
            // user's final decision.
            if (Module.EstClotureConfirme)
            {
                return Lanlavik.Windows.DialogResult.OK;
            }

            return Lanlavik.Windows.DialogResult.Cancel;

        }


        private void ChoisirSiteCaisse()
        {
            BusinessResult businessResult;

            businessResult = new BusinessResult();

            Guid siteId;

            // Only a network TPV on a central site lets the user pick a site; otherwise the
            // current context site is used directly.
            if (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleTPVReseau  && UIContextBase<InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral)
            {

                // sélection du site
                bool caisseOuverte = false;
                Lanlavik.Windows.DialogResult dialogResult;
                LookupHelper lookupHelper = new LookupHelper();
                lookupHelper.KindId = "GC.GestionCom.SiteCaisseTPVReseauTPV";
                lookupHelper.IsMultiSelection = false;
                lookupHelper.SetPresenter(UITouchPresenter.Instance);
                // Narrows this lookup to registers that are unused and not open.
                Lookup.SiteCaisseTPVLookupModule.LookupEvents[lookupHelper].Initialize += SiteCaisseTPVLookup_Initialize;
                // Loops while the user confirms a site whose session cannot be opened, so the user
                // can pick another. Cancelling ends the loop and can leave a module without a
                // session.
                do
                {

                    dialogResult = lookupHelper.ShowDialog();
                    if (dialogResult == Lanlavik.Windows.DialogResult.OK)
                    {
                        // With single selection, only the first selected key matters; an empty
                        // selection gives Guid.Empty.
                        siteId = (((IList<Guid>)lookupHelper.SelectedKeys)).FirstOrDefault();
                        InitializeModule(siteId);
                        // A new result per attempt keeps violations from an earlier site from
                        // blocking this one.
                        businessResult = new BusinessResult();
                        BusinessResult<ModuleApplicatifSession> session = TPVUIRules.OuvrirSessionTPV(ClientContext.Current.AuthenticatedUser.Id, siteId,
                                                                                                          Module.ContexteJournal, Module);

                        businessResult.Merge(session);
                        if (!businessResult.HasViolations())
                        {
                            // Exits the loop; the session value is stored only when there are no
                            // violations.
                            caisseOuverte = true;
                            Module.Session = session.Value;
                        }
                        else
                        {
                            Module.CheckBusinessResult(businessResult);
                            // This violation is cleared after it has been shown; each attempt
                            // starts with a new businessResult.
                            businessResult.Clear(BusinessErrorKindsCommon.Protection2013.ErreurModuleUtiliseSurSite);
                        }
                    }
                        
                    if (caisseOuverte)
                        break;

                } while (dialogResult == Lanlavik.Windows.DialogResult.OK);
            }
            else
            {
                // No lookup in this branch, so Module is always created here even if opening the
                // session fails.
                siteId = UIContextBase<InfosDossierUIContext>.DefaultContext.SiteId;
                InitializeModule(siteId);
                BusinessResult<ModuleApplicatifSession> session = TPVUIRules.OuvrirSessionTPV(ClientContext.Current.AuthenticatedUser.Id, siteId,
                                                                                                   Module.ContexteJournal, Module);

                businessResult.Merge(session);
                // Module.Session is assigned only when CheckBusinessResult returns true.
                if (Module.CheckBusinessResult(businessResult))
                    Module.Session = session.Value;
            }
        }
        /// <summary>
        /// Runs when the lookup initializes and sets the filter parameters it uses to list
        /// registers.
        /// </summary>
        private void SiteCaisseTPVLookup_Initialize(object sender, InitializeLookupModuleEventArgs<SiteCaisseOuvertureClotureFiltre> e)
        {
            e.Params.EstFiltreSurCaisseNonUtilisee = true;
            e.Params.EstCaisseOuverte = false;
        }
    }
}
