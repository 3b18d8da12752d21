/*
 * Drives the duplication of TPV settings from one origin site to a list of destination sites. On
 * initialization a fresh DuplicationParametrageTPVUI becomes the current item. The origin lookup
 * only offers sites with active TPV settings. The destination lookup is filtered by whatever
 * origin is set on the current item when that lookup initializes, so the origin has to be chosen
 * first. Each change of origin raises a lookup-changed notifier. Saving sends the origin and
 * destination list to IParamGenCaisseService.DupliquerParametrage, checks the business result, and
 * then invalidates the list held by the ParamGenCaisseUIService instance.
 */
using System;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using GD = Lanlavik.GC.GestionCom.TPV.SaisieDuplicationParametrageTPV.DuplicationParametrageTPVUIView;
using LK1 = Lanlavik.GC.GestionCom.TPV.Lookup.SiteDestDuplicationParamTPVLookupModule;
using LK2 = Lanlavik.GC.GestionCom.TPV.Lookup.SiteTPVReseauLookupModule;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Saisie duplication parametrage TPVModule de Lanlavik.GC.GestionCom
    /// </summary>
    public class SaisieDuplicationParametrageTPVModule : UIItemModuleGC<DuplicationParametrageTPVUI, GD>
    {
        #region #Constructor
        /// <summary>
        /// Constructeur de SaisieDuplicationParametrageTPVModule
        /// </summary>
        public SaisieDuplicationParametrageTPVModule()
        {
            // The duplication itself happens in this save handler rather than through a regular
            // entity save.
            Manager.SaveExecuted += Manager_SaveExecuted;

            // The destination lookup is keyed to ListeSitesAParametrer, and its filter receives
            // the current origin.
            LK1.LookupEvents[GD.ListeSitesAParametrerProperty].Initialize += SiteCaisseDestLookupInForm_Initialize;
            // The origin lookup is keyed to SiteOrigineId, and its filter is restricted to sites
            // with active TPV settings.
            LK2.LookupEvents[GD.SiteOrigineIdProperty].Initialize += SiteCaisseOrigineLookup_Initialize;

            // Registered on the view's SiteOrigineId property description, so every origin change
            // reaches SiteADupliquerIdProperty_Changed.
            GD.SiteOrigineIdProperty.Changed += SiteADupliquerIdProperty_Changed;
        }
        #endregion

        #region #Methods

        public override void OnInitialized()
        {
            base.OnInitialized();
            
            // Gives the form a new, empty item to bind to and edit.
            Manager.MoveCurrentTo(new DuplicationParametrageTPVUI());
        }

        private void SiteADupliquerIdProperty_Changed(object sender, Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<DuplicationParametrageTPVUI, GD, Guid> e)
        {
            // Notifies with empty arguments; whatever refreshes in response is subscribed
            // elsewhere.
            this.InstanceFor(NotifierDescriptions.SiteCaisseReseauLookupChangedNotifierDescription).Notify(EventArgs.Empty);
        }

        private void SiteCaisseOrigineLookup_Initialize(object sender, InitializeLookupModuleEventArgs<SiteCaisseFiltre> e)
        {
            e.Params.EstSiteAvecParamTPVActif = true;
        }

        private void SiteCaisseDestLookupInForm_Initialize(object sender, InitializeLookupModuleEventArgs<SiteCaisseDestDuplicationFiltre> e)
        {
            // The origin is copied when the lookup initializes. An origin chosen later reaches
            // this filter only if the lookup is initialized again.
            e.Params.SiteOrigineId = this.CurrentItem.SiteOrigineId;
        }

        #endregion

        #region events

        private void Manager_SaveExecuted(object sender, Windows.Data.ExecutedEventArgs e)
        {
            // The service receives the origin ID and the destination list as they stand on the
            // current item. Its result goes to CheckBusinessResult before the list invalidation
            // below runs.
            CheckBusinessResult(ServiceProviderHelper<IParamGenCaisseService>.Instance.DupliquerParametrage(CurrentItem.SiteOrigineId, CurrentItem.ListeSitesAParametrer));

            // Invalidates the list so that views built from ParamGenCaisseUIService reload the
            // duplicated settings.
            InstanceFor(ParamGenCaisseUIService.DefaultDescription).InvaliderListe();
        }

        #endregion
        
        public override string CodeFonctionnaliteConsultation
        {
            get { return string.Empty; }
        }

        public override string CodeFonctionnaliteCreation
        {
            get { return string.Empty; }
        }

        public override string CodeFonctionnaliteModification
        {
            get { return string.Empty; }
        }

        public override string CodeFonctionnaliteSuppression
        {
            get { return string.Empty; }
        }

    }
}
