/*
 * Rules for this simplified DCA kind. Validation adds nothing to br, and
 * SupprimerDonneesNonRequisesInternal clears identifiers this kind does not need while keeping the
 * sections themselves. It nulls the expediteur's BureauExpediteur and BureauImport, the Tva, Siret
 * and NumeroAccise of the destinataire final and of its mandated representative, and InfosComp.
 * Each object is null-checked before use.
 */
namespace Lanlavik.GC.GestionCom.Concerto
{
    internal class VenteExMi0Rules : DcaConcertoRules
    {
        /// <inheritdoc />
        protected override void ValiderDcaInternal(Metier.DcaConcerto dca, Data.BusinessResult br)
        {
            // Dans la DCA simplifiée Vente vers pays tiers, il n'y a pas de données requises superflues.
        }

        /// <inheritdoc />
        protected override void SupprimerDonneesNonRequisesInternal(Metier.DcaConcerto dca, Data.BusinessResult br)
        {
            if (dca.Expediteur?.BureauDouane != null)
            {
                dca.Expediteur.BureauDouane.BureauExpediteur = null;
                dca.Expediteur.BureauDouane.BureauImport = null;
            }

            if (dca.DestinataireFinal != null)
            {
                dca.DestinataireFinal.Tva = null;
                dca.DestinataireFinal.Siret = null;
                dca.DestinataireFinal.NumeroAccise = null;
                if (dca.DestinataireFinal.RepresentantMandate != null)
                {
                    dca.DestinataireFinal.RepresentantMandate.Tva = null;
                    dca.DestinataireFinal.RepresentantMandate.Siret = null;
                    dca.DestinataireFinal.RepresentantMandate.NumeroAccise = null;
                }
                dca.DestinataireFinal.InfosComp = null;
            }

            if (dca.Transport != null)
            {
                // The transporteur is kept, and only its excise number is removed.
                if (dca.Transport.Transporteur != null)
                {
                    dca.Transport.Transporteur.NumeroAccise = null;
                }
            }

            if (dca.Circulation != null)
            {
                dca.Circulation.TvaAcquereurUE = null;
                dca.Circulation.TvaDeclarantDEB = null;
                dca.Circulation.Formalites = null;
                // Unlike the domestic kinds, Sortie stays and the country fields are untouched.
                // Only Sortie's BureauDestinationCompetent is cleared.
                if (dca.Circulation.Sortie != null)
                {
                    dca.Circulation.Sortie.BureauDestinationCompetent = null;
                }
            }
        }
    }
}
