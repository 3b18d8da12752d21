/*
 * Builds ESC/POS frames: each text method puts a fixed prefix before the text, which is encoded
 * with Encoding.Default and padded up to the line width. The width is LargeurAfficheur bytes per
 * line, or twice that for both lines. The width is 20 unless passed to the constructor, and it is
 * set only at construction. The code page command takes its last byte from the display through
 * DonnerByteCP1252EnEscPos.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.TPV.Afficheurs
{
    public class ProtocoleEscPos : IProtocoleAfficheur
    {
        #region Propriétés

        private int _largeurAfficheur = 20;

        /// <summary>
        /// Récupère/définit le nombre de caractères par ligne que peut recevoir l'afficheur
        /// </summary>
        public int LargeurAfficheur
        {
            get { return _largeurAfficheur; }
            private set { _largeurAfficheur = value; }
        }

        #endregion Propriétés

        #region Constructeurs

        public ProtocoleEscPos()
        {
        }

        /// <summary>
        /// Initialise les paramètres du protocole Esc/Pos
        /// </summary>
        /// <param name="largeurAfficheur">Nombre de caractères par ligne que peut recevoir l'afficheur</param>
        public ProtocoleEscPos(int largeurAfficheur)
            : this()
        {
            // No check is made here: a zero or negative width simply means no padding is added.
            LargeurAfficheur = largeurAfficheur;
        }

        #endregion Constructeurs

        #region Méthodes

        public byte[] AfficherDeuxLignes(string message)
        {
            // Unlike the single-line frames, this prefix starts with 0x0C; the text is padded to
            // 40 bytes at the default width.
            List<byte> result = new List<byte>(new byte[] { 0x0C, 0x1F, 0x24, 0x01, 0x01, });
            result.AddRange(EncoderTexte(message, 2 * LargeurAfficheur));
            return result.ToArray();
        }

        public byte[] AfficherLigneInf(string ligne)
        {
            // Same as the AfficherLigneSup prefix except for the last byte, 0x02 instead of 0x01.
            List<byte> result = new List<byte>(new byte[] { 0x1F, 0x24, 0x01, 0x02 });
            result.AddRange(EncoderTexte(ligne, LargeurAfficheur));
            return result.ToArray();
        }

        public byte[] AfficherLigneSup(string ligne)
        {
            List<byte> result = new List<byte>(new byte[] { 0x1F, 0x24, 0x01, 0x01 });
            result.AddRange(EncoderTexte(ligne, LargeurAfficheur));
            return result.ToArray();
        }

        public byte[] ChangerCodepageEnCp1252(IMaterielAfficheur materiel)
        {
            Requires.NotNull(materiel, "materiel");
            byte[] commande = new byte[] { 0x1b, 0x74, materiel.DonnerByteCP1252EnEscPos() };
            return commande;
        }

        private static List<byte> EncoderTexte(string message, int longueur)
        {
            // Padding counts encoded bytes, not characters, and longer text is kept whole. For
            // example, "Total" at width 20 gives 5 bytes followed by 15 bytes of 0x20, the ASCII
            // space.
            List<byte> contenuLigne = new List<byte>(Encoding.Default.GetBytes(message));
            while (contenuLigne.Count < longueur)
            {
                contenuLigne.Add(0x20);
            }
            return contenuLigne;
        }

        #endregion Méthodes
    }
}
