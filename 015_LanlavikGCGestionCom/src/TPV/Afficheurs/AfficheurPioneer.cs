/*
 * Drives a customer display through an ISupportCommunication, using the base class helpers to send
 * commands and read replies. Two values are queried from the device lazily and kept in fields: the
 * emulation protocol on the first read of ProtcoleEmulation, and the connection check built from
 * the identification string. Switching to AEDEX or ESC/POS updates the stored protocol only when
 * the send succeeds. Reset clears both stored values so the next calls query the device again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Lanlavik.Data;
using Lanlavik.WinSystem;

namespace Lanlavik.GC.GestionCom.TPV.Afficheurs
{
    public class AfficheurPioneer
        : MaterielAfficheurBase
    {
        #region Constructeurs

        public AfficheurPioneer(ISupportCommunication supportCommunication)

            : base(supportCommunication)
        {
        }

        #endregion Constructeurs

        #region Propriétés

        /// <summary>
        /// Inconnu means not yet determined; any other value is returned without talking to the
        /// device.
        /// </summary>
        private ProtocoleAfficheurEnum protocoleEmulation = ProtocoleAfficheurEnum.Inconnu;
        public override ProtocoleAfficheurEnum ProtcoleEmulation
        {
            get
            {
                if (protocoleEmulation == ProtocoleAfficheurEnum.Inconnu)
                {
                    byte[] commande = new byte[] { 0x1D, 0x49, 0xA8, 0x05 };
                    // Sends the query, then reads with 0x0B as the end byte and at most 100 bytes;
                    // only the first byte of the reply is used.
                    var resultatCommunication = this.ObtenirReponse(commande, new List<byte>(new byte[] { 0x0B }), 100);
                    // On a failed or empty reply the field stays Inconnu, so the next read of the
                    // property queries the device again.
                    if (resultatCommunication.IsSuccess && resultatCommunication.Value != null && resultatCommunication.Value.Count > 0)
                    {
                        protocoleEmulation = DonnerProtocole(resultatCommunication.Value[0]);
                    }
                }
                return protocoleEmulation;
            }
            protected set { protocoleEmulation = value; }
        }

        /// <summary>
        /// Maps the reply byte: 0x01 gives ESCPOS and 0x04 gives AEDEX, the same last bytes the two
        /// switch commands below send. Any other byte throws out of the property getter and leaves
        /// the field at Inconnu.
        /// </summary>
        private static ProtocoleAfficheurEnum DonnerProtocole(byte valeur)
        {
            ProtocoleAfficheurEnum protocole;
            switch (valeur)
            {
                case 0x01:
                    protocole = ProtocoleAfficheurEnum.ESCPOS;
                    break;
                case 0x04:
                    protocole = ProtocoleAfficheurEnum.AEDEX;
                    break;
                default:
                    throw new InvalidEnumArgumentException("Protocole non géré, l'afficheur doit être en AEDEX ou ESC/POS");
            }
            return protocole;
        }

        private BusinessResult<bool> brEstConnecte;

        #endregion Propriétés

        #region Méthodes

        #region Publiques

        /// <summary>
        /// Permet de véréfier si l'afficheur est connecté
        /// </summary>
        public override BusinessResult<bool> EstConnecte()
        {
            // The first result is kept, a failed or false one included, until Reset sets the field
            // back to null.
            if (brEstConnecte == null)
            {
                brEstConnecte = new BusinessResult<bool>();
                BusinessResult<string> brIdentification =
                    ObtenirReponseString(new byte[] { 0x1d, 0x49, 0x12 }, new List<byte> { 0xAA }, 10);
                brEstConnecte.Merge(brIdentification);
                // True only when the read succeeds and the text equals LD220 or LD720, ignoring
                // case: "ld720" gives true, while "LD220 " with a trailing space gives false.
                brEstConnecte.Value = brIdentification.IsSuccess && (string.Equals("LD220", brIdentification.Value, StringComparison.OrdinalIgnoreCase)
                    || string.Equals("LD720", brIdentification.Value, StringComparison.OrdinalIgnoreCase));
            }
            return brEstConnecte;
        }

        /// <summary>
        /// Passe l'afficheur en mode de communication AEDEX.
        /// </summary>
        /// <returns>Permet de savoir si la commande de passage à AEDEX a pu être envoyée correctement à l'afficheur.</returns>
        internal override BusinessResult CommuniquerAvecProtocoleAedex()
        {
            // Differs from the ESC/POS switch command only in its last byte, 0x04 instead of 0x01.
            byte[] commande = new byte[] { 0x1D, 0x49, 0xa9, 0x05, 0x04 };
            BusinessResult resultat = this.SupportCommunication.EnvoyerCommande(commande);
            if (resultat.IsSuccess)
            {
                ProtcoleEmulation = ProtocoleAfficheurEnum.AEDEX;
            }
            return resultat;
        }

        /// <summary>
        /// Passe l'afficheur en mode de communication ESC/POS.
        /// </summary>
        /// <returns>Permet de savoir si la commande de passage à Esc/Pos a pu être envoyée correctement à l'afficheur.</returns>
        internal override BusinessResult CommuniquerAvecProtocoleEscPos()
        {
            byte[] commande = new byte[] { 0x1D, 0x49, 0xa9, 0x05, 0x01 };
            BusinessResult resultat = this.SupportCommunication.EnvoyerCommande(commande);
            if (resultat.IsSuccess)
            {
                ProtcoleEmulation = ProtocoleAfficheurEnum.ESCPOS;
            }
            return resultat;
        }

        public override void Reset()
        {
            brEstConnecte = null;
            this.protocoleEmulation = ProtocoleAfficheurEnum.Inconnu;
        }

        /// <summary>
        /// Sends its command directly, whereas the base version returns an empty result without
        /// sending anything; the last byte equals the base DonnerByteCP1252EnEscPos value.
        /// </summary>
        public override BusinessResult ChangementCodepageCP1252()
        {
            byte[] commande = new byte[] { 0x1d, 0x49, 0xA9, 0x04, 0x10 };
            return this.SupportCommunication.EnvoyerCommande(commande);
        }

        #endregion Publiques
        #endregion Méthodes
    }
};
