/*
 * Builds the SQL pieces that select tiers from a TravauxClientFournisseurFiltre, writing WHERE,
 * HAVING and JOIN clauses, intersection and exception subqueries, CTEs and parameters into the
 * shared command held by the base converter. The top-level ConvertirEntite adds an "Actif"
 * condition and then hands each non-null sub-filter to its own overload. Subclasses supply the
 * join paths through six abstract provider properties, and AlimenterJointures returns the alias
 * that each condition is written against. Statements that must run before the main query, such as
 * temp tables and table variables, collect in _listeParametreDeclaration. InsererDeclarations
 * emits them after the base class's declarations.
 */
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.GestionCom.Divers.DAL;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.Tiers.Entities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;

namespace Lanlavik.GC.GestionCom.Tiers.DAL {
    /// <summary>
    /// Convertisseur pour un filtre de type <see cref="TravauxClientFournisseurFiltre"/>.
    /// </summary>
    public abstract class BDDConvertisseurTravauxClientFournisseurFiltreBase : BDDConvertisseurEntiteFiltre<TravauxClientFournisseurFiltre> {
        #region Constantes

        /// <summary>
        /// Starting table handed to the base constructor by the command-based constructor. The
        /// second constructor has a parameter with the same name, which hides this constant inside
        /// that constructor.
        /// </summary>
        private const string tableInitiale = "[CFGIP].[Tiers]";

        private const string tableGRCInclusion = "tGRCIn";

        private const string tableGRCExclusion = "tGRCEx";

        private const string _requeteActTiers =
            "SELECT g.Id AS Guid, gc.Libelle AS Lib, categorie.Id AS Sujet, cte.Moyen, cte.Sens, cte.Dt, cli.Code AS Tiers, g.GRCActionCommercialePeriodeId AS ActCom " +
            "FROM GCGestCom.GRCEvenement g " +
            "INNER JOIN " +
            "(" +
                "SELECT T.DomaineId, T.GRCEvenementId, '' AS Moyen, 'S' as Sens, T.DtEcheance as Dt FROM GCGestCom.GRCTache T " +
                "WHERE T.DomaineId = @DOMAINEID " +
                "UNION " +
                "SELECT R.DomaineId, R.GRCEvenementId, 'RDV' AS Moyen, " +
                "CASE WHEN R.GRCTypeRdvId = 'TSORT' OR R.GRCTypeRdvId = 'AEXTE' THEN 'S'   " +
                  "WHEN R.GRCTypeRdvId = 'TENTR' OR R.GRCTypeRdvId = 'ADOMI' THEN 'E'   " +
                  "END as Sens, R.DtDebut as Dt " +
                "FROM GCGestCom.GRCRdv R " +
                "WHERE R.DomaineId = @DOMAINEID " +
                "UNION " +
                "SELECT A.DomaineId, A.GRCEvenementId, A.GRCTypeAutreId as Moyen, " +
                  "CASE WHEN A.GRCSensAutreId = 'ENVOY' THEN 'S' " +
                  "WHEN A.GRCSensAutreId = 'RECUE' THEN 'E' " +
                  "WHEN A.GRCSensAutreId = 'AUTRE' THEN 'I' END as Sens, A.Dt as Dt " +
                  "FROM GCGestCom.GRCAutre A " +
                "WHERE A.DomaineId = @DOMAINEID" +
            ") cte ON cte.DomaineId = g.DomaineId AND cte.GRCEvenementId = g.Id " +
            "INNER JOIN GCGestCom.GRCEvenementCommentaire gc ON gc.DomaineId = g.DomaineId AND gc.GRCEvenementId = g.Id " +
            "LEFT JOIN GCGestCom.GRCCategorie categorie ON categorie.DomaineId = g.DomaineId AND categorie.Id = g.GRCCategorieId " +
            "INNER JOIN CFGIP.Tiers t ON t.DomaineId = g.DomaineId AND t.Id = g.TiersId " +
            "INNER JOIN CFGIP.Client cli ON cli.DomaineId = t.DomaineId AND cli.TiersId = t.Id " +
            "WHERE g.DomaineId = @DOMAINEID ";
        #endregion

        #region Propriétés

        /// <summary>
        /// Fournisseur de jointures pour le filtre client fournisseur.
        /// </summary>
        protected abstract IJointureDeclarationClientFournisseurFiltre JointureProviderClientFournisseurFiltre { get; }

        /// <summary>
        /// Fournisseur de jointures pour le filtre client ventes.
        /// </summary>
        protected abstract IJointureDeclarationClientVentesFiltre JointureProviderClientVentesFiltre { get; }

        /// <summary>
        /// Fournisseur de jointures pour le filtre document.
        /// </summary>
        protected abstract IJointureDeclarationClientDocumentFiltre JointureProviderClientDocumentFiltre { get; }

        /// <summary>
        /// Fournisseur de jointures pour le filtre GRC.
        /// </summary>
        protected abstract IJointureDeclarationClientFournisseurGRCFiltre JointureProviderClientFournisseurGRCFiltre { get; }

        /// <summary>
        /// Fournisseur de jointures pour le filtre personnalisé.
        /// </summary>
        protected abstract IJointureDeclarationClientFournisseurFiltrePersonnalise JointureProviderClientFournisseurFiltrePersonnalise { get; }

        /// <summary>
        /// Fournisseur de jointures pour le filtre connecteur.
        /// </summary>
        protected abstract IJointureDeclarationClientFournisseurFiltreConnecteur JointureProviderClientFournisseurFiltreConnecteur { get; }
        #endregion

        #region Champs

        /// <summary>
        /// SQL statements that must run before the main query, filled by the GRC overload, the
        /// relation-filter helper and the zone-libre helpers. They are written out by
        /// InsererDeclarations in insertion order. Later entries can therefore read tables created
        /// by earlier ones, and the GRC overload depends on this for its two temp tables. The list
        /// is never cleared here, so a second conversion on the same instance appends to it.
        /// </summary>
        private readonly List<string> _listeParametreDeclaration = new List<string>();
        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur de la classe <c>BDDConvertisseurTravauxClientFournisseurFiltre.</c>
        /// </summary>
        protected BDDConvertisseurTravauxClientFournisseurFiltreBase(DataAccessCommand commande, params string[] champs)
            : base(tableInitiale, commande, champs) {
        }

        /// <summary>
        /// Constructeur de la classe <c>BDDConvertisseurTravauxClientFournisseurFiltre.</c>
        /// </summary>
        protected BDDConvertisseurTravauxClientFournisseurFiltreBase(string tableInitiale, BDDConvertisseurTravauxClientFournisseurFiltreBase parent)
            : base(tableInitiale, parent) {
        }
        #endregion

        #region implementation partielle de BDDConvertisseurEntiteFiltre<TravauxClientFournisseurFiltre>

        /// <inheritdoc />
        public override void ConvertirEntite(TravauxClientFournisseurFiltre entite) {
            // Even when every sub-filter is null, the resulting query still carries the Actif
            // condition added below.
            Lanlavik.Requires.NotNull(entite, "entite");

            var nomTable = AlimenterJointures(JointureProviderClientFournisseurFiltre.DonnerJointurePourActif());
            var nomChamp = "Actif";
            var nomParam = ObtenirParam(nomChamp);

            ListeClauseWhere.Add(string.Format(CultureInfo.InvariantCulture, "{0}.{1} = @{2}", nomTable, nomChamp, nomParam));
            Commande.SetParam(nomParam, true);

            // Sub-filters are converted in this fixed order, which sets the order of the clauses
            // and parameters they add. The ClientDocumentFiltre overload is not called from here.
            if (entite.FiltreStandard != null) {
                ConvertirEntite(entite.FiltreStandard);
            }

            if (entite.FiltreClientVentes != null) {
                ConvertirEntite(entite.FiltreClientVentes);
            }

            if (entite.FiltreGRC != null) {
                ConvertirEntite(entite.FiltreGRC);
            }

            if (entite.FiltrePersonnalise != null) {
                ConvertirEntite(entite.FiltrePersonnalise);
            }

            if (entite.FiltreConnecteur != null) {
                ConvertirEntite(entite.FiltreConnecteur);
            }
        }

        /// <summary>
        /// Méthode appelée pour convertir les propriétés de l'entité <paramref name="entite"/> en SQL.
        /// </summary>
        /// <param name="entite">L'entité à convertir.</param>
        protected virtual void ConvertirEntite(ClientFournisseurFiltre entite) {
            // Each criterion below is optional. A null nullable value, or a null or empty list,
            // adds nothing to the query.
            Lanlavik.Requires.NotNull(entite, "entite");

            // A nullable bool, so both true and false are real filters. The value is bound as is
            // against VisibleDansLesListes.
            if (entite.EstVisible.HasValue) {
                var nomTable = AlimenterJointures(JointureProviderClientFournisseurFiltre.DonnerJointurePourEstVisible());
                var nomChamp = "VisibleDansLesListes";
                var nomParam = ObtenirParam(nomChamp);

                ListeClauseWhere.Add(string.Format(CultureInfo.InvariantCulture, "{0}.{1} = @{2}", nomTable, nomChamp, nomParam));
                Commande.SetParam(nomParam, entite.EstVisible);
            }

            // Adds no parameter. ISNULL maps a missing email to '', so true gives
            // "ISNULL(x.Email,'') <> ''" and keeps tiers with a non-empty email. False gives "=
            // ''" and keeps tiers whose email is null or empty.
            if (entite.PossedeMail.HasValue) {
                var nomTable = AlimenterJointures(JointureProviderClientFournisseurFiltre.DonnerJointurePourPossedeMail());
                var nomChamp = "Email";

                ListeClauseWhere.Add(string.Format(CultureInfo.InvariantCulture, "ISNULL({0}.{1},'') {2} ''", nomTable, nomChamp, entite.PossedeMail.Value ? "<>" : "="));
            }

            // The list criteria below share one pattern. The AlimenterJointures overload with an
            // out flag returns the alias, and that flag is passed unchanged to
            // AlimenterDepuisListeGuid or AlimenterDepuisListeChaine along with the column name.
            // The Count > 0 checks skip empty lists.
            if ((entite.ListeCEId != null) && (entite.ListeCEId.Count > 0)) {
                var nomTableSource = AlimenterJointures(JointureProviderClientFournisseurFiltre.DonnerJointurePourListeCEId(), out var parametreEstDeclare);

                AlimenterDepuisListeGuid(entite.ListeCEId, "CEId", nomTableSource, parametreEstDeclare);
            }

            if ((entite.ListeDepotId != null) && (entite.ListeDepotId.Count > 0)) {
                var nomTableSource = AlimenterJointures(JointureProviderClientFournisseurFiltre.DonnerJointurePourListeDepotId(), out var parametreEstDeclare);

                AlimenterDepuisListeGuid(entite.ListeDepotId, "DepotId", nomTableSource, parametreEstDeclare);
            }

            if ((entite.ListeFamilleId != null) && (entite.ListeFamilleId.Count > 0)) {
                var nomTableSource = AlimenterJointures(JointureProviderClientFournisseurFiltre.DonnerJointurePourListeFamilleId(), out var parametreEstDeclare);

                AlimenterDepuisListeGuid(entite.ListeFamilleId, "FamilleTiersId", nomTableSource, parametreEstDeclare);
            }

            if ((entite.ListeParrainId != null) && (entite.ListeParrainId.Count > 0)) {
                var nomTableSource = AlimenterJointures(JointureProviderClientFournisseurFiltre.DonnerJointurePourListeParrainId(), out var parametreEstDeclare);

                AlimenterDepuisListeGuid(entite.ListeParrainId, "ParrainId", nomTableSource, parametreEstDeclare);
            }

            if ((entite.ListeRepresentantId != null) && (entite.ListeRepresentantId.Count > 0)) {
                var nomTableSource = AlimenterJointures(JointureProviderClientFournisseurFiltre.DonnerJointurePourListeRepresentantId(), out var parametreEstDeclare);

                AlimenterDepuisListeGuid(entite.ListeRepresentantId, "RepresentantId", nomTableSource, parametreEstDeclare);
            }

            if ((entite.ListeTiersId != null) && (entite.ListeTiersId.Count > 0)) {
                var nomTableSource = AlimenterJointures(JointureProviderClientFournisseurFiltre.DonnerJointurePourListeTiersId(), out var parametreEstDeclare);

                // Filters on the tiers key itself ("Id") rather than on a foreign key column.
                AlimenterDepuisListeGuid(entite.ListeTiersId, "Id", nomTableSource, parametreEstDeclare);
            }

            if ((entite.ListeTransporteurId != null) && (entite.ListeTransporteurId.Count > 0)) {
                var nomTableSource = AlimenterJointures(JointureProviderClientFournisseurFiltre.DonnerJointurePourListeTransporteurId(), out var parametreEstDeclare);

                AlimenterDepuisListeGuid(entite.ListeTransporteurId, "TransporteurId", nomTableSource, parametreEstDeclare);
            }

            // IsNullOrEmpty covers both the null and the empty case that the explicit checks above
            // test separately. Category codes are strings, hence the string-list helper.
            if (!entite.ListeCategorieTarifaire.IsNullOrEmpty()) {
                var nomTableSource = AlimenterJointures(JointureProviderClientFournisseurFiltre.DonnerJointurePourListeCategorieTarifaire(), out var parametreEstDeclare);

                AlimenterDepuisListeChaine(entite.ListeCategorieTarifaire, "CategorieTarifaire", nomTableSource, parametreEstDeclare);
            }
        }

        /// <summary>
        /// Méthode appelée pour convertir les propriétés de l'entité <paramref name="entite"/> en SQL.
        /// </summary>
        /// <param name="entite">L'entité à convertir.</param>
        protected virtual void ConvertirEntite(ClientVentesFiltre entite) {
            Lanlavik.Requires.NotNull(entite, "entite");

            // Both sides of the comparison are cast to date, so any time of day on the stored
            // value is ignored. A tiers whose last document falls on the given day still matches,
            // because the test is "<=".
            if (entite.AucunDocumentDepuisLe.HasValue) {
                var nomTable = AlimenterJointures(JointureProviderClientVentesFiltre.DonnerJointurePourAucunDocumentDepuisLe());
                var nomChamp = "DtDernierDocument";
                var nomParam = ObtenirParam(nomChamp);
                var nomChampComparaison = SqlCastAs(string.Format(CultureInfo.InvariantCulture, "{0}.{1}", nomTable, nomChamp), SqlDbType.Date);

                // The IS NOT NULL test drops tiers that have no last document date at all. So "no
                // document since" selects only tiers with at least one older document. Argument
                // {1} is the cast column and {0} is the parameter.
                ListeClauseWhere.Add(string.Format(CultureInfo.InvariantCulture, "{1} IS NOT NULL AND {1} <= @{0}", nomParam, nomChampComparaison));
                // Unlike the other conditions, this parameter is built with
                // SQLParameterHelper.DeclarerParametreDate and added directly to Parameters
                // instead of going through SetParam.
                this.Commande.Parameters.Add(SQLParameterHelper.DeclarerParametreDate(nomParam, entite.AucunDocumentDepuisLe.Value));
            }

            if ((entite.ListeEntrepriseId != null) && (entite.ListeEntrepriseId.Count > 0)) {
                var nomTableSource = AlimenterJointures(JointureProviderClientVentesFiltre.DonnerJointurePourListeEntrepriseId(), out var parametreEstDeclare);

                // The entreprise list is matched against the SocieteId column of the provider's
                // table.
                AlimenterDepuisListeGuid(entite.ListeEntrepriseId, "SocieteId", nomTableSource, parametreEstDeclare);
            }
        }

        /// <summary>
        /// Méthode appelée pour convertir les propriétés de l'entité <paramref name="entite"/> en SQL.
        /// </summary>
        /// <param name="entite">L'entité à convertir.</param>
        /// <param name="typesDocument">types de documents recherchés</param>
        protected virtual void ConvertirEntite(ClientDocumentFiltre entite, TypeDocumentEnum? typesDocument) {
            // This overload aggregates document lines. FiltreSurPropriete adds a HAVING on a
            // summed column, and the date, year, article and document-type criteria narrow the
            // rows that are summed. typesDocument is passed separately because it is not part of
            // the entity.
            Lanlavik.Requires.NotNull(entite, "entite");

            // Holds the date-cast expression. It is shared by both date bounds so that the cast is
            // built only once.
            string nomChampComparaison = null;
            if (entite.FiltreSurPropriete != null) {
                var nomTable = AlimenterJointures(JointureProviderClientDocumentFiltre.DonnerJointurePourListeArticle());
                string nomChamp = null;
                // Maps the chosen property to its document-line column. Any value not listed
                // throws NotSupportedException and names the property through its resource string,
                // before any clause has been added for this criterion.
                switch (entite.FiltreSurPropriete.FiltreProprieteDocument) {
                    case TravauxTiersCritereFiltreDocumentEnum.Quantite:
                        nomChamp = "Qt";
                        break;
                    case TravauxTiersCritereFiltreDocumentEnum.Quantite2:
                        nomChamp = "Qt2";
                        break;
                    case TravauxTiersCritereFiltreDocumentEnum.QuantiteUnitaire:
                        nomChamp = "QtUni";
                        break;
                    case TravauxTiersCritereFiltreDocumentEnum.CAHT:
                        nomChamp = "MtHt";
                        break;
                    case TravauxTiersCritereFiltreDocumentEnum.CATTC:
                        nomChamp = "MtTtc";
                        break;
                    case TravauxTiersCritereFiltreDocumentEnum.Marge:
                        nomChamp = "Marge";
                        break;
                    case TravauxTiersCritereFiltreDocumentEnum.NbColis:
                        nomChamp = "NbColis";
                        break;
                    case TravauxTiersCritereFiltreDocumentEnum.Volume:
                        nomChamp = "Volume";
                        break;
                    case TravauxTiersCritereFiltreDocumentEnum.MontantCom:
                        nomChamp = "MtCommi";
                        break;
                    case TravauxTiersCritereFiltreDocumentEnum.EquivalentBouteilles:
                        nomChamp = "Eq75";
                        break;
                    default:
                        throw new NotSupportedException(string.Format(CultureInfo.CurrentCulture, "Propriété non gérée pour le filtrage sur CA et article : {0}", entite.FiltreSurPropriete.FiltreProprieteDocument.GetResourceString()));
                }

                string inegalite = null;
                // Only the two inclusive comparisons are supported. Any other value throws before
                // a parameter is created.
                switch (entite.FiltreSurPropriete.FiltreProprieteSupInf) {
                    case TravauxTiersComparaisonSupInfEnum.SupOuEgal:
                        inegalite = ">=";
                        break;
                    case TravauxTiersComparaisonSupInfEnum.InfOuEgal:
                        inegalite = "<=";
                        break;
                    default:
                        throw new NotSupportedException(string.Format(CultureInfo.CurrentCulture, "Comparaison non gérée pour le filtrage sur CA et article : {0}", entite.FiltreSurPropriete.FiltreProprieteSupInf.GetResourceString()));
                }

                var nomParam = ObtenirParam(nomChamp);

                // The WHERE restricts the summed rows to lines flagged ArticStat = 'O'. The HAVING
                // then compares the per-group total. For Quantite, SupOuEgal and a quantity of
                // 100, the result is "SUM(x.Qt) >= @p" with p bound to 100, so tiers whose lines
                // total less than 100 are dropped.
                ListeClauseWhere.Add(string.Format(CultureInfo.InvariantCulture, "{0}.ArticStat='O'", nomTable));
                ListeClauseHaving.Add(string.Format(CultureInfo.InvariantCulture, "SUM({0}.{1}) {3} @{2}", nomTable, nomChamp, nomParam, inegalite));
                Commande.SetParam(nomParam, entite.FiltreSurPropriete.QuantiteAFiltrer);
            }

            if (entite.AnneeConsommationOptimale.HasValue) {
                var nomChamp = "AnneeConsOpt";
                // Here the parameter name is taken before the join is registered, the reverse of
                // the other criteria. The condition text is the same either way.
                var nomParam = ObtenirParam(nomChamp);
                var nomTable = AlimenterJointures(JointureProviderClientDocumentFiltre.DonnerJointurePourAnneeConsommationOptimale());

                ListeClauseWhere.Add(string.Format(CultureInfo.InvariantCulture, "{0}.{1} = @{2}", nomTable, nomChamp, nomParam));
                Commande.SetParam(nomParam, entite.AnneeConsommationOptimale);
            }

            if (entite.DateAuPlusTard.HasValue) {
                // Both date bounds use the same document-date join. When both are set, the result
                // is two conditions on the same cast column, giving an inclusive range.
                var nomTable = AlimenterJointures(JointureProviderClientDocumentFiltre.DonnerJointurePourDateDocument());
                var nomChamp = "Dt";
                var nomParam = ObtenirParam(nomChamp);
                nomChampComparaison = SqlCastAs(string.Format(CultureInfo.InvariantCulture, "{0}.{1}", nomTable, nomChamp), SqlDbType.Date);

                // Argument {1} is the cast column and {0} the parameter. The result is "<cast Dt>
                // <= @p". The value is bound with SetParam, not with the DeclarerParametreDate
                // helper used for AucunDocumentDepuisLe.
                ListeClauseWhere.Add(string.Format(CultureInfo.InvariantCulture, "{1} <= @{0}", nomParam, nomChampComparaison));
                Commande.SetParam(nomParam, entite.DateAuPlusTard);
            }

            if (entite.DateAuPlusTot.HasValue) {
                var nomTable = AlimenterJointures(JointureProviderClientDocumentFiltre.DonnerJointurePourDateDocument());
                var nomChamp = "Dt";
                var nomParam = ObtenirParam(nomChamp);
                // Builds the cast only when DateAuPlusTard did not already build it.
                if (nomChampComparaison == null) {
                    nomChampComparaison = SqlCastAs(string.Format(CultureInfo.InvariantCulture, "{0}.{1}", nomTable, nomChamp), SqlDbType.Date);
                }

                ListeClauseWhere.Add(string.Format(CultureInfo.InvariantCulture, "{1} >= @{0}", nomParam, nomChampComparaison));
                Commande.SetParam(nomParam, entite.DateAuPlusTot);
            }

            if (!entite.ListeArticle.IsNullOrEmpty()) {
                var nomChamp = "Artic";
                // Uses the same join as FiltreSurPropriete, so article conditions apply to the
                // same line table that is summed in the HAVING.
                var nomTableSource = AlimenterJointures(JointureProviderClientDocumentFiltre.DonnerJointurePourListeArticle(), out var parametreEstDeclare);

                AlimenterDepuisListeChaine(entite.ListeArticle, nomChamp, nomTableSource, parametreEstDeclare);
            }
            // The join for document types comes from the ventes provider, not the document
            // provider. GetFlagedDataValues returns a value for each flag set in typesDocument,
            // nulls are dropped, and the remaining strings are matched against TypeDocument.
            if (typesDocument != null) {
                var nomTableSource = AlimenterJointures(JointureProviderClientVentesFiltre.DonnerJointurePourTypesDocument(), out var parametreEstDeclare);
                var nomChamp = "TypeDocument";
                AlimenterDepuisListeChaine(typesDocument.Value.GetFlagedDataValues().Where(s=>s!=null).ToList(), nomChamp, nomTableSource, parametreEstDeclare);
            }
        }

        /// <summary>
        /// Méthode appelée pour convertir les propriétés de l'entité <paramref name="entite"/> en SQL.
        /// </summary>
        /// <param name="entite">L'entité à convertir.</param>
        protected virtual void ConvertirEntite(ClientFournisseurGRCFiltre entite) {
            Lanlavik.Requires.NotNull(entite, "entite");

            // Uses set operations instead of a join. The query lists the (DomaineId, TiersId)
            // pairs from ContactTiers. True puts it in ListeIntersection to keep tiers with a
            // contact, false puts it in ListeException to remove them, and null adds nothing.
            if (entite.EstAvecContact.HasValue) {
                const string requete = @"SELECT ct.DomaineId, ct.TiersId FROM CFGIP.ContactTiers ct WHERE ct.DomaineId = @DomaineId";

                if (entite.EstAvecContact.Value) {
                    ListeIntersection.Add(requete);
                } else
                {
                    ListeException.Add(requete);
                }
            }

            if (!entite.ListeEvenementielsId.IsNullOrEmpty()) {
                var nomTableSource = AlimenterJointures(JointureProviderClientFournisseurGRCFiltre.DonnerJointurePourListeEvenementielsId(), out var parametreEstDeclare);

                // Evenementiels are matched against the FoireSalonId column.
                AlimenterDepuisListeGuid(entite.ListeEvenementielsId, "FoireSalonId", nomTableSource, parametreEstDeclare);
            }

            // A plain bool, so only true filters and false adds nothing. The moyen-contact list is
            // applied only in the true case, on the same alias and with the join's declared flag.
            if (entite.AccepteContactsCommerciaux) {
                var nomTable = AlimenterJointures(JointureProviderClientFournisseurGRCFiltre.DonnerJointurePourMoyenContactPreferentiel(), out var parametreEstDeclare);
                var nomChamp = "AccepteContactsComm";
                var nomParam = ObtenirParam(nomChamp);

                ListeClauseWhere.Add(string.Format(CultureInfo.InvariantCulture, "{0}.{1} = @{2}", nomTable, nomChamp, nomParam));
                Commande.SetParam(nomParam, true);

                if (entite.ListeMoyensContact.Count > 0) {
                    AlimenterDepuisListeChaine(entite.ListeMoyensContact, "MoyenContactPreferentiel", nomTable, parametreEstDeclare);
                }
            }

            // A plain bool that adds an "= true" condition only when set.
            if (entite.EnvoyerMailDocTPV) {
                var nomTable = AlimenterJointures(JointureProviderClientFournisseurGRCFiltre.DonnerJointurePourEnvoyerMailDocTPV());
                var nomChamp = "EnvoyerMailDocTPV";
                var nomParam = ObtenirParam(nomChamp);

                ListeClauseWhere.Add(string.Format(CultureInfo.InvariantCulture, "{0}.{1} = @{2}", nomTable, nomChamp, nomParam));
                Commande.SetParam(nomParam, true);
            }

            if (!entite.ListeProfilCommercialId.IsNullOrEmpty()) {
                var nomTableSource = AlimenterJointures(JointureProviderClientFournisseurGRCFiltre.DonnerJointurePourListeProfilCommercialId(), out var parametreEstDeclare);

                AlimenterDepuisListeGuid(entite.ListeProfilCommercialId, "ProfilCommercialId", nomTableSource, parametreEstDeclare);
            }

            var nomTableActTiers = ObtenirParam("#ActtiersActCom");

            var requeteDeclarationActTiers = new StringBuilder(100);
            requeteDeclarationActTiers.AppendFormat(CultureInfo.InvariantCulture,
                                              "SELECT DISTINCT a.Tiers, a.Dt, a.Moyen, a.Sens INTO {0} FROM ({1}) a",
                                              nomTableActTiers, _requeteActTiers);

            var nomTableTiersActCom = ObtenirParam("#TiersActCom");

            //on fait une table avec tous les clients que l'on sélectionne par action commerciale ou sujet
            //on en a besoin car il est stocké à deux endroit différent dans les tables de documents et la GRC
            var requeteTierAutorises = new StringBuilder(300);
            requeteTierAutorises.AppendFormat(CultureInfo.InvariantCulture,
                                              "SELECT DISTINCT @DomaineId AS DomaineId, a.Tiers AS Value INTO {0} FROM {1} a ",
                                              nomTableTiersActCom, nomTableActTiers);

            string requeteJointureActionCommerciale = null;

            // Selected commercial-action periods go into a Guid table-valued parameter. The INNER
            // JOIN on ActCom limits the activity temp table, and therefore the tiers temp table,
            // to activities of those periods.
            if (entite.ListeActionCommercialePeriodeId != null) {
                var listeActionCommercialePeriodeId = entite.ListeActionCommercialePeriodeId;

                if (!listeActionCommercialePeriodeId.IsEmpty()) {
                    var nomTableActionCommerciale = ObtenirParam("ActCom");
                    var actionCommercialeTableParameter = new DataAccessTableParameterGuid(nomTableActionCommerciale);
                    foreach (var actionCommerciale in listeActionCommercialePeriodeId) {
                        actionCommercialeTableParameter.AddLine(actionCommerciale);
                    }

                    Commande.SetParam(actionCommercialeTableParameter);
                    requeteDeclarationActTiers.AppendFormat(CultureInfo.InvariantCulture,
                                                            " INNER JOIN @{0} t ON a.ActCom = t.Value", nomTableActionCommerciale);

                    // Adds clients whose sales documents carry the action number of a selected
                    // period. In SQL Server, INTO in the first SELECT of a UNION applies to the
                    // whole union, so these codes land in the same #TiersActCom table. UNION also
                    // removes codes found by both routes.
                    if (entite.InclusFiltreSurDocument) {
                        requeteTierAutorises.AppendFormat(CultureInfo.InvariantCulture,
                                                          "UNION SELECT DISTINCT @DomaineId AS DomaineId, d.Clien AS Value FROM QUID.docen d INNER JOIN GCGestCom.GRCActionCommerciale gc ON gc.NumeroActionCommerciale = d.ActCom INNER JOIN GCGestCom.GRCActionCommercialePeriode gcp ON gcp.DomaineId = gc.DomaineId AND gcp.GRCActionCommercialeId = gc.Id INNER JOIN @{0} t ON gcp.Id = t.Value",
                                                          nomTableActionCommerciale);
                    }
                }
            }

            // Taken after any document UNION has been appended, so the stored statement includes
            // it.
            requeteJointureActionCommerciale = requeteTierAutorises.ToString();

            // Subjects are matched against the activity's category id (column "Sujet"). The alias
            // t2 avoids a clash with t, which the action-period join may already use.
            if (!entite.ListeSujetId.IsNullOrEmpty()) {
                var nomChampSujet = "Sujet";
                var nomTableSujet = ObtenirParam(nomChampSujet);
                var sujetTableParameter = new DataAccessTableParameterGuid("@" + nomTableSujet);
                foreach (var sujet in entite.ListeSujetId) {
                    sujetTableParameter.AddLine(sujet);
                }

                requeteDeclarationActTiers.AppendFormat(CultureInfo.InvariantCulture, " INNER JOIN @{1} t2 ON a.{0} = t2.Value", nomChampSujet, nomTableSujet);
                Commande.SetParam(sujetTableParameter);
            }
            if (!entite.ListeActionCommercialePeriodeId.IsNullOrEmpty() || !entite.ListeSujetId.IsNullOrEmpty() || entite.FiltreInclusifRelation != null || entite.FiltreExclusifRelation != null) {

                var nomTable = AlimenterJointures(JointureProviderClientFournisseurGRCFiltre.DonnerJointurePourListeActionCommercialeId());

                // Joins the tiers Code column of the provider's alias to the Value column of the
                // tiers temp table, within the same domain. The bracketed alias comes from
                // ObtenirNom.
                ListeClauseJoin.Add(string.Format(CultureInfo.InvariantCulture, "INNER JOIN {2} [{3}] ON {0}.DomaineId = [{3}].DomaineId AND {0}.{1} = [{3}].{4}", nomTable, "Code", nomTableTiersActCom, ObtenirNom(nomTableTiersActCom), "Value"));
                // Order matters here: the activity table must be created before the tiers table
                // that selects from it.
                _listeParametreDeclaration.Add(requeteDeclarationActTiers.ToString());

                if (requeteJointureActionCommerciale != null) {
                    _listeParametreDeclaration.Add(requeteJointureActionCommerciale);
                }
            }

            // First declares the table of (Moyen, Sens) pairs if the filter has any. Then it adds
            // a query of matching tiers, which is intersected for the inclusive filter and
            // excepted for the exclusive one.
            if (entite.FiltreInclusifRelation != null) {
                AlimenterDepuisFiltreRelationGRC(entite.FiltreInclusifRelation, tableGRCInclusion);
                ListeIntersection.Add(CreerRequeteFiltreRelation(Commande, entite.FiltreInclusifRelation, nomTableActTiers, tableGRCInclusion));
            }

            if (entite.FiltreExclusifRelation != null) {
                AlimenterDepuisFiltreRelationGRC(entite.FiltreExclusifRelation, tableGRCExclusion);
                ListeException.Add(CreerRequeteFiltreRelation(Commande, entite.FiltreExclusifRelation, nomTableActTiers, tableGRCExclusion));
            }
        }

        /// <summary>
        /// Méthode appelée pour convertir les propriétés de l'entité <paramref name="entite"/> en SQL.
        /// </summary>
        /// <param name="entite">L'entité à convertir.</param>
        protected virtual void ConvertirEntite(ClientFournisseurFiltrePersonnalise entite) {
            // Each kind of free zone declares its own filter table with a value column of the
            // matching SQL type: uniqueidentifier for list zones, and nvarchar(90), decimal(30,0)
            // or date for the others. Which AlimenterDepuisListeZoneLibre overload runs depends on
            // the dictionary's value type.
            Lanlavik.Requires.NotNull(entite, "entite");

            if (!entite.ListeZoneLibreListe.IsNullOrEmpty()) {
                var tableZoneLibresListe = AlimenterJointures(JointureProviderClientFournisseurFiltrePersonnalise.DonnerJointurePourZoneLibreListe());

                AlimenterDepuisListeZoneLibre(entite.ListeZoneLibreListe, tableZoneLibresListe, "ValeurId", "uniqueidentifier");
            }

            if (!entite.ListeZoneLibreTexte.IsNullOrEmpty()) {
                var tableZoneLibresTexte = AlimenterJointures(JointureProviderClientFournisseurFiltrePersonnalise.DonnerJointurePourZoneLibreTexte());

                AlimenterDepuisListeZoneLibre(entite.ListeZoneLibreTexte, tableZoneLibresTexte, "Valeur", "nvarchar(90)");
            }

            if (!entite.ListeZoneLibreNumerique.IsNullOrEmpty()) {
                var tableZoneLibresNumerique = AlimenterJointures(JointureProviderClientFournisseurFiltrePersonnalise.DonnerJointurePourZoneLibreNumerique());

                AlimenterDepuisListeZoneLibre(entite.ListeZoneLibreNumerique, tableZoneLibresNumerique, "Valeur", "decimal(30,0)");
            }

            if (!entite.ListeZoneLibreDate.IsNullOrEmpty()) {
                var tableZoneLibresDate = AlimenterJointures(JointureProviderClientFournisseurFiltrePersonnalise.DonnerJointurePourZoneLibreDate());

                AlimenterDepuisListeZoneLibre(entite.ListeZoneLibreDate, tableZoneLibresDate, "Valeur", "date");
            }
        }

        /// <summary>
        /// Méthode appelée pour convertir les propriétés de l'entité <paramref name="entite"/> en SQL.
        /// </summary>
        /// <param name="entite">L'entité à convertir.</param>
        protected virtual void ConvertirEntite(ClientFournisseurFiltreConnecteur entite) {
            Lanlavik.Requires.NotNull(entite, "entite");

            // The connector id is bound as a parameter of the CTE. The CTE lists the (DomaineId,
            // TiersId) pairs that have a correspondence for that connector in the current domain.
            if (!Lanlavik.GuidHelper.IsNullOrEmpty(entite.ConnecteurId)) {
                var cteName = "CTECorrespondanceTiers";
                var nomParam = ObtenirParam("ConnecteurId");
                ListeCTEDeclaration.Add(string.Format(CultureInfo.InvariantCulture, "{0} AS (SELECT c.DomaineId , c.TiersId FROM  [GCGestCom].[CorrespondanceTiersConnecteur] AS c WHERE c.ConnecteurId =@{1} AND c.DomaineId = @DomaineId)", cteName, nomParam));

                // The CTE name is passed to the provider so that its join can refer to it.
                var nomTable = AlimenterJointures(JointureProviderClientFournisseurFiltreConnecteur.DonnerJointurePourCorrespondanceTiers(cteName));
                var nomChamp = "TiersId";

                // Keeps only rows where the joined correspondence column TiersId is null.
                ListeClauseWhere.Add(string.Format(CultureInfo.InvariantCulture, "{0}.{1} IS NULL", nomTable, nomChamp));

                // The parameter is set after the CTE text that references it, under the same
                // generated name.
                Commande.SetParam(nomParam, entite.ConnecteurId.Value);
            }
        }

        /// <inheritdoc />
        protected override void InsererDeclarations(StringBuilder requeteBuilder) {
            // Base declarations are written first, then this class's statements in insertion
            // order. They are joined by ';' and end with a trailing ';', so statements A and B
            // give "A;B;". An empty list adds nothing.
            Lanlavik.Requires.NotNull(requeteBuilder, "requeteBuilder");

            base.InsererDeclarations(requeteBuilder);

            if (!_listeParametreDeclaration.IsNullOrEmpty()) {
                requeteBuilder.AppendFormat("{0};", string.Join(";", _listeParametreDeclaration));
            }
        }
        #endregion

        #region OutilsPourDocument

        /// <summary>
        /// Returns a (DomaineId, Id) query of tiers that have matching activities in the given
        /// activity temp table. It maps client codes back to ids through GCGestCom.Tiers. This
        /// method is static, so the command is passed in to receive the date parameters.
        /// </summary>
        private static string CreerRequeteFiltreRelation(DataAccessCommand commande, GRCRelationFiltre entite, string tableActtiers, string prefixe) {
            var requeteCteClues = new StringBuilder(100);
            requeteCteClues.AppendFormat(CultureInfo.InvariantCulture, " SELECT t.DomaineId, t.Id FROM {0} a INNER JOIN GCGestCom.Tiers t ON t.DomaineId = @DomaineId AND t.Code = a.Tiers", tableActtiers);

            // Uses the same test as AlimenterDepuisFiltreRelationGRC, so this join appears only
            // when the table it names has been declared. Task rows carry Moyen '' and Sens 'S', so
            // they pass only if that exact pair is in the table.
            if (entite.ListeMoyenContact != null && entite.ListeMoyenContact.Count > 0) {
                requeteCteClues.AppendFormat(" INNER JOIN @{0} t1 ON t1.Moyen = a.Moyen AND t1.Sens = a.Sens", prefixe);
            }

            // The WHERE is added only when at least one bound exists, so the joined condition list
            // is never empty.
            if (entite.DateAuPlusTot.HasValue || entite.DateAuPlusTard.HasValue) {
                requeteCteClues.AppendFormat(" WHERE {0}", string.Join(" AND ", ConvertirEntiteEnClauseWhere(entite, prefixe, commande)));
            }

            return requeteCteClues.ToString();
        }

        private IEnumerable<string> ConvertirListeMoyenContactEnValueGroup(GRCRelationFiltre entite) {
            foreach (var moyenContact in entite.ListeMoyenContact) {
                foreach (var s in moyenContact.UtilisationMoyenContact.GetFlagedDataValues().Where(s => !string.IsNullOrEmpty(s))) {
                    var paramMoyen = ObtenirParam("Moyen");
                    var paramSens = ObtenirParam("Sens");
                    Commande.SetParam(paramMoyen, moyenContact.MoyenContact.Code);
                    Commande.SetParam(paramSens, s);

                    yield return string.Format(CultureInfo.InvariantCulture, "(@{0},@{1})", paramMoyen, paramSens);
                }
            }
        }

        private static IEnumerable<string> ConvertirEntiteEnClauseWhere(GRCRelationFiltre entite, string prefixe, DataAccessCommand commande) {
            string champCompare = null;
            if (entite.DateAuPlusTot.HasValue) {
                if (champCompare == null) {
                    champCompare = SqlCastAs("a.Dt", SqlDbType.Date);
                }

                var pdtot = prefixe + "DtMin";
                commande.Parameters.Add(SQLParameterHelper.DeclarerParametreDate(pdtot, entite.DateAuPlusTot.Value));
                yield return string.Format(CultureInfo.CurrentCulture, "{1} >= @{0}", pdtot, champCompare);
            }

            if (entite.DateAuPlusTard.HasValue) {
                if (champCompare == null) {
                    champCompare = SqlCastAs("a.Dt", SqlDbType.Date);
                }

                var pdtard = prefixe + "DtMax";
                commande.Parameters.Add(SQLParameterHelper.DeclarerParametreDate(pdtard, entite.DateAuPlusTard.Value));
                yield return string.Format(CultureInfo.CurrentCulture, "{1} <= @{0}", pdtard, champCompare);
            }
        }
        #endregion

        #region Outils génériques

        /// <summary>
        /// For Guid values, each zone's values go into a table-valued parameter built by
        /// SQLHelperGC. The filter table is then filled from a UNION of SELECTs. C# picks this
        /// overload over the generic one when the dictionary type matches exactly.
        /// </summary>
        private void AlimenterDepuisListeZoneLibre(Dictionary<Guid, List<Guid>> listeValeur, string table, string champValeur, string typeValeur) => AlimenterDepuisListeZoneLibre(table, champValeur, typeValeur, CreerContenuTableFiltreZoneLibre(listeValeur, SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid));

        /// <summary>
        /// Same as the Guid overload but for string values, using SQLHelperGC's string
        /// table-parameter builder.
        /// </summary>
        private void AlimenterDepuisListeZoneLibre(Dictionary<Guid, List<string>> listeValeur, string table, string champValeur, string typeValeur) => AlimenterDepuisListeZoneLibre(table, champValeur, typeValeur, CreerContenuTableFiltreZoneLibre(listeValeur, SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainString));

        /// <summary>
        /// Fallback for any other value type. It fills the filter table with a VALUES list of one
        /// row per value, each value in its own scalar parameter. With no values at all, the text
        /// would be a bare "VALUES ".
        /// </summary>
        private void AlimenterDepuisListeZoneLibre<TValeur>(Dictionary<Guid, List<TValeur>> listeZoneLibre, string table, string champValeur, string typeValeur) => AlimenterDepuisListeZoneLibre(table, champValeur, typeValeur, $"VALUES {string.Join(",", listeZoneLibre.SelectMany(zonelibre => ConvertirFiltreZoneLibreEnValues(zonelibre.Key, zonelibre.Value)))}");

        /// <summary>
        /// Declares a table variable of (DomaineId, zone id, value) and fills it, then inner-joins
        /// the zone table on all three columns. The HAVING requires the number of distinct matched
        /// zones to equal the number of distinct zones in the filter. With Z1 = {a, b} and Z2 =
        /// {c}, a tiers matching Z1 with a and Z2 with c counts 2 = 2 and is kept. A tiers matching
        /// only Z1 counts 1 and is dropped.
        /// </summary>
        private void AlimenterDepuisListeZoneLibre(string table, string champValeur, string typeValeur, string contenuFiltreZoneLibre) {
            string nomTableFiltres = ObtenirNom(table);

            _listeParametreDeclaration.Add(string.Format(CultureInfo.InvariantCulture, "DECLARE @{0} TABLE(DomaineId int, TiersZoneLibreId uniqueidentifier, {1} {2}) INSERT INTO @{0} (DomaineId,TiersZoneLibreId,{1}) {3}", nomTableFiltres, champValeur, typeValeur, contenuFiltreZoneLibre));

            ListeClauseJoin.Add(string.Format(CultureInfo.InvariantCulture, "INNER JOIN @{2} {2} ON {0}.DomaineId =  {2}.DomaineId AND {0}.TiersZoneLibreId = {2}.TiersZoneLibreId AND {0}.{1} = {2}.{1}", table, champValeur, nomTableFiltres));
            ListeClauseHaving.Add(string.Format(CultureInfo.InvariantCulture, "COUNT(DISTINCT [{0}].[{2}]) = (SELECT COUNT(DISTINCT {2}) FROM @{1})", table, nomTableFiltres, "TiersZoneLibreId"));
        }

        /// <summary>
        /// A UNION of one SELECT per zone. Each SELECT carries its own table parameter and zone-id
        /// parameter.
        /// </summary>
        private string CreerContenuTableFiltreZoneLibre<TValeur>(Dictionary<Guid, List<TValeur>> valeurs, Func<IEnumerable<TValeur>, string, DataAccessTableParameterBase> fCreerDataAccessTableParameter) => string.Join(" UNION ", valeurs.Select(zoneLibre => this.ConvertirFiltreZoneLibreEnSelect(zoneLibre.Key, zoneLibre.Value, fCreerDataAccessTableParameter)));

        /// <summary>
        /// The SELECT supplies three columns in the order the INSERT expects: domain, zone id and
        /// value. The domain and value come from the table parameter's own columns.
        /// </summary>
        private string ConvertirFiltreZoneLibreEnSelect<TValeur>(Guid zonelibreId, List<TValeur> valeurs, Func<IEnumerable<TValeur>, string, DataAccessTableParameterBase> fCreerDataAccessTableParameter) {
            var nomTableParametre = ObtenirNom("zl");

            var nomParamZonelibre = ObtenirParam("zlId");

            Commande.SetParam(nomParamZonelibre, zonelibreId);
            Commande.SetParam(fCreerDataAccessTableParameter(valeurs, nomTableParametre));

            return string.Format(CultureInfo.InvariantCulture, "SELECT DomainId, @{0}, Value FROM @{1}", nomParamZonelibre, nomTableParametre);
        }

        /// <summary>
        /// Binds one zone-id parameter per zone and one value parameter per value. Value names come
        /// from ObtenirNom, not ObtenirParam. Because this is lazy, the parameters are set only
        /// when the string.Join in the generic overload enumerates it.
        /// </summary>
        private IEnumerable<string> ConvertirFiltreZoneLibreEnValues<TValeur>(Guid zonelibreId, List<TValeur> valeurs) {
            var paramZonelibre = ObtenirParam("zlId");

            Commande.SetParam(paramZonelibre, zonelibreId);

            foreach (var valeur in valeurs) {
                var pvaleur = ObtenirNom("zlValeur");
                Commande.SetParam(pvaleur, valeur);

                yield return string.Format(CultureInfo.InvariantCulture, "(@DomaineId,@{0},@{1})", paramZonelibre, pvaleur);
            }
        }

        /// <summary>
        /// Declares the table only when the filter lists moyens. This matches the condition under
        /// which CreerRequeteFiltreRelation joins that table.
        /// </summary>
        private void AlimenterDepuisFiltreRelationGRC(GRCRelationFiltre filtreRelation, string table) {
            if (!filtreRelation.ListeMoyenContact.IsNullOrEmpty()) {
                _listeParametreDeclaration.Add(string.Format(CultureInfo.InvariantCulture, "DECLARE @{0} TABLE(Moyen nvarchar(5), Sens nvarchar(5)) INSERT INTO @{0} (Moyen,Sens) VALUES {1}", table, string.Join(",", ConvertirListeMoyenContactEnValueGroup(filtreRelation))));
            }
        }
        #endregion

        #region Contrats

        /// <summary>
        /// Interface permettant de créer une jointure sur client fournisseur.
        /// </summary>
        protected interface IJointureDeclarationClientFournisseurFiltre {
            /// <summary>
            /// Donners the jointure pour actif.
            /// </summary>
            IEnumerable<Jointure> DonnerJointurePourActif();

            /// <summary>
            /// Donners the jointure pour est visible.
            /// </summary>
            IEnumerable<Jointure> DonnerJointurePourEstVisible();

            /// <summary>
            /// Donners the jointure pour possede mail.
            /// </summary>
            IEnumerable<Jointure> DonnerJointurePourPossedeMail();

            /// <summary>
            /// Donners the jointure pour liste c e id.
            /// </summary>
            IEnumerable<Jointure> DonnerJointurePourListeCEId();

            /// <summary>
            /// Donners the jointure pour liste depot id.
            /// </summary>
            IEnumerable<Jointure> DonnerJointurePourListeDepotId();

            /// <summary>
            /// Donners the jointure pour liste famille id.
            /// </summary>
            IEnumerable<Jointure> DonnerJointurePourListeFamilleId();

            /// <summary>
            /// Donners the jointure pour liste parrain id.
            /// </summary>
            IEnumerable<Jointure> DonnerJointurePourListeParrainId();

            /// <summary>
            /// Donners the jointure pour liste representant id.
            /// </summary>
            IEnumerable<Jointure> DonnerJointurePourListeRepresentantId();

            /// <summary>
            /// Donners the jointure pour liste tiers id.
            /// </summary>
            IEnumerable<Jointure> DonnerJointurePourListeTiersId();

            /// <summary>
            /// Donners the jointure pour liste transporteur id.
            /// </summary>
            IEnumerable<Jointure> DonnerJointurePourListeTransporteurId();

            /// <summary>
            /// Donners the jointure pour liste categorie tarifaire.
            /// </summary>
            IEnumerable<Jointure> DonnerJointurePourListeCategorieTarifaire();
        }

        /// <summary>
        /// Interface permettant de créer une jointure sur client fournisseur.
        /// </summary>
        protected interface IJointureDeclarationClientFournisseurFiltreConnecteur {
            /// <summary>
            /// Donners the jointure pour correspondance tiers.
            /// </summary>
            /// <param name="nomCTE">Nom du CTE</param>
            IEnumerable<Jointure> DonnerJointurePourCorrespondanceTiers(string nomCTE);
        }

        /// <summary>
        /// Interface permettant de créer une jointure sur client vente.
        /// </summary>
        protected interface IJointureDeclarationClientVentesFiltre {
            /// <summary>
            /// Donners the jointure pour liste entreprise id.
            /// </summary>
            IEnumerable<Jointure> DonnerJointurePourListeEntrepriseId();

            /// <summary>
            /// Donners the jointure pour types de documents.
            /// </summary>
            IEnumerable<Jointure> DonnerJointurePourTypesDocument();

            /// <summary>
            /// Donners the jointure pour aucun document depuis le.
            /// </summary>
            IEnumerable<Jointure> DonnerJointurePourAucunDocumentDepuisLe();
        }

        /// <summary>
        /// Interface permettant de créer une jointure sur document.
        /// </summary>
        protected interface IJointureDeclarationClientDocumentFiltre {
            /// <summary>
            /// Donners the jointure pour liste article.
            /// </summary>
            IEnumerable<Jointure> DonnerJointurePourListeArticle();

            /// <summary>
            /// Donners the jointure pour annee consommation optimale.
            /// </summary>
            IEnumerable<Jointure> DonnerJointurePourAnneeConsommationOptimale();

            /// <summary>
            /// Donners the jointure pour date document.
            /// </summary>
            IEnumerable<Jointure> DonnerJointurePourDateDocument();
        }

        /// <summary>
        /// Interface permettant de créer une jointure sur client fournisseur.
        /// </summary>
        protected interface IJointureDeclarationClientFournisseurGRCFiltre {
            /// <summary>
            /// Donners the jointure pour liste action commerciale id.
            /// </summary>
            IEnumerable<Jointure> DonnerJointurePourListeActionCommercialeId();

            /// <summary>
            /// Donners the jointure pour liste evenementiels id.
            /// </summary>
            IEnumerable<Jointure> DonnerJointurePourListeEvenementielsId();

            /// <summary>
            /// Donners the jointure pour liste profil commercial id.
            /// </summary>
            IEnumerable<Jointure> DonnerJointurePourListeProfilCommercialId();

            /// <summary>
            /// Donners the jointure pour moyen contact preferentiel.
            /// </summary>
            IEnumerable<Jointure> DonnerJointurePourMoyenContactPreferentiel();

            /// <summary>
            /// Donners the jointure pour envoyer mail doc TPV.
            /// </summary>
            IEnumerable<Jointure> DonnerJointurePourEnvoyerMailDocTPV();
        }

        /// <summary>
        /// Interface permettant de créer une jointure sur client fournisseur.
        /// </summary>
        protected interface IJointureDeclarationClientFournisseurFiltrePersonnalise {
            /// <summary>
            /// Donners the jointure pour zone libre date.
            /// </summary>
            IEnumerable<Jointure> DonnerJointurePourZoneLibreDate();

            /// <summary>
            /// Donners the jointure pour zone libre liste.
            /// </summary>
            IEnumerable<Jointure> DonnerJointurePourZoneLibreListe();

            /// <summary>
            /// Donners the jointure pour zone libre numerique.
            /// </summary>
            IEnumerable<Jointure> DonnerJointurePourZoneLibreNumerique();

            /// <summary>
            /// Donners the jointure pour zone libre texte.
            /// </summary>
            IEnumerable<Jointure> DonnerJointurePourZoneLibreTexte();
        }
        #endregion
    }
}
