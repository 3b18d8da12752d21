/*
 * Rules for this simplified DCA kind. Validation adds nothing to br, and
 * SupprimerDonneesNonRequisesInternal nulls the fields it does not carry in the expediteur,
 * destinataire final, transport and circulation sections. Each object is null-checked first, so
 * absent parts are skipped. The clearing matches the FR-AQ mutation rules field for field, except
 * that the expediteur's Siret is also removed here.
 */
namespace Lanlavik.GC.GestionCom.Concerto
{
    internal class VenteFrAq0Rules : DcaConcertoRules
    {
        /// <inheritdoc />
        protected override void ValiderDcaInternal(Metier.DcaConcerto dca, Data.BusinessResult br)
        {
            // Dans la DCA simplifiée Vente en France, il n'y a pas de données requises superflues.
        }

        /// <inheritdoc />
        protected override void SupprimerDonneesNonRequisesInternal(Metier.DcaConcerto dca, Data.BusinessResult br)
        {
            if (dca.Expediteur != null)
            {
                dca.Expediteur.Siret = null;
                dca.Expediteur.DepartementExpedition = null;
                if (dca.Expediteur.BureauDouane != null)
                {
                    dca.Expediteur.BureauDouane.BureauDomiciliation = null;
                    dca.Expediteur.BureauDouane.BureauRattachement = null;
                    dca.Expediteur.BureauDouane.BureauImport = null;
                }
            }

            if (dca.DestinataireFinal != null)
            {
                dca.DestinataireFinal.Destination = null;
                dca.DestinataireFinal.InfosComp = null;
            }

            if (dca.Transport != null)
            {
                // The transporteur is removed entirely rather than just its NumeroAccise.
                dca.Transport.Transporteur = null;
                if (dca.Transport.Precisions?.TransportExterieur != null)
                {
                    dca.Transport.Precisions.TransportExterieur.TypeTransport = null;
                    dca.Transport.Precisions.TransportExterieur.Pays = null;
                }
            }

            // Both destination countries, both VAT numbers, Sortie and Formalites go, which leaves
            // circulation with only the fields this kind still uses.
            if (dca.Circulation != null)
            {
                dca.Circulation.PaysPremiereDestination = null;
                dca.Circulation.PaysDestinationFinale = null;
                dca.Circulation.TvaAcquereurUE = null;
                dca.Circulation.TvaDeclarantDEB = null;
                dca.Circulation.Sortie = null;
                dca.Circulation.Formalites = null;
            }
        }
    }
}
