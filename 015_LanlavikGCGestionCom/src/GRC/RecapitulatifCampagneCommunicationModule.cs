using Lanlavik.Windows.Data;
using Lanlavik.Windows.Rights;
using Lanlavik.GC.GestionCom.Client;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Module du récapitulatif de campagne de communication
    /// </summary>
    public class RecapitulatifCampagneCommunicationModule : UICustomModule<CampagneCommunication>
    {
        /// <summary>
        /// Starts with an empty campaign, so readers see a non-null value before Initialiser runs.
        /// </summary>
        private CampagneCommunicationUI _campagneCommunicationUI = new CampagneCommunicationUI();

        /// <summary>
        /// Constructeur vide
        /// </summary>
        public RecapitulatifCampagneCommunicationModule()
            : base(new UIModuleOption[] { UIModuleBaseOptions.ReadOnly })
        {
        }

        /// <summary>
        /// Méthode d'initialisation du module
        /// </summary>
        /// <param name="campagne">Campagne chargée</param>
        public void Initialiser(CampagneCommunicationUI campagne)
        {
            // The argument replaces the current campaign as given; a null argument is stored as
            // null.
            this.CampagneCommunicationUI = campagne;
        }

        /// <summary>
        /// Campagne de communication
        /// </summary>
        public CampagneCommunicationUI CampagneCommunicationUI
        {
            get
            {
                return _campagneCommunicationUI;
            }
            set
            {
                _campagneCommunicationUI = value;
            }
        }
    }
}
