/*
 * Builds the archive lines for the clients of one billing company, namely those with a QUID.docen
 * document or a QUID.reglt payment in the exercise date range. DonnerRequeteTexte returns a
 * two-statement batch that first stores the matching tiers in a temp table and then returns their
 * names, address, accounts and last-document details. AlimenterRequeteParam binds the domain, the
 * company id and the date bounds that batch uses. AlimenterDepuisDataReader converts each result
 * row into a string array and FormaterLigne pads that array in place, both addressing values by
 * position, so their indexes must follow the outer SELECT list.
 */
using System;
using System.Text;
using Lanlavik.Data.SqlClient;
using Lanlavik.Data;
using System.Data;
using System.Globalization;

using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Divers;
namespace Lanlavik.GC.GestionCom.Divers.Archive.DAL
{
	internal class ArchiveEntiteClientDAL : ArchiveEntiteDALBase
	{
                /// <summary>
                /// Builds 19 strings from the 18 columns of the outer SELECT. Ordinal 12 is read
                /// twice, so elements 12 and 13 hold the same value, and from element 14 on each
                /// element index is the column ordinal plus one (element 14 is DtDoc at ordinal 13,
                /// element 18 is NrCVIEVV at ordinal 17). The client code at ordinal 0 is read with
                /// plain GetString, without the nullable helper used for every other column.
                /// </summary>
                internal override string[] AlimenterDepuisDataReader(IDataReader dataReader)
                {
                    return new[]
                    {
                        dataReader.GetString(0), // CODE CLIENT
                        dataReader.GetNullableStringValue(1), // NOM CLIENT
                        dataReader.GetNullableStringValue(2), // PRENOM CLIENT
                        dataReader.GetNullableStringValue(3), // ADRFAC CLIENT
                        dataReader.GetNullableStringValue(4), // CP CLIENT
                        dataReader.GetNullableStringValue(5),  // VILLE CLIENT
                        dataReader.GetNullableStringValue(6),  // PAYS CLIENT
                        dataReader.GetNullableStringValue(7),  // HTTTC CLIENT
                        dataReader.GetNullableStringValue(8), // CPTRGP CLIENT
                        dataReader.GetNullableStringValue(9),  // COMPTE CLIENT
                        dataReader.GetNullableStringValue(10),  // CPTRGPPRIMEUR CLIENT
                        dataReader.GetNullableStringValue(11),  // SIREN CLIENT
                        dataReader.GetNullableStringValue(12),  // TYPDOCDERFAC CLIENT
                        dataReader.GetNullableStringValue(12),  // TYPDOC CLIENT
                        dataReader.GetNullableDateTimeStringValue(13, CultureInfo.InvariantCulture),  // DtDOC CLIENT
                        dataReader.GetNullableStringValue(14),  // NODERFAC CLIENT
                        dataReader.GetNullableStringValue(15),  // SOCIELASTDOC CLIENT
                        dataReader.GetNullableStringValue(16),  // SOCIELASTFA CLIENT
                        dataReader.GetNullableStringValue(17)  // NRCVIEVV CLIENT
                    };
                }

                internal override void AlimenterRequeteParam(DataAccessCommand commande, ArchiveExerciceListe filtre)
                {
                    // The domain comes from the service, not from the filter. The query uses it to
                    // scope every table and view, including the company lookups through
                    // Commun.Societe.
                    commande.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    // SOCIETEID is compared with Commun.Societe.Id, while docen and reglt rows
                    // hold a company code. The query maps code to id by joining Societe on Code
                    // and DomaineId.
                    commande.SetParam("SOCIETEID", filtre.EntrepriseFacturanteId);
                    // Bounds for both branches of the temp-table query; BETWEEN includes each
                    // bound.
                    commande.SetParam("DtMin", filtre.DateIntervaleExercice.StartDate);
                    commande.SetParam("DtMax", filtre.DateIntervaleExercice.EndDate);
                }

                /// <summary>
                /// In the second statement the derived table t unions two branches with the same
                /// columns: one for companies (VueEntreprise) and one for natural persons
                /// (VuePersonnePhysique). Each branch is joined to #tfiltreClient, to
                /// GCGestCom.Client and to the latest description row, picked by ADate =
                /// DerniereDescriptionADate. For companies, Nom is Denomination when TypeEntreprise
                /// is 'SO' and the description Nom otherwise, and the address is the head-office
                /// one. For persons, Nom is NomUsage, Siren is an empty string and the address is
                /// the description's. SocieLastDoc and SocieLastFA come from LEFT JOINs. The outer
                /// SELECT renames columns into reader order.
                /// </summary>
                internal override string DonnerRequeteTexte(ArchiveExerciceListe filtre)
                {
                    // SELECT INTO creates #tfiltreClient with the Id and DomaineId of each tiers
                    // whose code appears as Clien on a docen row or as Emet on a reglt row, dated
                    // in range and belonging to the company. The tests on d.Dt, sd.Id, r.Dt and
                    // sr.ID sit in WHERE, so rows where a LEFT JOIN matched nothing carry NULLs
                    // there and are dropped. Only tiers with at least one such document or payment
                    // remain. UNION removes pairs found by both branches.
                    return @"SELECT t.Id, t.DomaineId INTO #tfiltreClient
                            FROM GCGestCom.Tiers t
                                LEFT JOIN(QUID.docen d INNER JOIN  Commun.Societe sd ON sd.Code = d.Socie AND sd.DomaineId = @DOMAINEID) ON sd.DomaineId = t.DomaineId AND d.Clien = t.Code
                            WHERE t.DomaineId = @DOMAINEID AND
                                  d.Dt BETWEEN @DtMin AND
                                  @DtMax AND sd.Id = @SOCIETEID
                            UNION
                            SELECT t.Id, t.DomaineId
                            FROM GCGestCom.Tiers t
                                 LEFT JOIN(QUID.reglt r INNER JOIN  Commun.Societe sr ON sr.Code = r.Socie AND sr.DomaineId = @DOMAINEID) ON sr.DomaineId = t.DomaineId AND r.Emet = t.Code
                            WHERE t.DomaineId = @DOMAINEID AND
                                  r.Dt BETWEEN @DtMin AND 
                                  @DtMax AND sr.ID = @SOCIETEID
                            GROUP BY t.Id, t.DomaineId 

                   SELECT Code, Nom, Prenom, t.Adresse AS AdrFac, t.CodePostal AS Cp, t.Commune AS Ville,t.CountryId AS Pays,t.TypeFacturationId AS HtTtc,
                           t.CompteCentralisateur AS CptRgp, t.NumeroCompte AS Compte, t.CompteCentralisateurPrimeur AS CptRgpPrimeur,Siren,
                           t.DerniereFactTypeDocument AS TypDocDerFac, t.DtDernierDocument AS DtDoc, t.NrDernierDocument AS NoDerFac, SocieLastDoc, SocieLastFA, NrCVIEVV
                       FROM
                       (SELECT ED.Prenom,
                          CASE ED.TypeEntreprise
                              WHEN 'SO'
                              THEN ED.Denomination
                              ELSE ED.Nom
                          END AS Nom,
                          E.Siren,
                          A.CodePostal,
                          A.Commune,
                          A.Adresse,
                          A.Complement,
                          A.CountryId,
                          C.Code,
                          CL.TypeFacturationId,
                          CL.CompteCentralisateur,
                          CL.CompteCentralisateurPrimeur,
                          C.NumeroCompte,
                          CL.DerniereFactTypeDocument,
                          CL.DtDernierDocument,
                          CL.NrDernierDocument,
                          dDernierDoc.Code AS SocieLastDoc,
                          dDerniereFact.Code AS SocieLastFA,
                          CL.NrCVIEVV
                   FROM CFGIP.VueClient C
                   INNER JOIN #tfiltreClient FC ON FC.DomaineId = C.DomaineId  AND FC.Id = C.TiersId
                        INNER JOIN CFGIP.VueTiers T ON T.DomaineId = C.DomaineId AND T.Id = C.TiersId
                        INNER JOIN GCGestCom.Client CL ON CL.DomaineId = C.DomaineId AND CL.Id = T.Id
                        INNER JOIN CFGIP.VueCoordonnees CO ON CO.DomaineId = C.DomaineId AND CO.Id = T.CoordonneesId
                        INNER JOIN CFGIP.VueEntreprise E ON E.DomaineId = C.DomaineId AND E.TiersId = C.TiersId
                        INNER JOIN CFGIP.VueEntrepriseDescription ED ON ED.DomaineId = E.DomaineId AND ED.EntrepriseTiersId = E.TiersId AND ED.ADate = E.DerniereDescriptionADate
                        INNER JOIN CFGIP.VueAdresse A ON A.DomaineId = C.DomaineId AND ED.SiegeSocialId = A.Id
                        LEFT JOIN(CFGIP.VueEntreprise eDernierDoc
                               INNER JOIN CFGIP.VueDossier dDernierDoc ON dDernierDoc.DomaineId = eDernierDoc.DomaineId AND dDernierDoc.EntrepriseTiersId = eDernierDoc.TiersId
                               ) ON eDernierDoc.DomaineId = CL.DomaineId AND eDernierDoc.TiersId = CL.DernierDocEntrepriseId
                       LEFT JOIN(CFGIP.VueEntreprise eDerniereFact
                               INNER JOIN CFGIP.VueDossier dDerniereFact ON dDerniereFact.DomaineId = eDerniereFact.DomaineId AND dDerniereFact.EntrepriseTiersId = eDerniereFact.TiersId
                          ) ON eDerniereFact.DomaineId = CL.DomaineId AND eDerniereFact.TiersId = CL.DerniereFactEntrepriseId
                       WHERE C.DomaineId = @DOMAINEID
                   UNION ALL
                   SELECT PP.Prenom,
                          PPD.NomUsage AS Nom,
                          '' AS Siren,
                          A.CodePostal,
                          A.Commune,
                          A.Adresse,
                          A.Complement,
                          A.CountryId,
                          C.Code,
                          CL.TypeFacturationId,
                          CL.CompteCentralisateur,
                          CL.CompteCentralisateurPrimeur,
                          C.NumeroCompte,
                          CL.DerniereFactTypeDocument,
                          CL.DtDernierDocument,
                          CL.NrDernierDocument,
                          dDernierDoc.Code AS SocieLastDoc,
                          dDerniereFact.Code AS SocieLastFA,
                          CL.NrCVIEVV
                   FROM CFGIP.VueClient C
                   INNER JOIN #tfiltreClient FC ON FC.DomaineId = C.DomaineId AND FC.Id = C.TiersId 
                        INNER JOIN CFGIP.VueTiers T ON T.DomaineId = C.DomaineId AND T.Id = C.TiersId
                        INNER JOIN GCGestCom.Client CL ON CL.DomaineId = C.DomaineId AND CL.Id = T.Id
                        INNER JOIN CFGIP.VueCoordonnees CO ON CO.DomaineId = C.DomaineId AND CO.Id = T.CoordonneesId
                        INNER JOIN CFGIP.VuePersonnePhysique PP ON PP.DomaineId = C.DomaineId AND PP.TiersId = C.TiersId
                        INNER JOIN CFGIP.VuePersonnePhysiqueDescription PPD ON PPD.DomaineId = PP.DomaineId AND PPD.PersonnePhysiqueTiersId = PP.TiersId AND PPD.ADate = PP.DerniereDescriptionADate
                        INNER JOIN CFGIP.VueAdresse A ON A.DomaineId = C.DomaineId AND PPD.AdresseId = A.Id
                       LEFT JOIN(CFGIP.VueEntreprise eDernierDoc
                             INNER JOIN CFGIP.VueDossier dDernierDoc ON dDernierDoc.DomaineId = eDernierDoc.DomaineId AND dDernierDoc.EntrepriseTiersId = eDernierDoc.TiersId
                          ) ON eDernierDoc.DomaineId = CL.DomaineId AND eDernierDoc.TiersId = CL.DernierDocEntrepriseId
                       LEFT JOIN(CFGIP.VueEntreprise eDerniereFact
                             INNER JOIN CFGIP.VueDossier dDerniereFact ON dDerniereFact.DomaineId = eDerniereFact.DomaineId AND dDerniereFact.EntrepriseTiersId = eDerniereFact.TiersId
                          ) ON eDerniereFact.DomaineId = CL.DomaineId AND eDerniereFact.TiersId = CL.DerniereFactEntrepriseId
                       WHERE C.DomaineId = @DOMAINEID
                    ) AS t ";
                }

                /// <summary>
                /// Pads each non-null element to its width in place; PadRight adds spaces but never
                /// cuts, so an overlong value keeps its length and a null stays null. Widths go by
                /// element index. With the shifted layout from AlimenterDepuisDataReader, element
                /// 13 is the copy of TypDocDerFac, and elements 14 to 17 are DtDoc, NoDerFac,
                /// SocieLastDoc and SocieLastFA.
                /// </summary>
                internal override void FormaterLigne(string[] elements)
                {
                    if (elements[0] != null)
                    {
                        // Example: a client code of "C001" becomes "C001" followed by six spaces,
                        // 10 characters in all.
                        elements[0] = elements[0].PadRight(10); // Code Client
                    }

                    if (elements[1] != null)
                    {
                        elements[1] = elements[1].PadRight(30); // Nom
                    }

                    if (elements[2] != null)
                    {
                        elements[2] = elements[2].PadRight(30); // Prenom
                    }

                    if (elements[3] != null)
                    {
                        elements[3] = elements[3].PadRight(100); // Adr Fact
                    }

                    if (elements[4] != null)
                    {
                        elements[4] = elements[4].PadRight(9); // Cp
                    }

                    if (elements[5] != null)
                    {
                        elements[5] = elements[5].PadRight(55); // Ville
                    }

                    if (elements[6] != null)
                    {
                        // Pays comes from t.CountryId; at width 2 a two-character value is
                        // unchanged and a one-character value gets one trailing space.
                        elements[6] = elements[6].PadRight(2); // Pays
                    }

                    if (elements[7] != null)
                    {
                        elements[7] = elements[7].PadRight(5); // HT/TTC
                    }

                    if (elements[8] != null)
                    {
                        elements[8] = elements[8].PadRight(15); // CptRgp
                    }

                    if (elements[9] != null)
                    {
                        elements[9] = elements[9].PadRight(10); // Compte
                    }

                    if (elements[10] != null)
                    {
                        elements[10] = elements[10].PadRight(15); // CptRgpPrimeur
                    }

                    if (elements[11] != null)
                    {
                        // Natural-person rows carry Siren as an empty string, which becomes 20
                        // spaces here, while company rows carry the enterprise's Siren.
                        elements[11] = elements[11].PadRight(20); // Siren
                    }

                    if (elements[12] != null)
                    {
                        elements[12] = elements[12].PadRight(2); // TypDocDerFac
                    }

                    if (elements[13] != null)
                    {
                        // Element 13 holds the second read of ordinal 12, the same text as element
                        // 12. Here it is padded to 20 instead of 2.
                        elements[13] = elements[13].PadRight(20);// TypDoc
                    }

                    if (elements[14] != null)
                    {
                        // Element 14 is DtDoc, read through the date-time helper; text longer than
                        // 8 characters is kept whole.
                        elements[14] = elements[14].PadRight(8); // DtDoc
                    }

                    if (elements[15] != null)
                    {
                        elements[15] = elements[15].PadRight(14); // NoDerFac
                    }

                    if (elements[16] != null)
                    {
                        elements[16] = elements[16].PadRight(14); // SocieLastDoc
                    }

                    if (elements[17] != null)
                    {
                        // Element 17 is SocieLastFA, the dossier code reached through the
                        // last-invoice company join.
                        elements[17] = elements[17].PadRight(10); // SocieLastFA
                    }
                }
    }
}
