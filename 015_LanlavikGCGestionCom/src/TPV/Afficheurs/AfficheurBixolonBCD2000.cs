using System.Collections.Generic;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.TPV.Afficheurs
{
    /// <summary>
    /// Afficheur Bixolon BCD-2000 
    /// </summary>
    public class AfficheurBixolonBCD2000 : MaterielAfficheurBase
    {
        /// <summary>
        /// Descripteur de fonction
        /// </summary>
        private const byte INBIX_GS = 0x1D;

        /// <summary>
        /// Identification du numéro de version
        /// </summary>
        private const byte INBIX_GS_I_1 = 0x01;

        /// <summary>
        /// Identification du modèle
        /// </summary>
        private const byte INBIX_GS_I_C = 0x43;

        /// <summary>
        ///     Résultat de connexion
        /// </summary>
        private BusinessResult<bool> brEstConnecte;

        /// <summary>
        ///     Le modèle de l'afficheur
        /// </summary>
        private string modele = string.Empty;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="supportCommunication"></param>
        public AfficheurBixolonBCD2000(ISupportCommunication supportCommunication)
            : base(supportCommunication)
        {

        }

        /// <summary>
        /// Modèle
        /// </summary>
        public string Modele
        {
            get { return this.modele; }
        }

        /// <summary>
        /// Protocole émulé
        /// </summary>
        public override ProtocoleAfficheurEnum ProtcoleEmulation
        {
            get
            {
                return ProtocoleAfficheurEnum.xINXPHOS;
            }
        }

        /// <summary>
        /// Teste la connexion
        /// </summary>
        /// <returns>Résultat de connexion</returns>
        public override BusinessResult<bool> EstConnecte()
        {
            // The first result is cached, so the display is probed and its code page switched only
            // once for each instance; a failed probe is cached too and is never retried.
            if (brEstConnecte == null)
            {
                brEstConnecte = new BusinessResult<bool>();
                BusinessResult<string> identifiantBr = this.ObtenirIdentifiant();
                brEstConnecte.Merge(identifiantBr);
                // Connected only when the identifier query succeeds and returns exactly "P",
                // compared by ordinal.
                brEstConnecte.Value = identifiantBr.IsSuccess && string.Equals("P", identifiantBr.Value, System.StringComparison.Ordinal);

                if (brEstConnecte.Value)
                {
                    // The code page is switched before the model is read, and only once the
                    // display has answered as connected.
                    brEstConnecte.Merge(ChangementCodepageCP1252());
                    BusinessResult<string> modeleBr = this.ObtenirModele();
                    brEstConnecte.Merge(modeleBr);
                    // On failure the model keeps its empty default, and the failure is still
                    // merged into the connection result.
                    if (modeleBr.IsSuccess)
                    {
                        this.modele = modeleBr.Value;
                    }
                }
            }
            return brEstConnecte;
        }

        /// <summary>
        /// Donner byte permettant de passer en codepage cp1252
        /// </summary>
        /// <returns></returns>
        public override byte DonnerByteCP1252EnEscPos()
        {
            // The code page value this model uses for cp1252; other displays here use a different
            // byte.
            return 16;
        }

        #region private Methods


        /// <summary>
        /// Obtenir l'identifiant
        /// </summary>
        /// <returns></returns>
        private BusinessResult<string> ObtenirIdentifiant()
        {
            // The query is GS, 73, then the version selector; no terminator byte is given, and 10
            // is passed as the last argument.
            return ObtenirReponseString(new byte[] { INBIX_GS, 73, INBIX_GS_I_1 },new List<byte>(), 10);
        }

        /// <summary>
        /// Obtenir le modèle
        /// </summary>
        /// <returns></returns>
        private BusinessResult<string> ObtenirModele()
        {
            // Same query with the model selector; a 0 byte is given as the terminator of the
            // reply.
            return ObtenirReponseString(new byte[] { INBIX_GS, 73, INBIX_GS_I_C }, new List<byte>(new byte[] { 0 }), 10);
        }

        #endregion
    }
}
