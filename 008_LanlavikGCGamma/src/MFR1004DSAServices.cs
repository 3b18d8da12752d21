/*
 * Provides the MFR1004DSA message service on top of MessageServices: Creer builds an empty message
 * whose sub-objects and lists are already allocated, and CreerFichierDTIPlus turns a filled
 * message into validated XML bytes through the shared base. Validation problems are recorded in br
 * while the bytes are still returned, so callers must check br before using the file.
 */
using System.Collections.Generic;
using Lanlavik.GC.Gamma.MFR1004DSA;

namespace Lanlavik.GC.Gamma
{
    /// <summary>
    /// Implementation du contrat IMFR1004DSAServices
    /// </summary>
    public class MFR1004DSAServices : MessageServices<MFR1004DSA.MFR1004DSA>, IMFR1004DSAServices
    {
        /// <summary>
        /// Créer un message DSA de type MFR1004DSA avec des valeurs par défaut
        /// </summary>
        /// <returns>message DSA de type MFR1004DSA</returns>
        public override MFR1004DSA.MFR1004DSA Creer()
        {
            // Unlike the DAA skeletons, this one has BureauLieuExp, Circulation, Destinataire and
            // Dsa, and no Garantie or ModeTransport; DetailsTransport and Certificats start as
            // empty lists.
            MFR1004DSA.MFR1004DSA msgMFR1004DSA = new MFR1004DSA.MFR1004DSA
                                                      {
                                                          BureauLieuExp = new Bureau(),
                                                          Circulation = new CirculationDSA(),
                                                          CorpsDSA = new List<LigneDAE>(),
                                                          Destinataire = new Destinataire(),
                                                          DetailsTransport = new List<DetailTransport>(),
                                                          Certificats = new List<CertificatExoneration>(),
                                                          Dsa = new DSA(),
                                                          Expediteur = new Expediteur(),
                                                          LieuDExpedition = new LieuExpedition()
                                                      };
            LigneDAE ligneDAE = new LigneDAE
                                    {
                                        Colisage = new List<Colisage>()
                                    };

            // One body line with an empty Colisage list is added, so CorpsDSA never starts empty.
            msgMFR1004DSA.CorpsDSA.Add(ligneDAE);

            return msgMFR1004DSA;
        }

        /// <summary>
        /// Créer le fichier XML DTIPlus
        /// </summary>
        /// <param name="msg">Le message à sérialiser</param>
        /// <param name="br">Le résultat métier</param>
        /// <returns>le stream correspondant au fichier</returns>
        public byte[] CreerFichierDTIPlus(MFR1004DSA.MFR1004DSA msg, out Data.BusinessResult br)
        {
            // The type passed here picks the XSD validator, while serialization picks its
            // transformer from the class name, so both resolve to MFR1004DSA.
            return this.CreerFichierDTIPlusCommun(msg, Commun.TypeMessageGamma.MFR1004DSA, out br);
        }
    }
}
