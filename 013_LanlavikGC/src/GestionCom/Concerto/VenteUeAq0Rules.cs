/*
 * Rules for this simplified DCA kind. Validation adds nothing to br, and
 * SupprimerDonneesNonRequisesInternal nulls the fields it does not carry, null-checking each
 * object first so absent parts are skipped. The expediteur keeps its BureauExpediteur and the
 * mandated representative keeps its NumeroAccise. Domiciliation, Rattachement, Import, Tva and
 * Siret are cleared.
 */
namespace Lanlavik.GC.GestionCom.Concerto
{
    internal class VenteUeAq0Rules : DcaConcertoRules
    {
        /// <inheritdoc />
        protected override void ValiderDcaInternal(Metier.DcaConcerto dca, Data.BusinessResult br)
        {
            // Dans la DCA simplifiée Vente vers l'UE, il n'y a pas de données requises superflues.
        }

        /// <inheritdoc />
        protected override void SupprimerDonneesNonRequisesInternal(Metier.DcaConcerto dca, Data.BusinessResult br)
        {
            if (dca.Expediteur?.BureauDouane != null)
            {
                dca.Expediteur.BureauDouane.BureauDomiciliation = null;
                dca.Expediteur.BureauDouane.BureauRattachement = null;
                dca.Expediteur.BureauDouane.BureauImport = null;
            }

            if (dca.DestinataireFinal != null)
            {
                dca.DestinataireFinal.Destination = null;
                if (dca.DestinataireFinal.RepresentantMandate != null)
                {
                    dca.DestinataireFinal.RepresentantMandate.Tva = null;
                    dca.DestinataireFinal.RepresentantMandate.Siret = null;
                }
                dca.DestinataireFinal.InfosComp = null;
            }

            if (dca.Transport != null)
            {
                dca.Transport.Transporteur = null;
                // Only the outside transport's Pays is cleared, and its TypeTransport is kept.
                if (dca.Transport.Precisions?.TransportExterieur != null)
                {
                    dca.Transport.Precisions.TransportExterieur.Pays = null;
                }
            }

            if (dca.Circulation != null)
            {
                dca.Circulation.PaysPremiereDestination = null;
                // Sortie itself is kept and only TypeSortie, Motiv and BureauSortie are cleared.
                // Formalites and both VAT numbers stay.
                if (dca.Circulation.Sortie != null)
                {
                    dca.Circulation.Sortie.TypeSortie = null;
                    dca.Circulation.Sortie.Motiv = null;
                    dca.Circulation.Sortie.BureauSortie = null;
                }
            }
        }
    }
}
