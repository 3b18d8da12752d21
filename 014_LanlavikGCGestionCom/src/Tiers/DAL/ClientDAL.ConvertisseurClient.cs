/*
 * Loads client list rows for a set of codes into a dictionary keyed by Id, and declares the filter
 * converter that turns client filter entities into SQL. The converter holds one instance of each
 * join-declaration class and exposes them through overridden provider properties. Each declaration
 * method yields an ordered chain of joins that starts at [CFGIP].[Tiers] and reaches the table
 * holding one filter field. An article filter nested in a sales filter is built by a child
 * converter over a temporary subset, and its SQL is added to either the exception or the
 * intersection list.
 */
using System.Collections.Generic;
using Lanlavik.Data.SqlClient;
using System;
using Lanlavik.Data.Database;
using Lanlavik.GC.Common.DAL;
using Lanlavik.Data;
using GC.GestionCom.Entities;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Divers.Entities;
using System.Text;
using GC.ComptaMat.Entities;
using Lanlavik.GC.CO.EntitiesExternes;
using Lanlavik.CFGIP.General.Entities;


namespace Lanlavik.GC.GestionCom.Tiers.DAL
{
  /// <summary>
  /// DAL de la classe Client.
  /// </summary>
  public static partial class ClientDAL
  {
    /// <summary>
    /// Charge les données de ClientListe, avec une liste de code.
    /// </summary>
    /// <param name="listeCode">Liste des codes sous forme d'enumerable de string.</param>
    /// <returns>Retourne le résultat avec la liste des éléments récupéré.</returns>
    /// <remarks>
    /// Renvoi un dictionnaire des clientListe, avec en clef l'Id du ClientListe
    /// </remarks>
    public static BusinessResult<Dictionary<Guid, ClientListe>> ChargerListeClientListeAvecListeCode(IEnumerable<string> listeCode)
    {
      // The result is passed into the session, and the session is completed further down only when
      // this result still reports success.
      BusinessResult<Dictionary<Guid, ClientListe>> resultat = new BusinessResult<Dictionary<Guid, ClientListe>>();
      using (var etsc = new GCDataAccessSession(resultat, typeof(ClientDAL)))
      using (var command = etsc.CreateSqlCommand(DonnerRequeteClientListe("@ClientCode","DomainId","Value", false)))
      {
        // All requested codes go into the single @ClientCode parameter built by SQLHelperGC from
        // the whole sequence, so the command text does not depend on how many codes are passed.
        command.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainString(listeCode, "@ClientCode"));
        // Rows are limited to the domain returned by GCService.RenvoyerDomaine, bound to
        // @DOMAINEID.
        command.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());

        using (var reader = command.ExecuteReader())
        {
          // If the reader returns no rows, Value is still set to this empty dictionary rather than
          // left unset.
          var cachePrestataires = new Dictionary<Guid, ClientListe>();
          while (reader.Read())
          {
            var prestataire = CreationClientListeAPartirDataReader(reader);
            // The indexer is used instead of Add, so a row whose Id was already read replaces the
            // earlier entry instead of throwing; the last row read for an Id wins.
            cachePrestataires[prestataire.Id] = prestataire;
          }
          resultat.Value = cachePrestataires;
        }
        // Complete is called only on success, so a failure recorded on resultat leaves the session
        // uncompleted when the using block disposes it.
        if (resultat.IsSuccess)
        {
          etsc.Complete();
        }
      }
      return resultat;
    }

    #region convertisseur Client

    private partial class BDDConvertisseurTravauxClientFournisseurFiltre : BDDConvertisseurTravauxClientFournisseurFiltreBase
    {
      /// <summary>
      /// Each converter instance creates its own set of declaration objects, including the child
      /// converter built for the article filter.
      /// </summary>
      private readonly IJointureDeclarationClientFournisseurFiltre _jointureProviderClientFournisseurFiltre = new JointureDeclarationClientFournisseurFiltre();
      private readonly IJointureDeclarationClientVentesFiltre _jointureProviderClientVentesFiltre = new JointureDeclarationClientVentesFiltre();
      private readonly IJointureDeclarationClientDocumentFiltre _jointureProviderClientDocumentFiltre = new JointureDeclarationClientDocumentFiltre();
      private readonly IJointureDeclarationClientFournisseurGRCFiltre _jointureProviderClientFournisseurGRCFiltre = new JointureDeclarationClientFournisseurGRCFiltre();
      private readonly IJointureDeclarationClientFournisseurFiltrePersonnalise _jointureProviderClientFournisseurFiltrePersonnalise = new JointureDeclarationClientFournisseurFiltrePersonnalise();
      private readonly IJointureDeclarationClientFournisseurFiltreConnecteur _jointureProviderClientFournisseurFiltreConnecteur = new JointureDeclarationClientFournisseurFiltreConnecteur();
      
      /// <summary>
      /// Public entry point: takes the command to fill and the list of fields to select, both
      /// handed straight to the base class.
      /// </summary>
      public BDDConvertisseurTravauxClientFournisseurFiltre(DataAccessCommand commande, params string[] champs)
        : base(commande, champs)
      {
      }

      /// <summary>
      /// Used only for nested sub-filters: the child starts from the given table alias and keeps a
      /// link to its parent converter.
      /// </summary>
      private BDDConvertisseurTravauxClientFournisseurFiltre(string tableInitiale, BDDConvertisseurTravauxClientFournisseurFiltre parent)
        : base(tableInitiale, parent)
      {
      }

      /// <summary>
      /// The base conversion of the sales filter runs first; the nested article filter is then
      /// handled as a separate sub-query.
      /// </summary>
      protected override void ConvertirEntite(ClientVentesFiltre entite)
      {
        base.ConvertirEntite(entite);

        if (entite.FiltreArticle != null)
        {
          StringBuilder sbFiltreArticle = new StringBuilder(1024);
          // The child converter takes the alias returned for the "#tFiltreArticle" subset as its
          // starting table.
          string alias = CreerSousEnsemble("#tFiltreArticle");
          BDDConvertisseurTravauxClientFournisseurFiltre filtreArticle = new BDDConvertisseurTravauxClientFournisseurFiltre(alias, this);
          // The outer entity's TypesDocument is passed along, so the article criteria are
          // evaluated together with the same document types.
          filtreArticle.ConvertirEntite(entite.FiltreArticle, entite.TypesDocument);
          // Joining the subset's Id to [CFGIP].[Tiers].Id ties each row of the sub-query back to
          // the tiers being filtered.
          filtreArticle.AlimenterJointures(
            new[] { new Jointure(alias, "Id", "[CFGIP].[Tiers]", "Id") }
          );
          // Writes the child's complete SQL into sbFiltreArticle; that text is then stored as one
          // entry of the parent's lists.
          filtreArticle.CreerRequeteInternal(sbFiltreArticle, null);

          // EstInverse picks the list: true adds the sub-query to ListeException, false adds it to
          // ListeIntersection.
          if (entite.FiltreArticle.EstInverse)
          {
            ListeException.Add(sbFiltreArticle.ToString());
          }
          else
          {
            ListeIntersection.Add(sbFiltreArticle.ToString());
          }
        }
      }

      /// <summary>
      /// Each provider property returns the field created with the converter, so every access
      /// yields the same declaration instance.
      /// </summary>
      protected override IJointureDeclarationClientFournisseurFiltre JointureProviderClientFournisseurFiltre => _jointureProviderClientFournisseurFiltre;


      protected override IJointureDeclarationClientVentesFiltre JointureProviderClientVentesFiltre => _jointureProviderClientVentesFiltre;


      protected override IJointureDeclarationClientDocumentFiltre JointureProviderClientDocumentFiltre => _jointureProviderClientDocumentFiltre;


      protected override IJointureDeclarationClientFournisseurGRCFiltre JointureProviderClientFournisseurGRCFiltre => _jointureProviderClientFournisseurGRCFiltre;


      protected override IJointureDeclarationClientFournisseurFiltrePersonnalise JointureProviderClientFournisseurFiltrePersonnalise => _jointureProviderClientFournisseurFiltrePersonnalise;


      protected override IJointureDeclarationClientFournisseurFiltreConnecteur JointureProviderClientFournisseurFiltreConnecteur => _jointureProviderClientFournisseurFiltreConnecteur;


      /// <summary>
      /// In every chain the target table of one join is the source table of the next, so the order
      /// of the yield statements matters.
      /// </summary>
      private class JointureDeclarationClientFournisseurFiltre : IJointureDeclarationClientFournisseurFiltre
      {
        IEnumerable<Jointure> IJointureDeclarationClientFournisseurFiltre.DonnerJointurePourActif()
        {
          // Actif needs both client tables, so it reuses the shared Tiers to CFGIP.Client to
          // GCGestCom.Client chain.
          return DonnerJointureEntreCFGIPTiersEtCFGIPClientEtGCGestComClient();
        }

        IEnumerable<Jointure> IJointureDeclarationClientFournisseurFiltre.DonnerJointurePourEstVisible()
        {
          // EstVisible needs only the CFGIP client row, so the chain stops after one join.
          yield return new Jointure("[CFGIP].[Tiers]", "Id", "[CFGIP].[Client]", "TiersId");
        }

        IEnumerable<Jointure> IJointureDeclarationClientFournisseurFiltre.DonnerJointurePourPossedeMail()
        {
          // PossedeMail is the only chain here that leaves Tiers through CoordonneesId rather than
          // Id.
          yield return new Jointure("[CFGIP].[Tiers]", "CoordonneesId", "[CFGIP].[Coordonnees]", "Id");
        }

        IEnumerable<Jointure> IJointureDeclarationClientFournisseurFiltre.DonnerJointurePourListeCEId()
        {
          // Three steps: Tiers, CFGIP client, GCGestCom client, then ClientCE rows by ClientId.
          yield return new Jointure("[CFGIP].[Tiers]", "Id", "[CFGIP].[Client]", "TiersId");
          yield return new Jointure("[CFGIP].[Client]", "TiersId", "[GCGestCom].[Client]", "Id");
          yield return new Jointure("[GCGestCom].[Client]", "Id", "[GCGestCom].[ClientCE]", "ClientId");
        }

        IEnumerable<Jointure> IJointureDeclarationClientFournisseurFiltre.DonnerJointurePourListeDepotId()
        {
          return DonnerJointureEntreCFGIPTiersEtCFGIPClientEtGCGestComClient();
        }

        IEnumerable<Jointure> IJointureDeclarationClientFournisseurFiltre.DonnerJointurePourListeFamilleId()
        {
          return DonnerJointureEntreCFGIPTiersEtCFGIPClientEtGCGestComClient();
        }

        IEnumerable<Jointure> IJointureDeclarationClientFournisseurFiltre.DonnerJointurePourListeParrainId()
        {
          // Same first two steps as the shared chain, extended to ClientParrain by ClientId.
          yield return new Jointure("[CFGIP].[Tiers]", "Id", "[CFGIP].[Client]", "TiersId");
          yield return new Jointure("[CFGIP].[Client]", "TiersId", "[GCGestCom].[Client]", "Id");
          yield return new Jointure("[GCGestCom].[Client]", "Id", "[GCGestCom].[ClientParrain]", "ClientId");
        }

        IEnumerable<Jointure> IJointureDeclarationClientFournisseurFiltre.DonnerJointurePourListeRepresentantId()
        {
          return DonnerJointureEntreCFGIPTiersEtCFGIPClientEtGCGestComClient();
        }

        IEnumerable<Jointure> IJointureDeclarationClientFournisseurFiltre.DonnerJointurePourListeTiersId()
        {
          // Yields an empty sequence, so no table beyond the starting [CFGIP].[Tiers] is joined
          // for this criterion.
          yield break;
        }

        IEnumerable<Jointure> IJointureDeclarationClientFournisseurFiltre.DonnerJointurePourListeTransporteurId()
        {
          // Four steps: Tiers, both client tables, ClientAdresseLivraison by ClientId, then
          // AdresseLivraison matched on AdresseLivraisonId = AdresseId.
          yield return new Jointure("[CFGIP].[Tiers]", "Id", "[CFGIP].[Client]", "TiersId");
          yield return new Jointure("[CFGIP].[Client]", "TiersId", "[GCGestCom].[Client]", "Id");
          yield return new Jointure("[GCGestCom].[Client]", "Id", "[GCGestCom].[ClientAdresseLivraison]", "ClientId");
          yield return new Jointure("[GCGestCom].[ClientAdresseLivraison]", "AdresseLivraisonId", "[GCGestCom].[AdresseLivraison]", "AdresseId");
        }

        IEnumerable<Jointure> IJointureDeclarationClientFournisseurFiltre.DonnerJointurePourListeCategorieTarifaire()
        {
          return DonnerJointureEntreCFGIPTiersEtCFGIPClientEtGCGestComClient();
        }

        /// <summary>
        /// Being an iterator, each call returns a new lazy sequence of the same two joins, so
        /// several criteria can share it.
        /// </summary>
        private static IEnumerable<Jointure> DonnerJointureEntreCFGIPTiersEtCFGIPClientEtGCGestComClient()
        {
          yield return new Jointure("[CFGIP].[Tiers]", "Id", "[CFGIP].[Client]", "TiersId");
          yield return new Jointure("[CFGIP].[Client]", "TiersId", "[GCGestCom].[Client]", "Id");
        }
      }

      private class JointureDeclarationClientVentesFiltre : IJointureDeclarationClientVentesFiltre
      {
        IEnumerable<Jointure> IJointureDeclarationClientVentesFiltre.DonnerJointurePourListeEntrepriseId()
        {
          // EntrepriseId and TypesDocument both reach Document directly through its TiersId
          // column.
          yield return new Jointure("[CFGIP].[Tiers]", "Id", "[GCGestCom].[Document]", "TiersId");
        }

        IEnumerable<Jointure> IJointureDeclarationClientVentesFiltre.DonnerJointurePourTypesDocument()
        {
          yield return new Jointure("[CFGIP].[Tiers]", "Id", "[GCGestCom].[Document]", "TiersId");
        }

        IEnumerable<Jointure> IJointureDeclarationClientVentesFiltre.DonnerJointurePourAucunDocumentDepuisLe()
        {
          // Unlike the other sales criteria, AucunDocumentDepuisLe joins the client tables rather
          // than Document.
          yield return new Jointure("[CFGIP].[Tiers]", "Id", "[CFGIP].[Client]", "TiersId");
          yield return new Jointure("[CFGIP].[Client]", "TiersId", "[GCGestCom].[Client]", "Id");
        }
      }

      private class JointureDeclarationClientDocumentFiltre : IJointureDeclarationClientDocumentFiltre
      {
        IEnumerable<Jointure> IJointureDeclarationClientDocumentFiltre.DonnerJointurePourListeArticle()
        {
          yield return new Jointure("[CFGIP].[Tiers]", "Id", "[GCGestCom].[Document]", "TiersId");
          // DomaineId = false is set on each join whose target is a [QUID] table; the join from
          // Tiers to Document keeps the default.
          yield return new Jointure("[GCGestCom].[Document]", "Id", "[QUID].[docen]", "[Guid]") { DomaineId = false };
          // Composite join on three column pairs matched by position: Nr to Docen, Socie to Socie,
          // TypDoc to TypDoc.
          yield return new Jointure("[QUID].[docen]", new string[] { "Nr", "Socie", "TypDoc" },
                          "[QUID].[docli]", new string[] { "Docen", "Socie", "TypDoc" }) { DomaineId = false };
        }

        IEnumerable<Jointure> IJointureDeclarationClientDocumentFiltre.DonnerJointurePourAnneeConsommationOptimale()
        {
          yield return new Jointure("[CFGIP].[Tiers]", "Id", "[GCGestCom].[Document]", "TiersId");
          yield return new Jointure("[GCGestCom].[Document]", "Id", "[QUID].[docen]", "[Guid]") { DomaineId = false };
          yield return new Jointure("[QUID].[docen]", new string[] { "Nr", "Socie", "TypDoc" },
                          "[QUID].[docli]", new string[] { "Docen", "Socie", "TypDoc" }) { DomaineId = false };
          // Adds a fourth step from the document lines to [QUID].[artic] by Artic = Code, again
          // with DomaineId off.
          yield return new Jointure("[QUID].[docli]", "Artic", "[QUID].[artic]", "Code") { DomaineId = false };
        }

        IEnumerable<Jointure> IJointureDeclarationClientDocumentFiltre.DonnerJointurePourDateDocument()
        {
          // DateDocument only needs the document header, so one join is enough.
          yield return new Jointure("[CFGIP].[Tiers]", "Id", "[GCGestCom].[Document]", "TiersId");
        }
      }

      private class JointureDeclarationClientFournisseurGRCFiltre : IJointureDeclarationClientFournisseurGRCFiltre
      {
        IEnumerable<Jointure> IJointureDeclarationClientFournisseurGRCFiltre.DonnerJointurePourListeActionCommercialeId()
        {
          // ActionCommerciale stops at the CFGIP client row.
          yield return new Jointure("[CFGIP].[Tiers]", "Id", "[CFGIP].[Client]", "TiersId");
        }

        IEnumerable<Jointure> IJointureDeclarationClientFournisseurGRCFiltre.DonnerJointurePourListeEvenementielsId()
        {
          yield return new Jointure("[CFGIP].[Tiers]", "Id", "[CFGIP].[Client]", "TiersId");
          yield return new Jointure("[CFGIP].[Client]", "TiersId", "[GCGestCom].[Client]", "Id");
          // Extends the two client joins to ClientFoireSalon by ClientId.
          yield return new Jointure("[GCGestCom].[Client]", "Id", "[GCGestCom].[ClientFoireSalon]", "ClientId");
        }

        IEnumerable<Jointure> IJointureDeclarationClientFournisseurGRCFiltre.DonnerJointurePourListeProfilCommercialId()
        {
          // ProfilCommercial, MoyenContactPreferentiel and EnvoyerMailDocTPV all share the helper
          // below.
          return DonnerJointureEntreCFGIPTiersEtCFGIPClientFournisseurEtGCGestComClientFournisseur();
        }

        IEnumerable<Jointure> IJointureDeclarationClientFournisseurGRCFiltre.DonnerJointurePourMoyenContactPreferentiel()
        {
          return DonnerJointureEntreCFGIPTiersEtCFGIPClientFournisseurEtGCGestComClientFournisseur();
        }

        IEnumerable<Jointure> IJointureDeclarationClientFournisseurGRCFiltre.DonnerJointurePourEnvoyerMailDocTPV()
        {
          return DonnerJointureEntreCFGIPTiersEtCFGIPClientFournisseurEtGCGestComClientFournisseur();
        }

        /// <summary>
        /// Yields the same Tiers to CFGIP.Client to GCGestCom.Client chain as the helper in the
        /// first declaration class.
        /// </summary>
        private static IEnumerable<Jointure> DonnerJointureEntreCFGIPTiersEtCFGIPClientFournisseurEtGCGestComClientFournisseur()
        {
          yield return new Jointure("[CFGIP].[Tiers]", "Id", "[CFGIP].[Client]", "TiersId");
          yield return new Jointure("[CFGIP].[Client]", "TiersId", "[GCGestCom].[Client]", "Id");
        }
      }

      private class JointureDeclarationClientFournisseurFiltrePersonnalise : IJointureDeclarationClientFournisseurFiltrePersonnalise
      {
        /// <summary>
        /// Each of the four free-zone kinds uses the two client joins plus one table specific to
        /// that kind, keyed by ClientId.
        /// </summary>
        IEnumerable<Jointure> IJointureDeclarationClientFournisseurFiltrePersonnalise.DonnerJointurePourZoneLibreDate()
        {
          yield return new Jointure("[CFGIP].[Tiers]", "Id", "[CFGIP].[Client]", "TiersId");
          yield return new Jointure("[CFGIP].[Client]", "TiersId", "[GCGestCom].[Client]", "Id");
          yield return new Jointure("[GCGestCom].[Client]", "Id", "[GCGestCom].[ClientZoneLibreDate]", "ClientId");
        }

        IEnumerable<Jointure> IJointureDeclarationClientFournisseurFiltrePersonnalise.DonnerJointurePourZoneLibreListe()
        {
          yield return new Jointure("[CFGIP].[Tiers]", "Id", "[CFGIP].[Client]", "TiersId");
          yield return new Jointure("[CFGIP].[Client]", "TiersId", "[GCGestCom].[Client]", "Id");
          yield return new Jointure("[GCGestCom].[Client]", "Id", "[GCGestCom].[ClientZoneLibreListe]", "ClientId");
        }

        IEnumerable<Jointure> IJointureDeclarationClientFournisseurFiltrePersonnalise.DonnerJointurePourZoneLibreNumerique()
        {
          yield return new Jointure("[CFGIP].[Tiers]", "Id", "[CFGIP].[Client]", "TiersId");
          yield return new Jointure("[CFGIP].[Client]", "TiersId", "[GCGestCom].[Client]", "Id");
          yield return new Jointure("[GCGestCom].[Client]", "Id", "[GCGestCom].[ClientZoneLibreNumerique]", "ClientId");
        }

        IEnumerable<Jointure> IJointureDeclarationClientFournisseurFiltrePersonnalise.DonnerJointurePourZoneLibreTexte()
        {
          yield return new Jointure("[CFGIP].[Tiers]", "Id", "[CFGIP].[Client]", "TiersId");
          yield return new Jointure("[CFGIP].[Client]", "TiersId", "[GCGestCom].[Client]", "Id");
          yield return new Jointure("[GCGestCom].[Client]", "Id", "[GCGestCom].[ClientZoneLibreTexte]", "ClientId");
        }
      }
    }

    #endregion
  }
}
