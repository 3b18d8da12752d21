/*
 * Turns a serialized list of saved filter definitions, each a set of component-name/value pairs,
 * into TravauxClientFournisseurFiltre objects and saves each one as a window state of the
 * TravauxClientFournisseur window for one company. The public entry point deserializes the input
 * stream and hands off to a private overload. That overload loads the client free-zone definitions
 * once, builds a table from component name to handler delegate, then for each filter builds a
 * fresh filter object, runs the handler of every non-empty value, serializes the result to XML and
 * saves it. Handlers share the filter being built and a per-filter BusinessResult, through which a
 * first invalid date stops later dates from being parsed. Filters holding a component name that no
 * handler matches (after one prefix substitution) are collected once per Code and returned with
 * the merged BusinessResult.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Tiers.DAL;
using Lanlavik.GC.GestionCom;
using System.Globalization;
using Lanlavik.GC.GestionCom.GRC.DAL;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Service pour la pr俊paration/migration de la requ棳e interrog俊 dans les param俊trages Delphi sur Travaux/Fournisseur
    /// </summary>
    public class MigrationTravauxClientStreamingService : ServiceModel.ServiceBase, IMigrationTravauxClientStreamingService
    {
        #region Migration

        /// <inheritdoc cref="IMigrationTravauxClientStreamingService.MigrerListeFiltreInteropTravauxClient(MigrationFiltreParameters)" />
        public MigrationFiltreResponse MigrerListeFiltreInteropTravauxClient(MigrationFiltreParameters parametres)
        {
            // A null parametres throws here, before the stream is read.
            Requires.NotNull(parametres, "parametres");

            // The stream must hold a DataContractSerializer XML graph of
            // List<FiltreAvecValeursInterop>; any other payload makes ReadObject throw or the cast
            // fail, before anything is saved.
            List<FiltreAvecValeursInterop> listeFiltreInterop = (List<FiltreAvecValeursInterop>)new DataContractSerializer(typeof(List<FiltreAvecValeursInterop>)).ReadObject(parametres.InStream);

            MigrationFiltreResponse resultat = new MigrationFiltreResponse();
            // Keyed by filter Code so a filter with several unknown component names is reported
            // only once; the private overload fills it as a side effect.
            Dictionary<String, FiltreAvecValeursInterop> dicoFiltreErreurMigration = new Dictionary<String, FiltreAvecValeursInterop>();

            // Failures and warnings from every filter are merged into this single result; the
            // error dictionary is filled at the same time.
            resultat.Br = MigrerListeFiltreInteropTravauxClient(parametres.SocieteId, listeFiltreInterop, parametres.ListePaysDelphi, dicoFiltreErreurMigration);
            // Only the values are copied into the response; the dictionary gives no particular
            // order.
            foreach (KeyValuePair<String, FiltreAvecValeursInterop> kv in dicoFiltreErreurMigration)
            {
                resultat.ListeFiltreErreurMigration.Add(kv.Value);
            }

            return resultat;
        }

        /// <summary>
        /// Migre la liste des filtres interop Travaux Client
        /// </summary>
        /// <param name="societeId">id societe</param>
        /// <param name="listeFiltreInterop"></param>
        /// <param name="listePaysDelphi"></param>
        /// <param name="dicoFiltreErreurMigration"></param>
        /// <returns>BusinessResult</returns>
        private static BusinessResult MigrerListeFiltreInteropTravauxClient(Guid? societeId, List<FiltreAvecValeursInterop> listeFiltreInterop, Dictionary<String, string> listePaysDelphi, Dictionary<String, FiltreAvecValeursInterop> dicoFiltreErreurMigration)
        {
            // Accumulates the results of the free-zone load, every filter conversion and every
            // save.
            var br = new BusinessResult();

            EtatFenetreService etatFenetreFacade = new EtatFenetreService();

            // Every saved window state stores the serialized filter under this one key of its
            // ZoneDeSaisie dictionary.
            String cleZoneDeSaisieFiltre = CommonCst.EtatFenetreZoneDeSaisieFiltreKey;

            // Free-zone definitions for client tiers are loaded once and shared by every filter,
            // because the zone handlers look zones up by type and Ordre in this list.
            BusinessResult<List<TiersZoneLibre>> brListe = new ParamGenTiersService().ChargerListeTiersZonesLibres(TypeTiersEnum.Cli);
            br.Merge(brListe);
            // If the free zones cannot be loaded, nothing is converted or saved and the failure is
            // returned as is.
            if (!br.IsSuccess) return br;
            List<TiersZoneLibre> listeZoneLibre = brListe.Value;

            // Built once per call; the handlers close over listePaysDelphi, listeZoneLibre and the
            // delimiter, so they stay valid for the whole loop.
            Dictionary<String, Action<TravauxClientFournisseurFiltre, String, BusinessResult>> dicActionPourChampDelphi = DonnerActionPourChampDelphi(listePaysDelphi, listeZoneLibre);

            // Declared outside the loop and passed by reference, so whatever
            // SauverEtatFenetreMultiple leaves in it carries over into the next filter's save
            // call; it is merged into br after each save.
            BusinessResult brSave = null;

            foreach (FiltreAvecValeursInterop filtreInterop in listeFiltreInterop)
            {
                TravauxClientFournisseurFiltre filtre = null;

                // Messages from the conversion, including date warnings, reach the overall result
                // through this merge even when the filter is then saved.
                var brFiltre = InitialiserFiltreDepuisFiltreInterop(filtreInterop, dicActionPourChampDelphi, dicoFiltreErreurMigration);
                br.Merge(brFiltre);

                filtre = brFiltre.Value;

                // Si le filtre n'est pas pr俊sent ni dans Delphi ni dans GC
                if (filtre != null)
                {
                    // Called on the filter before it is serialized; its return value, if any, is
                    // not kept.
                    TravauxClientFournisseurRules.ObtenirFiltreEpure(filtre);

                    Dictionary<string, string> valeursFiche = new Dictionary<string, string>();

                    // A fresh serializer per filter; it writes the same type the free-zone loading
                    // path reads back through the saved ZoneDeSaisie entry.
                    DataContractSerializer dcs = new DataContractSerializer(typeof(TravauxClientFournisseurFiltre));

                    using (MemoryStream mStem = new MemoryStream())
                    {
                        // WriteObject emits UTF-8 XML into the memory stream, which is why the
                        // bytes are decoded with UTF8 to get the stored string.
                        dcs.WriteObject(mStem, filtre);
                        valeursFiche.Add(cleZoneDeSaisieFiltre, Encoding.UTF8.GetString(mStem.ToArray()));
                    }

                    // A new Id per filter, so each migrated filter becomes a new window state;
                    // Code, Libelle, default flag and visual format are copied straight from the
                    // interop filter and tied to societeId, which may be null.
                    EtatFenetre etatFenetre = new EtatFenetre
                    {
                        Id = Guid.NewGuid(),
                        Code = filtreInterop.Code,
                        EstParDefaut = filtreInterop.EstFiltreParDefaut,
                        FenetreId = CommonCst.Fenetre.TravauxClientFournisseur,
                        FormatVisuel = filtreInterop.FormatState,
                        Libelle = filtreInterop.Libelle,
                        SocieteId = societeId,
                        ZoneDeSaisie = valeursFiche
                    };

                    // Saving happens per filter inside the loop, so filters processed before a
                    // failing one are already saved by then.
                    etatFenetreFacade.SauverEtatFenetreMultiple(etatFenetre, ref brSave);

                    // Save results are merged but do not stop the loop; later filters are still
                    // converted and saved.
                    br.Merge(brSave);
                }
            }

            return br;
        }

        /// <summary>
        /// D俊fini l'action en fonction de la cl俊 Delphi associ
        /// </summary>
        /// <param name="filtreInterop"></param>
        /// <param name="dicActionPourChampDelphi"></param>
        /// <param name="dicoFiltreErreurMigration"></param>
        /// <returns></returns>
        private static BusinessResult<TravauxClientFournisseurFiltre> InitialiserFiltreDepuisFiltreInterop(FiltreAvecValeursInterop filtreInterop, Dictionary<string, Action<TravauxClientFournisseurFiltre, string, BusinessResult>> dicActionPourChampDelphi, Dictionary<String, FiltreAvecValeursInterop> dicoFiltreErreurMigration)
        {
            // This result is specific to one filter, so a DateInvalide warning raised for one
            // filter does not block date parsing for the next.
            var brFiltre = new BusinessResult<TravauxClientFournisseurFiltre>();

            // Starts from the default client filter built by TravauxClientFournisseurRules and
            // overwrites only the fields whose component values are present.
            TravauxClientFournisseurFiltre resultat = TravauxClientFournisseurRules.InitialiserFiltre(TypeTiersEnum.Cli);

            // The three tri-state flags are reset to null so that the paired checkbox handlers
            // start from "no filter"; a single checked box then sets true or false, and both boxes
            // checked bring the flag back to null.
            resultat.FiltreStandard.EstVisible = null;
            resultat.FiltreStandard.PossedeMail = null;
            resultat.FiltreGRC.EstAvecContact = null;

            // Values are applied in list order, which matters for the date handlers: after the
            // first invalid date, later date values are skipped.
            foreach (ValeurFiltreInterop valeurInterop in filtreInterop.ListeValeurInterop)
            {
                // Null or empty values are skipped entirely, so no handler ever receives an empty
                // string and an empty value never counts as an unknown component.
                if (!String.IsNullOrEmpty(valeurInterop.Valeur))
                {
                    try
                    {
                        // The indexer throws KeyNotFoundException for a component name with no
                        // handler, which is how unknown names are detected; a null NomComposant
                        // throws ArgumentNullException instead, which is not caught. Exceptions
                        // thrown inside a handler, such as a FormatException from Boolean.Parse or
                        // Decimal.Parse on bad text, also leave this method.
                        dicActionPourChampDelphi[valeurInterop.NomComposant](resultat, valeurInterop.Valeur, brFiltre);
                    }
                    catch (KeyNotFoundException)
                    {
                        // A name under the GRC prefix is checked again with the VT prefix; if that
                        // variant has a handler, the value is dropped without running it and
                        // without reporting the filter. For example, FILTRE_TXCLI_GRC.iweNombre is
                        // missing but FILTRE_TXCLI_VT.iweNombre exists, so nothing is recorded.
                        if (!dicActionPourChampDelphi.ContainsKey(valeurInterop.NomComposant.Replace("FILTRE_TXCLI_GRC", "FILTRE_TXCLI_VT")))
                        {
                            // Le filtre n'a pas d仔壚 pris en compte ni par GC, ni par Delphi
                            // Il faut relancer le filtre par d仔壚ut Delphi pour les filtres suivants
                            if (!dicoFiltreErreurMigration.ContainsKey(filtreInterop.Code))
                            {
                                // Only Code and Libelle are copied into the reported filter, not
                                // its values; the original filter is still converted and saved by
                                // the caller.
                                FiltreAvecValeursInterop filtreErreurMigration = new FiltreAvecValeursInterop
                                {
                                    Code = filtreInterop.Code,
                                    Libelle = filtreInterop.Libelle
                                };

                                // Guarded by ContainsKey above, so a filter with several unknown
                                // names is added once and Add never throws on a duplicate Code.
                                dicoFiltreErreurMigration.Add(filtreErreurMigration.Code, filtreErreurMigration);
                            }
                        }
                    }
                }
            }

            // Any date handler that failed to parse records this warning on brFiltre, so once one
            // date is invalid, every sales and GRC date range of this filter is reset to null,
            // including dates parsed successfully before the failure. Free-zone dates in
            // ListeZoneLibreDate are not part of this reset.
            if (brFiltre.HasViolations(BusinessErrorKindsGestionCom.TravauxClientFournisseur.DateInvalide))
            {
                // Suppression des dates invalides
                resultat.FiltreClientVentes.FiltreArticle.DateAuPlusTot = null;
                resultat.FiltreClientVentes.FiltreArticle.DateAuPlusTard = null;
                resultat.FiltreClientVentes.AucunDocumentDepuisLe = null;
                resultat.FiltreGRC.FiltreInclusifRelation.DateAuPlusTot = null;
                resultat.FiltreGRC.FiltreInclusifRelation.DateAuPlusTard = null;
                resultat.FiltreGRC.FiltreExclusifRelation.DateAuPlusTot = null;
                resultat.FiltreGRC.FiltreExclusifRelation.DateAuPlusTard = null;
            }

            // The filter is returned even when warnings or merged DAL failures are present; the
            // caller decides only on whether Value is null.
            brFiltre.Value = resultat;

            return brFiltre;
        }

        /// <summary>
        /// Attacher l'action qui permet de traiter le filtre
        /// </summary>
        /// <param name="listePaysDelphi"></param>
        /// <param name="listeZoneLibre"></param>
        /// <returns></returns>
        private static Dictionary<String, Action<TravauxClientFournisseurFiltre, String, BusinessResult>> DonnerActionPourChampDelphi(Dictionary<string, string> listePaysDelphi, List<TiersZoneLibre> listeZoneLibre)
        {
            // Multi-value components hold their codes joined by this character, e.g. "A;B" becomes
            // ["A", "B"] before lookup.
            char delimiteur = ';';

            return new Dictionary<string, Action<TravauxClientFournisseurFiltre, String, BusinessResult>>
            {
                #region Filtre standard
                // Representant
                { "FILTRE_TXCLI.gluRepre", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br) {
                    // Codes are turned into ids by a DAL query; codes with no match simply produce
                    // no id.
                    var brRepre = TravauxClientFournisseurDAL.ChargerListeRepresentantIdParListeCode(valeur.Split(delimiteur));
                    br.Merge(brRepre);
                    // Ids are appended only on success with a non-empty result; a failure is still
                    // visible through the merge into br.
                    if (brRepre.IsSuccess && EnumerableHelper.IsNullOrEmpty(brRepre.Value) == false)
                    {
                        entity.FiltreStandard.ListeRepresentantId.AddRange(brRepre.Value);
                    }
                } },
                // Code Client
                { "FILTRE_TXCLI.iweCodeClient", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br) {
                    var brClient = TravauxClientFournisseurDAL.ChargerListeClientIdParListeCode(valeur.Split(delimiteur));
                    br.Merge(brClient);
                    if (brClient.IsSuccess && EnumerableHelper.IsNullOrEmpty(brClient.Value) == false)
                    {
                        entity.FiltreStandard.ListeTiersId.AddRange(brClient.Value);
                    }
                } },
                // Code Postal
                { "FILTRE_TXCLI.iweDepCp", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br) {
                    // Stored as the raw string, delimiters included, and not split like the other
                    // multi-value fields.
                    entity.FiltreStandard.PrefixesCodePostal = valeur;
                } },
                // Famille
                { "FILTRE_TXCLI.iweFamille", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br) {
                    var brFamille = TravauxClientFournisseurDAL.ChargerListeFamilleIdParListeCode(valeur.Split(delimiteur));
                    br.Merge(brFamille);
                    if (brFamille.IsSuccess && EnumerableHelper.IsNullOrEmpty(brFamille.Value) == false)
                    {
                        entity.FiltreStandard.ListeFamilleId.AddRange(brFamille.Value);
                    }
                } },
                // Pays
                { "FILTRE_TXCLI.iwePays", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br) {
                    // Each country code is replaced by its mapped value when listePaysDelphi has
                    // it and kept unchanged otherwise; with a mapping a→b, the value "a;c" adds
                    // ["b", "c"].
                    entity.FiltreStandard.ListePays.AddRange(valeur.Split(delimiteur).Select(code => listePaysDelphi.ContainsKey(code) ? listePaysDelphi[code] : code));
                } },
                // iwcbNonVisibles
                { "FILTRE_TXCLI_AV.iwcbNonVisibles", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br) {
                    // Boolean.Parse accepts only "True"/"False" text (any case, surrounding spaces
                    // allowed) and throws otherwise; an unchecked box leaves EstVisible untouched.
                    if(Boolean.Parse(valeur))
                    {
                        // Together with iwcbVisibles this forms a tri-state: starting from null,
                        // this box sets false; if the other box already set true, both are checked
                        // and the flag goes back to null; an existing false is kept.
                        if(entity.FiltreStandard.EstVisible != null)
                        {
                            if (entity.FiltreStandard.EstVisible.Value)
                            {
                                entity.FiltreStandard.EstVisible = null;
                            }
                        }
                        else
                        {
                            entity.FiltreStandard.EstVisible = false;
                        }
                    }
                } },
                // iwcbVisibles
                { "FILTRE_TXCLI_AV.iwcbVisibles", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br) {
                    // Mirror of iwcbNonVisibles: null becomes true, an earlier false from the
                    // other box becomes null, and an existing true is kept, so the outcome does
                    // not depend on which box comes first.
                    if(Boolean.Parse(valeur))
                    {
                        if(entity.FiltreStandard.EstVisible != null)
                        {
                            if (entity.FiltreStandard.EstVisible.Value == false)
                            {
                                entity.FiltreStandard.EstVisible = null;
                            }
                        }
                        else
                        {
                            entity.FiltreStandard.EstVisible = true;
                        }
                    }
                } },
                #endregion

                #region Zone Libre
                // zlAlpha
                { "FILTRE_TXCLI_AV.iweZlAlpha1", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br){
                    // The number picks the free zone of type Alpha whose Ordre equals it; when no
                    // such zone is configured the value is dropped silently.
                    AlimenterFiltreZoneLibreAlpha(entity.FiltrePersonnalise.ListeZoneLibreTexte, listeZoneLibre, 1, valeur);
                } },
                { "FILTRE_TXCLI_AV.iweZlAlpha2", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br){
                    AlimenterFiltreZoneLibreAlpha(entity.FiltrePersonnalise.ListeZoneLibreTexte, listeZoneLibre, 2, valeur);
                } },
                { "FILTRE_TXCLI_AV.iweZlAlpha3", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br){
                    AlimenterFiltreZoneLibreAlpha(entity.FiltrePersonnalise.ListeZoneLibreTexte, listeZoneLibre, 3, valeur);
                } },
                { "FILTRE_TXCLI_AV.iweZlAlpha4", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br){
                    AlimenterFiltreZoneLibreAlpha(entity.FiltrePersonnalise.ListeZoneLibreTexte, listeZoneLibre, 4, valeur);
                } },
                // zlDate
                { "FILTRE_TXCLI_AV.iweZlDate1", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br){
                    // Once any date of this filter has failed, this handler returns without
                    // parsing or setting anything.
                    if (!br.HasViolations(BusinessErrorKindsGestionCom.TravauxClientFournisseur.DateInvalide))
                    {
                        DateTime? date = null;

                        // A successful parse may still give no date; only a parsed value is
                        // written into the free zone with Ordre 1.
                        if (DateTimeHelper.TryParseDateTimeDelphi(valeur, out date))
                        {
                            if (date.HasValue)
                            {
                                AlimenterFiltreZoneLibreDate(entity.FiltrePersonnalise.ListeZoneLibreDate, listeZoneLibre, 1, date.Value);
                            }
                        }
                        else
                        {
                            // Recording the warning on the shared per-filter result is what
                            // disables later date handlers and triggers the date reset after the
                            // loop.
                            br.AddWarning(BusinessErrorKindsGestionCom.TravauxClientFournisseur.DateInvalide, BusinessErrorResGestionCom.TravauxClientFournisseur.DateInvalide);
                        }
                    }
                } },
                { "FILTRE_TXCLI_AV.iweZlDate2", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br){
                    // Same flow as the first date zone, for the date free zone with Ordre 2.
                    if (!br.HasViolations(BusinessErrorKindsGestionCom.TravauxClientFournisseur.DateInvalide))
                    {
                        DateTime? date = null;

                        if (DateTimeHelper.TryParseDateTimeDelphi(valeur, out date))
                        {
                            if (date.HasValue)
                            {
                                AlimenterFiltreZoneLibreDate(entity.FiltrePersonnalise.ListeZoneLibreDate, listeZoneLibre, 2, date.Value);
                            }
                        }
                        else
                        {
                            br.AddWarning(BusinessErrorKindsGestionCom.TravauxClientFournisseur.DateInvalide, BusinessErrorResGestionCom.TravauxClientFournisseur.DateInvalide);
                        }
                    }
                } },
                // zlList
                { "FILTRE_TXCLI_AV.iweZlList1", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br){
                    // The split codes are matched against the allowed values of the list free zone
                    // with Ordre 1 and stored as the ids of the matching values.
                    AlimenterFiltreZoneLibreListe(entity.FiltrePersonnalise.ListeZoneLibreListe, listeZoneLibre, 1, valeur.Split(delimiteur));
                } },
                { "FILTRE_TXCLI_AV.iweZlList2", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br){
                    AlimenterFiltreZoneLibreListe(entity.FiltrePersonnalise.ListeZoneLibreListe, listeZoneLibre, 2, valeur.Split(delimiteur));
                } },
                { "FILTRE_TXCLI_AV.iweZlList3", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br){
                    AlimenterFiltreZoneLibreListe(entity.FiltrePersonnalise.ListeZoneLibreListe, listeZoneLibre, 3, valeur.Split(delimiteur));
                } },
                { "FILTRE_TXCLI_AV.iweZlList4", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br){
                    AlimenterFiltreZoneLibreListe(entity.FiltrePersonnalise.ListeZoneLibreListe, listeZoneLibre, 4, valeur.Split(delimiteur));
                } },
                { "FILTRE_TXCLI_AV.iweZlList5", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br){
                    AlimenterFiltreZoneLibreListe(entity.FiltrePersonnalise.ListeZoneLibreListe, listeZoneLibre, 5, valeur.Split(delimiteur));
                } },
                { "FILTRE_TXCLI_AV.iweZlList6", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br){
                    AlimenterFiltreZoneLibreListe(entity.FiltrePersonnalise.ListeZoneLibreListe, listeZoneLibre, 6, valeur.Split(delimiteur));
                } },
                // zlNum
                { "FILTRE_TXCLI_AV.iweZlNum1", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br){
                    // Decimal.Parse uses the current culture, so the decimal separator depends on
                    // the server culture; text that does not parse throws and is not caught by the
                    // caller's KeyNotFoundException handler.
                    AlimenterFiltreZoneLibreNum(entity.FiltrePersonnalise.ListeZoneLibreNumerique, listeZoneLibre, 1, Decimal.Parse(valeur, CultureInfo.CurrentCulture.NumberFormat));
                } },
                { "FILTRE_TXCLI_AV.iweZlNum2", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br){
                    AlimenterFiltreZoneLibreNum(entity.FiltrePersonnalise.ListeZoneLibreNumerique, listeZoneLibre, 2, Decimal.Parse(valeur, CultureInfo.CurrentCulture.NumberFormat));
                } },
                { "FILTRE_TXCLI_AV.iweZlNum3", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br){
                    AlimenterFiltreZoneLibreNum(entity.FiltrePersonnalise.ListeZoneLibreNumerique, listeZoneLibre, 3, Decimal.Parse(valeur, CultureInfo.CurrentCulture.NumberFormat));
                } },
                { "FILTRE_TXCLI_AV.iweZlNum4", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br){
                    AlimenterFiltreZoneLibreNum(entity.FiltrePersonnalise.ListeZoneLibreNumerique, listeZoneLibre, 4, Decimal.Parse(valeur, CultureInfo.CurrentCulture.NumberFormat));
                } },
                #endregion

                #region TAB AVANCE
                { "FILTRE_TXCLI_AV.iweTrans", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br) {
                    // Transporter codes are resolved to ids the same way as representatives,
                    // clients and families.
                    var brTransporteur = TravauxClientFournisseurDAL.ChargerListeTransporteurIdParListeCode(valeur.Split(delimiteur));
                    br.Merge(brTransporteur);
                    if (brTransporteur.IsSuccess && EnumerableHelper.IsNullOrEmpty(brTransporteur.Value) == false)
                    {
                        entity.FiltreStandard.ListeTransporteurId.AddRange(brTransporteur.Value);
                    }
                } },
                { "FILTRE_TXCLI_AV.iweCatar", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br) {
                    // Tariff category codes are kept as codes, with no lookup.
                    entity.FiltreStandard.ListeCategorieTarifaire.AddRange(valeur.Split(delimiteur));
                } },
                { "FILTRE_TXCLI_AV.iwcbAvecMail", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br) {
                    // Tri-state with iwcbSansMail on PossedeMail: null becomes true, an earlier
                    // false from the other box becomes null, an existing true is kept.
                    if(Boolean.Parse(valeur))
                    {
                        if (entity.FiltreStandard.PossedeMail != null)
                        {
                            if (entity.FiltreStandard.PossedeMail.Value == false)
                            {
                                entity.FiltreStandard.PossedeMail = null;
                            }
                        }
                        else
                        {
                            entity.FiltreStandard.PossedeMail = true;
                        }
                    }
                } },
                { "FILTRE_TXCLI_AV.iwcbSansMail", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br) {
                    // Mirror of iwcbAvecMail: null becomes false, an earlier true becomes null;
                    // with both boxes checked the mail filter ends up null whatever the order.
                    if(Boolean.Parse(valeur))
                    {
                        if (entity.FiltreStandard.PossedeMail != null)
                        {
                            if(entity.FiltreStandard.PossedeMail.Value)
                            {
                                entity.FiltreStandard.PossedeMail = null;
                            }
                        }
                        else
                        {
                            entity.FiltreStandard.PossedeMail = false;
                        }
                    }
                } },
                #endregion

                #region TAB Travaux et Ventes
                { "FILTRE_TXCLI_VT.iweDateDebut", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br) {
                    // Sets the lower bound of the article date range; skipped once a date of this
                    // filter has failed, and reset after the loop if any date fails.
                    if (!br.HasViolations(BusinessErrorKindsGestionCom.TravauxClientFournisseur.DateInvalide))
                    {
                        DateTime? date = null;

                        if (DateTimeHelper.TryParseDateTimeDelphi(valeur, out date))
                        {
                            if (date.HasValue)
                            {
                                entity.FiltreClientVentes.FiltreArticle.DateAuPlusTot = date.Value;
                            }
                        }
                        else
                        {
                            br.AddWarning(BusinessErrorKindsGestionCom.TravauxClientFournisseur.DateInvalide, BusinessErrorResGestionCom.TravauxClientFournisseur.DateInvalide);
                        }
                    }
                } },
                { "FILTRE_TXCLI_VT.iweDateFin", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br) {
                    // Upper bound of the same article date range, with the same skip and reset
                    // rules as iweDateDebut.
                    if (!br.HasViolations(BusinessErrorKindsGestionCom.TravauxClientFournisseur.DateInvalide))
                    {
                        DateTime? date = null;

                        if (DateTimeHelper.TryParseDateTimeDelphi(valeur, out date))
                        {
                            if (date.HasValue)
                            {
                                entity.FiltreClientVentes.FiltreArticle.DateAuPlusTard = date.Value;
                            }
                        }
                        else
                        {
                            br.AddWarning(BusinessErrorKindsGestionCom.TravauxClientFournisseur.DateInvalide, BusinessErrorResGestionCom.TravauxClientFournisseur.DateInvalide);
                        }
                    }
                } },
                { "FILTRE_TXCLI_VT.iweNombre", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br) {
                    Int32 qte = 0;
                    // NumberStyles.Any with the current culture accepts signs, thousand separators
                    // and surrounding spaces; text that does not parse is ignored and the quantity
                    // keeps its initial value.
                    if (Int32.TryParse(valeur, NumberStyles.Any, CultureInfo.CurrentCulture.NumberFormat, out qte))
                    {
                        entity.FiltreClientVentes.FiltreArticle.FiltreSurPropriete.QuantiteAFiltrer = qte;
                    }
                } },
                { "FILTRE_TXCLI_VT.iwePasAcheteDepuis", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br) {
                    // Date before which no document must exist; follows the same invalid-date
                    // rules as the other date handlers.
                    if (!br.HasViolations(BusinessErrorKindsGestionCom.TravauxClientFournisseur.DateInvalide))
                    {
                        DateTime? date = null;

                        if (DateTimeHelper.TryParseDateTimeDelphi(valeur, out date))
                        {
                            if(date.HasValue)
                            {
                                entity.FiltreClientVentes.AucunDocumentDepuisLe = date.Value;
                            }
                        }
                        else
                        {
                            br.AddWarning(BusinessErrorKindsGestionCom.TravauxClientFournisseur.DateInvalide, BusinessErrorResGestionCom.TravauxClientFournisseur.DateInvalide);
                        }
                    }
                } },
                { "FILTRE_TXCLI_VT.iwscbStats", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br) {
                    Int32 statsValeur;
                    // Parsed with the default integer style, unlike iweNombre; non-numeric text
                    // leaves FiltreProprieteDocument unchanged.
                    if(Int32.TryParse(valeur, out statsValeur))
                    {
                        entity.FiltreClientVentes.FiltreArticle.FiltreSurPropriete.FiltreProprieteDocument = EnumHelper.GetValueOfEnum<TravauxTiersCritereFiltreDocumentEnum>(statsValeur);
                    }
                } },
                { "FILTRE_TXCLI_VT.scbOperateur", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br) {
                    Int32 operateurValeur;
                    // Same integer handling as iwscbStats, applied to the comparison operator
                    // enum.
                    if (Int32.TryParse(valeur, out operateurValeur))
                    {
                        entity.FiltreClientVentes.FiltreArticle.FiltreSurPropriete.FiltreProprieteSupInf = EnumHelper.GetValueOfEnum<TravauxTiersComparaisonSupInfEnum>(operateurValeur);
                    }
                } },
                { "FILTRE_TXCLI_VT.iweCodeArticle", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br) {
                    // Article codes are kept as codes, with no lookup.
                    entity.FiltreClientVentes.FiltreArticle.ListeArticle.AddRange(valeur.Split(delimiteur));
                } },
                { "FILTRE_TXCLI_VT.gluSocietes", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br) {
                    // Company codes are resolved to ids; the result also goes into br so lookup
                    // failures are reported.
                    var brEntreprise = TravauxClientFournisseurDAL.ChargerListeEntrepriseIdParListeCode(valeur.Split(delimiteur));
                    br.Merge(brEntreprise);
                    if (brEntreprise.IsSuccess && EnumerableHelper.IsNullOrEmpty(brEntreprise.Value) == false)
                    {
                        entity.FiltreClientVentes.ListeEntrepriseId.AddRange(brEntreprise.Value);
                    }
                } },
                { "FILTRE_TXCLI_VT.iwcbBr", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br) {
                    // Only an explicit false changes anything: the flag is cleared from the
                    // TypesDocument set by InitialiserFiltre, while true keeps whatever it already
                    // has.
                    if(!Boolean.Parse(valeur))
                    {
                        // Bitwise AND with the complement removes only this flag; for example, a
                        // set of BonRetenu|Facture becomes Facture.
                        entity.FiltreClientVentes.TypesDocument &= ~CommonCst.TypeDocumentEnum.BonRetenu;
                    }
                } },
                { "FILTRE_TXCLI_VT.iwcbBc", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br) {
                    if(!Boolean.Parse(valeur))
                    {
                        entity.FiltreClientVentes.TypesDocument &= ~CommonCst.TypeDocumentEnum.BonCommande;
                    }
                } },
                { "FILTRE_TXCLI_VT.iwcbBl", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br) {
                    if(!Boolean.Parse(valeur))
                    {
                        entity.FiltreClientVentes.TypesDocument &= ~CommonCst.TypeDocumentEnum.BonLivraison;
                    }
                } },
                { "FILTRE_TXCLI_VT.iwcbFacture", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br) {
                    if(!Boolean.Parse(valeur))
                    {
                        entity.FiltreClientVentes.TypesDocument &= ~CommonCst.TypeDocumentEnum.Facture;
                    }
                } },
                { "FILTRE_TXCLI_VT.cbInverseSelection", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br) {
                    // Set directly from the value, so "False" also writes false rather than
                    // leaving the default.
                    entity.FiltreClientVentes.FiltreArticle.EstInverse = Boolean.Parse(valeur);
                } },
                { "FILTRE_TXCLI_VT.iwcbTicket", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br) {
                    // Same flag-clearing rule as the other document type boxes, for tickets.
                    if(!Boolean.Parse(valeur))
                    {
                        entity.FiltreClientVentes.TypesDocument &= ~CommonCst.TypeDocumentEnum.Ticket;
                    }
                } },
                { "FILTRE_TXCLI_VT.iweAnneConsOpt", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br) {
                    int cons = 0;
                    // Same permissive current-culture integer parse as iweNombre; unparsable text
                    // leaves the field unchanged.
                    if (Int32.TryParse(valeur, NumberStyles.Any, CultureInfo.CurrentCulture.NumberFormat, out cons))
                    {
                        entity.FiltreClientVentes.FiltreArticle.AnneeConsommationOptimale = cons;
                    }
                } },
                #endregion

                #region TAB GRC
                { "FILTRE_TXCLI_GRC.iweGrcProfilCom", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br) {
                    // Profile codes go through the DAL lookup, with the result merged and ids
                    // added only on a non-empty success.
                    var brGrcPrCom = TravauxClientFournisseurDAL.ChargerListeProfilCommercialIdParListeCode(valeur.Split(delimiteur));
                    br.Merge(brGrcPrCom);
                    if (brGrcPrCom.IsSuccess && EnumerableHelper.IsNullOrEmpty(brGrcPrCom.Value) == false)
                    {
                        entity.FiltreGRC.ListeProfilCommercialId.AddRange(brGrcPrCom.Value);
                    }
                } },
                { "FILTRE_TXCLI_GRC.iwcbGrcAcceptActCom", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br) {
                    // Ignor 
                } },
                { "FILTRE_TXCLI_GRC.clbClienFoire", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br) {
                    // Codes are resolved to ids and stored in ListeEvenementielsId.
                    var brGrcPrFoire = TravauxClientFournisseurDAL.ChargerListeFoireIdParListeCode(valeur.Split(delimiteur));
                    br.Merge(brGrcPrFoire);
                    if (brGrcPrFoire.IsSuccess && EnumerableHelper.IsNullOrEmpty(brGrcPrFoire.Value) == false)
                    {
                        entity.FiltreGRC.ListeEvenementielsId.AddRange(brGrcPrFoire.Value);
                    }
                } },
                { "FILTRE_TXCLI_GRC.clbGrcTypeActCom", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br) {
                    // Contact-means codes are kept as codes, with no lookup.
                    entity.FiltreGRC.ListeMoyensContact.AddRange(valeur.Split(delimiteur));
                } },
                { "FILTRE_TXCLI_GRC.iweGrcActCom", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br) {
                    // Ignor 
                } },
                { "FILTRE_TXCLI_GRC.iweGrcSujet", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br) {
                    // All categories are loaded and filtered in memory by Code; codes with no
                    // category add nothing.
                    List<string> listeCode = valeur.Split(delimiteur).ToList();
                    var brGrcPrSujet = GRCCategorieDAL.ChargerListeCategories();
                    // This result is not merged into br, so a failed category load adds nothing to
                    // the filter and reports nothing.
                    if (brGrcPrSujet.IsSuccess && EnumerableHelper.IsNullOrEmpty(brGrcPrSujet.Value) == false)
                    {
                        entity.FiltreGRC.ListeSujetId.AddRange(brGrcPrSujet.Value.Where(x => listeCode.Contains(x.Code)).Select(x => x.Id));
                    }
                } },

                { "FILTRE_TXCLI_GRC.iweDtAvecContactDu", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br) {
                    // Unlike the other date handlers, the parsed nullable is assigned directly, so
                    // a successful parse that yields no date sets DateAuPlusTot to null.
                    if (!br.HasViolations(BusinessErrorKindsGestionCom.TravauxClientFournisseur.DateInvalide))
                    {
                        DateTime? date = null;

                        if (DateTimeHelper.TryParseDateTimeDelphi(valeur, out date))
                        {
                            entity.FiltreGRC.FiltreInclusifRelation.DateAuPlusTot = date;
                        }
                        else
                        {
                            br.AddWarning(BusinessErrorKindsGestionCom.TravauxClientFournisseur.DateInvalide, BusinessErrorResGestionCom.TravauxClientFournisseur.DateInvalide);
                        }
                    }
                } },
                { "FILTRE_TXCLI_GRC.iweDtAvecContactAu", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br) {
                    // Upper bound of the "with contact" range; only a parsed value is written.
                    if (!br.HasViolations(BusinessErrorKindsGestionCom.TravauxClientFournisseur.DateInvalide))
                    {
                        DateTime? date = null;

                        if (DateTimeHelper.TryParseDateTimeDelphi(valeur, out date))
                        {
                            if (date.HasValue)
                            {
                                entity.FiltreGRC.FiltreInclusifRelation.DateAuPlusTard = date.Value;
                            }
                        }
                        else
                        {
                            br.AddWarning(BusinessErrorKindsGestionCom.TravauxClientFournisseur.DateInvalide, BusinessErrorResGestionCom.TravauxClientFournisseur.DateInvalide);
                        }
                    }
                } },
                { "FILTRE_TXCLI_GRC.iweDtSansContactDu", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br) {
                    // Lower bound of the "without contact" range; same skip, warning and reset
                    // rules as the other dates.
                    if (!br.HasViolations(BusinessErrorKindsGestionCom.TravauxClientFournisseur.DateInvalide))
                    {
                        DateTime? date = null;

                        if (DateTimeHelper.TryParseDateTimeDelphi(valeur, out date))
                        {
                            if (date.HasValue)
                            {
                                entity.FiltreGRC.FiltreExclusifRelation.DateAuPlusTot = date.Value;
                            }
                        }
                        else
                        {
                            br.AddWarning(BusinessErrorKindsGestionCom.TravauxClientFournisseur.DateInvalide, BusinessErrorResGestionCom.TravauxClientFournisseur.DateInvalide);
                        }
                    }
                } },
                { "FILTRE_TXCLI_GRC.iweDtSansContactAu", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br) {
                    // Upper bound of the "without contact" range.
                    if (!br.HasViolations(BusinessErrorKindsGestionCom.TravauxClientFournisseur.DateInvalide))
                    {
                        DateTime? date = null;

                        if (DateTimeHelper.TryParseDateTimeDelphi(valeur, out date))
                        {
                            if (date.HasValue)
                            {
                                entity.FiltreGRC.FiltreExclusifRelation.DateAuPlusTard = date.Value;
                            }
                        }
                        else
                        {
                            br.AddWarning(BusinessErrorKindsGestionCom.TravauxClientFournisseur.DateInvalide, BusinessErrorResGestionCom.TravauxClientFournisseur.DateInvalide);
                        }
                    }
                } },
                { "FILTRE_TXCLI_GRC.iweSvgFilterAvecContactMoyen", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br) {
                    // The whole string is handed to TravauxClientFournisseurRules for conversion,
                    // without splitting it here.
                    entity.FiltreGRC.FiltreInclusifRelation.ListeMoyenContact.AddRange(TravauxClientFournisseurRules.ConvertirFiltreDelphiEnListTypeDeContact(valeur));
                } },
                { "FILTRE_TXCLI_GRC.iweSvgFilterSansContactMoyen", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br) {
                    // Same conversion as the "with contact" means, feeding the exclusive relation
                    // filter.
                    entity.FiltreGRC.FiltreExclusifRelation.ListeMoyenContact.AddRange(TravauxClientFournisseurRules.ConvertirFiltreDelphiEnListTypeDeContact(valeur));
                } },
                { "FILTRE_TXCLI_GRC.iweSvgGrcActCom", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br) {
                    // Each code is parsed as an invariant-culture integer; any non-numeric piece
                    // throws FormatException, which leaves the conversion of this filter.
                    var brGrcActCom = TravauxClientFournisseurDAL.ChargerListeActionCommercialePeriodeIdParListeCode(valeur.Split(delimiteur).Select(s => Int32.Parse(s, CultureInfo.InvariantCulture)).ToList());
                    // Ids are added only on success, and the result is not merged into br, so a
                    // failed lookup adds nothing and reports nothing.
                    if (brGrcActCom.IsSuccess)
                    {
                        entity.FiltreGRC.ListeActionCommercialePeriodeId.AddRange(brGrcActCom.Value);
                    }
                } },
                { "FILTRE_TXCLI_GRC.iwcbAvecContact", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br) {
                    // Tri-state with iwcbSansContact on EstAvecContact, reset to null in
                    // InitialiserFiltreDepuisFiltreInterop: null becomes true, an earlier false
                    // becomes null, an existing true is kept.
                    if(Boolean.Parse(valeur))
                    {
                        if(entity.FiltreGRC.EstAvecContact != null)
                        {
                            if(entity.FiltreGRC.EstAvecContact.Value == false)
                            {
                                entity.FiltreGRC.EstAvecContact = null;    
                            }
                        }
                        else
                        {
                            entity.FiltreGRC.EstAvecContact = true;
                        }
                    }
                } },
                { "FILTRE_TXCLI_GRC.iwcbSansContact", delegate(TravauxClientFournisseurFiltre entity, string valeur, BusinessResult br) {
                    // Mirror of iwcbAvecContact: null becomes false, an earlier true becomes null,
                    // so both boxes checked leave no contact filter.
                    if (Boolean.Parse(valeur))
                    {
                        if (entity.FiltreGRC.EstAvecContact != null)
                        {
                            if (entity.FiltreGRC.EstAvecContact.Value)
                            {
                                entity.FiltreGRC.EstAvecContact = null;
                            }
                        }
                        else
                        {
                            entity.FiltreGRC.EstAvecContact = false;
                        }
                    }
                } }
                #endregion
            };
        }

        /// <summary>
        /// Shared by the alpha, date and numeric free zones: finds the configured zone with the
        /// given type and Ordre and stores the value under that zone's Id, replacing any earlier
        /// entry; the return value tells whether such a zone exists.
        /// </summary>
        private static Boolean AlimenterFiltreZoneLibre<T>(Dictionary<Guid, List<T>> listeZonesLibres, List<TiersZoneLibre> listeZoneLibre, TypeZoneLibreTiersEnum typeZoneLibre, Int32 index, T valeur)
        {
            // FirstOrDefault takes the first match when several zones share a type and Ordre; no
            // match gives null and nothing is written.
            TiersZoneLibre zoneLibre = listeZoneLibre.FirstOrDefault(zl => zl.TypeZoneLibre == typeZoneLibre && zl.Ordre == index);
            Boolean estPresent = zoneLibre != null;
            if (zoneLibre != null)
            {
                // The indexer inserts or replaces, so a free zone holds one single-value list and
                // a repeated component keeps only its last value.
                listeZonesLibres[zoneLibre.Id] = new List<T> { valeur };
            }
            return estPresent;
        }

        private static Boolean AlimenterFiltreZoneLibreAlpha(Dictionary<Guid, List<String>> listeZonesLibres, List<TiersZoneLibre> listeZoneLibre, Int32 index, String valeur)
        {
            // Thin wrapper fixing the zone type to Alpha so each handler only passes its Ordre and
            // the raw text.
            return AlimenterFiltreZoneLibre(listeZonesLibres, listeZoneLibre, TypeZoneLibreTiersEnum.Alpha, index, valeur);
        }

        private static Boolean AlimenterFiltreZoneLibreDate(Dictionary<Guid, List<DateTime>> listeZonesLibres, List<TiersZoneLibre> listeZoneLibre, Int32 index, DateTime valeur)
        {
            // Wrapper for date zones; callers pass only an already parsed date.
            return AlimenterFiltreZoneLibre(listeZonesLibres, listeZoneLibre, TypeZoneLibreTiersEnum.Date, index, valeur);
        }

        private static Boolean AlimenterFiltreZoneLibreNum(Dictionary<Guid, List<Decimal>> listeZonesLibres, List<TiersZoneLibre> listeZoneLibre, Int32 index, Decimal valeur)
        {
            // Wrapper for numeric zones; parsing, and any failure from it, happens in the handler
            // before this call.
            return AlimenterFiltreZoneLibre(listeZonesLibres, listeZoneLibre, TypeZoneLibreTiersEnum.Num, index, valeur);
        }

        /// <summary>
        /// List zones store value ids rather than raw text, so this does not use the generic helper
        /// and matches the codes against the zone's allowed values instead.
        /// </summary>
        private static Boolean AlimenterFiltreZoneLibreListe(Dictionary<Guid, List<Guid>> listeZonesLibres, List<TiersZoneLibre> listeZoneLibre, Int32 index, IEnumerable<String> listeValeur)
        {
            // Looks the zone up by the ValeurListe type and Ordre; an unknown Ordre leaves the
            // dictionary untouched and returns false.
            TiersZoneLibre zoneLibre = listeZoneLibre.FirstOrDefault(zl => zl.TypeZoneLibre == TypeZoneLibreTiersEnum.ValeurListe && zl.Ordre == index);
            Boolean estPresent = zoneLibre != null;
            if (zoneLibre != null)
            {
                // The join keeps the zone's values whose Code is among the given codes, in the
                // zone's own order, and stores their ids; with allowed values A→id1 and B→id2, the
                // codes "B;X" store [id2]. A repeated code yields its id more than once, and no
                // match stores an empty list.
                listeZonesLibres[zoneLibre.Id] =
                     zoneLibre.ValeurZoneLibre
                     .Join(listeValeur, valeur => valeur.Code, valeur => valeur, (valeurZoneLibre, code) => valeurZoneLibre.Id)
                     .ToList();
            }
            // True whenever the zone exists, even if no code matched.
            return estPresent;
        }

        #endregion
    }
}
