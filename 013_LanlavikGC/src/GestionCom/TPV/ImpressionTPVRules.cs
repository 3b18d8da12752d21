/*
 * Validates the date filters for cash register print-outs and merges report DataTables whose rows
 * come from several registers. Validation records violations in br against the filter's DateDebut
 * and DateFin, and most checks are skipped once br is no longer successful. Consolider groups rows
 * on key columns and sums their numeric columns. For several tables, ConsoliderCA then sets each
 * row's percentage share of the TTC amount within its company and site. ConsoliderStatistiques
 * also merges closing dates and document number ranges and recomputes the average basket.
 */
using System;
using System.Data;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Rules;
using Lanlavik.GC.GestionCom.Documents.Tiers;

namespace Lanlavik.GC.GestionCom.TPV
{
    public static class ImpressionTPVRules
    {
        #region Controles

        public static void ControlerZCaisse(ImpressionTPVCritereFiltre impr, Boolean editionConsolidee, BusinessResult br)
        {
            ControlerDateZCaisse(impr, editionConsolidee, br);
        }

        /// <summary>
        /// Ticket, invoice and payment lists check only the date order, so either date may be
        /// missing.
        /// </summary>
        public static void ControlerTicketFacture(ImpressionTPVCritereFiltre impr, BusinessResult br)
        {
            ControlerDate(impr, br);
        }

        public static void ControlerListeEncaissement(ImpressionTPVCritereFiltre impr, BusinessResult br)
        {
            ControlerDate(impr, br);
        }

        #endregion

        #region Controles Internes

        /// <summary>
        /// When both dates are missing, a single combined violation is recorded. The separate start
        /// and end checks are gated on br.IsSuccess, so they are skipped whenever br already
        /// reports failure, including failures recorded before this call.
        /// </summary>
        public static void ControlerDateZCaisse(ImpressionTPVCritereFiltre impr, Boolean editionConsolidee, BusinessResult br)
        {
            // Les dates sont obligatoires, l'une ou l'autre.
            if (!impr.DateDebut.HasValue && !impr.DateFin.HasValue)
            {
                br.EntitiesRef[impr].PropertiesRef["DateDebut"]
                    .Violations.Add(BusinessErrorKindsGestionCom.ImpressionZCaisse.DatesObligatoires,
                        BusinessViolationLevel.Error,
                            BusinessErrorResGestionCom.ImpressionZCaisse.DatesObligatoire);
            }

            // La date début est obligatoire.
            if (!impr.DateDebut.HasValue && br.IsSuccess)
            {
                br.EntitiesRef[impr].PropertiesRef["DateDebut"]
                    .Violations.Add(BusinessErrorKindsGestionCom.ImpressionZCaisse.DateDebutObligatoire,
                        BusinessViolationLevel.Error,
                            BusinessErrorResGestionCom.ImpressionZCaisse.DateDebutObligatoire);
            }

            // La date fin est obligatoire.
            if (!impr.DateFin.HasValue && br.IsSuccess)
            {
                br.EntitiesRef[impr].PropertiesRef["DateFin"]
                    .Violations.Add(BusinessErrorKindsGestionCom.ImpressionZCaisse.DateFinObligatoire,
                        BusinessViolationLevel.Error,
                            BusinessErrorResGestionCom.ImpressionZCaisse.DateFinObligatoire);
            }

            // La date de début doit être différent de la date fin.
            if (editionConsolidee && object.Equals(impr.DateDebut, impr.DateFin))
            {
                // A consolidated edition over a single date is rejected. This check is not gated
                // on br.IsSuccess, and object.Equals of two missing dates is true, so it also
                // fires when both dates are absent.
                br.EntitiesRef[impr].PropertiesRef["DateDebut"]
                    .Violations.Add(BusinessErrorKindsGestionCom.ClotureMensuelleTPV.ConsolidationImpossible,
                        BusinessViolationLevel.Error,
                        BusinessErrorResGestionCom.ClotureMensuelleTPV.ConsolidationImpossible);
            }
            // The order check runs last and only while nothing has failed.
            ControlerDate(impr, br);
        }

        public static void ControlerDate(ImpressionTPVCritereFiltre impr, BusinessResult br)
        {
            // A lifted comparison with a missing date is false, so the order is checked only when
            // both dates are present.
            if (impr.DateDebut > impr.DateFin && br.IsSuccess)
            {
                br.EntitiesRef[impr].PropertiesRef["DateFin"]
                    .Violations.Add(BusinessErrorKindsGestionCom.ImpressionZCaisse.DateFinInferieurDateDebut,
                        BusinessViolationLevel.Error,
                            BusinessErrorResGestionCom.ImpressionZCaisse.DateFinInferieurDateDebut);
            }
        }

        #endregion


        #region Consolidation des données d'impression

        /// <summary>
        /// VAT lines are grouped by company, site and VAT code with their amounts summed; no
        /// percentage share is computed for them.
        /// </summary>
        public static DataTable ConsoliderTVA(DataTable tableAConsolider)
        {
            string[] conditionsConsolidation = new string[] { "VentilTVA_SocieteId", "VentilTVA_SiteId", "VentilTVA_CodeTVA" };
            string[] donneesMiseAJour = new string[] { "VentilTVA_MontantNetHT", "VentilTVA_MontantTVA", "VentilTVA_MontantTTC" };

            return Consolider(tableAConsolider, conditionsConsolidation, donneesMiseAJour);
        }

        public static DataTable ConsoliderTypeVente(DataTable tableAConsolider)
        {
            string[] conditionsConsolidation = new string[] { "VentilTypVente_SocieteId", "VentilTypVente_SiteId", "VentilTypVente_TypeCode" };
            string[] donneesMiseAJour = new string[] { "VentilTypVente_Qte", "VentilTypVente_MontantHT", "VentilTypVente_RemiseHT",
                              "VentilTypVente_MontantNetHT", "VentilTypVente_MontantTVA", "VentilTypVente_MontantTTC" };

            DataTable typeVenteConsolide = Consolider(tableAConsolider, conditionsConsolidation, donneesMiseAJour);


            // The share is grouped by company and site only, so the rows of one site that have a
            // non-zero TTC add up to 100 percent.
            conditionsConsolidation = new string[] { "VentilTypVente_SocieteId", "VentilTypVente_SiteId" };

            return ConsoliderCA(typeVenteConsolide, "VentilTypVente_PourCA", "VentilTypVente_MontantTTC", conditionsConsolidation);
        }

        public static DataTable ConsoliderVendeur(DataTable tableAConsolider)
        {
            string[] conditionsConsolidation = new string[] { "VentilVendeur_SocieteId", "VentilVendeur_SiteId", "VentilVendeur_Nom" };
            string[] donneesMiseAJour = new string[] { "VentilVendeur_Qte", "VentilVendeur_MontantHT", "VentilVendeur_RemiseHT",
                              "VentilVendeur_MontantNetHT", "VentilVendeur_MontantTVA", "VentilVendeur_MontantTTC" };

            DataTable vendeurConsolide = Consolider(tableAConsolider, conditionsConsolidation, donneesMiseAJour);

            conditionsConsolidation = new string[] { "VentilVendeur_SocieteId", "VentilVendeur_SiteId" };

            return ConsoliderCA(vendeurConsolide, "VentilVendeur_PourCA", "VentilVendeur_MontantTTC", conditionsConsolidation);
        }

        /// <summary>
        /// Payment modes are summed only; this table gets no percentage step.
        /// </summary>
        public static DataTable ConsoliderModeRglt(DataTable tableAConsolider)
        {
            string[] conditionsConsolidation = new string[] { "VentilModeRglt_SocieteId", "VentilModeRglt_SiteId", "VentilModeRglt_LibModeRglt" };
            string[] donneesMiseAJour = new string[] { "VentilModeRglt_Qte", "VentilModeRglt_Montant" };

            return Consolider(tableAConsolider, conditionsConsolidation, donneesMiseAJour);
        }

        public static DataTable ConsoliderArticle(DataTable tableAConsolider)
        {
            string[] conditionsConsolidation = new string[] { "VentilArt_SocieteId", "VentilArt_SiteId", "VentilArt_LibArticle" };
            string[] donneesMiseAJour = new string[] { "VentilArt_Qte", "VentilArt_MontantHT", "VentilArt_RemiseHT",
                              "VentilArt_MontantNetHT", "VentilArt_MontantTVA", "VentilArt_MontantTTC" };

            DataTable articleConsolide = Consolider(tableAConsolider, conditionsConsolidation, donneesMiseAJour);

            conditionsConsolidation = new string[] { "VentilArt_SocieteId", "VentilArt_SiteId" };

            return ConsoliderCA(articleConsolide, "VentilArt_PourCA", "VentilArt_MontantTTC", conditionsConsolidation);
        }

        public static DataTable ConsoliderFamArt(DataTable tableAConsolider)
        {
            string[] conditionsConsolidation = new string[] { "VentilFam_SocieteId", "VentilFam_SiteId", "VentilFam_LibFamille" };
            string[] donneesMiseAJour = new string[] { "VentilFam_Qte", "VentilFam_MontantHT", "VentilFam_RemiseHT",
                              "VentilFam_MontantNetHT", "VentilFam_MontantTVA", "VentilFam_MontantTTC" };

            DataTable famArtConsolide = Consolider(tableAConsolider, conditionsConsolidation, donneesMiseAJour);

            conditionsConsolidation = new string[] { "VentilFam_SocieteId", "VentilFam_SiteId" };

            return ConsoliderCA(famArtConsolide, "VentilFam_PourCA", "VentilFam_MontantTTC", conditionsConsolidation);
        }

        /// <summary>
        /// Returns a new table with the same columns. Each source row either adds its
        /// donneesMiseAJour values into the first merged row whose key columns match, or is
        /// imported as a new row. Columns that are not summed keep the values of the first row in
        /// each group. Example: (S1, A, 20, TTC 10) and (s1, a, 20, TTC 5) merge into one row with
        /// TTC 15, because keys are compared ignoring case. The source table is left unmodified.
        /// </summary>
        private static DataTable Consolider(DataTable tableAConsolider, string[] conditionsConsolidation,
            string[] donneesMiseAJour)
        {
            // Copying and then clearing the rows gives an empty table with the source's columns,
            // which ImportRow needs.
            DataTable tableConsolidee = tableAConsolider.Copy();
            tableConsolidee.Rows.Clear();

            foreach (DataRow ligneAConsolider in tableAConsolider.Rows)
            {
                Boolean ligneDejaConsolidee = false;
                foreach (DataRow ligneConsolidee in tableConsolidee.Rows)
                {
                    if (VerifierConditions(conditionsConsolidation, ligneAConsolider, ligneConsolidee))
                    {
                        foreach (string champ in donneesMiseAJour)
                        {
                            // The addition is done in double, so integer counts are summed as
                            // doubles before being written back.
                            Double niveauChamp = Convert.ToDouble(ligneConsolidee[champ]) + Convert.ToDouble(ligneAConsolider[champ]);
                            
                            ligneConsolidee.SetField<Double>(champ, niveauChamp);
                        }
                        ligneDejaConsolidee = true;
                        break;
                    }
                }
                // Si la ligné n'a pas de correspondance dans les lignes consolidées, on l'ajoute
                if (!ligneDejaConsolidee)
                {
                    tableConsolidee.ImportRow(ligneAConsolider);
                }
            }

            return tableConsolidee;
        }

        /// <summary>
        /// Sets colonneCa on each row to 100 × its colonneReference divided by the sum of
        /// colonneReference over the rows sharing its key columns. Example: two rows of one site
        /// with TTC 30 and 70 get 30 and 70, and a lone row gets 100. A row with a zero reference,
        /// or a group whose total is zero, keeps its existing colonneCa value. The table is changed
        /// in place and returned.
        /// </summary>
        private static DataTable ConsoliderCA(DataTable tableConsolidee, string colonneCa, string colonneReference,
            string[] conditionsConsolidation)
        {
            foreach (DataRow ligneConsolidee in tableConsolidee.Rows)
            {
                Double fullTotal = 0;
                foreach (DataRow ligne in tableConsolidee.Rows)
                {
                    if (VerifierConditions(conditionsConsolidation, ligne, ligneConsolidee) &&
                        Convert.ToDouble(ligne[colonneReference]) != 0)
                    {
                        fullTotal += Convert.ToDouble(ligne[colonneReference]);
                    }
                }

                if (Convert.ToDouble(ligneConsolidee[colonneReference]) != 0 && fullTotal != 0)
                {
                    ligneConsolidee.SetField<Double>(colonneCa,
                        100 * Convert.ToDouble(ligneConsolidee[colonneReference]) / fullTotal);
                }
            }

            return tableConsolidee;
        }

        /// <summary>
        /// Merges Z report statistics per company and site. Consolider sums the counts and amounts,
        /// then each merged row is completed from the source rows of its group.
        /// </summary>
        public static DataTable ConsoliderStatistiques(DataTable tableAConsolider)
        {
            DataTable tableConsolidee = tableAConsolider.Copy();
            tableConsolidee.Rows.Clear();

            string[] conditionsConsolidation = new string[] { "ZCaisse_SocieteId", "ZCaisse_SiteId" };
            string[] donneesMiseAJour = new string[] { "ZCaisse_NbTickets", "ZCaisse_TKMontantNetHT", "ZCaisse_TKMontantTVA",
                              "ZCaisse_TKMontantTTC", "ZCaisse_NbFactures", "ZCaisse_FAMontantNetHT", "ZCaisse_FAMontantTVA",
                              "ZCaisse_FAMontantTTC", "ZCaisse_QtArtVendus" };

            tableConsolidee = Consolider(tableAConsolider, conditionsConsolidation, donneesMiseAJour);



            foreach (DataRow ligneConsolidee in tableConsolidee.Rows)
            {
                Double nouveauCA = 0;
                Double nouveauPanierMoyen = 0;

                // Calcul du panier moyen des tickets et factures
                foreach (DataRow ligne in tableAConsolider.Rows)
                {
                    if (VerifierConditions(conditionsConsolidation, ligne, ligneConsolidee))
                    {
                        // The merged row keeps the latest closing date of its group.
                        if (Convert.ToDateTime(ligne["ZCaisse_DateCloture"]) >
                            Convert.ToDateTime(ligneConsolidee["ZCaisse_DateCloture"]))
                        {
                            ligneConsolidee.SetField<Object>("ZCaisse_DateCloture", ligne["ZCaisse_DateCloture"]);
                        }

                        // Only source rows with a ticket (or invoice) start number widen the
                        // number range and add their TTC to the turnover used for the average
                        // basket.
                        if (!Convert.ToString(ligne["ZCaisse_TKNumDebut"]).IsNullOrEmpty())
                        {
                            RecupereInfosDocuments(ligne, ligneConsolidee, "ZCaisse_TKNumDebut", "ZCaisse_TKNumFin");
                            nouveauCA += Convert.ToDouble(ligne["ZCaisse_TKMontantTTC"]);
                        }
                        if (!Convert.ToString(ligne["ZCaisse_FactureNumDebut"]).IsNullOrEmpty())
                        {
                            RecupereInfosDocuments(ligne, ligneConsolidee, "ZCaisse_FactureNumDebut", "ZCaisse_FactureNumFin");
                            nouveauCA += Convert.ToDouble(ligne["ZCaisse_FAMontantTTC"]);
                        }
                    }
                }

                // Example: 10 tickets and 5 invoices worth 200 and 100 TTC give 300 / 15 = 20.
                // With no tickets and no invoices the average basket stays 0, so there is no
                // division by zero.
                if ((Convert.ToInt32(ligneConsolidee["ZCaisse_NbTickets"]) > 0) || 
                    (Convert.ToInt32(ligneConsolidee["ZCaisse_NbFactures"]) > 0))
                {
                    nouveauPanierMoyen = nouveauCA / (Convert.ToInt32(ligneConsolidee["ZCaisse_NbTickets"]) +
                        Convert.ToInt32(ligneConsolidee["ZCaisse_NbFactures"]));
                }
                ligneConsolidee.SetField<Double>("ZCaisse_PanierMoyen", nouveauPanierMoyen);
            }
            return tableConsolidee;
        }

        /// <summary>
        /// Returns true when every key column has the same string value in both rows, compared
        /// ordinally and ignoring case. DBNull converts to an empty string and so matches an empty
        /// value. An empty key list matches any pair of rows.
        /// </summary>
        private static Boolean VerifierConditions(string[] conditionsConsolidation, DataRow ligneAConsolider,
            DataRow ligneConsolidee)
        {
            Boolean verifierConditions = true;
            foreach (string champ in conditionsConsolidation)
            {
                if (string.Compare(Convert.ToString(ligneAConsolider[champ]), Convert.ToString(ligneConsolidee[champ]), StringComparison.OrdinalIgnoreCase) != 0)
                {
                    verifierConditions = false;
                    break;
                }
            }
            return verifierConditions;
        }

        /// <summary>
        /// Widens the merged row's range to the lowest start and highest end in its group,
        /// comparing the values as Int32; an empty merged value is simply replaced. Example: ranges
        /// 100–150 and 90–120 give 90–150. The number columns must hold values that convert to
        /// integers.
        /// </summary>
        private static void RecupereInfosDocuments(DataRow ligneAConsolider, DataRow ligneConsolidee, string numDebut, string numFin)
        {
            if (Convert.ToString(ligneConsolidee[numDebut]).IsNullOrEmpty() ||
                Convert.ToInt32(ligneAConsolider[numDebut]) < Convert.ToInt32(ligneConsolidee[numDebut]))
            {
                ligneConsolidee.SetField<Object>(numDebut, ligneAConsolider[numDebut]);
            }
            if (Convert.ToString(ligneConsolidee[numFin]).IsNullOrEmpty() ||
                Convert.ToInt32(ligneAConsolider[numFin]) > Convert.ToInt32(ligneConsolidee[numFin]))
            {
                ligneConsolidee.SetField<Object>(numFin, ligneAConsolider[numFin]);
            }
        }
        #endregion
    }
}
