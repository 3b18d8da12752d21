using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Actualys;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Intersud;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>Traite l'intégration et le calcul de lignes La dématérialisation Actualys.</summary>
    /// <history>
    ///     Cree le 31/05/2017
    /// </history>
    public static class DematerialisationActualysRules
    {
        #region Attributs statiques privés et constantes

        /// <summary>
        /// Built on first read of ListeLibelleFiscauxCodeINAOObligatoire and reused for the life of
        /// the process.
        /// </summary>
        private static List<string> _listeLibelleFiscauxCodeINAOObligatoire;

        #endregion

        #region Méthodes statiques publiques

        /// <summary>Construit la requête http du service web de dématérialisation.</summary>
        ///  <history>
        ///   Creation 31/05/2017
        /// </history>
        /// <param name="nomFichier">Nom du fichier.</param>
        /// <param name="fichier">Le fichier à transformer au format Base64.</param>
        /// <param name="portail">Le portail vers lequel publier.</param>
        /// <returns>La requête construite.</returns>
        public static WebServiceRestDematFile InitialiserFichierRequete(string nomFichier, byte[] fichier, ParametreCst.TypeDRMPortailDemat portail)
        {
            //GCGESTCOMPT-18760 : adaptation aux nouveaux contrats 4.0 pour Bordeaux et Grand-Est

            // ---------------------- identification de l'input ----------------------
            string inputName = string.Empty; // par défaut, on utilise la propriété div-content

            // Each portal expects its own form field name for the uploaded file. Any portal not
            // listed here keeps an empty field name.
            switch (portail)
            {
                case ParametreCst.TypeDRMPortailDemat.GeCentralEnregistrement:
                    inputName = "edi-file";
                    break;

                case ParametreCst.TypeDRMPortailDemat.GeLocalValidationEtPublication:
                    inputName = "csv[file]";
                    break;

                case ParametreCst.TypeDRMPortailDemat.BoCentralEnregistrement:
                    inputName = "edi-file";
                    break;
            }

            // The request carries the file as text, so the bytes are decoded as UTF-8. The content
            // type is always CSV.
            return new WebServiceRestDematFile
            {
                Parametre = inputName,
                TypeFichier = "text/csv",
                NomFichier = nomFichier,
                Fichier = Encoding.UTF8.GetString(fichier),
            };
        }

        /// <summary>Transforme l'entité DRMDematActualys en une liste de lignes d'entités items dematerialisés correspondant au modèle Actualys.</summary>
        /// <param name="entiteATransformer">L'entité DRM à transformer.</param>
        /// <param name="entrepotFiscal">Entrepôt.</param>
        /// <param name="dematerialisationActualys">Classe définissant les processus spécifiques à la dématérialisation Actualys.</param>
        /// <returns>Une liste d'entités items de déclaration dématérialisée Actualys.</returns>
        public static List<string[]> TransformerEntiteDRMDematActualys(DRMDematActualys entiteATransformer, EntrFisc entrepotFiscal, IDematerialisationActualys dematerialisationActualys)
        {
            // All three line lists are read below, so the entity must be given.
            Requires.NotNull(entiteATransformer, "entiteATransformer");

            List<string[]> listeItemsDemat = new List<string[]>();

            #region Construction des strings

            // The period goes into every row in year-month form, for example a period in March
            // 2024 gives "202403".
            string periode = entiteATransformer.Periode.ToString("yyyyMM", System.Globalization.CultureInfo.CurrentCulture);
            string nrInterprof = entiteATransformer.NrInterprof;
            string nrAccise = entiteATransformer.NrAccise;

            #endregion           

            #region LignesCAVE

            // Rows are written in a fixed order: all CAVE lines first, then CRD, then ANNEXE.
            // Within each group they follow the order of the entity's lists.
            foreach (var ligneCAVE in entiteATransformer.LignesCAVE)
            {
                // Each CAVE line can give several rows: stock start, movements, stock end and
                // complements, once per duty status.
                listeItemsDemat.AddRange(TransformerDRMDematLigneCAVE(ligneCAVE, entrepotFiscal, periode, nrInterprof, nrAccise, dematerialisationActualys));
            }

            #endregion

            #region LignesCRD

            foreach (var ligneCRD in entiteATransformer.LignesCRD)
            {
                // Each CRD line gives one stock-start row, one row per detail and one stock-end
                // row.
                listeItemsDemat.AddRange(TransformerDRMDematLigneCRD(ligneCRD, periode, nrInterprof, nrAccise, dematerialisationActualys));
            }

            #endregion

            #region LignesANNEXE

            foreach (var ligneAnnexe in entiteATransformer.LignesANNEXE)
            {
                // An ANNEXE line gives zero, one or two rows, depending on its document type and
                // titles.
                listeItemsDemat.AddRange(TransformerDRMDematLigneANNEXE(ligneAnnexe, periode, nrInterprof, nrAccise));
            }

            #endregion

            return listeItemsDemat;
        }

        /// <summary>Transforme une entité DRMDematActualysLigneCAVE en une liste d'items dematerialisés correspondant au modèle Actualys.</summary>
        /// <param name="ligne">L'entité correspondant à une ligne de DRM.</param>
        /// <param name="entrepotFiscal">Entrepot.</param>
        /// <param name="periode">Période de la DRM.</param>
        /// <param name="nrInterprof">Numéro d'identification interprofessionnelle.</param>
        /// <param name="nrAccise">Numéro d'accise.</param>
        /// <param name="dematerialisationActualys">Classe définissant les processus spécifiques à la dématérialisation Actualys.</param>
        /// <returns>Une liste d'items de déclaration dématérialisée Actualys.</returns>
        public static List<string[]> TransformerDRMDematLigneCAVE(DRMDematLigneCAVE ligne, EntrFisc entrepotFiscal, string periode, string nrInterprof, string nrAccise, IDematerialisationActualys dematerialisationActualys)
        {
            // The warehouse is read to decide whether duty-paid stock is sent.
            Requires.NotNull(entrepotFiscal, "entrepotFiscal");
            Requires.NotNull(dematerialisationActualys, "dematerialisationActualys");
            Requires.NotNull(ligne, "ligne");

            List<string[]> listeItemsDemat = new List<string[]>();

            // The duty-paid code comes from the portal-specific implementation, because portals do
            // not all use the same code.
            string typeDRMAcquitte = dematerialisationActualys.DonnerTypeDRMAcquitte();

            #region Construction ligne complète

            // Every row has 23 columns. Columns 0 to 12 identify the product. Column 13 is the
            // duty status, 14 the movement category, 15 the movement type and 16 the quantity.
            // Columns 17 to 22 hold the optional complements. Columns that are never set stay
            // null.
            string[] ligneCAVE = new string[23];
            ligneCAVE[00] = DRMDematActualysCst.TypeLigne.Cave;
            ligneCAVE[01] = periode;
            ligneCAVE[02] = nrInterprof;
            ligneCAVE[03] = nrAccise;

            ligneCAVE[04] = ligne.Certification;
            ligneCAVE[05] = ligne.Genre;
            ligneCAVE[06] = ligne.Appellation;
            ligneCAVE[07] = ligne.Mention;
            ligneCAVE[08] = ligne.Lieu;
            ligneCAVE[09] = ligne.Couleur;
            ligneCAVE[10] = ligne.Cepage;

            ligneCAVE[11] = ligne.Complement;
            ligneCAVE[12] = ligne.LibellePerso;
            // When a strength is known, it is appended to the custom label, for example "Rouge"
            // with 12.5 gives "Rouge - 12.5°". This uses the current culture's number format,
            // unlike column 16.
            if (ligne.ComplementDegreDemat != null)
            {
                ligneCAVE[12] += " - " + ligne.ComplementDegreDemat.Value.ToString() + "°";
            }

            //---------Suspendus---------
            if (ligne.Suspendus != null)
            {
                //Stocks début, complements, Stock fin
                listeItemsDemat.AddRange(TransformerDRMDematLigneCAVEStocks(ligne, ligneCAVE, DRMDematActualysCst.TypeDRM.Suspendu, dematerialisationActualys));
            }

            //---------Acquittes---------
            if (ligne.Acquittes != null)
            {
                // GCGESTCOMPT-21253: Pour La Rochelle, on n'envoie pas les lignes ACQUITTES de statut ouvert avec tous les mouvements
                if (!(entrepotFiscal.ParamRegionId.Equals(ParametreCst.TypeDRMPortailDemat.LaRochelleLocalValidationEtPublication.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                    && entrepotFiscal.StatutDeclarant == ParametreCst.StatutDeclarantEnum.Normal))
                {

                    //Stocks début, complements, Stock fin
                    listeItemsDemat.AddRange(TransformerDRMDematLigneCAVEStocks(ligne, ligneCAVE, typeDRMAcquitte, dematerialisationActualys));
                }
            }

            #endregion

            // Suspended rows always come before duty-paid rows for the same product. For one
            // portal, duty-paid rows are left out when the declarant has normal status.
            return listeItemsDemat;
        }

        /// <summary>Transforme une entité DRMDematActualysLigneCAVEStocks en une liste d'items dematerialisés correspondant au modèle Actualys.</summary>
        /// <param name="ligne">L'entité correspondant à une ligne de DRM.</param>
        /// <param name="ligneCAVE">La ligne CAVE complétée contenant tout sauf le type de DRM, le type de mouvement et la catégorie de mouvement.</param>
        /// <param name="detention">Type de DRM: Suspendu ou Acquitté; Attention il faut utiliser ParametreCST.DetentionDroitCode !</param>
        /// <param name="dematerialisationActualys">Classe définissant les processus spécifiques à la dématérialisation Actualys.</param>
        /// <returns>Une liste d'entités items de déclaration dématérialisée Actualys.</returns>
        private static List<string[]> TransformerDRMDematLigneCAVEStocks(DRMDematLigneCAVE ligne, string[] ligneCAVE, string detention, IDematerialisationActualys dematerialisationActualys)
        {
            List<string[]> listeItemsDemat = new List<string[]>();

            // A new culture instance is created so that changing its decimal separator does not
            // touch the culture the thread is using.
            System.Globalization.NumberFormatInfo numFormat = System.Globalization.CultureInfo.CreateSpecificCulture(System.Globalization.CultureInfo.CurrentCulture.Name).NumberFormat;
            // Some portals require a point as the decimal separator whatever the user's culture,
            // for example "12.5" rather than "12,5".
            if (dematerialisationActualys.EstSeparateurQuantitePoint)
            {
                numFormat.NumberDecimalSeparator = ".";
            }

            DRMDematLigneCAVEStocks stock;

            // Only the exact suspended code selects the suspended stock. Any other value selects
            // the duty-paid stock, which must then be non-null.
            if (string.Equals(detention, DRMDematActualysCst.TypeDRM.Suspendu, StringComparison.Ordinal))
            {
                stock = ligne.Suspendus;
            }
            else
            {
                stock = ligne.Acquittes;
            }

            //Ajout du type de DRM AC ou SP
            ligneCAVE[13] = detention;

            #region Ligne Stock début

            //Ajout du Stock de début
            string[] ligneStockDebut = Data.CloneableManager.DeepCopy(ligneCAVE);

            // Each output row is a deep copy of the template. Filling one row never leaks into the
            // next one, and column 13 set above is carried into every copy.
            ligneStockDebut[14] = dematerialisationActualys.DonnerCategMouvementStockDebut();
            ligneStockDebut[15] = dematerialisationActualys.DonnerTypeMouvementStockDebutVinAlc();
            ligneStockDebut[16] = stock.StockDebut.ToString(numFormat);
            listeItemsDemat.Add(ligneStockDebut);

            #endregion

            #region Ligne Complément

            // When a detail has complements, one row is written per complement using the
            // complement's volume, and the detail's own total is not written. Without complements,
            // a single row carries the detail volume.
            foreach (DRMDematLigneDetailCAVE detail in stock.Details)
            {

                // s'il y a des compléments
                if (!detail.Complements.IsNullOrEmpty())
                {
                    foreach (DRMDematLigneDetailCAVECompl complement in detail.Complements)
                    {
                        string[] ligneMouvement = Data.CloneableManager.DeepCopy(ligneCAVE);

                        ligneMouvement[14] = detail.CategorieMvt;
                        ligneMouvement[15] = detail.TypeMouvement;
                        ligneMouvement[16] = complement.Volume.ToString(numFormat);
                        if (!StringHelper.IsNullOrEmpty(complement.LibellePays))
                        {
                            // Column 17 holds only one value. A country wins over a non-discharge
                            // month, which wins over a destination appellation.
                            ligneMouvement[17] = complement.LibellePays;
                        }
                        else if (complement.DateNonApurement != null)
                        {
                            // The non-discharge month is written as year-month, for example
                            // "202401".
                            ligneMouvement[17] = complement.DateNonApurement.Value.ToString("yyyyMM", System.Globalization.CultureInfo.CurrentCulture);
                        }
                        else if (!StringHelper.IsNullOrEmpty(complement.CodeAppellationProduitDestination)) // permet de renseigner l'APPELLATION de destination d'un mouvement BINAIRE (répli/déclassement...)
                        {
                            ligneMouvement[17] = complement.CodeAppellationProduitDestination;
                        }

                        // In column 18, a contract number takes precedence over a destination
                        // colour.
                        if (!StringHelper.IsNullOrEmpty(complement.NrContrat))
                        {
                            ligneMouvement[18] = complement.NrContrat;
                        }
                        else if (!StringHelper.IsNullOrEmpty(complement.CouleurProduitDestination)) // permet de renseigner la COULEUR de destination d'un mouvement BINAIRE (répli/déclassement...)
                        {
                            ligneMouvement[18] = complement.CouleurProduitDestination;
                        }

                        // In column 19, an accompanying document number takes precedence over a
                        // destination INAO code.
                        if (!StringHelper.IsNullOrEmpty(complement.NrDocAccompagnement))
                        {
                            ligneMouvement[19] = complement.NrDocAccompagnement;
                        }
                        else if (!StringHelper.IsNullOrEmpty(complement.CodeINAOProduitDestination)) // permet de renseigner le CODE INAO de destination d'un mouvement BINAIRE (répli/déclassement...)
                        {
                            ligneMouvement[19] = complement.CodeINAOProduitDestination;
                        }

                        // Buyer excise number and buyer name go to columns 21 and 22. Column 20 is
                        // never filled on CAVE rows.
                        if (!StringHelper.IsNullOrEmpty(complement.NrAccisesAcheteur))
                        {
                            ligneMouvement[21] = complement.NrAccisesAcheteur;
                        }
                        if (!StringHelper.IsNullOrEmpty(complement.NomAcheteur))
                        {
                            ligneMouvement[22] = complement.NomAcheteur;
                        }

                        listeItemsDemat.Add(ligneMouvement);
                    }
                }
                else
                {
                    string[] ligneMouvement = Data.CloneableManager.DeepCopy(ligneCAVE);

                    ligneMouvement[14] = detail.CategorieMvt;
                    ligneMouvement[15] = detail.TypeMouvement;
                    ligneMouvement[16] = detail.Volume.ToString(numFormat);

                    listeItemsDemat.Add(ligneMouvement);
                }
            }

            #endregion

            #region Ligne Stock fin

            // The stock-end row comes after every movement row, so the file reads as start,
            // movements, end.
            string[] ligneStockFin = Data.CloneableManager.DeepCopy(ligneCAVE);

            ligneStockFin[14] = dematerialisationActualys.DonnerCategMouvementStockFin();
            ligneStockFin[15] = dematerialisationActualys.DonnerTypeMouvementStockFinVinAlc();
            ligneStockFin[16] = stock.StockFin.ToString(numFormat);
            listeItemsDemat.Add(ligneStockFin);

            #endregion

            #region Lignes complément départ de stock

            // The strength, premix, observation and bulk-sale complement rows all come after the
            // stock-end row.
            if (ligne.ComplementDegreDemat != null)
            {
                string[] ligneTAV = Data.CloneableManager.DeepCopy(ligneCAVE);

                ligneTAV[14] = DRMDematActualysCst.CategorieMvt.Complement;
                ligneTAV[15] = DRMDematActualysCst.TypeMouvement.TAV;
                ligneTAV[16] = ligne.ComplementDegreDemat.Value.ToString(numFormat);
                listeItemsDemat.Add(ligneTAV);
            }

            if (ligne.ComplementEstPremix)
            {
                string[] lignePremix = Data.CloneableManager.DeepCopy(ligneCAVE);

                lignePremix[14] = DRMDematActualysCst.CategorieMvt.Complement;
                lignePremix[15] = DRMDematActualysCst.TypeMouvement.Premix;
                // The premix complement is a flag row whose quantity is always "1".
                lignePremix[16] = "1";
                listeItemsDemat.Add(lignePremix);
            }

            // GCGESTCOMPT-21246: gestion des observations
            if (!StringHelperGc.IsNullOrEmptyWithTrim(stock.ComplementObservations))
            {
                // Observations are written as free text in the quantity column.
                string[] ligneObservations = Data.CloneableManager.DeepCopy(ligneCAVE);

                ligneObservations[14] = DRMDematActualysCst.CategorieMvt.Complement;
                ligneObservations[15] = DRMDematActualysCst.TypeMouvement.Observations;
                ligneObservations[16] = stock.ComplementObservations;

                listeItemsDemat.Add(ligneObservations);
            }

            // GCGESTCOMPT-21253 : complément vins vendus en vrac
            foreach (KeyValuePair<string, decimal> keyValue in stock.ComplementsVrac)
            {
                // One row is written per bulk contract. The volume goes in column 16 and the
                // contract number in column 18.
                string[] ligneVrac = Data.CloneableManager.DeepCopy(ligneCAVE);

                ligneVrac[14] = DRMDematActualysCst.CategorieMvt.Complement;
                ligneVrac[15] = DRMDematActualysCst.TypeMouvement.VenteVrac;
                ligneVrac[16] = keyValue.Value.ToString(numFormat);
                ligneVrac[18] = keyValue.Key;

                listeItemsDemat.Add(ligneVrac);
            }

            #endregion

            return listeItemsDemat;
        }

        /// <summary>Transforme une entité DRMDematLigneCRD en une liste d'items dematerialisés correspondant au modèle Actualys.</summary>
        /// <param name="ligne">L'entité correspondant à une ligne de DRM.</param>
        /// <param name="periode">Période de la DRM.</param>
        /// <param name="nrInterprof">Numéro d'identification interprofessionnelle.</param>
        /// <param name="nrAccise">Numéro d'accise.</param>
        /// <param name="dematerialisationActualys">Classe définissant les processus spécifiques à la dématérialisation Actualys.</param>
        /// <returns>Une liste d'items de déclaration dématérialisée Actualys.</returns>
        public static List<string[]> TransformerDRMDematLigneCRD(DRMDematLigneCRD ligne, string periode, string nrInterprof, string nrAccise, IDematerialisationActualys dematerialisationActualys)
        {
            Requires.NotNull(dematerialisationActualys, "dematerialisationActualys");
            Requires.NotNull(ligne, "ligne");

            List<string[]> listeItemsDemat = new List<string[]>();

            // This copy of the culture is writable, for the same reason as for CAVE rows.
            System.Globalization.NumberFormatInfo numFormat = System.Globalization.CultureInfo.CreateSpecificCulture(System.Globalization.CultureInfo.CurrentCulture.Name).NumberFormat;
            if (dematerialisationActualys.EstSeparateurQuantitePoint)
            {
                numFormat.NumberDecimalSeparator = ".";
            }

            #region Construction ligne incomplète

            // CRD rows only fill the capsule identity in columns 4 to 6 and the CRD type in column
            // 13. Columns 7 to 12 stay null.
            string[] ligneCRD = new string[23];

            ligneCRD[00] = DRMDematActualysCst.TypeLigne.CRD;
            ligneCRD[01] = periode;
            ligneCRD[02] = nrInterprof;
            ligneCRD[03] = nrAccise;

            ligneCRD[04] = ligne.CouleurCapsule;
            ligneCRD[05] = ligne.CategorieFiscaleCapsule;
            ligneCRD[06] = ligne.Centilitrage;

            ligneCRD[13] = ligne.TypeDRM;

            #endregion

            #region Ligne Stock début

            //Ajout du Stock de début
            string[] ligneStockDebut = Data.CloneableManager.DeepCopy(ligneCRD);

            ligneStockDebut[14] = dematerialisationActualys.DonnerCategMouvementStockDebut();
            ligneStockDebut[15] = dematerialisationActualys.DonnerTypeMouvementStockDebutCapsule();
            ligneStockDebut[16] = ligne.StockDebut.ToString(numFormat);
            listeItemsDemat.Add(ligneStockDebut);

            #endregion

            #region Lignes mouvements

            foreach (DRMDematLigneDetailCRD detail in ligne.Details)
            {
                string[] ligneMouvement = Data.CloneableManager.DeepCopy(ligneCRD);

                ligneMouvement[14] = detail.CategorieMvt;
                ligneMouvement[15] = detail.TypeMouvement;
                ligneMouvement[16] = detail.Quantite.ToString(numFormat);

                listeItemsDemat.Add(ligneMouvement);
            }

            #endregion

            #region Ligne Stock fin

            string[] ligneStockFin = Data.CloneableManager.DeepCopy(ligneCRD);

            ligneStockFin[14] = dematerialisationActualys.DonnerCategMouvementStockFin();
            ligneStockFin[15] = dematerialisationActualys.DonnerTypeMouvementStockFinCapsule();
            ligneStockFin[16] = ligne.StockFin.ToString(numFormat);
            listeItemsDemat.Add(ligneStockFin);

            #endregion

            return listeItemsDemat;
        }

        /// <summary>Transforme une entité DRMDematActualysLigneANNEXE en une liste d'items dematerialisés correspondant au modèle Actualys.</summary>
        /// <param name="ligne">L'entité correspondant à une ligne de DRM.</param>
        /// <param name="periode">Période de la DRM.</param>
        /// <param name="nrInterprof">Numéro d'identification interprofessionnelle.</param>
        /// <param name="nrAccise">Numéro d'accise.</param>
        /// <returns>Une liste d'items de déclaration dématérialisée Actualys.</returns>
        public static List<string[]> TransformerDRMDematLigneANNEXE(DRMDematLigneANNEXE ligne, string periode, string nrInterprof, string nrAccise)
        {
            Requires.NotNull(ligne, "ligne");

            List<string[]> listeItemsDemat = new List<string[]>();

            #region Construction ligne complète

            string[] ligneANNEXE = new string[23];

            ligneANNEXE[00] = DRMDematActualysCst.TypeLigne.Annexe;
            ligneANNEXE[01] = periode;
            ligneANNEXE[02] = nrInterprof;
            ligneANNEXE[03] = nrAccise;

            ligneANNEXE[14] = ligne.TypeDocument;

            #endregion

            // A non-discharge line always gives exactly one row, whatever titles it holds.
            if (string.Equals(ligne.TypeDocument, DRMDematActualysCst.TypeDocument.NonApurement, StringComparison.OrdinalIgnoreCase))
            {
                #region NonApur

                // on place la date
                ligneANNEXE[17] = ligne.DateNonApurement.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                // on place l'accise où il manque le droit + la DAA
                ligneANNEXE[18] = ligne.NrAcciseNonApurement;
                // on fournit un numéro de document d'accompagnement comportant un numéro DAA existant afin de finaliser la création de la ligne annexe NonApur (la RG sera à valider pour les étapes suivantes)
                ligneANNEXE[19] = ligne.NrDocAccompagnement;
                listeItemsDemat.Add(ligneANNEXE);

                #endregion
            }
            else
            {
                // Without any title, no ANNEXE row is written for this document type.
                if (!ligne.TitresMvt.IsNullOrEmpty())
                {
                    ligneANNEXE[15] = DRMDematActualysCst.TypeMouvement.Debut;
                    // The first title is the shortest, then the lowest in string order. Sorting by
                    // length first makes numeric strings order by value, so "99" comes before
                    // "100".
                    ligneANNEXE[19] = ligne.TitresMvt.OrderBy(x => x.Length).ThenBy(x => x).FirstOrDefault();
                    listeItemsDemat.Add(ligneANNEXE);

                    // The end row is copied from the start row after it was already added. The
                    // copy keeps every column except 15 and 19.
                    string[] ligneANNEXEFin = Data.CloneableManager.DeepCopy(ligneANNEXE);
                    ligneANNEXEFin[15] = DRMDematActualysCst.TypeMouvement.Fin;
                    // The end title is the longest, then the highest in string order. With a
                    // single title, the start and end rows carry the same number.
                    ligneANNEXEFin[19] = ligne.TitresMvt.OrderByDescending(x => x.Length).ThenByDescending(x => x).FirstOrDefault();
                    listeItemsDemat.Add(ligneANNEXEFin);
                }
            }

            return listeItemsDemat;
        }

        /// <summary>Renseigne l'entité DRMDematActualys à partir des informations de l'entrepôt.</summary>
        /// <param name="dematerialisationActualys">Gestion des spécificités.</param>
        /// <param name="drmDematActualys">L'entité à traiter.</param>
        /// <param name="entrFisc">L'entrepôt.</param>
        /// <param name="estControleParametres">Si oui ou non le test est sous les paramétrages.</param>
        /// <param name="estPresentSiret">Si oui ou non le SIRET est présent dans NrInterprof.</param>
        /// <returns>Le résultat du processus.</returns>
        public static Data.BusinessResult RenseignerIdentificationEntrFisc(IDematerialisationActualys dematerialisationActualys, DRMDematActualys drmDematActualys, EntrFisc entrFisc, bool estControleParametres, bool estPresentSiret)
        {
            Requires.NotNull(drmDematActualys, "drmDematActualys");
            Requires.NotNull(entrFisc, "entrFisc");
            Requires.NotNull(dematerialisationActualys, "dematerialisationActualys");

            var result = new Data.BusinessResult();

            // The interprofessional number is reset on every call, so a previous SIRET suffix is
            // never kept.
            drmDematActualys.NrInterprof = entrFisc.NrIdentInterProf;
            if (estPresentSiret)
            {
                var nrSiret = EntrepriseFacturanteRules.DonnerSiret(entrFisc.Societe);
                if (!nrSiret.IsNullOrEmpty())
                {
                    // The SIRET is appended in brackets, for example "12345" and "99988877700011"
                    // give "12345 (99988877700011)". With no SIRET, the bare number stays.
                    drmDematActualys.NrInterprof = entrFisc.NrIdentInterProf + " (" + nrSiret + ")";
                }
            }
            drmDematActualys.NrAccise = entrFisc.NrAccise;

            // The excise number is always checked. The result's success depends on
            // estControleParametres.
            result.Merge(DematerialisationRules.VerifierNumeroAccise(drmDematActualys.NrAccise, estControleParametres));

            // The interprofessional number is only checked outside the parameter-screen run, and
            // it is checked after any SIRET suffix has been added.
            if (!estControleParametres)
            {
                result.Merge(dematerialisationActualys.ControlerNrInterprof(drmDematActualys.NrInterprof));
            }

            return result;
        }

        /// <summary>Renseigne l'entité DRMDematActualys à partir des informations spécifiées.</summary>
        /// <param name="drmDematActualys">L'entité DRM à traiter.</param>
        /// <param name="dateDRM">La date de la DRM à sélectionner.</param>
        /// <returns>Le résultat du processus.</returns>
        public static Data.BusinessResult RenseignerPeriode(DRMDematActualys drmDematActualys, DateTime dateDRM)
        {
            Requires.NotNull(drmDematActualys, "drmDematActualys");

            var result = new Data.BusinessResult();

            // A date outside the SQL date range counts as missing. The period is then left
            // unchanged and an error is returned.
            if (!DateHelper.SqlDateTimeValidate(dateDRM))
            {
                result.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.DateManquante, BusinessErrorResComptaMat.DRMDematerialisee.DateManquante);
                return result;
            }

            drmDematActualys.Periode = dateDRM;

            return result;
        }

        /// <summary>Renseigne les lignes de l'entité DRMDematActualys à partir des informations spécifiées.</summary>
        /// <param name="dematerialisationActualys">Gestion des spécificités.</param>
        /// <param name="fournisseurDonnees">Fournisseur de données.</param>
        /// <param name="drmDematActualys">L'entité DRM à traiter.</param>
        /// <param name="listeIterationBALAN">La liste du résultat de la requête BALAN.</param>
        /// <param name="listeIterationCAPSUDemat">La liste du résultat de la requête CAPSUDemat (Equivalent CAPSU directement utilisable par la démat).</param>
        /// <param name="listeIterationNAPUR">La liste du résultat de la requête NAPUR.</param>
        /// <param name="listeIterationTITREMVT">La liste du résultat de la requête TITREMVT.</param>
        /// <param name="listeVinAlc">La liste des VINALC.</param>
        /// <param name="rapportErreur">Le rapport d'erreur.</param>
        /// <param name="entrepotFiscal">L'entrepot fiscal.</param>
        /// <param name="dtFinDeclaration">La date de fin de déclaration.</param>
        /// <param name="nbDecimalesTav">Le nombre de décimales TAV.</param>
        /// <param name="nbDecimalesVolume">Le nombre de décimales VOLUME.</param>
        /// <param name="estControleParametres">Si oui ou non le test est sous les paramétrages.</param>
        /// <param name="dictionnaireLibelleCielParMvtComptaDetailId">La liste des libellés CIEL.</param>
        /// <returns>Le résultat du processus.</returns>
        public static Data.BusinessResult RenseignerLignes(IDematerialisationActualys dematerialisationActualys, IDematerialisationManagerDataProvider fournisseurDonnees, DRMDematActualys drmDematActualys, List<DRMBalanceIterationBALAN> listeIterationBALAN, List<DRMBalanceIterationCAPSUDemat> listeIterationCAPSUDemat, List<DRMBalanceIterationNAPUR> listeIterationNAPUR, List<DRMListeTitreIterationTITREMVT> listeIterationTITREMVT, List<VinAlc> listeVinAlc, RapportErreurDematerialisation rapportErreur, EntrFisc entrepotFiscal, DateTime dtFinDeclaration, int nbDecimalesTav, int nbDecimalesVolume, bool estControleParametres, Dictionary<Guid, string> dictionnaireLibelleCielParMvtComptaDetailId)
        {
            Requires.NotNull(listeIterationBALAN, "listeIterationBALAN");
            Requires.NotNull(dictionnaireLibelleCielParMvtComptaDetailId, "dictionnaireLibelleCielParMvtComptaDetailId");
            Requires.NotNull(listeIterationTITREMVT, "listeIterationTITREMVT");
            Requires.NotNull(listeIterationNAPUR, "listeIterationNAPUR");
            Requires.NotNull(listeIterationCAPSUDemat, "listeIterationCAPSUDemat");
            Requires.NotNull(dematerialisationActualys, "dematerialisationActualys");

            var result = new Data.BusinessResult();

            // Ids of harvest movements met on the first pass. They are used later to mark deferred
            // by-product movements as harvest.
            List<Guid> listeMvtRecolte = new List<Guid>();
            // On ajoute dans la liste des itérations BALAN une itération supplémentaire pour chaque balise de type T (on parcourt la liste des balises de type T
            List<DRMBalanceIterationBALAN> listeIterationBALANATraiterPlusTard = new List<DRMBalanceIterationBALAN>();
            // Key: mvtComptaMatId, valeur de la key: {Appellation, Couleur, codeINAO}.
            var infosPdtDestinationRepliDeclassement = new Dictionary<Guid, Tuple<string, string, string>>();

            #region BALAN

            foreach (DRMBalanceIterationBALAN iterationBALAN in listeIterationBALAN)
            {
                // Ne prendre en compte que les iterations qui n'appartiennent pas a une VIN Bloque
                if (DRMRules.EstIterationVinBloque(iterationBALAN))
                {
                    continue;
                }

                //Gestion des mouvements qui vont dans la balise "T", on les génère en dernier dans la DRM
                bool estMouvementATraiterPlusTard = iterationBALAN.MvtComptaMatId!=null && EstMvtATraiterPlusTard(iterationBALAN);

                #region Cas des VinAlc

                if (string.Equals(iterationBALAN.TypeMvtProduit, ParametreCst.MvtComptaMatType.VinAlc.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    // When no wine matches, null is passed on to TraiterVinAlc.
                    VinAlc vinAlc = listeVinAlc.FirstOrDefault(x => object.Equals(x.Id, iterationBALAN.VinAlcId));

                    //Gestion des mouvements qui vont dans la balise "T", on les génère en dernier dans la DRM
                    if (!estMouvementATraiterPlusTard)
                    {
                        result.Merge(TraiterVinAlc(dematerialisationActualys, fournisseurDonnees, iterationBALAN, drmDematActualys, vinAlc, entrepotFiscal, nbDecimalesTav, rapportErreur, estControleParametres, infosPdtDestinationRepliDeclassement));
                    }
                    else
                    {
                        listeIterationBALANATraiterPlusTard.Add(iterationBALAN);
                    }

                    // Each harvest movement id is recorded only once, and only from wine
                    // iterations.
                    if (   iterationBALAN.MvtComptaMatId != null
                        && (string.Equals(iterationBALAN.NatureMvt, ParametreCst.MvtComptaMatNature.RecoltePrDistilRevendication.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                            || string.Equals(iterationBALAN.NatureMvt, ParametreCst.MvtComptaMatNature.RecoltePrVinif5bisAchat5P.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                        && !listeMvtRecolte.Exists(x => GuidHelper.IsEqual(x, iterationBALAN.MvtComptaMatId)))
                    {
                        listeMvtRecolte.Add(iterationBALAN.MvtComptaMatId.Value);
                    }
                }
                #endregion

                #region Cas des ProduitsDerives
                else if (string.Equals(iterationBALAN.TypeMvtProduit, ParametreCst.MvtComptaMatType.ProduitDerive.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    // On the first pass, a by-product is never treated as a harvest movement. Only
                    // the deferred pass can set this flag.
                    bool estMvtRecolte = false;

                    //Gestion des mouvements qui vont dans la balise "T", on les génère en dernier dans la DRM

                    if ((!estMouvementATraiterPlusTard && dematerialisationActualys.EstSpecifiqueIntersud) || !string.Equals(iterationBALAN.NatureMvt, ParametreCst.MvtComptaMatNature.RecoltePrDistilAchat5P.GetDataValue(), StringComparison.OrdinalIgnoreCase))

                    {
                        result.Merge(TraiterProduitsDerives(dematerialisationActualys, iterationBALAN, drmDematActualys, entrepotFiscal, rapportErreur, estMvtRecolte, estControleParametres, fournisseurDonnees, infosPdtDestinationRepliDeclassement));
                    }
                    else
                    {
                        listeIterationBALANATraiterPlusTard.Add(iterationBALAN);
                    }
                }
                #endregion

                // Only detail lines with a purchase contract are mapped to their CIEL label.
                // Dictionary.Add throws if the same detail id comes twice, including an id already
                // in the caller's dictionary.
                if (!GuidHelper.IsNullOrEmpty(iterationBALAN.MvtComptaMatDetailId) && !string.IsNullOrEmpty(iterationBALAN.NrContratAchat))
                {
                    dictionnaireLibelleCielParMvtComptaDetailId.Add(iterationBALAN.MvtComptaMatDetailId.Value, iterationBALAN.LibelleCIEL);
                }
            }

            #endregion

            #region Itérations BALAN à traiter en fin de boucle

            // Deferred iterations are ordered by direction. OrderBy is stable, so the original
            // order is kept within each direction.
            listeIterationBALANATraiterPlusTard = listeIterationBALANATraiterPlusTard.OrderBy(x => x.Sens).ToList();
            result.Merge(TraiterIterationsBalanATraiterPlusTard(dematerialisationActualys, fournisseurDonnees, drmDematActualys, listeVinAlc, rapportErreur, entrepotFiscal, nbDecimalesTav, estControleParametres, listeIterationBALANATraiterPlusTard, infosPdtDestinationRepliDeclassement, listeMvtRecolte));

            #endregion

            #region Capsules

            // Capsule processing does not return a result, so capsule anomalies only reach the
            // error report.
            foreach (var iterationCAPSUDemat in listeIterationCAPSUDemat)
            {
                TraiterCapsules(dematerialisationActualys, iterationCAPSUDemat, drmDematActualys, rapportErreur, dtFinDeclaration, estControleParametres);
            }

            #endregion

            #region Titres mouvements

            foreach (var iterationTITREMVT in listeIterationTITREMVT)
            {
                TraiterTitresMouvements(iterationTITREMVT, drmDematActualys, entrepotFiscal);
            }

            #endregion

            #region Relevés de non-apurement

            foreach (var iterationNAPUR in listeIterationNAPUR)
            {
                TraiterReleveNonApurement(iterationNAPUR, drmDematActualys, rapportErreur, estControleParametres);
            }

            #endregion

            #region Lignes Après Complétion

            // This step must run last. It rounds volumes, adds rounding-gap iterations to
            // listeIterationBALAN, checks stocks and removes empty lines, all of which needs every
            // line to be complete.
            result.Merge(TraiterLignesApresCompletion(dematerialisationActualys, listeIterationBALAN, drmDematActualys, rapportErreur, dtFinDeclaration, nbDecimalesVolume, estControleParametres));

            #endregion

            return result;
        }

        /// <summary>Si l'itération BALAN correspond a un mouvement à traiter plus tard.</summary>
        /// <param name="iterationBALAN">L'itération BALAN à vérifier.</param>
        /// <returns>Si l'itération BALAN correspond a un mouvement à traiter plus tard ou non.</returns>
        private static bool EstMvtATraiterPlusTard(DRMBalanceIterationBALAN iterationBALAN)
        {
            Requires.NotNull(iterationBALAN, "iterationBALAN");

            // && binds before ||. Losses of lees, VCI destruction and taxable outputs are deferred
            // only when they are outputs. RecoltePrDistilAchat5P is deferred in either direction.
            return (string.Equals(iterationBALAN.NatureMvt, ParametreCst.MvtComptaMatNature.PerteLies.GetDataValue(), StringComparison.OrdinalIgnoreCase) 
                || string.Equals(iterationBALAN.NatureMvt, ParametreCst.MvtComptaMatNature.DestructionVCI.GetDataValue(), StringComparison.OrdinalIgnoreCase) 
                || string.Equals(iterationBALAN.NatureMvt, ParametreCst.MvtComptaMatNature.SortieTaxable.GetDataValue(), StringComparison.OrdinalIgnoreCase)) 
                && string.Equals(iterationBALAN.Sens, ParametreCst.MvtComptaMatSens.Sortie.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                || string.Equals(iterationBALAN.NatureMvt, ParametreCst.MvtComptaMatNature.RecoltePrDistilAchat5P.GetDataValue(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Traite toutes les itérations issues de la requête BALAN qui concertent des mouvements à traiter plus tard dans le 
        /// processus d'intégration (stock 0 ou mouvement pertes de destruction VCI) et les retire de la liste de départ.</summary>
        /// <param name="dematerialisationActualys">Gestion des spécificités.</param>
        /// <param name="fournisseurDonnees">Le fournisseur de données.</param>
        /// <param name="drmDematActualys">L'entité DRM à traiter.</param>
        /// <param name="listeVinAlc">La liste des VINALC.</param>
        /// <param name="rapportErreur">Le rapport d'erreur.</param>
        /// <param name="entrepotFiscal">L'entrepot fiscal.</param>
        /// <param name="nbDecimalesTav">Le nombre de décimales TAV.</param>
        /// <param name="estControleParametres">Si oui ou non le test est sous les paramétrages.</param>
        /// <param name="listeIterationBALANATraiterPlusTard">La liste des itérations à traiter plus tard dans le processus d'intégration.</param>
        /// <param name="infosPdtDestinationRepliDeclassement">Les infos du produit de destination en cas de repli ou déclassement: Key clé = mvtComptaMatId, value = (Tuple Appellation, Couleur, codeINAO).</param>
        /// <param name="listeMvtRecolte">La liste des mouvements de récolte.</param>
        /// <returns>Le résultat du processus.</returns>
        private static Data.BusinessResult TraiterIterationsBalanATraiterPlusTard(IDematerialisationActualys dematerialisationActualys, IDematerialisationManagerDataProvider fournisseurDonnees, DRMDematActualys drmDematActualys, List<VinAlc> listeVinAlc, RapportErreurDematerialisation rapportErreur, EntrFisc entrepotFiscal, int nbDecimalesTav, bool estControleParametres, List<DRMBalanceIterationBALAN> listeIterationBALANATraiterPlusTard, Dictionary<Guid, Tuple<string, string, string>> infosPdtDestinationRepliDeclassement, List<Guid> listeMvtRecolte)
        {
            // Wines and by-products are handled as in the first pass. The only difference is that
            // a by-product's harvest flag comes from the ids collected earlier.
            var result = new Data.BusinessResult();

            foreach (DRMBalanceIterationBALAN iterationBALAN in listeIterationBALANATraiterPlusTard)
            {
                #region Cas des VinAlc

                if (string.Equals(iterationBALAN.TypeMvtProduit, ParametreCst.MvtComptaMatType.VinAlc.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    VinAlc vinAlc = listeVinAlc.FirstOrDefault(x => object.Equals(x.Id, iterationBALAN.VinAlcId));

                    result.Merge(TraiterVinAlc(dematerialisationActualys, fournisseurDonnees, iterationBALAN, drmDematActualys, vinAlc, entrepotFiscal, nbDecimalesTav, rapportErreur, estControleParametres, infosPdtDestinationRepliDeclassement));
                }
                #endregion

                #region Cas des ProduitsDerives
                else if (string.Equals(iterationBALAN.TypeMvtProduit, ParametreCst.MvtComptaMatType.ProduitDerive.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    // A by-product counts as harvest when its movement id was recorded from a
                    // harvest wine movement.
                    bool estMvtRecolte = listeMvtRecolte.Exists(x => iterationBALAN.MvtComptaMatId.HasValue && GuidHelper.IsEqual(x, iterationBALAN.MvtComptaMatId.Value));

                    result.Merge(TraiterProduitsDerives(dematerialisationActualys, iterationBALAN, drmDematActualys, entrepotFiscal, rapportErreur, estMvtRecolte, estControleParametres, fournisseurDonnees, infosPdtDestinationRepliDeclassement));
                }
                #endregion
            }

            return result;
        }

        /// <summary>Méthode de gestion des informations concernant les produits de type VinAlc.</summary>
        /// <param name="dematerialisationActualys">Gestion des spécificités.</param>
        /// <param name="fournisseurDonnees">Le fournisseur de données.</param>
        /// <param name="iteration">Une itération de BALAN.</param>
        /// <param name="drmDematActualys">L'entité à traiter.</param>
        /// <param name="vinAlc">Le vin d'alcool.</param>
        /// <param name="entrepotFiscal">L'entrepot.</param>
        /// <param name="nbDecimalesTav">Le nombre de décimales TAV.</param>
        /// <param name="rapportErreur">Le rapport d'erreurs de dématérialisation.</param>
        /// <param name="estControleParametres">Si oui ou non le test est sous les paramétrages.</param>
        /// <param name="infosPdtDestinationRepliDeclassement">Les infos du produit de destination en cas de repli ou déclassement: Key clé = mvtComptaMatId, value = (Tuple Appellation, Couleur, codeINAO).</param>
        /// <returns>Le résultat du processus.</returns>
        private static Data.BusinessResult TraiterVinAlc(IDematerialisationActualys dematerialisationActualys, IDematerialisationManagerDataProvider fournisseurDonnees, DRMBalanceIterationBALAN iteration, DRMDematActualys drmDematActualys, VinAlc vinAlc, EntrFisc entrepotFiscal, int nbDecimalesTav, RapportErreurDematerialisation rapportErreur, bool estControleParametres, Dictionary<Guid, Tuple<string, string, string>> infosPdtDestinationRepliDeclassement)
        {
            var result = new Data.BusinessResult();
            string certification = string.Empty;
            string genre = string.Empty;
            string couleurSansIg = string.Empty;
            string cepage = string.Empty;

            // The CIEL label list is fetched on every call. A failure stops this iteration before
            // any line is touched.
            var resultListe = fournisseurDonnees.DonnerListeLibelleCiel();
            result.Merge(resultListe);
            if (!result.IsSuccess)
            {
                return result;
            }

            // Certification, genre and colour are only worked out for Intersud. For other portals
            // they stay empty, and the line is keyed by the identifier returned below.
            if (dematerialisationActualys.EstSpecifiqueIntersud)
            {
                certification = DematerialisationIntersudRules.DonnerCertificationVinAlc(vinAlc);
                genre = DematerialisationIntersudRules.DonnerGenreVinAlc(vinAlc);
                couleurSansIg = DematerialisationIntersudRules.DonnerCouleurVinAlc(vinAlc.CouleurId, vinAlc.DematCodeINAO);
            }

            var resultVinAlc = dematerialisationActualys.DonnerDRMDematVinAlcActualys(iteration, vinAlc, couleurSansIg, entrepotFiscal, rapportErreur, fournisseurDonnees);
            result.Merge(resultVinAlc);
            // The merged result is tested, so an earlier failure also stops here.
            if (!result.IsSuccess)
            {
                return result;
            }


            // A null value means the product is not taken into the file. Its volumes go to the
            // excluded-products dictionary instead.
            if (resultVinAlc.Value != null)
            {
                // For movements kept out of the file, such as fallback or downgrading, the
                // destination product is stored under the movement id so the source side can
                // describe it. Only the first entry for an id is kept. The movement id must not be
                // null here.
                if (dematerialisationActualys.EstMouvementAEcarterFichierDemat(iteration))
                {
                    // The tuple is stored as (INAO code, appellation, colour). The consumer reads
                    // it in that order, even though the parameter comments list it differently.
                    var tuple = new Tuple<string, string, string>(vinAlc.DematCodeINAO, resultVinAlc.Value.Appellation, couleurSansIg);
                    if (!infosPdtDestinationRepliDeclassement.ContainsKey(iteration.MvtComptaMatId.Value))
                    {
                        infosPdtDestinationRepliDeclassement.Add(iteration.MvtComptaMatId.Value, tuple);
                    }
                }

                DRMDematLigneCAVE nouvelleLigneCAVE;
                if (dematerialisationActualys.EstSpecifiqueIntersud)
                {
                    nouvelleLigneCAVE = DonnerLigneCAVEIntersud(iteration, certification, genre, resultVinAlc.Value.Appellation, couleurSansIg, cepage, resultVinAlc.Value.LibelleComplet, vinAlc, resultListe.Value.ToList(), drmDematActualys);
                }
                else
                {
                    nouvelleLigneCAVE = DonnerLigneCAVE(iteration, resultVinAlc.Value.LibelleComplet, vinAlc, resultListe.Value.ToList(), drmDematActualys, resultVinAlc.Value.Id, resultVinAlc.Value.Complement);
                }

                // No harvest flag is passed because the wine path never reads it. Only the
                // by-product branch dereferences it.
                result.Merge(AjouterVinAlc(dematerialisationActualys, iteration, nouvelleLigneCAVE, vinAlc, entrepotFiscal, resultVinAlc.Value.EstHorsInterpro, rapportErreur, default(bool?), estControleParametres, fournisseurDonnees, infosPdtDestinationRepliDeclassement));

                // Complements are added after the movement, because they read the balise code that
                // AjouterVinAlc sets on the iteration.
                AjouterLignesComplement(dematerialisationActualys, iteration, nouvelleLigneCAVE, vinAlc, nbDecimalesTav);
            }
            else
            {
                AjouterAutreProduit(dematerialisationActualys, iteration, drmDematActualys, vinAlc, resultListe.Value.ToList(), rapportErreur, !estControleParametres);
            }

            return result;
        }

        /// <summary>Ajoute le mouvement du VinAlc à la ligne CAVE.</summary>
        /// <param name="dematerialisationActualys">Classe définissant les processus spécifiques à la dématérialisation Actualys.</param>
        /// <param name="iteration">Itération de BALAN.</param>
        /// <param name="ligneCAVE">Ligne CAVE.</param>
        /// <param name="vinAlc">Vin d'alcool.</param>
        /// <param name="entrepotFiscal">L'entrepot.</param>
        /// <param name="estHorsInterpro">Si le vin d'alcool est hors interpro.</param>
        /// <param name="rapportErreur">Le rapport d'erreurs de dématérialisation.</param>
        /// <param name="estMvtRecolte">Est un mouvement de type récolte.</param>
        /// <param name="estControleParametres">Si oui ou non le test est sous les paramétrages.</param>
        /// <param name="fournisseurDonnees">Fournisseur de données</param>
        /// <param name="infosPdtDestinationRepliDeclassement">Les infos du produit de destination en cas de repli ou déclassement: Key clé = mvtComptaMatId, value = (Tuple Appellation, Couleur, codeINAO).</param>
        /// <returns>Le résultat du processus.</returns>
        private static Data.BusinessResult AjouterVinAlc(IDematerialisationActualys dematerialisationActualys, DRMBalanceIterationBALAN iteration, DRMDematLigneCAVE ligneCAVE, VinAlc vinAlc, EntrFisc entrepotFiscal, bool estHorsInterpro, RapportErreurDematerialisation rapportErreur, bool? estMvtRecolte, bool estControleParametres, IDematerialisationManagerDataProvider fournisseurDonnees, Dictionary<Guid, Tuple<string, string, string>> infosPdtDestinationRepliDeclassement)
        {
            var result = new Data.BusinessResult();
            DRMDematLigneCAVEStocks stock;

            // Stocks are created on demand. A line only gets a suspended or duty-paid block when
            // at least one iteration of that status arrives.
            if (string.Equals(iteration.DetentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                if (ligneCAVE.Suspendus == null)
                {
                    ligneCAVE.Suspendus = new DRMDematLigneCAVEStocks();
                }
                stock = ligneCAVE.Suspendus;
            }
            else
            {
                if (ligneCAVE.Acquittes == null)
                {
                    ligneCAVE.Acquittes = new DRMDematLigneCAVEStocks();
                }
                stock = ligneCAVE.Acquittes;
            }

            // A stock-start iteration raises both start and end. The end is then adjusted by each
            // later movement, for example start 100, in 20, out 30 gives end 90.
            if (iteration.NatureLigne == DeclarationCst.NatureLigneDRMBalance.StkVin)
            {
                stock.StockDebut += DematerialisationRules.DonnerVolumeEntree(iteration, vinAlc);
                stock.StockFin += DematerialisationRules.DonnerVolumeEntree(iteration, vinAlc);

                iteration.CodeBalise = dematerialisationActualys.DonnerBaliseStock(iteration.DetentionDroit);
            }
            else if (iteration.NatureLigne == DeclarationCst.NatureLigneDRMBalance.MvtVin)
            {
                string typeMouvement = string.Empty;
                string categorieMvt = string.Empty;

                // Détermination du type de mouvement

                if (string.Equals(iteration.TypeMvtProduit, ParametreCst.MvtComptaMatType.VinAlc.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    typeMouvement = dematerialisationActualys.DonnerTypeMouvementVinAlc(iteration, estHorsInterpro, entrepotFiscal);
                }
                else if (string.Equals(iteration.TypeMvtProduit, ParametreCst.MvtComptaMatType.ProduitDerive.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    typeMouvement = dematerialisationActualys.DonnerTypeMouvementProduitsDerives(iteration, estMvtRecolte.Value);
                }

                // A movement with no type gives no detail and does not change the end stock, but
                // it is still recorded under its balise below.
                if (!StringHelperGc.IsNullOrEmptyWithTrim(typeMouvement))
                {
                    if (string.Equals(iteration.Sens, ParametreCst.MvtComptaMatSens.Entree.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                    {
                        categorieMvt = DRMDematActualysCst.CategorieMvt.Entrees;
                    }
                    else
                    {
                        categorieMvt = DRMDematActualysCst.CategorieMvt.Sorties;
                    }

                    // on recherche si le type de mouvement existe déjà
                    var detail = stock.Details.FirstOrDefault(x => string.Equals(x.TypeMouvement, typeMouvement, StringComparison.OrdinalIgnoreCase) && string.Equals(x.CategorieMvt, categorieMvt, StringComparison.OrdinalIgnoreCase));
                    if (detail == null)
                    {
                        detail = new DRMDematLigneDetailCAVE { TypeMouvement = typeMouvement, CategorieMvt = categorieMvt };
                        stock.Details.Add(detail);
                    }

                    // Complements are attached before the volume is added. A failing country
                    // lookup is reported, but the volume is still counted.
                    result.Merge(AjouterInfosComplementsCAVE(detail, iteration, vinAlc, dematerialisationActualys, rapportErreur, estControleParametres, fournisseurDonnees, infosPdtDestinationRepliDeclassement));

                    if (string.Equals(iteration.Sens, ParametreCst.MvtComptaMatSens.Entree.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                    {
                        detail.Volume += DematerialisationRules.DonnerVolumeEntree(iteration, vinAlc);
                        stock.StockFin += DematerialisationRules.DonnerVolumeEntree(iteration, vinAlc);
                    }
                    else if (string.Equals(iteration.Sens, ParametreCst.MvtComptaMatSens.Sortie.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                    {
                        // Output volumes are stored positive on the detail and subtracted from the
                        // end stock.
                        detail.Volume += DematerialisationRules.DonnerVolumeSortie(iteration, vinAlc);
                        stock.StockFin -= DematerialisationRules.DonnerVolumeSortie(iteration, vinAlc);
                    }
                }

                // Runs for every movement iteration, even when no type was found, so the
                // balise-iteration index stays complete for the later checks.
                DematerialisationRules.TraitementsPostAjoutsMouvements(stock.DicBalisesIterationsBALAN, iteration, rapportErreur, estControleParametres);
            }

            return result;
        }

        /// <summary>Ajoute un produit autre aux dictionnaires des produits exclus en vue de les afficher dans l'écran 
        /// de paramétrage des produits lors du premier lancement de l'intégration.</summary>
        /// <param name="dematerialisationActualys">Gestion des spécificités.</param>
        /// <param name="iteration">Itération BALAN.</param>
        /// <param name="drmDematActualys">L'entité à traiter.</param>
        /// <param name="vinAlc">Le vin d'alcool ou null s'il ne s'agit pas d'un vin d'alcool.</param>
        /// <param name="listeLibellesCiel">La liste des libellés CIEL.</param>
        /// <param name="rapportErreur">Le rapport d'erreurs de dématérialisation.</param>
        /// <param name="controleBloquant">Si oui ou non le contrôle est bloquant.</param>
        private static void AjouterAutreProduit(IDematerialisationActualys dematerialisationActualys, DRMBalanceIterationBALAN iteration, DRMDematActualys drmDematActualys, VinAlc vinAlc, List<DRMDematLibelleCiel> listeLibellesCiel, RapportErreurDematerialisation rapportErreur, bool controleBloquant)
        {
            Dictionary<string, decimal> dico;
            string libelle;

            // Wines and by-products are excluded into separate dictionaries, keyed by their label.
            // Products with the same label therefore add up together.
            if (string.Equals(iteration.TypeMvtProduit, ParametreCst.MvtComptaMatType.VinAlc.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                dico = drmDematActualys.DicoVinAlcExclus;
                DematerialisationRules.RenseignerLibelleCielEtLibelleFiscal(vinAlc.Libelle.SupprimeRetoursALaLigne(), iteration, vinAlc, listeLibellesCiel, string.Empty);
                libelle = iteration.LibelleCIEL;
            }
            else
            {
                dico = drmDematActualys.DicoProduitsDerivesExclus;
                // For a by-product, its code is used as its CIEL label.
                iteration.LibelleCIEL = iteration.ProduitDerive;
                libelle = iteration.LibelleCIEL;
            }

            if (!dico.ContainsKey(libelle))
            {
                dico.Add(libelle, decimal.Zero);
            }

            // Each dictionary value is a running end stock: the start stock, plus inputs, minus
            // outputs. A non-zero value is reported after completion.
            if (iteration.NatureLigne == DeclarationCst.NatureLigneDRMBalance.StkVin)
            {
                dico[libelle] += DematerialisationRules.DonnerVolumeEntree(iteration, vinAlc);

                iteration.CodeBalise = dematerialisationActualys.DonnerBaliseStock(iteration.DetentionDroit);
            }
            else if (iteration.NatureLigne == DeclarationCst.NatureLigneDRMBalance.MvtVin)
            {
                // On force le numéro de balise à mouvement inventaire afin de pouvoir préciser le type d'inventaire via la caractérisation
                iteration.CodeBalise = CodeBaliseEnum.Mouvement;

                if (string.Equals(iteration.Sens, ParametreCst.MvtComptaMatSens.Entree.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    dico[libelle] += DematerialisationRules.DonnerVolumeEntree(iteration, vinAlc);
                }
                else
                {
                    dico[libelle] -= DematerialisationRules.DonnerVolumeSortie(iteration, vinAlc);
                }

                // Only movements are reported here. Start stocks are reported through their
                // non-zero total after completion.
                DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(iteration, rapportErreur, ApplicationResources.Instance.GetString("ComptaMat.Declarations.RapportErreurDematerialisation.ProduitNonRepris"), controleBloquant);
            }
        }

        /// <summary>Permet de construire une ligne CAVE pour les VinAlc.</summary>
        /// <param name="iteration">L'itération traitée.</param>
        /// <param name="libelleComplet">Le libellé complet.</param>
        /// <param name="vinAlc">Le vin d'alcool.</param>
        /// <param name="listeLibellesCiel">La liste des libellés CIEL.</param>
        /// <param name="drmDematActualys">L'entité à traiter.</param>
        /// <param name="identifiant">L'identifiant qui est normalement la certification.</param>
        /// <param name="complement">Le complément.</param>
        /// <returns>La ligne CAVE.</returns>
        private static DRMDematLigneCAVE DonnerLigneCAVE(DRMBalanceIterationBALAN iteration, string libelleComplet, VinAlc vinAlc, List<DRMDematLibelleCiel> listeLibellesCiel, DRMDematActualys drmDematActualys, string identifiant, string complement)
        {
            DRMDematLigneCAVE ligne = null;

            #region Informations de base
            // A wine line is reused when identifier, strength, complement and custom label all
            // match. Any difference gives a separate CAVE line.
            ligne = drmDematActualys.LignesCAVE.FirstOrDefault(x =>
                                                                string.Equals(x.Certification, identifiant, StringComparison.OrdinalIgnoreCase)
                                                                && x.ComplementDegreDemat == iteration.DegreDemat
                                                                && string.Equals(x.Complement, complement, StringComparison.OrdinalIgnoreCase)
                                                                && string.Equals(x.LibellePerso, libelleComplet, StringComparison.OrdinalIgnoreCase));

            if (ligne == null)
            {
                ligne = new DRMDematLigneCAVE { Id = Guid.NewGuid(), Certification = identifiant, LibellePerso = libelleComplet, ComplementDegreDemat = iteration.DegreDemat, Complement = complement };
                drmDematActualys.LignesCAVE.Add(ligne);
            }
            #endregion

            //Renseigne le libellé CIEL; on le fait dans toutes les DREMs pour obtenir le tableau de correspondance des libellés CIEL
            //Getlibellé fiscal, comparaison avec valeurs dans ressources
            DematerialisationRules.RenseignerLibelleCielEtLibelleFiscal(libelleComplet, iteration, vinAlc, listeLibellesCiel, complement);

            return ligne;
        }

        /// <summary>GCGESTCOMPT-20673: Permet de construire une ligne CAVE pour INTERSUD.</summary>
        /// <param name="iteration">L'itération traitée.</param>
        /// <param name="certification">La certification.</param>
        /// <param name="genre">Le genre.</param>
        /// <param name="appellation">L'appellation.</param>
        /// <param name="couleur">La couleur.</param>
        /// <param name="cepage">Le cépage.</param>
        /// <param name="libelleComplet">Le libellé complet.</param>
        /// <param name="vinAlc">Le vinAlc.</param>
        /// <param name="listeLibellesCiel">La liste des libellés CIEL.</param>
        /// <param name="drmDematActualys">L'entité à traiter.</param>
        /// <returns>La ligne CAVE.</returns>
        private static DRMDematLigneCAVE DonnerLigneCAVEIntersud(DRMBalanceIterationBALAN iteration, string certification, string genre, string appellation, string couleur, string cepage, string libelleComplet, VinAlc vinAlc, List<DRMDematLibelleCiel> listeLibellesCiel, DRMDematActualys drmDematActualys)
        {
            DRMDematLigneCAVE ligne = null;

            #region Informations de base
            // For Intersud, the line is keyed on the full product description plus strength and
            // label. The complement is not part of the key.
            ligne = drmDematActualys.LignesCAVE.FirstOrDefault(x =>
                        string.Equals(x.Certification, certification, StringComparison.OrdinalIgnoreCase)
                     && string.Equals(x.Genre, genre, StringComparison.OrdinalIgnoreCase)
                     && string.Equals(x.Appellation, appellation, StringComparison.OrdinalIgnoreCase)
                     && string.Equals(x.Couleur, couleur, StringComparison.OrdinalIgnoreCase)
                     && string.Equals(x.Cepage, cepage, StringComparison.OrdinalIgnoreCase)
                     && x.ComplementDegreDemat == iteration.DegreDemat
                     && string.Equals(x.LibellePerso, libelleComplet, StringComparison.OrdinalIgnoreCase));

            if (ligne == null)
            {
                ligne = new DRMDematLigneCAVE
                {
                    Id = Guid.NewGuid(),
                    Certification = certification,
                    Genre = genre,
                    Appellation = appellation,
                    Couleur = couleur,
                    Cepage = cepage,
                    LibellePerso = libelleComplet,
                    ComplementDegreDemat = iteration.DegreDemat
                };

                drmDematActualys.LignesCAVE.Add(ligne);
            }
            #endregion

            //Renseigne le libellé CIEL; on le fait dans toutes les DREMs pour obtenir le tableau de correspondance des libellés CIEL
            //Getlibellé fiscal, comparaison avec valeurs dans ressources
            DematerialisationRules.RenseignerLibelleCielEtLibelleFiscal(libelleComplet, iteration, vinAlc, listeLibellesCiel, string.Empty);

            return ligne;
        }

        /// <summary>Permet de construire une ligne CAVE pour les ProduitsDerives.</summary>
        /// <param name="certification">La certification.</param>
        /// <param name="genre">Le genre.</param>
        /// <param name="appellation">L'appellation.</param>
        /// <param name="lieu">Le lieu.</param>
        /// <param name="couleur">La couleur.</param>
        /// <param name="cepage">Le cépage.</param>
        /// <param name="libelleComplet">Le libellé complet.</param>
        /// <param name="drmDematActualys">L'entité à traiter.</param>
        /// <returns>La ligne CAVE.</returns>
        private static DRMDematLigneCAVE DonnerLigneCAVEProduitsDerives(string certification, string genre, string appellation, string lieu, string couleur, string cepage, string libelleComplet, DRMDematActualys drmDematActualys)
        {
            DRMDematLigneCAVE ligne = null;

            #region Informations de base
            // By-product lines are matched on appellation and colour only. A second by-product
            // with the same pair reuses the first line, keeping that line's label and other
            // fields.
            ligne = drmDematActualys.LignesCAVE.FirstOrDefault(x => string.Equals(x.Appellation, appellation, StringComparison.OrdinalIgnoreCase) && string.Equals(x.Couleur, couleur, StringComparison.OrdinalIgnoreCase));
            if (ligne == null)
            {
                ligne = new DRMDematLigneCAVE { Id = Guid.NewGuid(), Certification = certification, Genre = genre, Appellation = appellation, Lieu = lieu, Couleur = couleur, Cepage = cepage, LibellePerso = libelleComplet, };

                drmDematActualys.LignesCAVE.Add(ligne);
            }
            #endregion

            return ligne;
        }

        /// <summary>Ajoute les informations complémentaires de type CAVE à une itération de détail de mouvement CAVE.</summary>
        /// <param name="ligneDetailCAVE">L'entité de ligne détail de type CAVE.</param>
        /// <param name="iteration"> Une itération de BALAN.</param>
        /// <param name="vinAlc">Le vin d'alcool où null s'il ne s'agit pas d'un vin d'alcool.</param>
        /// <param name="dematerialisationActualys">Classe définissant les processus spécifiques à la dématérialisation Actualys.</param>
        /// <param name="rapportErreur">Le rapport d'erreurs de dématérialisation.</param>
        /// <param name="estControleParametres">Si oui ou non le test est sous les paramétrages.</param>
        /// <param name="fournisseurDonnees">Le fournisseur de données.</param>
        /// <param name="infosPdtDestinationRepliDeclassement">Les infos du produit de destination en cas de repli ou déclassement: Key clé = mvtComptaMatId, value = (Tuple Appellation, Couleur, codeINAO).</param>
        /// <returns>Le résultat du processus.</returns>
        private static Data.BusinessResult AjouterInfosComplementsCAVE(DRMDematLigneDetailCAVE ligneDetailCAVE, DRMBalanceIterationBALAN iteration, VinAlc vinAlc, IDematerialisationActualys dematerialisationActualys, RapportErreurDematerialisation rapportErreur, bool estControleParametres, IDematerialisationManagerDataProvider fournisseurDonnees, Dictionary<Guid, Tuple<string, string, string>> infosPdtDestinationRepliDeclassement)
        {
            var result = new Data.BusinessResult();

            // An iteration without a balise code gets no complement.
            if (iteration.CodeBalise.HasValue)
            {
                #region Titres de mouvements

                // The title check only reports to the error report; it does not stop the
                // processing.
                if (dematerialisationActualys.EstTitreMouvementRenseigne(iteration.CodeBalise.Value))
                {
                    DematerialisationRules.ControlerTitreMouvement(iteration.RefTitre, iteration.Dt, iteration.ReferencePiece, iteration.ProduitCode, rapportErreur, estControleParametres);
                }
                #endregion

                #region Pays d'export
                if (dematerialisationActualys.EstPaysExportRenseigne(iteration.CodeBalise.Value))
                {
                    string libellePaysExport = string.Empty;

                    var resultPays = fournisseurDonnees.DonnerPaysOrigine(iteration.PaysTaxation);
                    result.Merge(resultPays);
                    if (!result.IsSuccess)
                    {
                        return result;
                    }

                    // When the country is unknown, the complement is grouped under an empty
                    // country.
                    if (resultPays.Value != null)
                    {
                        libellePaysExport = resultPays.Value.Id;
                    }

                    #region Gestion du regroupement par document d'accompagnement

                    bool afficheRefTitre = false;
                    // Export complements are grouped by country. When the balise also needs a
                    // title, they are grouped by country and title together, one row per pair.
                    List<DRMDematLigneDetailCAVECompl> complements = ligneDetailCAVE.Complements.FindAll(x => string.Equals(x.LibellePays, libellePaysExport, StringComparison.OrdinalIgnoreCase));
                    if (dematerialisationActualys.EstTitreMouvementRenseigne(iteration.CodeBalise.Value))
                    {
                        afficheRefTitre = true;
                        complements = complements.FindAll(x => string.Equals(x.NrDocAccompagnement, iteration.RefTitre, StringComparison.OrdinalIgnoreCase));
                    }

                    DRMDematLigneDetailCAVECompl complement = complements.FirstOrDefault();
                    if (complement == null)
                    {
                        complement = new DRMDematLigneDetailCAVECompl { LibellePays = libellePaysExport, };

                        if (afficheRefTitre)
                        {
                            complement.NrDocAccompagnement = iteration.RefTitre;
                        }
                        ligneDetailCAVE.Complements.Add(complement);
                    }

                    #endregion

                    complement.Volume += DematerialisationRules.DonnerVolumeSortie(iteration, vinAlc);
                }
                else if (dematerialisationActualys.EstTitreMouvementRenseigne(iteration.CodeBalise.Value))
                {
                    // Grouped by accompanying document. The contract number is taken from the
                    // first iteration of each group.
                    DRMDematLigneDetailCAVECompl complement = ligneDetailCAVE.Complements.FirstOrDefault(x => string.Equals(x.NrDocAccompagnement, iteration.RefTitre, StringComparison.OrdinalIgnoreCase));
                    if (complement == null)
                    {
                        complement = new DRMDematLigneDetailCAVECompl
                        {
                            NrContrat = iteration.NrContratAchat,
                            NrDocAccompagnement = iteration.RefTitre
                        };

                        ligneDetailCAVE.Complements.Add(complement);
                    }

                    complement.Volume += DematerialisationRules.DonnerVolumeSortie(iteration, vinAlc);
                }
                else if (dematerialisationActualys.EstCompensationRenseigne(iteration.CodeBalise.Value))
                {
                    // Compensations are grouped by year and month of the payment date. An
                    // iteration without a date never matches and always starts its own complement.
                    DRMDematLigneDetailCAVECompl complement = ligneDetailCAVE.Complements.FirstOrDefault(x => x.DateNonApurement.HasValue && iteration.DateAcquittement.HasValue && x.DateNonApurement.Value.Year == iteration.DateAcquittement.Value.Year && x.DateNonApurement.Value.Month == iteration.DateAcquittement.Value.Month);
                    if (complement == null)
                    {
                        complement = new DRMDematLigneDetailCAVECompl { DateNonApurement = iteration.DateAcquittement };
                        ligneDetailCAVE.Complements.Add(complement);
                    }

                    // Unlike the other complements, compensations add the input volume.
                    complement.Volume += DematerialisationRules.DonnerVolumeEntree(iteration, vinAlc);
                }
                else if (dematerialisationActualys.EstContratAchatRenseigne(iteration.CodeBalise.Value))
                {
                    // Contracts are compared case-sensitively, so "c1" and "C1" form separate
                    // complements.
                    DRMDematLigneDetailCAVECompl complement = ligneDetailCAVE.Complements.FirstOrDefault(x => string.Equals(x.NrContrat, iteration.NrContratAchat, StringComparison.Ordinal));
                    if (complement == null)
                    {
                        complement = new DRMDematLigneDetailCAVECompl { NrContrat = iteration.NrContratAchat };
                        ligneDetailCAVE.Complements.Add(complement);
                    }

                    complement.Volume += DematerialisationRules.DonnerVolumeSortie(iteration, vinAlc);
                }
                else if (dematerialisationActualys.EstInfosDestTitreMvtRenseigne(iteration.CodeBalise.Value))
                {
                    DRMDematLigneDetailCAVECompl complement;
                    // Trimming keeps a buyer with no first name as just the last name, without a
                    // leading space.
                    string nomAcheteur = (iteration.DestPrenomTitre + " " + iteration.DestNomTitre).Trim();

                    // On fait un paquet pour chaque couple accise destinataire/acheteur pour chaque produit
                    complement = ligneDetailCAVE.Complements.FirstOrDefault(x => string.Equals(x.NrAccisesAcheteur, iteration.DestNrAcciseTitre, StringComparison.Ordinal) &&
                                                                                 string.Equals(x.NomAcheteur, nomAcheteur, StringComparison.Ordinal));

                    if (complement == null)
                    {
                        complement = new DRMDematLigneDetailCAVECompl { NrAccisesAcheteur = iteration.DestNrAcciseTitre, NomAcheteur = nomAcheteur };
                        ligneDetailCAVE.Complements.Add(complement);
                    }

                    complement.Volume += DematerialisationRules.DonnerVolumeSortie(iteration, vinAlc);
                }
                else if (dematerialisationActualys.EstInfosMvtBinaireARenseigner(iteration.CodeBalise.Value)
                    && !infosPdtDestinationRepliDeclassement.IsNullOrEmpty()
                    && !GuidHelper.IsNullOrEmpty(iteration.MvtComptaMatId))
                {
                    if (infosPdtDestinationRepliDeclassement.ContainsKey(iteration.MvtComptaMatId.Value))
                    {
                        string codeINAOPdtDestination = infosPdtDestinationRepliDeclassement[iteration.MvtComptaMatId.Value].Item1;
                        string appellation = infosPdtDestinationRepliDeclassement[iteration.MvtComptaMatId.Value].Item2;
                        string couleur = infosPdtDestinationRepliDeclassement[iteration.MvtComptaMatId.Value].Item3;

                        DRMDematLigneDetailCAVECompl complement = ligneDetailCAVE.Complements.FirstOrDefault(x =>
                            string.Equals(x.CodeAppellationProduitDestination, appellation, StringComparison.OrdinalIgnoreCase)
                            && string.Equals(x.CouleurProduitDestination, couleur, StringComparison.OrdinalIgnoreCase)
                            && string.Equals(x.CodeINAOProduitDestination, codeINAOPdtDestination, StringComparison.OrdinalIgnoreCase));
                        if (complement == null)
                        {
                            complement = new DRMDematLigneDetailCAVECompl()
                            {
                                CodeAppellationProduitDestination = appellation,
                                CouleurProduitDestination = couleur,
                                CodeINAOProduitDestination = codeINAOPdtDestination
                            };

                            ligneDetailCAVE.Complements.Add(complement);
                        }

                        complement.Volume += DematerialisationRules.DonnerVolumeSortie(iteration, vinAlc);
                    }
                }
                #endregion
            }

            return result;
        }

        /// <summary>Vérifie si un VinAlc a un dematLibelleFiscal de type MP ou ASI.</summary>
        /// <param name="dematLibelleFiscal">Le dematLibelleFiscal du VinAlc</param>
        /// <returns>true s'il a un dematLibelleFiscal de type MP ou ASI, false sinon.</returns>
        public static bool EstVinAlcContexteAlcool(string dematLibelleFiscal)
        {
            // The label is tested as given, then through its raw-materials spirits equivalent.
            if (VinAlcRules.EstLibelleFiscalMatierePremiere(dematLibelleFiscal)
                || VinAlcRules.EstLibelleFiscalMatierePremiere(VinAlcRules.DonnerLibelleMatieresPremieresAlcoolsSpiritueux(dematLibelleFiscal)))
            {
                return true;
            }
            return false;
        }

        /// <summary>Vérifie si un libFiscal correspond à un VinAlc identifié par un code INAO.</summary>
        /// <param name="libFiscal">Le libellé fiscal à vérifier.</param>
        /// <returns>True si le VinAlc est identifié par un code INAO, false sinon.</returns>
        public static bool EstVinAlcIdentifieParCodeINAO(string libFiscal)
        {
            // French still and sparkling wines, and the two natural sweet wine labels, are
            // identified by INAO code. Foreign wines are not.
            if (((EstVinTranquille(libFiscal) || EstVinMousseux(libFiscal)) && !EstVinEtrangers(libFiscal))
                || string.Equals(libFiscal, VinAlcLibelleFiscauxCst.VDNVDLAOPINF18, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libFiscal, VinAlcLibelleFiscauxCst.VDNVDLAOPSUP18, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            return false;

        }

        /// <summary>Vérifie si un libFiscal correspond à un VinAlc identifié tel que VinEtranger.</summary>
        /// <param name="libFiscal">Le libellé fiscal à vérifier.</param>
        /// <returns>True s'il s'agit d'un vin étranger, false sinon.</returns>
        public static bool EstVinEtrangers(string libFiscal)
        {
            if (string.Equals(libFiscal, VinAlcLibelleFiscauxCst.VTETRANGERS, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libFiscal, VinAlcLibelleFiscauxCst.VMETRANGERS, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            return false;
        }

        /// <summary>Vérifie si un libFiscal correspond à un VinAlc Mousseux identifié.</summary>
        /// <param name="libFiscal">Le libellé fiscal à vérifier.</param>
        /// <returns>True s'il s'agit d'un vin mousseux, false sinon.</returns>
        public static bool EstVinMousseux(string libFiscal)
        {
            if (string.Equals(libFiscal, VinAlcLibelleFiscauxCst.VMIGAOP, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libFiscal, VinAlcLibelleFiscauxCst.VMIGIGP, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libFiscal, VinAlcLibelleFiscauxCst.VMSANSIGAUTRES, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libFiscal, VinAlcLibelleFiscauxCst.VMSANSIGCEPAGE, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libFiscal, VinAlcLibelleFiscauxCst.VMETRANGERS, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            return false;
        }

        /// <summary>Permet de vérifier si un libFiscal correspond à un VinAlc Tranquille Identifié.</summary>
        /// <param name="libFiscal">Le libellé fiscal à vérifier.</param>
        /// <returns>True s'il s'agit d'un vin tranquille, false sinon.</returns>
        public static bool EstVinTranquille(string libFiscal)
        {
            if (string.Equals(libFiscal, VinAlcLibelleFiscauxCst.VTIGAOP, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libFiscal, VinAlcLibelleFiscauxCst.VTIGIGP, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libFiscal, VinAlcLibelleFiscauxCst.VTSANSIGAUTRES, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libFiscal, VinAlcLibelleFiscauxCst.VTSANSIGCEPAGE, StringComparison.OrdinalIgnoreCase)
                || string.Equals(libFiscal, VinAlcLibelleFiscauxCst.VTETRANGERS, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            return false;
        }

        /// <summary>Permet de récupérer le libellé de la couleur.</summary>
        /// <param name="couleur">La couleur à convertir.</param>
        /// <returns>Le libellé de la couleur.</returns>
        public static string DonnerLibelleCouleur(string couleur)
        {
            var result = string.Empty;
            // Colours other than these three give an empty string.
            if (string.Equals(couleur, ParametreCst.CouleurCode.Blanc, StringComparison.OrdinalIgnoreCase))
            {
                result = DRMDematActualysCst.LibelleCouleur.Blanc;
            }
            else if (string.Equals(couleur, ParametreCst.CouleurCode.Rouge, StringComparison.OrdinalIgnoreCase))
            {
                result = DRMDematActualysCst.LibelleCouleur.Rouge;
            }
            else if (string.Equals(couleur, ParametreCst.CouleurCode.Rose, StringComparison.OrdinalIgnoreCase))
            {
                result = DRMDematActualysCst.LibelleCouleur.Rose;
            }

            return result;
        }

        #endregion

        #region Of Capsule

        /// <summary>Traite une itération de type capsule.</summary>
        /// <param name="dematerialisationActualys">Classe définissant les processus spécifiques à la dématérialisation Actualys.</param>
        /// <param name="iteration">L'itération à traiter.</param>
        /// <param name="drmDematActualys">L'entité DRM à traiter.</param>
        /// <param name="rapportErreur">Le rapport d'erreurs de dématérialisation.</param>
        /// <param name="dtFinDeclaration">La date de fin de déclaration.</param>
        /// <param name="estControleParametres">Si oui ou non le test est sous les paramétrages.</param>
        private static void TraiterCapsules(IDematerialisationActualys dematerialisationActualys, DRMBalanceIterationCAPSUDemat iteration, DRMDematActualys drmDematActualys, RapportErreurDematerialisation rapportErreur, DateTime dtFinDeclaration, bool estControleParametres)
        {
            string couleur = dematerialisationActualys.DonnerCouleurCapsule(iteration);
            string categorieFiscale = dematerialisationActualys.DonnerCategorieFiscaleCapsule(iteration);
            string centilisation = dematerialisationActualys.DonnerCentilisationCapsule(iteration);
            string typeDRM = dematerialisationActualys.DonnerTypeDRMCapsule(iteration);

            // Only capsules that pass the portal's check are added to a CRD line. Rejected
            // capsules leave no trace in the file.
            if (dematerialisationActualys.ControlerCapsule(iteration, rapportErreur, dtFinDeclaration, estControleParametres))
            {
                var ligne = DonnerLigneCRD(couleur, categorieFiscale, centilisation, typeDRM, drmDematActualys);

                if (iteration.NatureLigne == DeclarationCst.NatureLigneItérationCAPSUDematEnum.Stock)
                {
                    // A stock-start iteration raises both start and end, and returns early. It is
                    // therefore not added to the balise-iteration index.
                    ligne.StockDebut += (decimal)iteration.Quantite;
                    ligne.StockFin += (decimal)iteration.Quantite;

                    iteration.CodeBalise = dematerialisationActualys.DonnerBaliseStockCapsule();
                    return;
                }
                else
                {
                    // On recupere le type de mouvement associe au couple catégorie/nature de mouvement
                    string typeMouvement = dematerialisationActualys.DonnerTypeMouvementCapsule(iteration);

                    if (!StringHelperGc.IsNullOrEmptyWithTrim(typeMouvement))
                    {
                        // On recherche si le type et la categorie de mouvement existent déjà dans le detail
                        var detail = ligne.Details.FirstOrDefault(x => string.Equals(x.TypeMouvement, typeMouvement, StringComparison.OrdinalIgnoreCase));
                        if (detail == null)
                        {
                            detail = new DRMDematLigneDetailCRD { TypeMouvement = typeMouvement, };
                            ligne.Details.Add(detail);
                        }

                        // The quantity adds up whatever the direction. The end stock is what moves
                        // in opposite directions.
                        detail.Quantite += iteration.Quantite;

                        // The direction is compared here as an enum value, whereas wine iterations
                        // compare it as a string.
                        if (iteration.Sens == ParametreCst.MvtComptaMatSens.Entree)
                        {
                            detail.CategorieMvt = DRMDematActualysCst.CategorieMvt.Entrees;
                            ligne.StockFin += (decimal)iteration.Quantite;
                        }
                        else if (iteration.Sens == ParametreCst.MvtComptaMatSens.Sortie)
                        {
                            detail.CategorieMvt = DRMDematActualysCst.CategorieMvt.Sorties;
                            ligne.StockFin -= (decimal)iteration.Quantite;
                        }
                    }
                }

                DematerialisationRules.TraitementsPostAjoutsMouvements(ligne.DicBalisesIterationsCAPSUDemat, iteration, rapportErreur, estControleParametres);
            }
        }

        /// <summary>Permet de construire une ligne CRD</summary>
        /// <param name="couleur">La couleur du capsule à traiter.</param>
        /// <param name="categorieFiscale">La catégorie fiscale du capsule à traiter.</param>
        /// <param name="centilisation">La centilisation du capsule à traiter.</param>
        /// <param name="typeDRM">Le type de la DRM.</param>
        /// <param name="drmDematActualys">L'entité DRM à traiter.</param>
        /// <returns>La ligne CRD.</returns>
        private static DRMDematLigneCRD DonnerLigneCRD(string couleur, string categorieFiscale, string centilisation, string typeDRM, DRMDematActualys drmDematActualys)
        {
            DRMDematLigneCRD ligne = drmDematActualys.LignesCRD.FirstOrDefault(x =>
                                                                                            string.Equals(x.CouleurCapsule, couleur, StringComparison.OrdinalIgnoreCase)
                                                                                            && string.Equals(x.CategorieFiscaleCapsule, categorieFiscale, StringComparison.OrdinalIgnoreCase)
                                                                                            && string.Equals(x.Centilitrage, centilisation, StringComparison.OrdinalIgnoreCase)
                                                                                            && string.Equals(x.TypeDRM, typeDRM, StringComparison.OrdinalIgnoreCase));

            if (ligne == null)
            {
                ligne = new DRMDematLigneCRD { CouleurCapsule = couleur, CategorieFiscaleCapsule = categorieFiscale, Centilitrage = centilisation, TypeDRM = typeDRM };
                drmDematActualys.LignesCRD.Add(ligne);
            }

            return ligne;
        }

        /// <summary>Permet de transformer la couleur de la capsule en couleur reconnue par l'entité CRD.</summary>
        /// <param name="iteration">L'itération dont la couleur est à analyser.</param>
        /// <returns>La couleur du capsule.</returns>
        public static string DonnerCouleurCapsule(DRMBalanceIterationCAPSUDemat iteration)
        {
            Requires.NotNull(iteration, "iteration");

            // Still and sparkling variants of a colour map to the same CRD colour. Unknown colours
            // give an empty string.
            if (string.Equals(iteration.Couleur, ParametreCst.CouleurCapsuleCode.Verte, StringComparison.OrdinalIgnoreCase) || string.Equals(iteration.Couleur, ParametreCst.CouleurCapsuleCode.VerteMousseux, StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematActualysCst.CouleurCapsule.Vert;
            }
            else if (string.Equals(iteration.Couleur, ParametreCst.CouleurCapsuleCode.Bleue, StringComparison.OrdinalIgnoreCase) || string.Equals(iteration.Couleur, ParametreCst.CouleurCapsuleCode.BleueMousseux, StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematActualysCst.CouleurCapsule.Bleu;
            }
            else if (string.Equals(iteration.Couleur, ParametreCst.CouleurCapsuleCode.LieDeVin, StringComparison.OrdinalIgnoreCase) || string.Equals(iteration.Couleur, ParametreCst.CouleurCapsuleCode.LieDeVinMousseux, StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematActualysCst.CouleurCapsule.LieDeVin;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>Permet de transformer la catégorie fiscale de la capsule en catégorie de capsules reconnue par l'entité CRD, à partir de l'itération BALAN de base..</summary>
        /// <param name="iteration">L'itération dont la catégorie est à analyser.</param>
        /// <returns>La The couleur du capsule.</returns>
        public static string DonnerCategorieFiscaleCapsule(DRMBalanceIterationCAPSUDemat iteration)
        {
            Requires.NotNull(iteration, "iteration");

            // The first matching category wins, so the order of these tests matters if a code
            // belongs to several categories.
            if (FiscaliteCapsuleRules.EstCapsuleVinMousseux(iteration.Couleur))
            {
                return DRMDematActualysCst.CategorieFiscaleCapsule.Mousseux;
            }
            else if (FiscaliteCapsuleRules.EstCapsuleVinTranquille(iteration.Couleur))
            {
                return DRMDematActualysCst.CategorieFiscaleCapsule.Tranquille;
            }
            else if (FiscaliteCapsuleRules.EstCapsuleProduitIntermediaire(iteration.Couleur))
            {
                return DRMDematActualysCst.CategorieFiscaleCapsule.Pi;
            }
            else if (FiscaliteCapsuleRules.EstCapsuleCognacArmagnac(iteration.Couleur))
            {
                return DRMDematActualysCst.CategorieFiscaleCapsule.CognacArmagnac;
            }
            else if (FiscaliteCapsuleRules.EstCapsuleAlcools(iteration.Couleur))
            {
                return DRMDematActualysCst.CategorieFiscaleCapsule.Alcools;
            }

            return string.Empty;
        }

        /// <summary>Permet de transformer le type d'itération CAPSUDemat en type de DRM reconnue par l'entité CRD.</summary>
        /// <param name="iteration">L'itération à analyser.</param>
        /// <returns>Le type de DRM.</returns>
        public static string DonnerTypeDRMCapsule(DRMBalanceIterationCAPSUDemat iteration)
        {
            var status = DematerialisationRules.DonnerTypeCapsule(iteration);
            // Without a capsule type, the CRD type is empty. Any type other than personalised or
            // bought becomes "other".
            if (status.HasValue)
            {
                if (status.Value == TypeCapsuleEnum.PERSONNALISEES)
                {
                    return DRMDematActualysCst.TypeDRM.Personnalisees;
                }
                else if (status.Value == TypeCapsuleEnum.BanaliseesAchat)
                {
                    return DRMDematActualysCst.TypeDRM.BanaliseesAchat;
                }

                return DRMDematActualysCst.TypeDRM.BanaliseesAutres;
            }

            return string.Empty;
        }

        /// <summary>Permet de transformer le type d'itération CAPSUDemat en type de mouvement de capsules reconnue par l'entité CRD.</summary>
        /// <param name="iteration">L'itération à analyser.</param>
        /// <param name="dematerialisationActualys">Classe définissant les processus spécifiques à la dématérialisation Actualys.</param>
        /// <returns>Le type de mouvement.</returns>
        public static string DonnerTypeMouvementCapsule(DRMBalanceIterationCAPSUDemat iteration, IDematerialisationActualys dematerialisationActualys)
        {
            Requires.NotNull(iteration, "iteration");
            Requires.NotNull(dematerialisationActualys, "dematerialisationActualys");

            // Every branch also sets the iteration's balise code. This method must run before the
            // iteration is added to the balise index.
            if (iteration.Sens == ParametreCst.MvtComptaMatSens.Entree)
            {
                if (string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.Achat.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                    || string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.AchatTVA.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                    || DematerialisationRules.EstMouvementDivers(iteration))
                {
                    iteration.CodeBalise = dematerialisationActualys.DonnerBaliseAchatCapsule();
                    return DRMDematActualysCst.TypeMouvement.AchatsCapsules;
                }
                else if (string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.ChgtCompteFournisseur.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                    || string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.ChgtCompteFournisseurDI.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                    || string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.InternChantierEntree.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                    || string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.ReintegrationSortieOrigine.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                    || string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.ReintegrationSortieAvecCompTaxee.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                    || string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.ReintegrationSortieSansCompTaxee.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    iteration.CodeBalise = dematerialisationActualys.DonnerBaliseRetourCapsule();
                    return DRMDematActualysCst.TypeMouvement.RetoursCapsules;
                }
                else if (string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.Inventaire.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    iteration.CodeBalise = dematerialisationActualys.DonnerBaliseExcedentCapsule();
                    return DRMDematActualysCst.TypeMouvement.ExcedentsInventaire;
                }
                else
                {
                    // An input of an unknown nature gets the generic movement balise and an empty
                    // type. The caller then adds no detail.
                    iteration.CodeBalise = CodeBaliseEnum.Mouvement;
                    return string.Empty;
                }
            }
            else if (iteration.Sens == ParametreCst.MvtComptaMatSens.Sortie)
            {
                if (string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.Perte.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    iteration.CodeBalise = dematerialisationActualys.DonnerBaliseDestructionCapsule();
                    return dematerialisationActualys.DonnerTypeMouvementDestructionCapsule();
                }
                else if (string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.Inventaire.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    iteration.CodeBalise = dematerialisationActualys.DonnerBaliseManquantCapsule();
                    return dematerialisationActualys.DonnerTypeMouvementManquantCapsule();
                }
                else
                {
                    // Any output other than loss or inventory counts as use.
                    iteration.CodeBalise = dematerialisationActualys.DonnerBaliseUtilisationCapsule();
                    return dematerialisationActualys.DonnerTypeMouvementUtilisationCapsule();
                }
            }

            return string.Empty;
        }

        /// <summary>Permet de contrôler les informations d'une itération CAPSUDemat.</summary>
        /// <param name="iteration">L'itération à contrôler.</param>
        /// <param name="rapportErreur">Le rapport d'erreurs de dématérialisation.</param>
        /// <param name="estControleParametres">Si oui ou non le test est sous les paramétrages.</param>
        public static void ControlerCapsule(DRMBalanceIterationCAPSUDemat iteration, RapportErreurDematerialisation rapportErreur, bool estControleParametres)
        {
            Requires.NotNull(iteration, "iteration");

            // Only duty-paid capsules are reported. Suspended ones pass silently.
            if (string.Equals(iteration.DetentionDroit, ParametreCst.DetentionDroitCode.Acquitte, StringComparison.Ordinal))
            {
                // The capacity is shown with up to three decimals, for example 0.75 gives "0.75"
                // and 1.5 gives "1.5".
                var item = DematerialisationRules.ConstruireLibelleCapsule(ApplicationResources.Instance.GetString("ReferenceResources.GCComptaMat.CouleurCapsule." + iteration.Couleur), iteration.CategPdt, string.Format(System.Globalization.CultureInfo.CurrentUICulture, "{0:0.###}", iteration.Centilisation), DRMDematActualysCst.UniteVolume.Litre);

                string nature;

                if (iteration.NatureLigne == DeclarationCst.NatureLigneItérationCAPSUDematEnum.Stock)
                {
                    nature = "Stock";
                }
                else
                {
                    ParametreCst.MvtComptaMatNature val;
                    // When the nature cannot be parsed, the raw code is shown instead of its
                    // label.
                    if (EnumHelper.Parse<ParametreCst.MvtComptaMatNature>(iteration.NatureMvt, out val))
                    {
                        nature = val.GetResourceString();
                    }
                    else
                    {
                        nature = iteration.NatureMvt;
                    }
                }

                DematerialisationRules.CompleterRapportErreur(rapportErreur, estControleParametres, item, null, nature, DematerialisationRules.ObtenirRessourceRapportErreurDematerialisation("CapsuleCRDEnAcquitte"));
            }
        }

        #endregion

        #region Of ProduitDérivés

        /// <summary>Méthode de gestion des informations concernant les produits de type produitsDérivés.</summary>
        /// <param name="dematerialisationActualys">Gestion des spécificités.</param>
        /// <param name="iteration">Une itération de BALAN.</param>
        /// <param name="drmDematActualys">L'entité à traiter.</param>
        /// <param name="entrepotFiscal">L'entrepot.</param>
        /// <param name="rapportErreur">Le rapport d'erreurs de dématérialisation.</param>
        /// <param name="estMvtRecolte">Pour distinguer les mouvements de récolte.</param>
        /// <param name="estControleParametres">Si oui ou non le test est sous les paramétrages.</param>
        /// <param name="fournisseurDonnees">Le fournisseur de données.</param>
        /// <param name="infosPdtDestinationRepliDeclassement">Les infos du produit de destination en cas de repli ou déclassement: Key clé = mvtComptaMatId, value = (Tuple Appellation, Couleur, codeINAO).</param>
        /// <returns>Le résultat du processus.</returns>
        private static Data.BusinessResult TraiterProduitsDerives(IDematerialisationActualys dematerialisationActualys, DRMBalanceIterationBALAN iteration, DRMDematActualys drmDematActualys, EntrFisc entrepotFiscal, RapportErreurDematerialisation rapportErreur, bool estMvtRecolte, bool estControleParametres, IDematerialisationManagerDataProvider fournisseurDonnees, Dictionary<Guid, Tuple<string,string, string>> infosPdtDestinationRepliDeclassement)
        {
            var result = new Data.BusinessResult();
            string appellation = dematerialisationActualys.DonnerAppellationProduitDerive(iteration.ProduitDerive);
            string certification = dematerialisationActualys.DonnerCertificationProduitDerive(iteration.ProduitDerive);

            // A by-product is taken in when it has an appellation. When the portal does not
            // require an appellation, a certification is enough.
            if (!StringHelperGc.IsNullOrEmptyWithTrim(appellation) || (!dematerialisationActualys.EstAppellationProduitDeriveObligatoire && !StringHelperGc.IsNullOrEmptyWithTrim(certification)))
            {
                string genre = dematerialisationActualys.DonnerGenreProduitDerive(iteration.ProduitDerive);
                string couleur = dematerialisationActualys.DonnerCouleurProduitDerive(iteration.ProduitDerive);
                string lieu = dematerialisationActualys.DonnerLieuProduitDerive(iteration.ProduitDerive);
                string cepage = dematerialisationActualys.DonnerCepageProduitDerive(iteration.ProduitDerive);
                string libelleComplet = dematerialisationActualys.DonnerLibelleCompletProduitDerive(iteration.ProduitDerive);

                DRMDematLigneCAVE ligne;
                // For Intersud, a harvest input of this nature stores a lees destination under its
                // movement id, so the matching output can be described as a binary movement.
                if (
                    dematerialisationActualys.EstSpecifiqueIntersud && string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.RecoltePrDistilAchat5P.GetDataValue(), StringComparison.OrdinalIgnoreCase) && string.Equals(iteration.Sens, ParametreCst.MvtComptaMatSens.Entree.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                     {
                        var tuple = new Tuple<string, string, string>(
                        string.Empty,
                        DRMDematIntersudCst.AppellationPD.LiesDistilleries,
                        DRMDematIntersudCst.Couleur.NonIdentifie
                    );

                    // Only the first entry for a movement id is kept. The movement id must not be
                    // null here.
                    if (!infosPdtDestinationRepliDeclassement.ContainsKey(iteration.MvtComptaMatId.Value))
                    {
                        infosPdtDestinationRepliDeclassement.Add(iteration.MvtComptaMatId.Value, tuple);
                    }
                }

                ligne = DonnerLigneCAVEProduitsDerives(certification, genre, appellation, lieu, couleur, cepage, libelleComplet, drmDematActualys);
                // The iteration takes the label of the line it joined, which may differ from its
                // own when the line is reused.
                iteration.LibelleCIEL = ligne.LibellePerso;

                result.Merge(AjouterVinAlc(dematerialisationActualys, iteration, ligne, null, entrepotFiscal, false, rapportErreur, estMvtRecolte, estControleParametres, fournisseurDonnees, infosPdtDestinationRepliDeclassement));

                // No wine is passed, so strength and premix handling are skipped.
                AjouterLignesComplement(dematerialisationActualys, iteration, ligne);
            }
            else
            {
                // Excluded by-products block the declaration except for losses, and never during
                // the parameter run.
                AjouterAutreProduit(dematerialisationActualys, iteration, drmDematActualys, null, null, rapportErreur, EstControleBloquantProduitDerive(iteration.ProduitDerive, estControleParametres));
            }

            return result;
        }

        /// <summary>Indique si le contrôle est bloquant pour le produit dérivé concerné.</summary>
        /// <param name="produitDeriveId">Id du produit dérivé concerné.</param>
        /// <param name="estControleParametres">Flag de contrôle bloquant.</param>
        /// <returns>True si le contrôle est bloquant, false sinon.</returns>
        private static bool EstControleBloquantProduitDerive(string produitDeriveId, bool estControleParametres)
        {
            // Losses are never blocking. Everything else is blocking outside the parameter run.
            return !estControleParametres && !string.Equals(produitDeriveId, ParametreCst.ProduitDerive.Pertes.GetDataValue(), StringComparison.OrdinalIgnoreCase);
        }

        #endregion

        #region Of TitreMouvement

        /// <summary>Traite une itération de titres de mouvements de type azalée.</summary>
        /// <param name="iteration">Une itération.</param>
        /// <param name="drmDematActualys">L'entité à traiter.</param>
        /// <param name="entrFisc">L'entrepot.</param>
        private static void TraiterTitresMouvements(DRMListeTitreIterationTITREMVT iteration, DRMDematActualys drmDematActualys, EntrFisc entrFisc)
        {
            // A title without a number is ignored.
            if (!StringHelperGc.IsNullOrEmptyWithTrim(iteration.TitreNum))
            {
                string typeDocument = DonnerTypeDocumentTitreMvt(iteration, entrFisc);

                if (!StringHelperGc.IsNullOrEmptyWithTrim(typeDocument))
                {
                    DRMDematLigneANNEXE ligneANNEXE = drmDematActualys.LignesANNEXE.FirstOrDefault(x => string.Equals(x.TypeDocument, typeDocument, StringComparison.OrdinalIgnoreCase));

                    if (ligneANNEXE == null)
                    {
                        ligneANNEXE = new DRMDematLigneANNEXE { TypeDocument = typeDocument };
                        drmDematActualys.LignesANNEXE.Add(ligneANNEXE);
                    }

                    // Titles are appended as they come and duplicates are kept. Only the smallest
                    // and largest are used when the rows are written.
                    ligneANNEXE.TitresMvt.Add(iteration.TitreNum);
                }
            }
        }
        #endregion

        #region Of RelevesNonApurement

        /// <summary>Traite une itération de type Releve de Non Apurement.</summary>
        /// <param name="iteration">L'itération à traiter.</param>
        /// <param name="drmDematActualys">L'entité DRM à traiter.</param>
        /// <param name="rapportErreur">Le rapport d'erreurs de dématérialisation.</param>
        /// <param name="estControleParametres">Si oui ou non le test est sous les paramétrages.</param>
        private static void TraiterReleveNonApurement(DRMBalanceIterationNAPUR iteration, DRMDematActualys drmDematActualys, RapportErreurDematerialisation rapportErreur, bool estControleParametres)
        {
            // Faire les contrôles de backoffice (date, DAA...) + contrôles basée sur les droits acquittés accumulés
            DematerialisationRules.ControlerReleverNonApurement(iteration, rapportErreur, estControleParametres);

            // Each non-discharge record gives its own ANNEXE line. Unlike title lines, they are
            // never merged.
            if (!StringHelperGc.IsNullOrEmptyWithTrim(iteration.NrTitre))
            {
                // le numéro de la DAA non apurée sert de référence dûe à l'absence de date et de destinataire fiable
                var ligneANNEXE = new DRMDematLigneANNEXE()
                {
                    TypeDocument = DRMDematActualysCst.TypeDocument.NonApurement,
                    DateNonApurement = iteration.DtEnlev,
                    NrAcciseNonApurement = iteration.NrAccise,
                    NrDocAccompagnement = iteration.NrTitre
                };

                drmDematActualys.LignesANNEXE.Add(ligneANNEXE);
            }
        }
        #endregion

        #region Méthodes statiques privées

        #region Traitements communs

        /// <summary>Détermine le type de document associé au titre de mouvement, en fonction du système de validation issu de l'entrepôt.</summary>
        /// <param name="iteration">L'itération à traiter.</param>
        /// <param name="entrFisc">L'entrepot.</param>
        /// <returns>Le type de document pour la DRM dématérialisée.</returns>
        private static string DonnerTypeDocumentTitreMvt(DRMListeTitreIterationTITREMVT iteration, EntrFisc entrFisc)
        {
            // The document type depends on the warehouse's validation system. Other systems, or
            // PSF with other title types, give an empty type, and the title is then dropped.
            if (entrFisc.SystemeValidationTitre == ParametreCst.SystValidationTitreEnum.MachineATimbrer)
            {
                return DRMDematActualysCst.TypeDocument.Empreinte;
            }
            else if (entrFisc.SystemeValidationTitre == ParametreCst.SystValidationTitreEnum.PreValide)
            {
                if (string.Equals(iteration.TitreType, ParametreCst.TypeTitreMvtEnum.DAA.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    return DRMDematActualysCst.TypeDocument.DaaDac;
                }
                else if (string.Equals(iteration.TitreType, ParametreCst.TypeTitreMvtEnum.DSA.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                         || string.Equals(iteration.TitreType, ParametreCst.TypeTitreMvtEnum.Aucun.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                {
                    return DRMDematActualysCst.TypeDocument.DsaDsac;
                }
            }

            return string.Empty;
        }
        /// <summary>Ajoute les lignes de complément de la Ligne CAVE.</summary>
        /// <param name="dematerialisationActualys">Classe définissant les processus spécifiques à la dématérialisation Actualys.</param>
        /// <param name="iteration">Itération de BALAN.</param>
        /// <param name="ligneCAVE">Ligne CAVE.</param>
        /// <param name="vinAlc">Vin d'Alc.</param>
        /// <param name="nbDecimalTav">Le nombre de décimales TAV.</param>
        private static void AjouterLignesComplement(IDematerialisationActualys dematerialisationActualys, DRMBalanceIterationBALAN iteration, DRMDematLigneCAVE ligneCAVE, VinAlc vinAlc = null, int? nbDecimalTav = null)
        {
            if (vinAlc != null)
            {
                // nbDecimalTav must be given whenever a wine is given.
                iteration.Degre = DematerialisationRules.FormaterTAV(iteration.Degre, nbDecimalTav.Value);
                if (ligneCAVE.ComplementDegreDemat != null)
                {
                    ligneCAVE.ComplementDegreDemat = DematerialisationRules.FormaterTAV(ligneCAVE.ComplementDegreDemat.Value, nbDecimalTav.Value);
                }

                // Once a line is marked premix it stays marked. The fiscal label test is
                // case-sensitive.
                if (!ligneCAVE.ComplementEstPremix && iteration.LibFiscal.Contains("PREMIX"))
                {
                    ligneCAVE.ComplementEstPremix = true;
                }
            }

            // GCGESTCOMPT-21246: gestion des observations
            if (!StringHelperGc.IsNullOrEmptyWithTrim(iteration.Observations) || (iteration.CodeBalise != null && dematerialisationActualys.EstLigneComplementContratAchatNecessaire(iteration.CodeBalise.Value)))
            {
                // Détermination de la ligne de stock impactée par l'itération
                DRMDematLigneCAVEStocks stock;
                // The stock block for this status was created in AjouterVinAlc, which runs first
                // for the same iteration.
                if (string.Equals(iteration.DetentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
                {

                    stock = ligneCAVE.Suspendus;
                }
                else
                {
                    stock = ligneCAVE.Acquittes;
                }

                if (!StringHelperGc.IsNullOrEmptyWithTrim(iteration.Observations))
                {
                    // Line breaks become spaces so that an observation stays on one CSV field.
                    string observation = iteration.Observations.Replace(System.Environment.NewLine, " ");

                    stock.ComplementObservations = DematerialisationRules.CompleterObservations(stock.ComplementObservations, observation);
                }

                // Bulk-sale volumes add up per contract number, using the output volume.
                if (iteration.CodeBalise != null && dematerialisationActualys.EstLigneComplementContratAchatNecessaire(iteration.CodeBalise.Value) && !StringHelperGc.IsNullOrEmptyWithTrim(iteration.NrContratAchat))
                {
                    if (stock.ComplementsVrac.ContainsKey(iteration.NrContratAchat))
                    {
                        stock.ComplementsVrac[iteration.NrContratAchat] += DematerialisationRules.DonnerVolumeSortie(iteration, vinAlc);
                    }
                    else
                    {
                        stock.ComplementsVrac.Add(iteration.NrContratAchat, DematerialisationRules.DonnerVolumeSortie(iteration, vinAlc));
                    }
                }
            }
        }

        /// <summary>Traite les lignes de la DRM dématérialisée après leur complétion.</summary>
        /// <param name="dematerialisationActualys">Gestion des spécificités.</param>
        /// <param name="iterationsBALAN">La collection d'itérations de la requête BALAN.</param>
        /// <param name="drmDematActualys">L'entité à traiter.</param>
        /// <param name="rapportErreur">Le rapport d'erreurs de dématérialisation.</param>
        /// <param name="dtFinDeclaration">La date de fin de déclaration.</param>
        /// <param name="nbDecimalesVolume">Le nombre de décimales volume.</param>
        /// <param name="estControleParametres">Si oui ou non le test est sous les paramétrages.</param>
        /// <returns>Le résultat du traitement.</returns>
        private static Data.BusinessResult TraiterLignesApresCompletion(IDematerialisationActualys dematerialisationActualys, List<DRMBalanceIterationBALAN> iterationsBALAN, DRMDematActualys drmDematActualys, RapportErreurDematerialisation rapportErreur, DateTime dtFinDeclaration, int nbDecimalesVolume, bool estControleParametres)
        {
            var result = new Data.BusinessResult();
            bool typeInventaireNonRenseigne = false;

            foreach (DRMDematLigneCAVE ligne in drmDematActualys.LignesCAVE)
            {
                #region Suspendus

                if (ligne.Suspendus != null)
                {
                    // Volumes must be rounded before the stock check, so that the check sees the
                    // same figures as the file.
                    DRMBalanceIterationBALAN iterationBALANEcartArrondi = FormaterVolume(dematerialisationActualys, ligne, ParametreCst.DetentionDroitCode.Suspendu, nbDecimalesVolume);
                    if (iterationBALANEcartArrondi != null)
                    {
                        //Ajoute l'itération écart d'arrondi à la liste des itérations BALAN afin de calculer les boucles et de compléter les balises
                        iterationsBALAN.Add(iterationBALANEcartArrondi);
                    }

                    // A failed stock check marks that an inventory type is missing. It turns into
                    // a warning only for the parameter run.
                    if (!DematerialisationRules.ControlerStock(rapportErreur, dtFinDeclaration, ligne.Suspendus.StockDebut, ligne.Suspendus.StockFin, ligne.LibellePerso, !estControleParametres && dematerialisationActualys.EstControleStockNegatifBloquant))
                    {
                        typeInventaireNonRenseigne = true;
                    }

                    DematerialisationRules.ControlerDictionnaireBalisesIterations(ligne.Suspendus.DicBalisesIterationsBALAN, rapportErreur, estControleParametres);
                }
                #endregion

                #region Acquittes

                if (ligne.Acquittes != null)
                {
                    DRMBalanceIterationBALAN iterationBALAN = FormaterVolume(dematerialisationActualys, ligne, ParametreCst.DetentionDroitCode.Acquitte, nbDecimalesVolume);

                    //Ajoute l'itération écart d'arrondi à la liste des itérations BALAN afin de calculer les boucles et de compléter les balises
                    if (iterationBALAN != null)
                    {
                        iterationsBALAN.Add(iterationBALAN);
                    }

                    if (!DematerialisationRules.ControlerStock(rapportErreur, dtFinDeclaration, ligne.Acquittes.StockDebut, ligne.Acquittes.StockFin, ligne.LibellePerso, !estControleParametres && dematerialisationActualys.EstControleStockNegatifBloquant))
                    {
                        typeInventaireNonRenseigne = true;
                    }

                    DematerialisationRules.ControlerDictionnaireBalisesIterations(ligne.Acquittes.DicBalisesIterationsBALAN, rapportErreur, estControleParametres);
                }
                #endregion
            }

            // Runs after rounding, so a stock that rounds to zero with no movements is removed
            // too.
            SupprimerProduitAZero(drmDematActualys);

            foreach (var key in drmDematActualys.DicoVinAlcExclus)
            {
                // An excluded product whose running stock nets to zero is not reported.
                if (key.Value != Decimal.Zero)
                {
                    DematerialisationRules.CompleterRapportErreur(rapportErreur, !estControleParametres, key.Key, dtFinDeclaration, ApplicationResources.Instance.GetString("ComptaMat.Declarations.RapportErreurDematerialisation.StockFin"), ApplicationResources.Instance.GetString("ComptaMat.Declarations.RapportErreurDematerialisation.ProduitNonRepris"), key.Value, string.Empty);
                }
            }

            foreach (var key in drmDematActualys.DicoProduitsDerivesExclus)
            {
                if (key.Value != Decimal.Zero)
                {
                    DematerialisationRules.CompleterRapportErreur(rapportErreur, EstControleBloquantProduitDerive(key.Key, estControleParametres), key.Key, dtFinDeclaration, ApplicationResources.Instance.GetString("ComptaMat.Declarations.RapportErreurDematerialisation.StockFin"), ApplicationResources.Instance.GetString("ComptaMat.Declarations.RapportErreurDematerialisation.ProduitNonRepris"), key.Value, string.Empty);
                }
            }

            #region CAPSUDemat

            //Capsules
            foreach (DRMDematLigneCRD ligne in drmDematActualys.LignesCRD)
            {
                //Gestion des inventaires
                ConsoliderMouvementInventaireCapsules(dematerialisationActualys, ligne);

                if (!DematerialisationRules.ControlerStock(rapportErreur, dtFinDeclaration, ligne.StockDebut, ligne.StockFin, DematerialisationRules.ConstruireLibelleCapsule(ligne.CouleurCapsule, ligne.CategorieFiscaleCapsule, ligne.Centilitrage, string.Empty), true))
                {
                    typeInventaireNonRenseigne = true;
                }

                DematerialisationRules.ControlerDictionnaireBalisesIterationCAPSUDemat(ligne.DicBalisesIterationsCAPSUDemat, rapportErreur, DematerialisationRules.ConstruireLibelleCapsule(ligne.CouleurCapsule, ligne.CategorieFiscaleCapsule, ligne.Centilitrage, string.Empty), estControleParametres);
            }

            #endregion

            #region Warning de signalement de la corrections des inventaires

            // Only the parameter run gets a summary warning; otherwise the individual reports
            // stand.
            if (typeInventaireNonRenseigne && estControleParametres)
            {
                result.AddWarning(BusinessErrorKindsComptaMat.DRMDematerialisee.CtrlStockNegatif, ApplicationResources.Instance.GetString("ComptaMat.Declarations.Erreur.DRMDematerialisee.StockNegatifEtInventaire"));
            }

            #endregion

            if (dematerialisationActualys.EstSpecifiqueIntersud)
            {
                // Runs last, after the stock checks, so the entries removed still counted in the
                // end stock.
                SupprimerMvtEntreeIntersud(drmDematActualys.LignesCAVE);
            }

            return result;
        }

        /// <summary>Supprime les lignes de stocks sans complément.</summary>
        /// <param name="drmDematActualys">L'entité à traiter.</param>
        private static void SupprimerProduitAZero(DRMDematActualys drmDematActualys)
        {
            // Index-based so that lines can be removed while iterating. i-- revisits the slot that
            // the next line moved into.
            for (int i = 0; i < drmDematActualys.LignesCAVE.Count; i++)
            {
                // A status block with zero start, zero end and no details is dropped. A line left
                // with no block at all is removed.
                if (drmDematActualys.LignesCAVE[i].Suspendus != null
                    && drmDematActualys.LignesCAVE[i].Suspendus.StockDebut == decimal.Zero
                    && drmDematActualys.LignesCAVE[i].Suspendus.StockFin == decimal.Zero
                    && drmDematActualys.LignesCAVE[i].Suspendus.Details.IsNullOrEmpty())
                {
                    drmDematActualys.LignesCAVE[i].Suspendus = null;
                }
                if (drmDematActualys.LignesCAVE[i].Acquittes != null
                    && drmDematActualys.LignesCAVE[i].Acquittes.StockDebut == decimal.Zero
                    && drmDematActualys.LignesCAVE[i].Acquittes.StockFin == decimal.Zero
                    && drmDematActualys.LignesCAVE[i].Acquittes.Details.IsNullOrEmpty())
                {
                    drmDematActualys.LignesCAVE[i].Acquittes = null;
                }

                if (drmDematActualys.LignesCAVE[i].Suspendus == null && drmDematActualys.LignesCAVE[i].Acquittes == null)
                {
                    drmDematActualys.LignesCAVE.RemoveAt(i);
                    i--;
                }
            }
        }

        /// <summary>Supprime les lignes de mouvements intersud à 0.</summary>
        /// <param name="lignesCAVE">L'entité à traiter.</param>
        private static void SupprimerMvtEntreeIntersud(List<DRMDematLigneCAVE> lignesCAVE)
        {
            foreach (DRMDematLigneCAVE ligne in lignesCAVE)
            {
                if(ligne.Suspendus != null && !ligne.Suspendus.Details.IsNullOrEmpty())
                {
                    // For Intersud, only suspended fallback and downgrading entries are removed.
                    // Their outputs and all duty-paid details stay.
                    ligne.Suspendus.Details.RemoveAll(x => (
                        string.Equals(x.TypeMouvement, DRMDematActualysCst.TypeMouvement.Declassement, StringComparison.OrdinalIgnoreCase)
                        || string.Equals(x.TypeMouvement, DRMDematActualysCst.TypeMouvement.Repli, StringComparison.OrdinalIgnoreCase))
                        && string.Equals(x.CategorieMvt, DRMDematActualysCst.CategorieMvt.Entrees, StringComparison.OrdinalIgnoreCase)
                    );
                }
            }
        }

        /// <summary>Supprime les mouvements d'entrées et de sortie émant en même temps sur chaque ligne.</summary>
        /// <param name="dematerialisationActualys">Classe définissant les processus spécifiques à la dématérialisation Actualys.</param>
        /// <param name="detentionDroit">Le type de DRM ( AC, SP ).</param>
        /// <param name="ligneCAVE">L'entité à traiter.</param>
        private static void ConsoliderMouvementInventaireVinAlc(IDematerialisationActualys dematerialisationActualys, string detentionDroit, DRMDematLigneCAVE ligneCAVE)
        {
            // Détermination de la ligne à traiter
            DRMDematLigneCAVEStocks ligneStock;
            if (string.Equals(detentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                ligneStock = ligneCAVE.Suspendus;
            }
            else
            {
                ligneStock = ligneCAVE.Acquittes;
            }

            // These are the rounding-gap input and output types, which the inventory details
            // share.
            DRMDematLigneDetailCAVE detailEntree = ligneStock.Details.FirstOrDefault(x => string.Equals(x.TypeMouvement, dematerialisationActualys.DonnerTypeMouvementEntreeEcartArrondi(detentionDroit), StringComparison.OrdinalIgnoreCase) && string.Equals(x.CategorieMvt, DRMDematActualysCst.CategorieMvt.Entrees, StringComparison.OrdinalIgnoreCase));
            DRMDematLigneDetailCAVE detailSortie = ligneStock.Details.FirstOrDefault(x => string.Equals(x.TypeMouvement, dematerialisationActualys.DonnerTypeMouvementSortieEcartArrondi(detentionDroit), StringComparison.OrdinalIgnoreCase) && string.Equals(x.CategorieMvt, DRMDematActualysCst.CategorieMvt.Sorties, StringComparison.OrdinalIgnoreCase));

            // Matching input and output are netted to a single detail, for example input 5 and
            // output 3 leave input 2. Equal volumes remove both.
            if (detailEntree != null && detailSortie != null)
            {
                if (detailEntree.Volume > detailSortie.Volume)
                {
                    detailEntree.Volume -= detailSortie.Volume;
                    ligneStock.Details.Remove(detailSortie);
                }
                else if (detailSortie.Volume > detailEntree.Volume)
                {
                    detailSortie.Volume -= detailEntree.Volume;
                    ligneStock.Details.Remove(detailEntree);
                }
                else
                {
                    ligneStock.Details.Remove(detailEntree);
                    ligneStock.Details.Remove(detailSortie);
                }
            }
        }

        /// <summary>Supprime les mouvements d'entrées et de sortie émant en même temps sur chaque ligne.</summary>
        /// <param name="dematerialisationActualys">Classe définissant les processus spécifiques à la dématérialisation Actualys.</param>
        /// <param name="ligneCRD">L'entité à traiter.</param>
        private static void ConsoliderMouvementInventaireCapsules(IDematerialisationActualys dematerialisationActualys, DRMDematLigneCRD ligneCRD)
        {
            // Détermination de la ligne à traiter
            DRMDematLigneDetailCRD detailInventaire = ligneCRD.Details.FirstOrDefault(x => string.Equals(x.TypeMouvement, DRMDematActualysCst.TypeMouvement.ExcedentsInventaire));
            DRMDematLigneDetailCRD detailManquant = ligneCRD.Details.FirstOrDefault(x => string.Equals(x.TypeMouvement, dematerialisationActualys.DonnerTypeMouvementManquantCapsule()));

            // The same netting applies to capsules, for example surplus 10 and shortage 4 leave
            // surplus 6.
            if (detailInventaire != null && detailManquant != null)
            {
                if (detailInventaire.Quantite > detailManquant.Quantite)
                {
                    detailInventaire.Quantite -= detailManquant.Quantite;
                    ligneCRD.Details.Remove(detailManquant);
                }
                else if (detailManquant.Quantite > detailInventaire.Quantite)
                {
                    detailManquant.Quantite -= detailInventaire.Quantite;
                    ligneCRD.Details.Remove(detailInventaire);
                }
                else
                {
                    ligneCRD.Details.Remove(detailInventaire);
                    ligneCRD.Details.Remove(detailManquant);
                }
            }
        }

        /// <summary>Calcul le volume de la ligne CAVE en additionnant tous les mouvements.</summary>
        /// <param name="dematerialisationActualys">Classe définissant les processus spécifiques à la dématérialisation Actualys.</param>
        /// <param name="ligneCAVE">Ligne CAVE acquit ou suspendu.</param>
        /// <param name="detentionDroit">Le type de DRM ( AC, SP ).</param>
        /// <param name="nbDecimalesVolume">Le nombre de décimales pour les volumes.</param>
        /// <returns>Itération d'écart d'arrondi.</returns>
        private static DRMBalanceIterationBALAN FormaterVolume(IDematerialisationActualys dematerialisationActualys, DRMDematLigneCAVE ligneCAVE, string detentionDroit, int nbDecimalesVolume)
        {
            DRMDematLigneCAVEStocks stock;
            if (string.Equals(detentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                stock = ligneCAVE.Suspendus;
            }
            else
            {
                stock = ligneCAVE.Acquittes;
            }

            // Stock fin réel reçu de BALAN (à utiliser pour la génération de l'écart d'arrondis)
            var stockFinReel = stock.StockFin;
            // The computed end starts from the rounded start and adds each rounded movement. With
            // complements, their rounded volumes are summed instead of the detail's.
            decimal stockFinCalculeViaBalise = DematerialisationRules.FormaterVolumes(stock.StockDebut, nbDecimalesVolume);

            foreach (var cleVrac in stock.ComplementsVrac.Keys.ToList())
            {
                stock.ComplementsVrac[cleVrac] = DematerialisationRules.FormaterVolumes(stock.ComplementsVrac[cleVrac], nbDecimalesVolume);
            }

            foreach (DRMDematLigneDetailCAVE detail in stock.Details)
            {
                detail.Volume = DematerialisationRules.FormaterVolumes(detail.Volume, nbDecimalesVolume);
                if (!detail.Complements.IsNullOrEmpty())
                {
                    foreach (var complement in detail.Complements)
                    {
                        complement.Volume = DematerialisationRules.FormaterVolumes(complement.Volume, nbDecimalesVolume);

                        if (string.Equals(detail.CategorieMvt, DRMDematActualysCst.CategorieMvt.Entrees, StringComparison.OrdinalIgnoreCase))
                        {
                            stockFinCalculeViaBalise += complement.Volume;
                        }
                        else if (string.Equals(detail.CategorieMvt, DRMDematActualysCst.CategorieMvt.Sorties, StringComparison.OrdinalIgnoreCase))
                        {
                            stockFinCalculeViaBalise -= complement.Volume;
                        }
                    }
                }
                else
                {
                    if (string.Equals(detail.CategorieMvt, DRMDematActualysCst.CategorieMvt.Entrees, StringComparison.OrdinalIgnoreCase))
                    {
                        stockFinCalculeViaBalise += detail.Volume;
                    }
                    else if (string.Equals(detail.CategorieMvt, DRMDematActualysCst.CategorieMvt.Sorties, StringComparison.OrdinalIgnoreCase))
                    {
                        stockFinCalculeViaBalise -= detail.Volume;
                    }
                }
            }

            // The gap movement is created before netting, so it can be merged with an inventory
            // movement of the opposite direction.
            DRMBalanceIterationBALAN iterationBALAN = GenererMvtEcart(dematerialisationActualys, ligneCAVE, stockFinReel, stockFinCalculeViaBalise, detentionDroit, nbDecimalesVolume);

            // Gestion des inventaires annuels/intermédiaires
            ConsoliderMouvementInventaireVinAlc(dematerialisationActualys, detentionDroit, ligneCAVE);

            // Start and end are rounded last, because the gap was computed from the unrounded end.
            stock.StockDebut = DematerialisationRules.FormaterVolumes(stock.StockDebut, nbDecimalesVolume);
            stock.StockFin = DematerialisationRules.FormaterVolumes(stock.StockFin, nbDecimalesVolume);

            return iterationBALAN;
        }

        /// <summary>Génère un mouvement d'ajout ou de retrait dans la DRM dématérialisée comblant l'écart d'arrondis.</summary>
        /// <param name="dematerialisationActualys">Classe définissant les processus spécifiques à la dématérialisation Actualys.</param>
        /// <param name="ligneCAVE">Ligne CAVE, acquit ou suspendu.</param>
        /// <param name="stockFinReel">Le stock de fin réel.</param>
        /// <param name="stockFinCalculeViaBalise">Le stock de fin calculé via la balise.</param>
        /// <param name="detentionDroit">Le type de DRM ( AC, SP ).</param>
        /// <param name="nbDecimalesVolume">Le nombre de décimales volume.</param>
        /// <returns>Itération d'écart d'arrondi.</returns>
        private static DRMBalanceIterationBALAN GenererMvtEcart(IDematerialisationActualys dematerialisationActualys, DRMDematLigneCAVE ligneCAVE, decimal stockFinReel, decimal stockFinCalculeViaBalise, string detentionDroit, int nbDecimalesVolume)
        {
            // A gap exists when the rounded real end differs from the sum of rounded figures. For
            // example, start 1.004 and input 1.004 at two decimals give 1.00 + 1.00 = 2.00, while
            // the real end 2.008 rounds to 2.01, so an input of 0.01 is added.
            if (DematerialisationRules.FormaterVolumes(stockFinReel, nbDecimalesVolume) != stockFinCalculeViaBalise)
            {
                //Index des itérations associées à la même balise (Index = id de balise)
                DRMDematLigneCAVEStocks ligneStock;
                if (string.Equals(detentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
                {
                    ligneStock = ligneCAVE.Suspendus;
                }
                else
                {
                    ligneStock = ligneCAVE.Acquittes;
                }

                // Création de l'itération à insérer dans le dictionnaire
                DRMBalanceIterationBALAN iterationBALAN = new DRMBalanceIterationBALAN
                {
                    NatureMvt = ParametreCst.MvtComptaMatNature.Inventaire.GetDataValue(),
                    SortieTaxable = CommonCst.CODE_NON,
                    NatureLigne = DeclarationCst.NatureLigneDRMBalance.MvtVin,
                    TypeMvtProduit = ParametreCst.MvtComptaMatType.VinAlc.GetDataValue()
                };

                //Recherche de la boucle associée à une balise de détention: initialisation de l'iteration
                if (!ligneStock.DicBalisesIterationsBALAN.IsNullOrEmpty())
                {
                    // The gap copies its product data from the first iteration of the first
                    // indexed balise. With an empty index, it keeps only the fields set above.
                    DRMBalanceIterationBALAN iterationSource = ligneStock.DicBalisesIterationsBALAN.First().Value.FirstOrDefault();
                    if (iterationSource != null)
                    {
                        iterationBALAN.LibelleCIEL = iterationSource.LibelleCIEL;
                        iterationBALAN.LibFiscal = iterationSource.LibFiscal;
                        iterationBALAN.OrdreTri = iterationSource.OrdreTri;
                        iterationBALAN.VinAlcCode = iterationSource.VinAlcCode;
                        iterationBALAN.VinAlcId = iterationSource.VinAlcId;
                        iterationBALAN.InaoAppellationCode = iterationSource.InaoAppellationCode;
                        iterationBALAN.InaoDenominationCode = iterationSource.InaoDenominationCode;
                        iterationBALAN.InaoProduitCode = iterationSource.InaoProduitCode;
                        iterationBALAN.Couleur = iterationSource.Couleur;
                        iterationBALAN.Millesime = iterationSource.Millesime;
                        iterationBALAN.CodeInterprof = iterationSource.CodeInterprof;
                        iterationBALAN.CodeAppINAO = iterationSource.CodeAppINAO;
                    }
                }

                // TAV
                if (ligneCAVE.ComplementDegreDemat != null)
                {
                    iterationBALAN.Degre = ligneCAVE.ComplementDegreDemat.Value;
                    iterationBALAN.DegreDemat = ligneCAVE.ComplementDegreDemat.Value;
                }

                // Inventaire
                if (DematerialisationRules.FormaterVolumes(stockFinReel, nbDecimalesVolume) > stockFinCalculeViaBalise)
                {
                    iterationBALAN.Sens = ParametreCst.MvtComptaMatSens.Entree.GetDataValue();
                    iterationBALAN.VolEffEntree = DematerialisationRules.FormaterVolumes(stockFinReel - stockFinCalculeViaBalise, nbDecimalesVolume);
                    if (iterationBALAN.DegreDemat != null)
                    {
                        // The pure alcohol volume is the volume times strength / 100, for example
                        // 0.01 at 12.5 gives 0.00125.
                        iterationBALAN.VolAPEntree = iterationBALAN.VolEffEntree * Convert.ToDecimal(iterationBALAN.DegreDemat.Value) / 100;
                    }
                    else if (VinAlcRules.EstLibelleFiscalMatierePremiere(iterationBALAN.LibFiscal))
                    {
                        // Raw materials are already counted in pure alcohol, so both volumes are
                        // equal.
                        iterationBALAN.VolAPEntree = iterationBALAN.VolEffEntree;
                    }

                    iterationBALAN.CodeBalise = dematerialisationActualys.DonnerBaliseEntreeEcartArrondi(detentionDroit);
                    DRMDematLigneDetailCAVE detail = ligneStock.Details.FirstOrDefault(x => string.Equals(x.TypeMouvement, dematerialisationActualys.DonnerTypeMouvementEntreeEcartArrondi(detentionDroit), StringComparison.OrdinalIgnoreCase) && string.Equals(x.CategorieMvt, DRMDematActualysCst.CategorieMvt.Entrees, StringComparison.OrdinalIgnoreCase));
                    if (detail == null)
                    {
                        // The category is set after the lookup, so a newly created detail matches
                        // the next time.
                        detail = new DRMDematLigneDetailCAVE { TypeMouvement = dematerialisationActualys.DonnerTypeMouvementEntreeEcartArrondi(detentionDroit) };
                        ligneStock.Details.Add(detail);
                    }
                    detail.Volume += iterationBALAN.VolEffEntree;
                    detail.CategorieMvt = DRMDematActualysCst.CategorieMvt.Entrees;

                    // The gap is also noted in the observations so the declarant can see it.
                    ligneStock.ComplementObservations = DematerialisationRules.CompleterObservations(ligneStock.ComplementObservations, ApplicationResources.Instance.GetString("ComptaMat.Declarations.Dematerialisation.GestionDecimalAGenereUnEcart", iterationBALAN.VolEffEntree));
                }
                else if (DematerialisationRules.FormaterVolumes(stockFinReel, nbDecimalesVolume) < stockFinCalculeViaBalise)
                {
                    iterationBALAN.Sens = ParametreCst.MvtComptaMatSens.Sortie.GetDataValue();
                    iterationBALAN.VolEffSortie = DematerialisationRules.FormaterVolumes(stockFinCalculeViaBalise - stockFinReel, nbDecimalesVolume);
                    if (iterationBALAN.DegreDemat != null)
                    {
                        iterationBALAN.VolAPSortie = iterationBALAN.VolEffSortie * Convert.ToDecimal(iterationBALAN.DegreDemat.Value) / 100;
                    }
                    else if (VinAlcRules.EstLibelleFiscalMatierePremiere(iterationBALAN.LibFiscal))
                    {
                        iterationBALAN.VolAPSortie = iterationBALAN.VolEffSortie;
                    }

                    iterationBALAN.CodeBalise = dematerialisationActualys.DonnerBaliseSortieEcartArrondi(detentionDroit);
                    DRMDematLigneDetailCAVE detail = ligneStock.Details.FirstOrDefault(x => string.Equals(x.TypeMouvement, dematerialisationActualys.DonnerTypeMouvementSortieEcartArrondi(detentionDroit), StringComparison.OrdinalIgnoreCase) && string.Equals(x.CategorieMvt, DRMDematActualysCst.CategorieMvt.Sorties, StringComparison.OrdinalIgnoreCase));
                    if (detail == null)
                    {
                        detail = new DRMDematLigneDetailCAVE { TypeMouvement = dematerialisationActualys.DonnerTypeMouvementSortieEcartArrondi(detentionDroit) };
                        ligneStock.Details.Add(detail);
                    }
                    detail.Volume += iterationBALAN.VolEffSortie;
                    detail.CategorieMvt = DRMDematActualysCst.CategorieMvt.Sorties;

                    ligneStock.ComplementObservations = DematerialisationRules.CompleterObservations(ligneStock.ComplementObservations, ApplicationResources.Instance.GetString("ComptaMat.Declarations.Dematerialisation.GestionDecimalAGenereUnEcart", iterationBALAN.VolEffSortie));
                }

                return iterationBALAN;
            }

            return null;
        }

        /// <summary>Liste les libellés fiscaux nécessitant obligatoirement le code INAO du vin non identifé par l'IG.</summary>
        /// <returns>La liste des libellés fiscaux nécessitant obligatoirement le code INAO du vin non identifé par l'IG.</returns>
        private static List<string> ListeLibelleFiscauxCodeINAOObligatoire
        {
            get
            {
                if (_listeLibelleFiscauxCodeINAOObligatoire == null)
                {
                    _listeLibelleFiscauxCodeINAOObligatoire = new List<string>
                    {
                        VinAlcLibelleFiscauxCst.VMIGAOP,
                        VinAlcLibelleFiscauxCst.VMIGIGP,
                        VinAlcLibelleFiscauxCst.VMSANSIGAUTRES,
                        VinAlcLibelleFiscauxCst.VMSANSIGCEPAGE,
                        VinAlcLibelleFiscauxCst.VTIGAOP,
                        VinAlcLibelleFiscauxCst.VTIGIGP,
                        VinAlcLibelleFiscauxCst.VTSANSIGAUTRES,
                        VinAlcLibelleFiscauxCst.VTSANSIGCEPAGE
                    };
                }

                return _listeLibelleFiscauxCodeINAOObligatoire;
            }
        }

        /// <summary>Indique si le code INAO est obligatoire pour le libellé fiscal passé en paramètre.</summary>
        /// <param name="libelleFiscal">Le libellé fiscal à contrôler.</param>
        /// <returns>True si le code est obligatoire, false sinon.</returns>
        public static bool EstCodeINAOObligatoire(string libelleFiscal)
        {
            // The comparison is case-sensitive.
            if (!ListeLibelleFiscauxCodeINAOObligatoire.Contains(libelleFiscal))
            {
                return false;
            }

            return true;
        }

        /// <summary>Permet de donner le code INAO pour le vin sans IG.</summary>
        /// <param name="vinAlc">Le vin d'alcool.</param>
        /// <returns>Le code INAO.</returns>
        public static string DonnerCodeINAOPourVinSansIG(VinAlc vinAlc)
        {
            Requires.NotNull(vinAlc, "vinAlc");

            var codeINAO = string.Empty;

            // Colours other than white, red and rosé, or other wine types, give an empty code.
            // TypeVinAlcId must have a value.
            if (string.Equals(vinAlc.CouleurId, ParametreCst.CouleurCode.Blanc, StringComparison.OrdinalIgnoreCase))
            {
                if (VinAlcRules.EstVinTranquille(vinAlc.TypeVinAlcId.Value))
                {
                    codeINAO = ParametreCst.CodeINAO.VinSansIGBlanc;
                }
                else if (VinAlcRules.EstVinMousseux(vinAlc.TypeVinAlcId.Value))
                {
                    codeINAO = ParametreCst.CodeINAO.VinSansIGMousseuxBlanc;
                }
            }
            else if (string.Equals(vinAlc.CouleurId, ParametreCst.CouleurCode.Rouge, StringComparison.OrdinalIgnoreCase))
            {
                if (VinAlcRules.EstVinTranquille(vinAlc.TypeVinAlcId.Value))
                {
                    codeINAO = ParametreCst.CodeINAO.VinSansIGRouge;
                }
                else if (VinAlcRules.EstVinMousseux(vinAlc.TypeVinAlcId.Value))
                {
                    codeINAO = ParametreCst.CodeINAO.VinSansIGMousseuxRouge;
                }
            }
            else if (string.Equals(vinAlc.CouleurId, ParametreCst.CouleurCode.Rose, StringComparison.OrdinalIgnoreCase))
            {
                if (VinAlcRules.EstVinTranquille(vinAlc.TypeVinAlcId.Value))
                {
                    codeINAO = ParametreCst.CodeINAO.VinSansIGRose;
                }
                else if (VinAlcRules.EstVinMousseux(vinAlc.TypeVinAlcId.Value))
                {
                    codeINAO = ParametreCst.CodeINAO.VinSansIGMousseuxRose;
                }
            }

            return codeINAO;
        }

        /// <summary>Permet de donner le code INAO paramètre avant l'espace pour permettre de supprimer les chiffres en fin de code INAO.</summary>
        /// <param name="codeINAO">Le code INAO à traiter.</param>
        /// <returns>Le code INAO paramètre avant l'espace.</returns>
        public static string DonnerCodeINAOCommencePar(string codeINAO)
        {
            Requires.NotNull(codeINAO, "codeINAO");

            var result = string.Empty;

            // Keeps the first six characters without trailing spaces, for example "ABC12 3" gives
            // "ABC12". Exactly five characters are kept as is, and shorter codes give an empty
            // string.
            if (codeINAO.Length >= 6)
            {
                result = codeINAO.Substring(0, 6).TrimEnd();
            }
            else if (codeINAO.Length >= 5)
            {
                result = codeINAO.Substring(0, 5).TrimEnd();
            }

            return result;
        }

        #endregion

        /// <summary>Détermine s'il est impossible de produire la dématérialisation en raison du statut de l'entrepôt fiscal.</summary>
        /// <param name="entrFisc">L'entrepôt fiscal.</param>
        /// <returns>Le résultat de l'analyse.</returns>
        public static Data.BusinessResult ControlerStatutEntrepotFiscalNegoce(EntrFisc entrFisc)
        {
            Requires.NotNull(entrFisc, "entrFisc");

            var result = new Data.BusinessResult();

            // Trader-status warehouses cannot produce this declaration.
            if (entrFisc.StatutDeclarant == ParametreCst.StatutDeclarantEnum.Negoce)
            {
                result.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.DematerialisationImpossible, "ComptaMat.Declarations.Erreur.DRMDematerialisee.InterdireDRMNegociant");
            }

            return result;
        }

        /// <summary>Indique si l'itération correspond à une récolte revendiquée.</summary>
        /// <param name="iteration">L'itération à évaluer.</param>
        /// <returns>True si l'itération correspond à une récolte revendiquée, false sinon.</returns>
        public static bool EstRecolteRevendication(DRMBalanceIterationBALAN iteration)
        {
            Requires.NotNull(iteration, "iteration");

            return string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.RecoltePrDistilRevendication.GetDataValue(), StringComparison.OrdinalIgnoreCase)
                || string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.RecoltePrVinif5bisRevendication.GetDataValue(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Indique si l'itération correspond à une récolte revendiquée ou Achat 5p.</summary>
        /// <param name="iteration">L'itération à évaluer.</param>
        /// <returns>True si l'itération correspond à une récolte revendiquée ou Achat 5p, false sinon.</returns>
        public static bool EstRecolteAchat5PRevendication(DRMBalanceIterationBALAN iteration)
        {
            Requires.NotNull(iteration, "iteration");

            return MvtComptaMatNatureRules.EstRecolteAchat5P(iteration) || string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.RecoltePrVinif5bisRevendication.GetDataValue(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Vérifie si un mouvement est une réintegration avec compensation.</summary>
        /// <param name="iteration">L'itération à évaluer.</param>
        /// <returns>True s'il s'agit d'un mouvement de réintegration avec compensation, false sinon.</returns>
        public static bool EstReintegrationAvecCompensation(DRMBalanceIterationBALAN iteration)
        {
            Requires.NotNull(iteration, "iteration");

            return MvtComptaMatNatureRules.EstReintegration(iteration) && iteration.AvecCompensation;
        }

        /// <summary>Vérifie si un mouvement est un repli ou changement de compte.</summary>
        /// <param name="iteration">L'itération à évaluer.</param>
        /// <returns>True s'il s'agit d'un mouvement de repli ou changement de compte, false sinon.</returns>
        public static bool EstRepliChgtCompte(DRMBalanceIterationBALAN iteration)
        {
            Requires.NotNull(iteration, "iteration");

            return MvtComptaMatNatureRules.EstRepli(iteration) || MvtComptaMatNatureRules.EstChangementCompte(iteration);
        }

        /// <summary>Vérifie si un mouvement est une entrée de travail à façon HorsEmbou.</summary>
        /// <param name="iteration">L'itération à évaluer.</param>
        /// <returns>True s'il s'agit d'un mouvement de travail à façon HorsEmbou, false sinon.</returns>
        public static bool EstEntreeTravailAFaconHorsEmbou(DRMBalanceIterationBALAN iteration)
        {
            return MvtComptaMatNatureRules.EstEntreeTravailAFacon(iteration) && !MvtComptaMatNatureRules.EstEntreeTravailAFaconEmbou(iteration);
        }

        /// <summary>Vérifie si un mouvement est une entrée de travail à façon Distil sans embouteillage</summary>
        /// <param name="iteration">L'itération à évaluer.</param>
        /// <returns>True s'il s'agit d'un mouvement de travail à façon Distil sans embouteillage, false sinon.</returns>
        public static bool EstEntreeTravailAFaconHorsEmbouDistil(DRMBalanceIterationBALAN iteration)
        {
            return MvtComptaMatNatureRules.EstEntreeTravailAFacon(iteration) && !MvtComptaMatNatureRules.EstEntreeTravailAFaconEmbou(iteration) && !MvtComptaMatNatureRules.EstEntreeTravailAFaconDistil(iteration);
        }

        /// <summary>Vérifie si un mouvement est une sortie de travail à façon HorsEmbou.</summary>
        /// <param name="iteration">L'itération à évaluer.</param>
        /// <returns>True s'il s'agit d'un mouvement de travail à façon HorsEmbou, false sinon.</returns>
        public static bool EstSortieTravailAFaconHorsEmbou(DRMBalanceIterationBALAN iteration)
        {
            return MvtComptaMatNatureRules.EstSortieTravailAFacon(iteration) && !MvtComptaMatNatureRules.EstSortieTravailAFaconEmbou(iteration);
        }

        /// <summary>Vérifie si un mouvement est une sortie de travail à façon Distil sans embouteillage.</summary>
        /// <param name="iteration">L'itération à évaluer.</param>
        /// <returns>True s'il s'agit d'un mouvement de travail à façon Distil sans embouteillage, false sinon.</returns>
        public static bool EstSortieTravailAFaconHorsEmbouDistil(DRMBalanceIterationBALAN iteration)
        {
            return MvtComptaMatNatureRules.EstSortieTravailAFacon(iteration) && !MvtComptaMatNatureRules.EstSortieTravailAFaconEmbou(iteration) && !MvtComptaMatNatureRules.EstSortieTravailAFaconDistil(iteration);
        }

        /// <summary>Vérifie si un mouvement est un coupage.</summary>
        /// <param name="iteration">L'itération à évaluer.</param>
        /// <returns>True s'il s'agit d'un mouvement de coupage, false sinon.</returns>
        public static bool EstCoupage(DRMBalanceIterationBALAN iteration)
        {
            Requires.NotNull(iteration, "iteration");
            return string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.CoupageEntreeRetour.GetDataValue(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Vérifie si un mouvement est une fabrication.</summary>
        /// <param name="iteration">L'itération à évaluer.</param>
        /// <returns>True s'il s'agit d'un mouvement de fabrication, false sinon.</returns>
        public static bool EstFabrication(DRMBalanceIterationBALAN iteration)
        {
            Requires.NotNull(iteration, "iteration");
            return string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.Fabrication.GetDataValue(), StringComparison.OrdinalIgnoreCase) || string.Equals(iteration.NatureMvt, ParametreCst.MvtComptaMatNature.FabricationAChaud.GetDataValue(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Vérifie si un mouvement est une entrée récolte de type destruction VCI, pertes de lies ou recolte avec achat 5p.</summary>
        /// <param name="iteration">L'itération à évaluer.</param>
        /// <param name="estMvtRecolte">Si le mouvement est de type récolte.</param>
        /// <returns>True s'il s'agit d'un mouvement récolte de type destruction VCI, pertes de lies ou recolte avec achat 5p, false sinon.</returns>
        public static bool EstEntreeRecolteLiesDRA(DRMBalanceIterationBALAN iteration, bool estMvtRecolte)
        {
            return    MvtComptaMatNatureRules.EstDestructionVCI(iteration) 
                   || MvtComptaMatNatureRules.EstRecolteAchat5P(iteration) 
                   || MvtComptaMatNatureRules.EstPerteLies(iteration) & estMvtRecolte;
        }
        #endregion
    }
}
