/*
 * Groups the three mapping lists a connector import works with: sale units, products and
 * third-party clients. Each list starts empty and is handed out by reference, so callers fill and
 * read the same instance rather than replacing it.
 */
namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    public class CorrespondancesConnecteur
    {
        private System.Collections.Generic.List<CorrespondanceUniteVenteConnecteur> _listeCorrespondanceUV = new System.Collections.Generic.List<CorrespondanceUniteVenteConnecteur>();

        /// <summary>
        /// The setter is private, so outside code can add or remove mappings but cannot swap the
        /// list for another one or for null.
        /// </summary>
        public System.Collections.Generic.List<CorrespondanceUniteVenteConnecteur> ListeCorrespondanceUV
        {
            get
            {
                return _listeCorrespondanceUV;
            }
            private set
            {
                _listeCorrespondanceUV = value;
            }
        }

        private System.Collections.Generic.List<CorrespondanceProduitConnecteur> _listeCorrespondanceProduit = new System.Collections.Generic.List<CorrespondanceProduitConnecteur>();

        public System.Collections.Generic.List<CorrespondanceProduitConnecteur> ListeCorrespondanceProduit
        {
            get
            {
                return _listeCorrespondanceProduit;
            }
            private set
            {
                _listeCorrespondanceProduit = value;
            }
        }

        private System.Collections.Generic.List<CorrespondanceTiersConnecteur> _listeCorrespondanceClient = new System.Collections.Generic.List<CorrespondanceTiersConnecteur>();

        /// <summary>
        /// Holds client mappings even though its element type is the general third-party mapping.
        /// </summary>
        public System.Collections.Generic.List<CorrespondanceTiersConnecteur> ListeCorrespondanceClient
        {
            get
            {
                return _listeCorrespondanceClient;
            }
            private set
            {
                _listeCorrespondanceClient = value;
            }
        }

    }
}
