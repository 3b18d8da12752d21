/*
 * Feeds cave register movement rows to a report rendering engine through two overridden callbacks.
 * NeedIteration is called for each occurrence of the MOUVEMENTS iteration with a 1-based
 * OccurrenceNumber. It picks the matching row from the data provider into _iterationEnCours, or
 * sets it to null past the end, and returns whether a row exists. NeedFieldData then answers
 * user-defined fields of that iteration from the stored row, so it relies on NeedIteration having
 * run first for the same occurrence. Quantities and volumes are negated for movements whose nature
 * is a stock operation.
 */
using System;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.Reporting.Rendering.NativeInterop;
using System.Linq;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe utilisée par l'EIP pour accéder aux méthodes fournies par l'AIP (accès aux données du document)
    /// </summary>
    public class RegCaveExportRG : Lanlavik.GC.ComptaMat.Declarations.ImpressionComptaMatRGBase
    {
        /// <summary>
        /// Row chosen by the last NeedIteration call for MOUVEMENTS, and the state NeedFieldData
        /// reads. It is null once the occurrences are exhausted.
        /// </summary>
        private RegCaveIterationMVTCM _iterationEnCours;
 
        /// <summary>
        /// Fournisseur des données pour l'EIP >> Registre de Cave (AIP).
        /// </summary>
        public RegCaveDataProvider RegCaveDataProvider
        {
            get
            {
                // Each access calls InstanceFor again with the default description, and
                // NeedIteration reads this property up to three times per call.
                return this.InstanceFor<RegCaveDataProvider>(RegCaveDataProvider.DefaultDescription);
            }
        }
        
        /// <summary>
        /// Positionne l'occurrence en cours de l'itération des mouvements.
        /// </summary>
        /// <event cref="NativeInterop.NeedIteration"/>
        protected override bool NeedIteration(NeedIterationCommandArgs args)
        {
            // Guard on args before any of its members are read.
            Lanlavik.Requires.NotNull(args, "args");
            // Set to true whatever the outcome, so only the return value tells a found row from
            // the end of the iteration.
            args.IsOccurrenceExist = true;

            // Only the MOUVEMENTS iteration is served, and every other name falls through to
            // false.
            if (args.Iteration.Name == "MOUVEMENTS")
            {
                // OccurrenceNumber is 1-based: with 3 rows, occurrences 1 to 3 pass and 4 fails.
                // Any rejects an empty list even for occurrence 0, where Count >= 0 alone would
                // hold.
                if (this.RegCaveDataProvider.RegCaveIterationMvtcm.Any() && this.RegCaveDataProvider.RegCaveIterationMvtcm.Count >= args.OccurrenceNumber)
                {
                    // Occurrence n maps to index n - 1, so occurrence 3 reads ElementAt(2).
                    _iterationEnCours = this.RegCaveDataProvider.RegCaveIterationMvtcm.ElementAt(args.OccurrenceNumber - 1);
                }
                else
                {
                    // Clearing the row leaves nothing from the previous occurrence for
                    // NeedFieldData to reuse.
                    _iterationEnCours = null;
                }

                // True while a row was found and false once past the last one, which ends the
                // iteration.
                return _iterationEnCours != null;
            }

            return false;
        }

        /// <summary>
        /// Fournit la valeur d'un champ à l'EIP.
        /// </summary>
        /// <param name="args">Représente les paramètres de l'événement NeedFieldData.</param>
        /// <event cref="NativeInterop.NeedFieldData"/>
        protected override bool NeedFieldData(NeedFieldDataCommandArgs args)
        {
            // Local value filled below according to the field and written back to args before
            // returning.
            DataValue dataValue = args.DataValue;

            // Only user-defined fields are filled; any other kind returns true with the value as
            // received.
            if (args.Field.Kind == FieldKind.UserDefined)
            {
                #region Mouvements

                // Fields are read from _iterationEnCours, so NeedIteration must have selected a
                // row for this occurrence; an unlisted field name leaves the value untouched.
                if (args.Iteration.Name == "MOUVEMENTS")
                {
                    switch (args.Field.Name)
                    {
                        // Numbers, counts and degree go to NumericData, and texts and codes go to
                        // AlphanumericData.
                        case "Nr_Transfert":
                            dataValue.NumericData = _iterationEnCours.NrTransfert;
                            break;
                        case "Code_Socie":
                            dataValue.AlphanumericData = _iterationEnCours.CodeSociete;
                            break;
                        case "Code_Lieu_Detention":
                            dataValue.AlphanumericData = _iterationEnCours.CodeLieu;
                            break;
                        case "Date_Mouvement":
                            // Formatted as four-digit year, two-digit month and two-digit day with
                            // no separators.
                            dataValue.AlphanumericData = _iterationEnCours.Dt.ToString("yyyyMMdd",System.Globalization.CultureInfo.CurrentUICulture);
                            break;
                        case "Type_Produit":
                            dataValue.AlphanumericData = _iterationEnCours.TypeProduit;
                            break;
                        case "Revendication":
                            dataValue.AlphanumericData = _iterationEnCours.Revendication;
                            break;
                        case "Millesime":
                            dataValue.AlphanumericData = _iterationEnCours.Millesime;
                            break;
                        case "Quantite":
                            // Natures are compared case-insensitively with the data value of
                            // OperationSurStock. For that nature 12 flasks are sent as -12, and
                            // any other nature keeps them at 12.
                            if (string.Equals(_iterationEnCours.MvtComptaMatNatureId, ParametreCst.MvtComptaMatNature.OperationSurStock.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                            {
                                dataValue.NumericData = -(_iterationEnCours.NbFlacons); // On retire la quantité de bouteilles (l'opération est une sortie de stock)
                            }
                            else
                            {
                                dataValue.NumericData = _iterationEnCours.NbFlacons; // On ajoute la quantité de bouteilles (l'opération est une entrée de stock)
                            }
                            break;
                        case "Code_Flacon":
                            dataValue.AlphanumericData = _iterationEnCours.CodeFlacon;
                            break;
                        case "Regie":
                            dataValue.AlphanumericData = _iterationEnCours.Regie;
                            break;
                        case "Destination":
                            dataValue.AlphanumericData = _iterationEnCours.Destination;
                            break;
                        case "Couleur":
                            dataValue.AlphanumericData = _iterationEnCours.Couleur;
                            break;
                        case "Degre":
                            dataValue.NumericData = _iterationEnCours.Degre;
                            break;
                        case "Volume":
                            // Same sign rule as Quantite, applied after converting Volume to
                            // double: 7.5 becomes -7.5 for a stock operation.
                            if (string.Equals(_iterationEnCours.MvtComptaMatNatureId, ParametreCst.MvtComptaMatNature.OperationSurStock.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                            {
                                dataValue.NumericData = -(System.Convert.ToDouble(_iterationEnCours.Volume)); // On retire le volume (l'opération est une sortie de stock)                                
                            }
                            else
                            {
                                dataValue.NumericData = System.Convert.ToDouble(_iterationEnCours.Volume); // On ajoute le volume (l'opération est une entrée de stock)
                            }
                            break;
                        case "Code_Titre_Mvt":
                            dataValue.AlphanumericData = _iterationEnCours.CodeTitreMvt;
                            break;
                        case "Nr_Titre_Mvt":
                            dataValue.AlphanumericData = _iterationEnCours.NrTitreMvt;
                            break;
                        case "Type_Titre_Mvt":
                            dataValue.AlphanumericData = _iterationEnCours.TypeTitreMvt;
                            break;
                        case "Dest_Nom_Abrege":
                            dataValue.AlphanumericData = _iterationEnCours.DestNomAbr;
                            break;
                        case "Dest_Nom_Complet":
                            dataValue.AlphanumericData = _iterationEnCours.DestNom;
                            break;
                        case "Dest_Adresse1":
                            dataValue.AlphanumericData = _iterationEnCours.DestAdr1;
                            break;
                        case "Dest_Adresse2":
                            dataValue.AlphanumericData = _iterationEnCours.DestAdr2;
                            break;
                        case "Dest_Adresse3":
                            dataValue.AlphanumericData = _iterationEnCours.DestAdr3;
                            break;
                        case "Dest_CP":
                            dataValue.AlphanumericData = _iterationEnCours.DestCP;
                            break;
                        case "Dest_Ville":
                            dataValue.AlphanumericData = _iterationEnCours.DestVille;
                            break;
                        case "Dest_Pays_Code":
                            dataValue.AlphanumericData = _iterationEnCours.DestCodePays;
                            break;
                        case "Dest_Pays_Lib":
                            dataValue.AlphanumericData = _iterationEnCours.DestLibPays;
                            break;
                        // Product code as known to the commercial management side, passed through
                        // unchanged.
                        case "Code_Produit_GestCom":
                            dataValue.AlphanumericData = _iterationEnCours.CodeProduitGC;
                            break;
                        case "Doc_Typ":
                            dataValue.AlphanumericData = _iterationEnCours.TypeDocOrigine;
                            break;
                        case "Doc_Nr":
                            dataValue.AlphanumericData = _iterationEnCours.NrDocOrigine;
                            break;
                        case "Nr_Empreinte":
                            dataValue.AlphanumericData = _iterationEnCours.NrEmpreinte;
                            break;
                    }
                }
                
                #endregion
            }

            // Writes the filled value back so the engine receives it.
            args.DataValue = dataValue;

            // Returns true for every field, whether or not a case matched.
            return true;
        }
    }
}
