/*
 * Provides the MFR815DSA message service on top of MessageServices: Creer returns a DSA message
 * with its parts allocated and one pre-filled entry in each key list, and CreerFichierDTIPlus
 * serializes and validates a filled message into bytes through the shared base.
 */
using System.Collections.Generic;
using Lanlavik.GC.Gamma.MFR815DSA;

namespace Lanlavik.GC.Gamma
{
    /// <summary>
    /// Implementation du contrat IMFR815DSAServices
    /// </summary>
    public class MFR815DSAServices : MessageServices<MFR815DSA.MFR815DSA>, IMFR815DSAServices
    {
        /// <summary>
        /// Créer un message DSA de type MFR815DSA avec des valeurs par défaut
        /// </summary>
        /// <returns>message DSA de type MFR815DSA</returns>
        public override MFR815DSA.MFR815DSA Creer()
        {
            // Unlike MFR1004DSA, no LieuDExpedition is created here.
            MFR815DSA.MFR815DSA msgMFR815DSA = new MFR815DSA.MFR815DSA
            {
                BureauLieuExp = new Bureau(),
                Circulation = new CirculationDSA(),
                CorpsDSA = new List<LigneDAE>(),
                Destinataire = new Destinataire(),
                DetailsTransport = new List<DetailTransport>(),
                Certificats = new List<CertificatExoneration>(),
                Dsa = new DSA(),
                Expediteur = new Expediteur()
            };
            LigneDAE ligneDAE = new LigneDAE
                                    {
                                        Colisage = new List<Colisage>()
                                    };
            // The single body line gets one empty Colisage and DetailsTransport one empty entry,
            // so index 0 of each list exists from the start.
            ligneDAE.Colisage.Add(new Colisage());
            msgMFR815DSA.CorpsDSA.Add(ligneDAE);
            msgMFR815DSA.DetailsTransport.Add(new DetailTransport());

            return msgMFR815DSA;
        }

        /// <summary>
        /// Créer le fichier XML DTIPlus
        /// </summary>
        /// <param name="msg">Le message à sérialiser</param>
        /// <param name="br">Le résultat métier</param>
        /// <returns>le stream correspondant au fichier</returns>
        public byte[] CreerFichierDTIPlus(MFR815DSA.MFR815DSA msg, out Data.BusinessResult br)
        {
            // The XSD check uses MFR815DSA; problems land in br while the bytes are still
            // returned.
            return this.CreerFichierDTIPlusCommun(msg, Commun.TypeMessageGamma.MFR815DSA, out br);
        }
    }
}
