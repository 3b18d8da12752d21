/*
 * Works out which groups of client data must be loaded for a given set of requested fields.
 * ChargementEnum compares each field's NomId with the ClientInteropBaseRGChampCst constants,
 * ignoring case. It ORs into the result the flag of the group that the field belongs to:
 * commercial data, financial data, delivery remarks, free zones, GLN codes or the central account.
 */
using System;
using System.Collections.Generic;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public static class ClientBaseTransformation
    {
        /// <summary>
        /// Déterminer s'il faut ou non inclure un chargement des infos Client
        /// </summary>
        /// <param name="champs">Liste des champs à transformer</param>
        /// <returns>Informations du chargement demandé</returns>
        public static ClientChargementEnum ChargementEnum(List<RGChampBase> champs)
        {
            // The result is a combination of flags; with no fields, or none recognised, it stays
            // None.
            ClientChargementEnum client = ClientChargementEnum.None;
            // Each field sets at most one flag, and since OR is idempotent, duplicate fields or
            // several fields of one group add nothing further.
            foreach (RGChampBase champ in champs)
            {
                // Worked example: fields Code, ZlDate1 and GLNLivraison give
                // DonnesCommercialesTiers | ZoneLibre | Gln; a field whose NomId matches no
                // constant in any group is ignored.
                if (string.Equals(champ.NomId, ClientInteropBaseRGChampCst.Code, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(champ.NomId, ClientInteropBaseRGChampCst.Nom, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(champ.NomId, ClientInteropBaseRGChampCst.Email, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(champ.NomId, ClientInteropBaseRGChampCst.EstInutilisable, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(champ.NomId, ClientInteropBaseRGChampCst.EstVisible, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(champ.NomId, ClientInteropBaseRGChampCst.FamilleTiersId, StringComparison.OrdinalIgnoreCase)
                    )
                {
                    client |= ClientChargementEnum.DonnesCommercialesTiers;
                    // continue skips the later group tests once a field has matched, so a field is
                    // counted only in the first group that lists it.
                    continue;
                }

                // Excise and VAT numbers, outstanding amount, and line and footer discount rates
                // all call for the financial part of the client.
                if (string.Equals(champ.NomId, ClientInteropBaseRGChampCst.NrAccise, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(champ.NomId, ClientInteropBaseRGChampCst.NrTva, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(champ.NomId, ClientInteropBaseRGChampCst.MontantEncours, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(champ.NomId, ClientInteropBaseRGChampCst.TauxRemiseLigneDocument, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(champ.NomId, ClientInteropBaseRGChampCst.TauxRemisePiedDocument, StringComparison.OrdinalIgnoreCase)
                    )
                {
                    client |= ClientChargementEnum.DonnesFinancieresTiers;
                    continue;
                }

                // The delivery remark field is the only one that sets the Remarques flag.
                if (string.Equals(champ.NomId, ClientInteropBaseRGChampCst.RemarqueLivraison, StringComparison.OrdinalIgnoreCase))
                {
                    client |= ClientChargementEnum.Remarques;
                    continue;
                }

                // The note block and the sixteen free-zone fields (alpha, list, date and numeric)
                // all map to the single ZoneLibre flag.
                if (string.Equals(champ.NomId, ClientInteropBaseRGChampCst.BlocNote, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(champ.NomId, ClientInteropBaseRGChampCst.ZlAlpha1, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(champ.NomId, ClientInteropBaseRGChampCst.ZlAlpha2, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(champ.NomId, ClientInteropBaseRGChampCst.ZlAlpha3, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(champ.NomId, ClientInteropBaseRGChampCst.ZlAlpha4, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(champ.NomId, ClientInteropBaseRGChampCst.ZlList1, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(champ.NomId, ClientInteropBaseRGChampCst.ZlList2, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(champ.NomId, ClientInteropBaseRGChampCst.ZlList3, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(champ.NomId, ClientInteropBaseRGChampCst.ZlList4, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(champ.NomId, ClientInteropBaseRGChampCst.ZlList5, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(champ.NomId, ClientInteropBaseRGChampCst.ZlList6, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(champ.NomId, ClientInteropBaseRGChampCst.ZlDate1, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(champ.NomId, ClientInteropBaseRGChampCst.ZlDate2, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(champ.NomId, ClientInteropBaseRGChampCst.ZlNum1, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(champ.NomId, ClientInteropBaseRGChampCst.ZlNum2, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(champ.NomId, ClientInteropBaseRGChampCst.ZlNum3, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(champ.NomId, ClientInteropBaseRGChampCst.ZlNum4, StringComparison.OrdinalIgnoreCase)
                    )
                {
                    client |= ClientChargementEnum.ZoneLibre;
                    continue;
                }

                // Either GLN, billing or delivery, is enough to request the Gln load.
                if (string.Equals(champ.NomId, ClientInteropBaseRGChampCst.GLNFacturation, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(champ.NomId, ClientInteropBaseRGChampCst.GLNLivraison, StringComparison.OrdinalIgnoreCase)
                    )
                {
                    client |= ClientChargementEnum.Gln;
                    continue;
                }

                // The central account field is the only one that sets CompteCentralisateur.
                if (string.Equals(champ.NomId, ClientInteropBaseRGChampCst.CompteCentralisateur, StringComparison.OrdinalIgnoreCase)
                    )
                {
                    client |= ClientChargementEnum.CompteCentralisateur;
                    continue;
                }

            }
            // The caller receives the combined flags; a null field list throws
            // NullReferenceException at the foreach before anything is returned.
            return client;
        }
    }
}
