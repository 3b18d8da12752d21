using System;

namespace Lanlavik.GC.Cuverie.SynchronisationERP
{
    /// <summary>
    /// Parametres de synhcronisation ERP
    /// </summary>
    public class ParamSynchro
    {
        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        public ParamSynchro() { }

        #endregion

        #region Proprietes

        /// <summary>
        /// Id du paramétrage
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Flag indiquant  si les degustations sont à synchroniser
        /// </summary>
        public bool DegustationASynchroniser { get; set; }

        /// <summary>
        /// Flag indiquant  si les documents d'achat sont à synchroniser
        /// </summary>
        public bool DocumentAchatASynchroniser { get; set; }

        /// <summary>
        /// Flag indiquant si les documents de vente sont à synchroniser
        /// </summary>
        public bool DocumentVenteASynchroniser { get; set; }

        /// <summary>
        /// Flag indiquant  si les inventaires sont à synchroniser
        /// </summary>
        public bool InventaireASynchroniser { get; set; }

        /// <summary>
        /// Flag indiquant  si les pertes sont à synchroniser
        /// </summary>
        public bool PerteASynchroniser { get; set; }

        /// <summary>
        /// Flag indiquant  si les transferts sont à synchroniser
        /// </summary>
        public bool TransfertDepotASynchroniser { get; set; }

        /// <summary>
        /// Flag indiquant  si les travaux à façon sont à synchroniser
        /// </summary>
        public bool TravailFaconASynchroniser { get; set; }

        /// <summary>
        /// Flag indiquant  si les coupages sont à synchroniser
        /// </summary>
        public bool CoupageASynchroniser { get; set; }

        /// <summary>
        /// Indique si une notification doit être affichée
        /// </summary>
        public bool VoirNotifications { get; set; }

        #endregion
    }
}
