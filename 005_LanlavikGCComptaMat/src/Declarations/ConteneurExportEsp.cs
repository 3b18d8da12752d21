using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Lanlavik.GC.ComptaMat.Declarations.ImpressionDRM;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Conteneur d'export cloture registre Espagne.
    /// Date de création : (06/01/2016)
    /// </summary>
    /// <history>
    /// Historique des modifications
    /// <datedern date="06/01/2016">
    ///    Création.
    /// </datedern>
    /// </history>
    public class ConteneurExportEsp : IDataErrorInfo
    {
        #region Constructeur

        /// <summary>
        /// Constructeur vide
        /// </summary>
        public ConteneurExportEsp()
        {

        }

        #endregion Constructeur

        #region Propriétés

        /// <summary>
        /// Type édition registre (par lot de cloture ou refonte)
        /// </summary>
        public DeclarationCst.TypeEditionDRMEnum TypeEdition { get; set; }

        /// <summary>
        /// Id de l'entrepôt fiscal
        /// </summary>
        public Guid EntrFiscId
        {
            // Used as the warehouse id for the export, copied from the edited DRM.
            get;
            set;
        }

        /// <summary>
        /// est un registre agri
        /// </summary>
        public bool EstRegistreAgri { get; set; }

        /// <summary>
        /// est un registre douane
        /// </summary>
        public bool EstRegistreDouane { get; set; }

        /// <summary>
        /// Date de début de la cloture
        /// </summary>
        public DateTime DateDebutCloture { get; set; }

        /// <summary>
        /// Date de fin de la cloture
        /// </summary>
        public DateTime DateFinCloture { get; set; }

        /// <summary>
        /// Filtre du registre
        /// </summary>
        public FiltreRegistreEsp Filtre { get; set; }

        #region Registre Agri (esp)

        /// <summary>
        /// Est registre agri pratique oenologique
        /// </summary>
        public bool? EstRegAgriPratiqueOeno { get; set; }

        /// <summary>
        /// Est registre agri mise en bouteille
        /// </summary>
        public bool? EstRegAgriMiseEnbouteille { get; set; }

        /// <summary>
        /// Est registre agri ES
        /// </summary>
        public bool? EstRegAgriES { get; set; }

        #endregion

        #region Registre Douane (esp)

        /// <summary>
        /// Est registre douane elaboration
        /// </summary>
        public bool? EstRegDouaneElaboration { get; set; }

        /// <summary>
        /// Est registre douane matiere premiere
        /// </summary>
        public bool? EstRegDouaneMatPremiere { get; set; }

        /// <summary>
        /// Est registre douane produit fini
        /// </summary>
        public bool? EstRegDouaneProduitFini { get; set; }

        #endregion
        #endregion



        #region IDataErrorInfo methods

        /// <summary>
        /// Validation du bloc
        /// </summary>
        /// <param name="columnName">propriété</param>
        public string this[string columnName]
        {
            // Every property is always reported as valid, so bindings never show a validation
            // error for this container.
            get
            {
                // An empty string means no error for this column under IDataErrorInfo.
                return string.Empty;
            }
        }

        /// <summary>
        /// An empty object-level error means the container is always treated as valid.
        /// </summary>
        public string Error
        {
            // Always empty, so no object-level error is ever raised.
            get { return string.Empty; }
        }

        #endregion
    }
}
