// Missing from the first commit, written from its callers (part 014 MigrationTravauxClientStreamingService, part 015's work
// screens on the clients and suppliers): a new work filter with all its parts, the filter kept when it is saved, and the
// contact means of a filter saved by the former (Delphi) screens. Choices no file shows: a new filter keeps the visible tiers
// only and every sales document type the screens offer; a saved filter keeps no field definitions (the screens rebuild them
// from the tiers type); a Delphi contact-means value lists "code" or "code:usage" entries (the usage as TypeContactEnum's code)
// separated by ';'.
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public static partial class TravauxClientFournisseurRules
    {
        /// <summary>A new filter on the tiers of that type, each of its parts made.</summary>
        public static TravauxClientFournisseurFiltre InitialiserFiltre(TypeTiersEnum typeTiers)
        {
            return new TravauxClientFournisseurFiltre
            {
                TypeTiers = typeTiers,
                FiltrePersonnalise = new ClientFournisseurFiltrePersonnalise(),
                FiltreStandard = new ClientFournisseurFiltre { EstVisible = true },
                FiltreClientVentes = new ClientVentesFiltre
                {
                    TypesDocument = CommonCst.TypeDocumentEnum.Reservation | CommonCst.TypeDocumentEnum.Commande | CommonCst.TypeDocumentEnum.Livraison
                        | CommonCst.TypeDocumentEnum.Facture | CommonCst.TypeDocumentEnum.Ticket,
                    FiltreArticle = new ClientDocumentFiltre { FiltreSurPropriete = new DocumentFiltreSurPropriete() },
                },
                FiltreGRC = new ClientFournisseurGRCFiltre { FiltreInclusifRelation = new GRCRelationFiltre(), FiltreExclusifRelation = new GRCRelationFiltre() },
                FiltreConnecteur = new ClientFournisseurFiltreConnecteur(),
            };
        }

        /// <summary>Drops from the filter what a saved filter does not keep: the definitions of its fields.</summary>
        public static void ObtenirFiltreEpure(TravauxClientFournisseurFiltre filtre)
        {
            Requires.NotNull(filtre, "filtre");
            filtre.ChampsFiltrage.Clear();
        }

        /// <summary>The contact means (with their usage when given) of a value saved by the former screens.</summary>
        public static List<TypeDeContact> ConvertirFiltreDelphiEnListTypeDeContact(string valeur)
        {
            var liste = new List<TypeDeContact>();
            foreach (string element in (valeur ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parties = element.Split(':');
                TypeContactEnum utilisation = TypeContactEnum.None;
                if (parties.Length > 1)
                {
                    EnumHelper.Parse(parties[1].Trim(), out utilisation);
                }
                liste.Add(new TypeDeContact { MoyenContact = new MoyenContact { Code = parties[0].Trim() }, UtilisationMoyenContact = utilisation });
            }
            return liste;
        }
    }
}
