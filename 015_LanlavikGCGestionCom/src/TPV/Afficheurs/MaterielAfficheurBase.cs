using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.TPV.Afficheurs
{
    public abstract class MaterielAfficheurBase : IMaterielAfficheur
    {
        /// <summary>
        /// Leaves SupportCommunication null; any call that reaches ObtenirReponse then fails on it.
        /// </summary>
        protected MaterielAfficheurBase()
        {
        }

        protected MaterielAfficheurBase(ISupportCommunication supportCommunication)
        {
            // A display bound to a support must have one, so the query helpers can use it without
            // checks.
            Requires.NotNull(supportCommunication, "supportCommunication");
            _supportCommunication = supportCommunication;
        }

        #region Propriétés

        private ISupportCommunication _supportCommunication;

        /// <summary>
        /// Récupère le support physique de communication
        /// </summary>
        public ISupportCommunication SupportCommunication
        {
            get { return _supportCommunication; }
            protected set { _supportCommunication = value; }
        }

        /// <summary>
        /// Récupère le protocole d'émulation du matériel
        /// </summary>
        public virtual  ProtocoleAfficheurEnum ProtcoleEmulation { get; protected set; }

        #endregion Propriétés

        #region Méthodes

        /// <summary>
        /// Turns the reply bytes into a string one byte per char, so each byte value becomes the
        /// char with that code. On failure Value stays empty, not null.
        /// </summary>
        protected BusinessResult<string> ObtenirReponseString(byte[] commande, List<byte> carateresFin, int longueurMax)
        {
            BusinessResult<string> message = new BusinessResult<string> { Value = string.Empty };
            BusinessResult<List<byte>> carateresLus = ObtenirReponse(commande, carateresFin, longueurMax);
            message.Merge(carateresLus);
            if (carateresLus.IsSuccess)
            {
                StringBuilder mot = new StringBuilder();
                foreach (byte lettre in carateresLus.Value)
                {
                    mot.Append(Convert.ToChar(lettre));
                }
                message.Value = mot.ToString();
            }
            return message;
        }

        /// <summary>
        /// Reads only when the send succeeded. Both results are merged so errors from either step
        /// reach the caller; Value stays null on failure.
        /// </summary>
        protected BusinessResult<List<byte>> ObtenirReponse(byte[] commande, List<byte> carateresFin, int longueurMax)
        {
            BusinessResult<List<byte>> result = new BusinessResult<List<byte>>();
            result.Merge(this.SupportCommunication.EnvoyerCommande(commande));
            if (result.IsSuccess)
            {
                // carateresFin ends the read and longueurMax caps its length.
                var carateresLus = this.SupportCommunication.LireReponse(carateresFin, longueurMax);
                result.Merge(carateresLus);
                if (carateresLus.IsSuccess)
                {
                    result.Value = carateresLus.Value;
                }
            }
            return result;
        }

        #region Publiques

        public virtual void Reset()
        {
        }

        /// <summary>
        /// Argument of the ESC/POS code-page command; a subclass overrides it when its display uses
        /// another value.
        /// </summary>
        public virtual byte DonnerByteCP1252EnEscPos()
        {
            return 0x10;
        }

  
        /// <summary>
        /// Does nothing by default and reports success, for displays that need no code-page change.
        /// </summary>
        public virtual BusinessResult ChangementCodepageCP1252()
        {
            return new BusinessResult();
        }

        #endregion Publiques

        #region Internes

        /// <summary>
        /// Passe l'afficheur en mode de communication AEDEX.
        /// </summary>
        /// <returns>Permet de savoir si la commande de passage à AEDEX a pu être envoyée correctement à l'afficheur.</returns>
        internal virtual BusinessResult CommuniquerAvecProtocoleAedex()
        {
            // Subclasses that support switching protocols must override this and the ESC/POS
            // version.
            throw new NotImplementedException("Passage au protocole aedex manquant");
        }

        /// <summary>
        /// Passe l'afficheur en mode de communication ESC/POS.
        /// </summary>
        /// <returns>Permet de savoir si la commande de passage à Esc/Pos a pu être envoyée correctement à l'afficheur.</returns>
        internal virtual BusinessResult CommuniquerAvecProtocoleEscPos()
        {
            throw new NotImplementedException("Passage au protocole Esc/Pos manquant");
        }

        #endregion Internes

        #region Abstraites

        /// <summary>
        /// Permet de véréfier si l'afficheur est connecté
        /// </summary>
        public abstract BusinessResult<bool> EstConnecte();

        #endregion Abstraites
        #endregion Méthodes
    }
}
