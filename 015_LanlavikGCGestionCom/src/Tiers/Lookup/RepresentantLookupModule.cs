/*
 * Representant lookup built on the shared tiers lookup base. It supplies the UI service, the entry
 * form proxy type, the Code shown for each view, a filter reset and the window id used for window
 * state. A static property gives the visibility of the command that opens the entry form.
 */
using System;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows.Lookups;
using Lanlavik.GC.GestionCom.Tiers.SaisieRepresentants;
using Lanlavik.Windows;
using System.Windows;

namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
    public class RepresentantLookupModule : TiersGCLookupModuleBase<RepresentantLookupModule, Representant, RepresentantView,
        Guid, RepresentantLookupFilter, RepresentantUIService>
    {
        #region Surcharges Membres TiersGcLookupModuleBase

        /// <summary>
        /// Label text comes from the application resources under a fixed key.
        /// </summary>
        public override string TexteAjouterNouveauTiers
        {
            get { return Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Tiers.Lookup.RepresentantLookup.AjouterTiers"); }
        }

        protected override RepresentantUIService GetUIService()
        {
            return InstanceFor<RepresentantUIService>(RepresentantUIService.DefaultDescription);
        }

        protected override Type GetUIFormProxyType()
        {
            return typeof(SaisieRepresentantsFormProxy);
        }

        protected override string ViewToText(RepresentantView view)
        {
            return view.Entity.Code;
        }

        /// <summary>
        /// Runs the base reset first, then sets Code and Nom to empty strings.
        /// </summary>
        public override void ClearFilters()
        {
            base.ClearFilters();

            Params.Entity.Code = string.Empty;
            Params.Entity.Nom = string.Empty;
        }

        /// <summary>
        /// A new EtatFenetre carrying the REPRESENTANTS window id is built on every read.
        /// </summary>
        protected override EtatFenetre GetInfosEtatFenetre
        {
            get
            {
                return new EtatFenetre()
                {
                    FenetreId = CommonCst.Fenetre.REPRESENTANTS
                };
            }
        }

        #endregion

        public static Visibility VisibiliteOuvrirSaisieCommand
        {
            get
            {
                // Read from the default context on each access: Collapsed when EstSurUnSiteCentral
                // is false, Visible otherwise.
                return !UIContextBase<InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral
                           ? Visibility.Collapsed
                           : Visibility.Visible;
            }
        }

    }
}
