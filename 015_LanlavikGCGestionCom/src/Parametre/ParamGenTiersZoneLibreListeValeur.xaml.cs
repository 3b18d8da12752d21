/*
 * Runs the dialog that edits the list values of one tiers free zone, driven by the parameter it is
 * opened with. ShowModal stores the parent zone label and opens the dialog with the parent zone
 * id. The ParamChanged handler then sets the context TypeId from that parameter, builds the window
 * title from the label and starts the module's default load. A window-opening test mode, switched
 * on by the marked initialize method, uses a fresh Guid instead of the parameter.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.ComponentModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using System.Windows;


namespace Lanlavik.GC.GestionCom.Parametre
{
    /// <summary>
    /// Paramétrage des valeurs de liste d'une zone libre tiers
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "La classe rentre dans une architecture MVP avec l'utilisation de WPF qui de fait induit une forte couplage.")]
    public partial class ParamGenTiersZoneLibreListeValeur : SaisieCodeLibelleFormBase
    {
        #region fields
        /// <summary>
        /// Set only by MethodePourTestOuvertureFenetres; while true, the ParamChanged handler
        /// ignores the parameter.
        /// </summary>
        private bool _estTestOuvertureFenetreActif;
        #endregion
        #region accesseurs/mutateurs

        /// <summary>
        /// Libellé de la zone libre parent de la liste
        /// </summary>
        public string? LibelleZoneLibre
        {
            get;
            set;
        }
        #endregion
        #region constructeurs

        /// <summary>
        /// Contructeur par défaut de la classe <see cref="ParamGenTiersZoneLibreListeValeur"/>
        /// </summary>
        [SaisieCodeLibelleForm(ChargementManuel = true)]
        public ParamGenTiersZoneLibreListeValeur()
        {
            // Subscribed before InitializeComponent, and with manual loading declared on this
            // constructor, loading is started from the handler once a parameter arrives.
            ParamChanged += ParamGenTiersZoneLibreListeValeur_ParamChanged;
            InitializeComponent();
		}
        #endregion
        #region méthodes

        [UIFormProxyOpenerInitializeMethod]
        public void MethodePourTestOuvertureFenetres()
        {
            _estTestOuvertureFenetreActif = true;
        }
        private void ParamGenTiersZoneLibreListeValeur_ParamChanged(object sender, ParamChangeEventArgs e)
        {
            if (!_estTestOuvertureFenetreActif)
            {
                // A CodeLibelle gives the module key, its Id becomes TypeId and its Code replaces
                // any label already set by ShowModal.
                if (e.Param is CodeLibelle codeLibelle)
                {
                    Module.InitialiserCle(codeLibelle);
                    Module.Contexte.TypeId = codeLibelle.Id;
                    LibelleZoneLibre = codeLibelle.Code;
                }
                else
                {
                    // Any other parameter must be a Guid, as ShowModal passes; the cast throws
                    // otherwise, and LibelleZoneLibre keeps its current value.
                    Module.Contexte.TypeId = (System.Guid)e.Param;
                }
            }
            else
            {
                // In test mode a new random id is used whatever the parameter holds.
                Module.Contexte.TypeId = Guid.NewGuid();
            }
            // The title is built from whatever label is current, so it can be null when a Guid
            // arrives without ShowModal.
            Title = ApplicationResources.Instance.GetString("GestionCom.Parametre.ParamGenTiersZoneLibreValeur.Titre", LibelleZoneLibre);
            // The load runs last, once the context TypeId has been set.
            Module.Manager.LoadExecutedDefault(Module);
        }
        public void ShowModal(Guid idZoneLibreAncetre, string libelleZoneLibreancetre)
        {
            // The label must be set before ShowDialog, because the handler reads it for the title
            // when it receives only a Guid.
            LibelleZoneLibre = libelleZoneLibreancetre;
            ShowDialog(idZoneLibreAncetre);
        }
        #endregion


        protected override string TitreFenetre
        {
            get
            {
                // Empty because the real title is set from the resource in the ParamChanged
                // handler.
                return string.Empty;
            }
        }

        /// <summary>
        /// Clears the cached element of ParamGenTiersUIService and the cached list of
        /// ZonesLibresUIService, both resolved through the module.
        /// </summary>
        public override void ViderCachesCodesLibelles()
        {
            ((ParamGenTiersUIService)Module.InstanceFor<ParamGenTiersUIService>(ParamGenTiersUIService.DefaultDescription)).InvaliderElement();
            // purger les caches également ici
            ((Lanlavik.GC.GestionCom.Tiers.ZonesLibresUIService)Module.InstanceFor<Lanlavik.GC.GestionCom.Tiers.ZonesLibresUIService>(Lanlavik.GC.GestionCom.Tiers.ZonesLibresUIService.DefaultDescription)).InvaliderListe();
        }
    }
}
