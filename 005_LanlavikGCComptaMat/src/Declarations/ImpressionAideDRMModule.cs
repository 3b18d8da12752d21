using System;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Module gérant le choix d'impression de l'aide DRM.
    /// </summary>
    public class ImpressionAideDRMModule : UIItemModule<AideDRM, Lanlavik.GC.ComptaMat.Declarations.ImpressionAideDRM.AideDRMView>
    {       
        #region Propriétés

        /// <summary>
        /// Entreprise fiscale.
        /// </summary>
        public Guid EntrFiscId { get; set; }

        /// <summary>
        /// Set only when the context is initialised with an id; otherwise it stays null.
        /// </summary>
        private AideDRM _AideDRMDefaut;
        /// <summary>
        /// Option d'impression par défaut.
        /// </summary>
        public AideDRM AideDRMDefaut
        {
            get
            {
                return this._AideDRMDefaut;
            }
        }
        #endregion

        #region Constructeur

        static ImpressionAideDRMModule()
        {
        }

        /// <summary>
        /// Constructeur.
        /// </summary>
        /// <param name="moduleOptions">Options de création du module</param>
        public ImpressionAideDRMModule(params UIModuleOption[] moduleOptions) : base(moduleOptions)
        {
        }
        #endregion     

        #region Méthodes

        /// <summary>
        /// Initialise le contexte du module.
        /// </summary>
        /// <param name="entrFiscId">L'identifiant de l'entreprise fiscale.</param>
        public void IntialiserContexte(Nullable<Guid> entrFiscId)
        {
            // Without a tax-entity id no item can be created, so the module is flagged critical
            // and the default stays null.
            if (entrFiscId.HasValue)
            {
                this.EntrFiscId = entrFiscId.Value;

                // Nécessaire de passer par Add pour passer par le onAdd pour avoir l'identifiant.
                this.Manager.Add();
                // Captured right after Add so the default is the newly created entity, which
                // OuvrirAideDRM falls back to.
                this._AideDRMDefaut = this.CurrentEntity;
            }            
            else
            {
                this.IsCriticalState = true;
            }            
        }        
        #endregion        
    }
}
