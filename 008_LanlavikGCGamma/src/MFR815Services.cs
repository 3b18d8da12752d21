/*
 * Provides the MFR815 message service on top of MessageServices: Creer returns a DAA message with
 * header, body, guarantee, LieuDExpedition and ModeTransport allocated, plus one body line holding
 * one packaging entry and one transport detail, so index 0 of CorpsDAA, its Colisage and
 * DetailsTransport exists at once. CreerFichierDTIPlus serializes and validates a filled message
 * into bytes.
 */
using System.Collections.Generic;
using Lanlavik.GC.Gamma.MFR815;

namespace Lanlavik.GC.Gamma
{
    /// <summary>
    /// Implementation du contrat IMFR815Services
    /// </summary>
    public class MFR815Services : MessageServices<MFR815.MFR815>, IMFR815Services
    {
        /// <summary>
        /// Créer un message DAA de type MFR815 avec des valeurs par défaut
        /// </summary>
        /// <returns>message DAA de type MFR815</returns>
        public override MFR815.MFR815 Creer()
        {
            MFR815.MFR815 msgMFR815 = new MFR815.MFR815
                                          {
                                              CorpsDAA = new List<LigneDAE>(),
                                              Daa = new DAA(),
                                              DetailsTransport = new List<DetailTransport>(),
                                              Certificats = new List<CertificatExoneration>(),
                                              EnteteDaa = new EnteteDAAEmis(),
                                              Expediteur = new Expediteur()
                                          };


            // The guarantee starts with an empty Garants list.
            msgMFR815.Garantie = new GarantieMouvement()
            {
                Garants = new List<Garant>()
            };

            msgMFR815.LieuDExpedition = new LieuExpedition();
            msgMFR815.ModeTransport = new ModeTransport();
            LigneDAE ligneDAE = new LigneDAE
                                    {
                                        Colisage = new List<Colisage>()
                                    };
            // Unlike MFR1004, the line and the transport details each get one empty entry.
            ligneDAE.Colisage.Add(new Colisage());
            msgMFR815.CorpsDAA.Add(ligneDAE);
            msgMFR815.DetailsTransport.Add(new DetailTransport());

            return msgMFR815;
        }

        /// <summary>
        /// Créer le fichier XML DTIPlus
        /// </summary>
        /// <param name="msg">Le message à sérialiser</param>
        /// <param name="br">Le résultat métier</param>
        /// <returns>le stream correspondant au fichier</returns>
        public byte[] CreerFichierDTIPlus(MFR815.MFR815 msg, out Data.BusinessResult br)
        {
            // MFR815 selects the XSD validator; the serializer reaches the same type from the
            // class name MFR815, which is also the fallback of that mapping.
            return this.CreerFichierDTIPlusCommun(msg, Commun.TypeMessageGamma.MFR815, out br);
        }
    }
}
