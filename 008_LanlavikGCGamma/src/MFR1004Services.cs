/*
 * Provides the MFR1004 message service on top of MessageServices: Creer returns a DAA message
 * whose parts are all allocated, and CreerFichierDTIPlus serializes and validates a filled message
 * into bytes. The type tag handed to the base selects the XSD schema, while the serializer
 * resolves its transformer from the class name MFR1004.
 */
using System.Collections.Generic;
using Lanlavik.GC.Gamma.MFR1004;

namespace Lanlavik.GC.Gamma 
{
    /// <summary>
    /// Implementation du contrat IMFR1004Services
    /// </summary>
    public class MFR1004Services : MessageServices<MFR1004.MFR1004>, IMFR1004Services 
    {
        /// <summary>
        /// Créer un message DAA de type MFR1004 avec des valeurs par défaut
        /// </summary>
        /// <returns>message DAA de type MFR1004</returns>
        public override MFR1004.MFR1004 Creer()
        {
            MFR1004.MFR1004 msgMFR1004 = new MFR1004.MFR1004
            {
                CorpsDAA = new List<LigneDAE>(),
                Daa = new DAA(),
                DetailsTransport = new List<DetailTransport>(),
                Certificats = new List<CertificatExoneration>(),
                EnteteDaa = new EnteteDAAEmis(),
                Expediteur = new Expediteur()
            };

            // The guarantee starts with an empty Garants list for callers to append to.
            msgMFR1004.Garantie = new GarantieMouvement()
                                      {
                                          Garants = new List<Garant>()
                                      };
            msgMFR1004.LieuDExpedition = new LieuExpedition();
            msgMFR1004.ModeTransport = new ModeTransport();
            LigneDAE ligneDAE = new LigneDAE
            {
                Colisage = new List<Colisage>()
            };
            // A single body line with an empty Colisage list; unlike MFR815, no packaging entry or
            // transport detail is pre-added.
            msgMFR1004.CorpsDAA.Add(ligneDAE);

            return msgMFR1004;
        }

        /// <summary>
        /// Créer le fichier XML DTIPlus
        /// </summary>
        /// <param name="msg">Le message à sérialiser</param>
        /// <param name="br">Le résultat métier</param>
        /// <returns>le stream correspondant au fichier</returns>
        public byte[] CreerFichierDTIPlus(MFR1004.MFR1004 msg, out Data.BusinessResult br)
        {
            // Validation problems go into br; the bytes are returned regardless.
            return this.CreerFichierDTIPlusCommun(msg, Commun.TypeMessageGamma.MFR1004, out br);
        }
    }
}
