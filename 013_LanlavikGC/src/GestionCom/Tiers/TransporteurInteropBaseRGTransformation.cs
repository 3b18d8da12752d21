/*
 * Links TransporteurExpedition objects to DataRow columns described by RGChampBase fields.
 * ChargementEnum maps a field list to the TransporteurChargementEnum flags needed to load those
 * fields. Those flags can be passed to the interop-to-expedition transformation so that only the
 * required parts are built. RenseignerColonnesInterop then writes each field's value into the row,
 * using NomId to choose the value and NomRG as the column name. It does this through two private
 * RenvoyerValeur overloads, one for string columns and one for double columns. Every field name is
 * compared case-insensitively.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Classe de transformation d'un transporteur interop.
    /// </summary>
    public static class TransporteurInteropBaseRGTransformation
    {
        /// <summary>
        /// Renvoyer le chargement associé aux champs.
        /// </summary>
        /// <param name="champs">Les champs.</param>
        /// <returns>Le chargement associé aux champs.</returns>
        public static TiersCst.TransporteurChargementEnum ChargementEnum(List<RGChampBase> champs)
        {
            // The result starts at None and gathers flags with bitwise OR, so a repeated field
            // adds nothing new. Example: fields matching Ville and NrTva give Adresse |
            // ReferencesAdmin, and an empty list returns None.
            TiersCst.TransporteurChargementEnum retour = TiersCst.TransporteurChargementEnum.None;
            // A field matching none of the constants falls through every branch and leaves the
            // result unchanged.
            foreach (RGChampBase c in champs)
            {
                // Code, LivrNousMeme and BlocNote are always copied by the transformation, so they
                // need no extra load flag.
                if (string.Equals(c.NomId, TransporteurInteropBaseRGChampCst.Code, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(c.NomId, TransporteurInteropBaseRGChampCst.LivrNousMeme, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(c.NomId, TransporteurInteropBaseRGChampCst.BlocNote, StringComparison.OrdinalIgnoreCase)
                  )
                {
                    // OR-ing None leaves the value as it was; this branch only keeps these names
                    // from reaching the later tests.
                    retour |= TiersCst.TransporteurChargementEnum.None;
                }
                else if (string.Equals(c.NomId, TransporteurInteropBaseRGChampCst.Libelle, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(c.NomId, TransporteurInteropBaseRGChampCst.CodePostal, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(c.NomId, TransporteurInteropBaseRGChampCst.Ville, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(c.NomId, TransporteurInteropBaseRGChampCst.Pays, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(c.NomId, TransporteurInteropBaseRGChampCst.Fax1, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(c.NomId, TransporteurInteropBaseRGChampCst.Fax2, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(c.NomId, TransporteurInteropBaseRGChampCst.Telephone1, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(c.NomId, TransporteurInteropBaseRGChampCst.Telephone2, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(c.NomId, TransporteurInteropBaseRGChampCst.Telephone3, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(c.NomId, TransporteurInteropBaseRGChampCst.TypeUtilisationFax1, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(c.NomId, TransporteurInteropBaseRGChampCst.TypeUtilisationFax2, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(c.NomId, TransporteurInteropBaseRGChampCst.TypeUtilisationTelephone1, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(c.NomId, TransporteurInteropBaseRGChampCst.TypeUtilisationTelephone2, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(c.NomId, TransporteurInteropBaseRGChampCst.TypeUtilisationTelephone3, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(c.NomId, TransporteurInteropBaseRGChampCst.Adresse, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(c.NomId, TransporteurInteropBaseRGChampCst.Titre, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(c.NomId, TransporteurInteropBaseRGChampCst.Prenom, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(c.NomId, TransporteurInteropBaseRGChampCst.Email, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(c.NomId, TransporteurInteropBaseRGChampCst.Nom, StringComparison.OrdinalIgnoreCase)
                  )
                {
                    // Every contact and address field, including Titre, Prenom, Email and the
                    // combined Adresse text, needs the Adresse flag so that transporteur.Adresse
                    // is filled. Nom also lands here, although the transformation sets the
                    // carrier's Nom whenever the interop address exists.
                    retour |= TiersCst.TransporteurChargementEnum.Adresse;
                }
                else if (string.Equals(c.NomId, TransporteurInteropBaseRGChampCst.NrAccise, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(c.NomId, TransporteurInteropBaseRGChampCst.NrTva, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(c.NomId, TransporteurInteropBaseRGChampCst.NrClient, StringComparison.OrdinalIgnoreCase)
                  )
                {
                    // The three administrative numbers need ReferencesAdmin. Without it,
                    // ReferenceAdministrative stays unset and the string overload returns null for
                    // them.
                    retour |= TiersCst.TransporteurChargementEnum.ReferencesAdmin;
                }
                else if (string.Equals(c.NomId, TransporteurInteropBaseRGChampCst.MontantFraisContreRemboursement, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(c.NomId, TransporteurInteropBaseRGChampCst.MontantFraisFixe, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(c.NomId, TransporteurInteropBaseRGChampCst.MontantFraisFranco, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(c.NomId, TransporteurInteropBaseRGChampCst.MontantFraisPortAvance, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(c.NomId, TransporteurInteropBaseRGChampCst.MontantFraisPortDu, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(c.NomId, TransporteurInteropBaseRGChampCst.Unite, StringComparison.OrdinalIgnoreCase)
                  )
                {
                    // The fixed-cost amounts and the transport unit need FraisPort. The geographic
                    // zones carried by FraisPort have no field of their own here.
                    retour |= TiersCst.TransporteurChargementEnum.FraisPort;
                }
            }

            // The returned flags are meant to be combined into a single load request, not tested
            // one by one.
            return retour;
        }



        /// <summary>
        /// Renseigner les colonnes de la ligne contenant les infos du transporteur interop.
        /// </summary>
        /// <param name="ligne">La ligne.</param>
        /// <param name="listeChampTrans">La liste de champs des colonnes.</param>
        /// <param name="transporteur">Le transporteur interop qui contient les informations.</param>
        public static void RenseignerColonnesInterop(DataRow ligne, List<RGChampBase> listeChampTrans, TransporteurExpedition transporteur)
        {
            // A null carrier leaves the row untouched, and no edit is opened.
            if (transporteur == null )
                return;

            // BeginEdit and EndEdit group the column writes, so the row's changes are committed
            // together at EndEdit rather than one assignment at a time.
            ligne.BeginEdit();
            // These two variables are reused for every field; each RenvoyerValeur call assigns its
            // out parameter before it is read.
            string stringValue;
            double? doubleValue;
            // Fields are handled according to TypeValeur. A field whose type is neither string nor
            // Double is skipped. So is one whose NomId has no case in the matching overload, since
            // that overload returns null.
            foreach (RGChampBase champTrans in listeChampTrans)
            {
                // The type test is exact: typeof(Double) matches only double, so a field typed as
                // nullable double or another numeric type takes neither branch.
                if (champTrans.TypeValeur == typeof(string))
                {
                    RenvoyerValeur(champTrans, transporteur, out stringValue);
                    // A null value leaves the column's existing content in place instead of
                    // writing DBNull.
                    if (stringValue != null)
                        ligne[champTrans.NomRG] = stringValue;
                }
                else if (champTrans.TypeValeur == typeof(Double))
                {
                    RenvoyerValeur(champTrans, transporteur, out doubleValue);
                    // Only double values that are present are written. The double overload knows
                    // only the five fixed-cost amounts, so other Double fields keep their current
                    // content.
                    if (doubleValue.HasValue)
                        ligne[champTrans.NomRG] = doubleValue;
                }
            }
            ligne.EndEdit();
        }
        
        /// <summary>
        /// Renvoyer la valeur du champ.
        /// </summary>
        /// <param name="champTrans">Le champ du transporteur interop.</param>
        /// <param name="transporteur">Le transporteur interop.</param>
        /// <param name="valeur">La valeur du transporteur.</param>
        private static void RenvoyerValeur(RGChampBase champTrans, TransporteurExpedition transporteur, out double? valeur)
        {
            // Maps the five fixed-cost field names to amounts read from FraisPort.FraisFixe. A
            // missing carrier or FraisPort yields null, as does any other NomId, so the Unite
            // field gets nothing here and is handled as a string.
            if (string.Equals(champTrans.NomId, TransporteurInteropBaseRGChampCst.MontantFraisContreRemboursement, StringComparison.OrdinalIgnoreCase))
                valeur = (transporteur == null || transporteur.FraisPort == null) ? (double?)null : transporteur.FraisPort.FraisFixe.ContreRemboursement;
            else if (string.Equals(champTrans.NomId, TransporteurInteropBaseRGChampCst.MontantFraisFixe, StringComparison.OrdinalIgnoreCase))
                valeur = (transporteur == null || transporteur.FraisPort == null) ? (double?)null : transporteur.FraisPort.FraisFixe.Fixe;
            else if (string.Equals(champTrans.NomId, TransporteurInteropBaseRGChampCst.MontantFraisFranco, StringComparison.OrdinalIgnoreCase))
                valeur = (transporteur == null || transporteur.FraisPort == null) ? (double?)null : transporteur.FraisPort.FraisFixe.FrancoPort;
            else if (string.Equals(champTrans.NomId, TransporteurInteropBaseRGChampCst.MontantFraisPortAvance, StringComparison.OrdinalIgnoreCase))
                valeur = (transporteur == null || transporteur.FraisPort == null) ? (double?)null : transporteur.FraisPort.FraisFixe.Avance;
            else if (string.Equals(champTrans.NomId, TransporteurInteropBaseRGChampCst.MontantFraisPortDu, StringComparison.OrdinalIgnoreCase))
                valeur = (transporteur == null || transporteur.FraisPort == null) ? (double?)null : transporteur.FraisPort.FraisFixe.Du;
            else
                valeur = null;
        }

        /// <summary>
        /// Renvoyer la valeur du champ.
        /// </summary>
        /// <param name="champTrans">Le champ du transporteur interop.</param>
        /// <param name="transporteur">Le transporteur interop.</param>
        /// <param name="valeur">La valeur du transporteur.</param>
        private static void RenvoyerValeur(RGChampBase champTrans, TransporteurExpedition transporteur, out string valeur)
        {
            // NomId is compared against each constant in turn, and the first match wins; anything
            // unmatched yields null. Most branches return null when the carrier, or the part they
            // read (Adresse, ReferenceAdministrative or FraisPort), is absent, and the caller then
            // leaves the column unchanged. Phone and fax usage types and the transport unit are
            // turned into their data value by EnumHelper.GetDataValue. A usage type with no value
            // gives null. LivrNousMeme always yields CODE_OUI or CODE_NON, even for a null
            // carrier, so that column is always written. Adresse is built by
            // AdressePostaleRules.AdresseVilleCp.
            if (string.Equals(champTrans.NomId, TransporteurInteropBaseRGChampCst.Code, StringComparison.OrdinalIgnoreCase))
                valeur = transporteur == null ? null : transporteur.Code;
            else if (string.Equals(champTrans.NomId, TransporteurInteropBaseRGChampCst.Nom, StringComparison.OrdinalIgnoreCase))
                valeur = transporteur == null ? null : transporteur.Nom;
            else if (string.Equals(champTrans.NomId, TransporteurInteropBaseRGChampCst.Libelle, StringComparison.OrdinalIgnoreCase))
                valeur = (transporteur == null || transporteur.Adresse == null) ? null : transporteur.Adresse.Libelle;
            else if (string.Equals(champTrans.NomId, TransporteurInteropBaseRGChampCst.CodePostal, StringComparison.OrdinalIgnoreCase))
                valeur = (transporteur == null || transporteur.Adresse == null) ? null : transporteur.Adresse.CodePostal;
            else if (string.Equals(champTrans.NomId, TransporteurInteropBaseRGChampCst.Ville, StringComparison.OrdinalIgnoreCase))
                valeur = (transporteur == null || transporteur.Adresse == null) ? null : transporteur.Adresse.Ville;
            else if (string.Equals(champTrans.NomId, TransporteurInteropBaseRGChampCst.Pays, StringComparison.OrdinalIgnoreCase))
                valeur = (transporteur == null || transporteur.Adresse == null) ? null : transporteur.Adresse.Pays;
            else if (string.Equals(champTrans.NomId, TransporteurInteropBaseRGChampCst.Telephone1, StringComparison.OrdinalIgnoreCase))
                valeur = (transporteur == null || transporteur.Adresse == null) ? null : transporteur.Adresse.Telephone1;
            else if (string.Equals(champTrans.NomId, TransporteurInteropBaseRGChampCst.Telephone2, StringComparison.OrdinalIgnoreCase))
                valeur = (transporteur == null || transporteur.Adresse == null) ? null : transporteur.Adresse.Telephone2;
            else if (string.Equals(champTrans.NomId, TransporteurInteropBaseRGChampCst.Telephone3, StringComparison.OrdinalIgnoreCase))
                valeur = (transporteur == null || transporteur.Adresse == null) ? null : transporteur.Adresse.Telephone3;
            else if (string.Equals(champTrans.NomId, TransporteurInteropBaseRGChampCst.Fax1, StringComparison.OrdinalIgnoreCase))
                valeur = (transporteur == null || transporteur.Adresse == null) ? null : transporteur.Adresse.Fax1;
            else if (string.Equals(champTrans.NomId, TransporteurInteropBaseRGChampCst.Fax2, StringComparison.OrdinalIgnoreCase))
                valeur = (transporteur == null || transporteur.Adresse == null) ? null : transporteur.Adresse.Fax2;
            else if (string.Equals(champTrans.NomId, TransporteurInteropBaseRGChampCst.TypeUtilisationTelephone1, StringComparison.OrdinalIgnoreCase))
                valeur = (transporteur == null || transporteur.Adresse == null || !transporteur.Adresse.TypeUtilisationTelephone1.HasValue ) ? null : Lanlavik.Data.EnumHelper.GetDataValue<CommonCst.TypeUtilisationTelephoneEnum>(transporteur.Adresse.TypeUtilisationTelephone1.Value);
            else if (string.Equals(champTrans.NomId, TransporteurInteropBaseRGChampCst.TypeUtilisationTelephone2, StringComparison.OrdinalIgnoreCase))
                valeur = (transporteur == null || transporteur.Adresse == null || !transporteur.Adresse.TypeUtilisationTelephone2.HasValue ) ? null : Lanlavik.Data.EnumHelper.GetDataValue<CommonCst.TypeUtilisationTelephoneEnum>(transporteur.Adresse.TypeUtilisationTelephone2.Value);
            else if (string.Equals(champTrans.NomId, TransporteurInteropBaseRGChampCst.TypeUtilisationTelephone3, StringComparison.OrdinalIgnoreCase))
                valeur = (transporteur == null || transporteur.Adresse == null || !transporteur.Adresse.TypeUtilisationTelephone3.HasValue ) ? null : Lanlavik.Data.EnumHelper.GetDataValue<CommonCst.TypeUtilisationTelephoneEnum>(transporteur.Adresse.TypeUtilisationTelephone3.Value);
            else if (string.Equals(champTrans.NomId, TransporteurInteropBaseRGChampCst.TypeUtilisationFax1, StringComparison.OrdinalIgnoreCase))
                valeur = (transporteur == null || transporteur.Adresse == null || !transporteur.Adresse.TypeUtilisationFax1.HasValue ) ? null : Lanlavik.Data.EnumHelper.GetDataValue<CommonCst.TypeUtilisationTelephoneEnum>(transporteur.Adresse.TypeUtilisationFax1.Value);
            else if (string.Equals(champTrans.NomId, TransporteurInteropBaseRGChampCst.TypeUtilisationFax2, StringComparison.OrdinalIgnoreCase))
                valeur = (transporteur == null || transporteur.Adresse == null || !transporteur.Adresse.TypeUtilisationFax2.HasValue ) ? null : Lanlavik.Data.EnumHelper.GetDataValue<CommonCst.TypeUtilisationTelephoneEnum>(transporteur.Adresse.TypeUtilisationFax2.Value) ;
            else if (string.Equals(champTrans.NomId, TransporteurInteropBaseRGChampCst.NrAccise, StringComparison.OrdinalIgnoreCase))
                valeur = (transporteur == null || transporteur.ReferenceAdministrative == null) ? null : transporteur.ReferenceAdministrative.NrAccise;
            else if (string.Equals(champTrans.NomId, TransporteurInteropBaseRGChampCst.NrTva, StringComparison.OrdinalIgnoreCase))
                valeur = (transporteur == null || transporteur.ReferenceAdministrative == null) ? null : transporteur.ReferenceAdministrative.NrTva;
            else if (string.Equals(champTrans.NomId, TransporteurInteropBaseRGChampCst.NrClient, StringComparison.OrdinalIgnoreCase))
                valeur = (transporteur == null || transporteur.ReferenceAdministrative == null) ? null : transporteur.ReferenceAdministrative.NrClient;
            else if (string.Equals(champTrans.NomId, TransporteurInteropBaseRGChampCst.Unite, StringComparison.OrdinalIgnoreCase))
                valeur = (transporteur == null || transporteur.FraisPort == null) ? null : Lanlavik.Data.EnumHelper.GetDataValue<GestionCom.Expeditions.ExpeditionCst.UniteTransportEnum>(transporteur.FraisPort.Unite);
            else if (string.Equals(champTrans.NomId, TransporteurInteropBaseRGChampCst.Titre, StringComparison.OrdinalIgnoreCase))
                valeur = (transporteur == null || transporteur.Adresse == null) ? null : transporteur.Adresse.Titre;
            else if (string.Equals(champTrans.NomId, TransporteurInteropBaseRGChampCst.Prenom, StringComparison.OrdinalIgnoreCase))
                valeur = (transporteur == null || transporteur.Adresse == null) ? null : transporteur.Adresse.Prenom;
            else if (string.Equals(champTrans.NomId, TransporteurInteropBaseRGChampCst.LivrNousMeme, StringComparison.OrdinalIgnoreCase))
                valeur = (transporteur != null && transporteur.LivreNousMeme) ? CommonCst.CODE_OUI : CommonCst.CODE_NON;
            else if (string.Equals(champTrans.NomId, TransporteurInteropBaseRGChampCst.Adresse, StringComparison.OrdinalIgnoreCase))
                valeur = (transporteur == null || transporteur.Adresse == null) ? null : AdressePostaleRules.AdresseVilleCp(transporteur.Adresse);
            else if (string.Equals(champTrans.NomId, TransporteurInteropBaseRGChampCst.Email, StringComparison.OrdinalIgnoreCase))
                valeur = (transporteur == null || transporteur.Adresse == null) ? null : transporteur.Adresse.EMail;
            else if (string.Equals(champTrans.NomId, TransporteurInteropBaseRGChampCst.BlocNote, StringComparison.OrdinalIgnoreCase))
                valeur = (transporteur == null) ? null : transporteur.BlocNote;
            else
                valeur = null;

        }
    }

}
