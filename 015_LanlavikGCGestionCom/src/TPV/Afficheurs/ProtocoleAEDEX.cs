/*
 * Builds AEDEX frames: each text method puts a three-byte prefix before the text encoded with
 * Encoding.Default, which depends on the runtime and machine, and ends with 0x0D. The prefixes
 * differ only in their last byte (0x31, 0x32, 0x39). The text is neither padded nor cut here.
 * Changing the code page returns an empty array whatever display is given.
 */
using System;
using Lanlavik.Data;
using System.Text;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.TPV;

namespace Lanlavik.GC.GestionCom.TPV.Afficheurs
{
    public class ProtocoleAEDEX : IProtocoleAfficheur
    {
        #region Méthodes

        public byte[] AfficherLigneSup(string ligne)
        {
            List<byte> result = new List<byte>(new byte[] { 0x21, 0x23, 0x31 });
            result.AddRange(Encoding.Default.GetBytes(ligne));
            result.Add(0x0D);
            return result.ToArray();
        }

        public byte[] AfficherLigneInf(string ligne)
        {
            List<byte> result = new List<byte>(new byte[] { 0x21, 0x23, 0x32 });
            result.AddRange(Encoding.Default.GetBytes(ligne));
            result.Add(0x0D);
            return result.ToArray();
        }

        public byte[] AfficherDeuxLignes(string message)
        {
            List<byte> result = new List<byte>(new byte[] { 0x21, 0x23, 0x39 });
            result.AddRange(Encoding.Default.GetBytes(message));
            result.Add(0x0D);
            return result.ToArray();
        }

        public byte[] ChangerCodepageEnCp1252(IMaterielAfficheur materiel)
        {
            return new byte[0];
        }

        #endregion Méthodes
    }
}
