/*
 * Converts general accounting parameters between the ParamGenCompta entity and a list of property
 * rows shown in the UI, and maps each row kind to the account range its value must fall in.
 * ParamGenComptaVersListeLigneProprieteUI builds the rows, and AlimenterDepuisListeLignePropriete
 * writes edited rows back by their ContentType, so the two must handle the same row kinds.
 * AlimenterDepuisComptaDossierParam overwrites the client and supplier radicals with the values
 * from the accounting file parameters. DonnerIntervallePourPropriete gives the range for a row
 * kind and throws for the boolean VAT row.
 */
namespace Lanlavik.GC.GestionCom.Compta
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using Lanlavik.GC.Common;
    using Lanlavik.Rights;
    using Lanlavik.Windows;

    /// <summary>
    ///     regles de gestion associées au param géné compta
    /// </summary>
    public static class ParamGenComptaUIRules
    {
        /// <summary>
        ///     alimenter depuis compta dossier param.
        /// </summary>
        /// <param name="paramGenCompta">
        ///     The param gen compta.
        /// </param>
        /// <param name="comptaDossierParam">
        ///     The compta dossier param.
        /// </param>
        public static void AlimenterDepuisComptaDossierParam(ParamGenCompta paramGenCompta, Compta.ComptaDossierParam comptaDossierParam)
        {
            // Only these two radicals are copied; every other property of paramGenCompta keeps its
            // value. A null argument raises NullReferenceException.
            paramGenCompta.RadicalComptesClients = comptaDossierParam.CodeRadicalClient;
            paramGenCompta.RadicalComptesFournisseurs = comptaDossierParam.CodeRadicalFournisseur;
        }

        /// <summary>
        ///     The alimenter depuis liste propriete param gen compta ui.
        /// </summary>
        /// <param name="paramGenCompta">
        ///     The param gen compta.
        /// </param>
        /// <param name="listeProprietes">
        ///     The liste proprietes.
        /// </param>
        public static void AlimenterDepuisListeLignePropriete(ParamGenCompta paramGenCompta, IList<LigneProprieteParamGenComptaUI> listeProprietes)
        {
            // Rows are applied in list order, so if two rows carry the same ContentType, the later
            // row's value wins.
            foreach (LigneProprieteParamGenComptaUI ligneProprieteParamGenComptaUi in listeProprietes)
            {
                // Row kinds without a case here are skipped, leaving the matching property
                // unchanged.
                switch (ligneProprieteParamGenComptaUi.ContentType)
                {
                    case TypeProprieteParamGenComptaUIEnum.Clients:
                        // The "as string" conversion yields null instead of throwing when Valeur
                        // is not a string, so a row holding, for example, an int clears the
                        // radical.
                        paramGenCompta.RadicalComptesClients = ligneProprieteParamGenComptaUi.Valeur as string;
                        break;
                    case TypeProprieteParamGenComptaUIEnum.ClientsPrimeurs:
                        paramGenCompta.RadicalComptesClientsPrimeurs =
                            ligneProprieteParamGenComptaUi.Valeur as string;
                        break;
                    case TypeProprieteParamGenComptaUIEnum.Fournisseurs:
                        paramGenCompta.RadicalComptesFournisseurs = ligneProprieteParamGenComptaUi.Valeur as string;
                        break;
                    case TypeProprieteParamGenComptaUIEnum.CentralisateurClient:
                        paramGenCompta.CompteCentralisateurClient =
                            ligneProprieteParamGenComptaUi.Valeur as string;
                        break;
                    case TypeProprieteParamGenComptaUIEnum.CentralisateurClientPrimeur:
                        paramGenCompta.CompteCentralisateurClientPrimeur =
                            ligneProprieteParamGenComptaUi.Valeur as string;
                        break;
                    case TypeProprieteParamGenComptaUIEnum.CentralisateurFournisseur:
                        paramGenCompta.CompteCentralisateurFournisseur =
                            ligneProprieteParamGenComptaUi.Valeur as string;
                        break;
                    case TypeProprieteParamGenComptaUIEnum.AutoliquidationTVA:
                        // Unlike the string rows, this unboxing cast throws if Valeur is null or
                        // not a bool, so this row must always carry a bool.
                        paramGenCompta.AutoliquidationTVA = (bool)ligneProprieteParamGenComptaUi.Valeur;
                        break;
                }
            }
        }

        /// <summary>
        ///     The param gen compta vers liste ligne propriete ui.
        /// </summary>
        /// <param name="param">
        ///     The param.
        /// </param>
        /// <returns>
        ///     The <see cref="List" />.
        /// </returns>
        public static List<LigneProprieteParamGenComptaUI> ParamGenComptaVersListeLigneProprieteUI(ParamGenCompta param)
        {
            // Rows are added in a fixed order: radicals, then centralising accounts, then VAT
            // reverse charge. Callers receive them in that order.
            List<LigneProprieteParamGenComptaUI> listeProprietes = new List<LigneProprieteParamGenComptaUI>();

            // The client and supplier radicals are always read-only in this list, while the
            // centralising accounts and the VAT flag are always editable.
            listeProprietes.Add(new LigneProprieteParamGenComptaUI
                                {
                                    Valeur = param.RadicalComptesClients,
                                    ContentType = TypeProprieteParamGenComptaUIEnum.Clients,
                                    Groupe = GroupeProprieteParamGenComptaUIEnum.Radical,
                                    RightType = RightType.ReadOnly
                                });

            // The primeur rows are added only when EstLogicielViticole is true, giving seven rows
            // instead of five. When they are absent, writing the rows back leaves the primeur
            // properties untouched.
            if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole)
            {
                // Unlike the other two radicals, which are fixed read-only, this row's right
                // depends on the entity's EstModifiableRadicalComptesClientsPrimeurs flag.
                listeProprietes.Add(new LigneProprieteParamGenComptaUI
                                    {
                                        Valeur = param.RadicalComptesClientsPrimeurs,
                                        ContentType = TypeProprieteParamGenComptaUIEnum.ClientsPrimeurs,
                                        Groupe = GroupeProprieteParamGenComptaUIEnum.Radical,
                                        RightType = param.EstModifiableRadicalComptesClientsPrimeurs ? RightType.Update : RightType.ReadOnly
                                    });
            }

            listeProprietes.Add(new LigneProprieteParamGenComptaUI
                                {
                                    Valeur = param.RadicalComptesFournisseurs,
                                    ContentType = TypeProprieteParamGenComptaUIEnum.Fournisseurs,
                                    Groupe = GroupeProprieteParamGenComptaUIEnum.Radical,
                                    RightType = RightType.ReadOnly
                                });

            listeProprietes.Add(new LigneProprieteParamGenComptaUI
                                {
                                    Valeur = param.CompteCentralisateurClient,
                                    ContentType = TypeProprieteParamGenComptaUIEnum.CentralisateurClient,
                                    Groupe = GroupeProprieteParamGenComptaUIEnum.Centralisateur,
                                    RightType = RightType.Update
                                });

            // The same context check as for the primeur radical, so the primeur centralising row
            // is added under the same condition.
            if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole)
            {
                listeProprietes.Add(
                    new LigneProprieteParamGenComptaUI
                    {
                        Valeur = param.CompteCentralisateurClientPrimeur,
                        ContentType = TypeProprieteParamGenComptaUIEnum.CentralisateurClientPrimeur,
                        Groupe = GroupeProprieteParamGenComptaUIEnum.Centralisateur,
                        RightType = RightType.Update
                    });
            }

            listeProprietes.Add(
                new LigneProprieteParamGenComptaUI
                {
                    Valeur = param.CompteCentralisateurFournisseur,
                    ContentType = TypeProprieteParamGenComptaUIEnum.CentralisateurFournisseur,
                    Groupe = GroupeProprieteParamGenComptaUIEnum.Centralisateur,
                    RightType = RightType.Update
                });

            // Valeur is a boxed bool here, which matches the bool cast used when the row is
            // written back.
            listeProprietes.Add(
                new LigneProprieteParamGenComptaUI
                {
                    Valeur = param.AutoliquidationTVA,
                    ContentType = TypeProprieteParamGenComptaUIEnum.AutoliquidationTVA,
                    Groupe = GroupeProprieteParamGenComptaUIEnum.AutoliquidationTVA,
                    RightType = RightType.Update
                });

            return listeProprietes;
        }

        /// <summary>
        ///     Permet d'obtenir de noter l'intervalle de caractères autorisés en fonction de la propriétés
        /// </summary>
        public static IntervalleCompteEnum DonnerIntervallePourPropriete(TypeProprieteParamGenComptaUIEnum propriete)
        {
            // The radical and the centralising account of the same party share one interval. For
            // example, both Fournisseurs and CentralisateurFournisseur map to
            // IntervalleCompteEnum.Fournisseur.
            switch (propriete)
            {
                case TypeProprieteParamGenComptaUIEnum.Clients:
                case TypeProprieteParamGenComptaUIEnum.CentralisateurClient:
                    return IntervalleCompteEnum.Client;
                case TypeProprieteParamGenComptaUIEnum.ClientsPrimeurs:
                case TypeProprieteParamGenComptaUIEnum.CentralisateurClientPrimeur:
                    return IntervalleCompteEnum.Primeur;
                case TypeProprieteParamGenComptaUIEnum.Fournisseurs:
                case TypeProprieteParamGenComptaUIEnum.CentralisateurFournisseur:
                    return IntervalleCompteEnum.Fournisseur;
                // The VAT row holds a bool, not an account number, so asking for its interval
                // throws ArgumentException instead of returning a value.
                case TypeProprieteParamGenComptaUIEnum.AutoliquidationTVA:
                    throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "The property {0} isn't bound to an interval", propriete.ToString()));
                // Any value without a case here, including an integer cast to the enum that
                // matches no member, gets Aucun rather than an exception.
                default:
                    return IntervalleCompteEnum.Aucun;
            }
        }
    }
}
