/*
 * Applies one batch of property edits to a list of clients or of suppliers and saves them all
 * through a single data-access session. The public entry point reads the edit list once to work
 * out which parts of each tiers must be loaded, and picks out the denomination-type and
 * excise-status edits. Then, for each id, it loads the tiers, makes sure it has a delivery
 * address, converts its denomination type, runs every edit through a shared switch and a
 * role-specific switch, and saves the tiers and its delivery addresses. The first failure stops
 * the batch, and the session is completed only when every tiers has been saved. The country list
 * and the invoicing company are cached in static fields shared by every call, the company behind a
 * lock.
 */
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Services;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.GC.Common.Entreprises;
using Lanlavik.GC.Common.Services;
using Lanlavik.GC.Common.Tiers;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TiersCst = Lanlavik.GC.GestionCom.Tiers.TiersCst;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Keeps no instance state: every field is static, so the country list and invoicing company
    /// cached by GererPaysTaxation are shared by all instances and all callers.
    /// </summary>
    public class MiseAJourGroupeeTiersService : IMiseAJourGroupeeTiersService
    {
        /// <summary>
        /// Holds the invoicing company for every caller of this class, not just for one batch.
        /// GererPaysTaxation loads it on first need from the societeCouranteId of that call, and
        /// reloads it when a call passes another societeCouranteId.
        /// </summary>
        private static BusinessResult<Lanlavik.GC.Common.Tiers.EntrepriseFacturante> EntrepriseCourante { get; set; }

        /// <summary>
        /// Id of the company held in EntrepriseCourante, compared with each call's
        /// societeCouranteId to decide whether the cached company can be reused; it is read and
        /// written only inside the lock.
        /// </summary>
        private static Guid _entrepriseCouranteId;

        /// <summary>
        /// Guards EntrepriseCourante and _entrepriseCouranteId together, so one caller never sees a
        /// company paired with another company's id.
        /// </summary>
        private static readonly object _verrouEntrepriseCourante = new object();

        #region == Méthodes Publiques ==
        /// <summary>
        /// Returns, in Value, the ids of the tiers that were updated and saved, in the order of
        /// listeTiersId. Each id is processed as load, edit, save before the next one starts; on
        /// the first failure the result carries the error and only the ids saved before it.
        /// </summary>
        public BusinessResult<List<Guid>> SauverTiersSuiteMajGroupee(List<MajGroupeeClientFournisseurDetail> listeMajGroupeeTiers, List<Guid> listeTiersId,
                                                                     TypeTiersEnum typeTiers, Guid societeCouranteId)
        {
            // listeTiersId is checked before the session is opened, while listeMajGroupeeTiers is
            // only checked inside the using block.
            Requires.NotNull(listeTiersId, nameof(listeTiersId));

            BusinessResult<List<Guid>> brRetour = new BusinessResult<List<Guid>>();
            // Filled one id at a time, each only after that tiers and its delivery addresses were
            // saved, so on an early return it lists exactly the tiers handled before the failure.
            brRetour.Value = new List<Guid>();

            // Every load and save for the whole batch runs inside this session; leaving the block
            // by an early return skips Complete, so the session is disposed without being
            // completed.
            using (GCDataAccessSession dataAccess = new GCDataAccessSession(brRetour, typeof(MiseAJourGroupeeTiersService)))
            {
                Requires.NotNull(listeMajGroupeeTiers, nameof(listeMajGroupeeTiers));

                // Récupérer les infos à charger (client ou fournisseur):
                InfosAChargerClientEnum infosAChargerClient = InfosAChargerClientEnum.AucuneInfo;
                // The load flags are built once from the edit list and reused for every tiers. A
                // typeTiers that is neither Client nor Fournisseur leaves both at AucuneInfo, runs
                // no loop below, and ends with a successful, empty result and a completed session.
                InfosAChargerFournisseurEnum infosAChargerFournisseur = InfosAChargerFournisseurEnum.AucuneInfo;
                if (typeTiers == TypeTiersEnum.Client)
                {
                    infosAChargerClient = ConstruireInfosAChargerClient(listeMajGroupeeTiers);
                }
                else if (typeTiers == TypeTiersEnum.Fournisseur)
                {
                    infosAChargerFournisseur = ConstruireInfosAChargerFournisseur(listeMajGroupeeTiers);
                }

                // These two edits need work before the generic per-property switches run (a type
                // conversion, an excise status change), so they are passed separately; neither
                // switch has a case for them.
                MajGroupeeClientFournisseurDetail miseA_JourtypeDenomination = null;
                MajGroupeeClientFournisseurDetail miseA_JourStatus_Accise = null;

                // If the list holds several entries for the same one of these two properties, each
                // later entry overwrites the earlier one, so the last entry in list order is the
                // one applied.
                foreach (MajGroupeeClientFournisseurDetail mgt in listeMajGroupeeTiers)
                {
                    if (mgt.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.TypeDenomination)
                    {
                        miseA_JourtypeDenomination = mgt;
                    }

                    if (mgt.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.StatusMvtProduitsAccises)
                    {
                        miseA_JourStatus_Accise = mgt;
                    }
                }

                if (typeTiers == TypeTiersEnum.Client)
                {
                    foreach (Guid clientId in listeTiersId)
                    {
                        // Merging each tiers result into brRetour accumulates messages from every
                        // processed tiers; IsSuccess is tested right after so the id is only added
                        // for a tiers that went through.
                        brRetour.Merge(ChargerMettreAJourClient(clientId, infosAChargerClient, listeMajGroupeeTiers,
                                                                miseA_JourtypeDenomination, miseA_JourStatus_Accise, societeCouranteId));

                        // Stops at the first failing client: later ids are neither loaded nor
                        // saved and Complete is not reached.
                        if (!brRetour.IsSuccess) { return brRetour; }
                        brRetour.Value.Add(clientId);
                    }
                }
                else if (typeTiers == TypeTiersEnum.Fournisseur)
                {
                    foreach (Guid fournisseurId in listeTiersId)
                    {
                        brRetour.Merge(ChargerMettreAJourFournisseur(fournisseurId, infosAChargerFournisseur, listeMajGroupeeTiers,
                                                                     miseA_JourtypeDenomination, miseA_JourStatus_Accise, societeCouranteId));
                        // Same stop-at-first-failure rule as for clients, so a failing supplier
                        // leaves every later supplier untouched.
                        if (!brRetour.IsSuccess) { return brRetour; }
                        brRetour.Value.Add(fournisseurId);
                    }
                }

                // Only reached after every tiers succeeded or when no tiers was processed, since
                // each failure returns earlier.
                if (brRetour.IsSuccess)
                {
                    dataAccess.Complete();
                }
            }

            return brRetour;
        }
        #endregion

        #region == Méthodes Privées ==
        #region Chargement
        /// <summary>
        /// Loads one supplier with only the parts named by infosAChargerFournisseur, applies the
        /// whole edit list to it, saves it, and then saves its delivery addresses when they were
        /// loaded. Each step returns at once on failure, so nothing after a failed step runs for
        /// this supplier.
        /// </summary>
        private static BusinessResult ChargerMettreAJourFournisseur(Guid fournisseurId, InfosAChargerFournisseurEnum infosAChargerFournisseur,
                                                                    List<MajGroupeeClientFournisseurDetail> listeMajGroupeeTiers,
                                                                    MajGroupeeClientFournisseurDetail miseA_JourtypeDenomination,
                                                                    MajGroupeeClientFournisseurDetail miseA_JourStatus_Accise,
                                                                    Guid societeCouranteId)
        {
            BusinessResult brRetour = new BusinessResult();
            FournisseurService fournisseurService = new FournisseurService();

            // Item1 is the editable supplier; Item2, the extra information returned by the load,
            // is not used here.
            BusinessResult<Tuple<FournisseurSaisie, InformationsRetourClientFournisseur>> brChargerFournisseur = fournisseurService.ChargerFournisseurParId(fournisseurId, infosAChargerFournisseur);
            brRetour.Merge(brChargerFournisseur);
            if (!brRetour.IsSuccess)
            {
                return brRetour;
            }

            // Only checked when delivery addresses were requested. A supplier with none gets one
            // built from its billing address, so the delivery-address edits, which loop over
            // AdressesLivraison, have an address to change and one is then saved below.
            if (infosAChargerFournisseur.HasFlag(InfosAChargerFournisseurEnum.AdressesLivraison) && brChargerFournisseur.Value.Item1.AdressesLivraison.Count == 0)
            {
                AdresseLivraison adresse = AdresseLivraisonRules.CreerAdresseLivraisonAvecAdresseFacturante(brChargerFournisseur.Value.Item1);
                brChargerFournisseur.Value.Item1.AdressesLivraison.Add(adresse);
            }

            // The edits change the loaded object in place; the result carries that same object
            // back for saving.
            BusinessResult<FournisseurSaisie> brMiseAJour = MiseAJourFournisseur(brChargerFournisseur.Value.Item1, listeMajGroupeeTiers,
                                                                                 miseA_JourtypeDenomination, miseA_JourStatus_Accise, societeCouranteId);
            brRetour.Merge(brMiseAJour);
            if (!brRetour.IsSuccess)
            {
                return brRetour;
            }

            // The supplier itself is saved first; its delivery addresses are saved in a separate
            // call afterwards.
            BusinessResult brSauvegarder = fournisseurService.SauverFournisseur(brMiseAJour.Value);
            brRetour.Merge(brSauvegarder);
            if (!brRetour.IsSuccess)
            {
                return brRetour;
            }

            // Delivery addresses are saved only when they were loaded, so a batch with no
            // delivery-address edit never writes them. They are saved against the supplier Id with
            // the Fournisseur tiers type.
            if (infosAChargerFournisseur.HasFlag(InfosAChargerFournisseurEnum.AdressesLivraison))
            {
                BusinessResult brSauvegarderAdresseLivraison = AdresseLivraisonService.SauverAdressesLivraisonsSansStreaming(brMiseAJour.Value.AdressesLivraison,
                                                                                                                             brMiseAJour.Value.Id, TypeTiersEnum.Fournisseur);
                brRetour.Merge(brSauvegarderAdresseLivraison);
                if (!brRetour.IsSuccess)
                {
                    return brRetour;
                }
            }
            return brRetour;
        }

        /// <summary>
        /// Client counterpart of ChargerMettreAJourFournisseur, with two differences: the loaded
        /// client is marked as not synchronised before any edit, and it is saved with validation
        /// rules skipped.
        /// </summary>
        private BusinessResult ChargerMettreAJourClient(Guid clientId, InfosAChargerClientEnum infosAChargerClient,
                                                        List<MajGroupeeClientFournisseurDetail> listeMajGroupeeTiers,
                                                        MajGroupeeClientFournisseurDetail miseA_JourtypeDenomination,
                                                        MajGroupeeClientFournisseurDetail miseA_JourStatus_Accise,
                                                        Guid societeCouranteId)
        {
            BusinessResult brRetour = new BusinessResult();
            ClientService clientService = new ClientService();

            // Item1 is the editable client; Item2 is not used here.
            BusinessResult<Tuple<ClientSaisie, InformationsRetourClientFournisseur>> brChargerClient = clientService.ChargerClientParId(clientId, infosAChargerClient);
            brRetour.Merge(brChargerClient);
            if (!brRetour.IsSuccess)
            {
                return brRetour;
            }
            else
            {
                // Every client touched by the batch is set to NonSynchronise, even when the edits
                // leave its values as they were; the supplier path does not change this field.
                brChargerClient.Value.Item1.EtatSynchroId = EnumHelper.GetDataValue(EtatSynchro.NonSynchronise);

                // As for suppliers, a client with no delivery address gets one built from its
                // billing address, but only when the delivery addresses were loaded for this
                // batch.
                if (infosAChargerClient.HasFlag(InfosAChargerClientEnum.AdressesLivraison) && brChargerClient.Value.Item1.AdressesLivraison.Count == 0)
                {
                    AdresseLivraison adresse = AdresseLivraisonRules.CreerAdresseLivraisonAvecAdresseFacturante(brChargerClient.Value.Item1);
                    brChargerClient.Value.Item1.AdressesLivraison.Add(adresse);
                }

                BusinessResult<ClientSaisie> brMiseAJour = MiseAJourClient(brChargerClient.Value.Item1, listeMajGroupeeTiers,
                                                                           miseA_JourtypeDenomination, miseA_JourStatus_Accise,
                                                                           societeCouranteId);
                brRetour.Merge(brMiseAJour);
                if (!brRetour.IsSuccess)
                {
                    return brRetour;
                }

                // skipValidationRules is passed as true here, while the supplier path calls
                // SauverFournisseur without any such argument.
                BusinessResult brSauvegarder = clientService.SauverClient(brMiseAJour.Value, skipValidationRules: true);
                brRetour.Merge(brSauvegarder);

                if (!brRetour.IsSuccess)
                {
                    return brRetour;
                }

                // Delivery addresses are written only when they were part of the load, and are
                // saved against the client Id with the Client tiers type.
                if (infosAChargerClient.HasFlag(InfosAChargerClientEnum.AdressesLivraison))
                {
                    BusinessResult brSauvegarderAdresseLivraison = AdresseLivraisonService.SauverAdressesLivraisonsSansStreaming(brMiseAJour.Value.AdressesLivraison,
                                                                                                                                 brMiseAJour.Value.Id, TypeTiersEnum.Client);
                    brRetour.Merge(brSauvegarderAdresseLivraison);
                    if (!brRetour.IsSuccess)
                    {
                        return brRetour;
                    }
                }
            }
            return brRetour;
        }
        #endregion

        #region Mise à jour
        /// <summary>
        /// Applies the edits to one client in a fixed order: denomination type first, then excise
        /// status, then each entry of the list through the shared switch and the client switch.
        /// Returns the same client instance in Value, set only when every step succeeded.
        /// </summary>
        private BusinessResult<ClientSaisie> MiseAJourClient(ClientSaisie client, List<MajGroupeeClientFournisseurDetail> listeMajGroupeeTiers, MajGroupeeClientFournisseurDetail miseAJourtypeDenomination, MajGroupeeClientFournisseurDetail miseAJourStatusAccise, Guid societeCouranteId)
        {
            BusinessResult<ClientSaisie> brRetour = new BusinessResult<ClientSaisie>();

            // Must run before the loop: the conversion creates the Entreprise or PersonnePhysique
            // part that the edits write to, and its result decides which of the two parts Titre,
            // Pays and SiteWeb go to.
            BusinessResult<TypeDenomination> brTypeDenomination = TraiterTypeDenomination(client, miseAJourtypeDenomination);
            brRetour.Merge(brTypeDenomination);
            if (!brRetour.IsSuccess)
            {
                return brRetour;
            }

            // Runs after the conversion, so its check of TypeDenomination sees the new type, and
            // before the loop, so a DebitantBoisson edit in the same batch is not yet applied when
            // it reads EstDebitantBoissons.
            GererStatutAccise(client, miseAJourStatusAccise);
            foreach (MajGroupeeClientFournisseurDetail proprieteAMettreAJour in listeMajGroupeeTiers)
            {
                // Changes the shared entry itself, not a copy, so its values stay cleared for
                // every later tiers of the batch; running it again on a cleared entry changes
                // nothing more.
                GererValeurVide(proprieteAMettreAJour);

                // Every entry goes through both switches; each switch ignores the properties it
                // has no case for, so a property is handled by whichever switch lists it.
                BusinessResult brProprieteCommune = MiseAJourProprietesCommunesClientsFournisseurs(client, proprieteAMettreAJour,
                                                                                                   brTypeDenomination.Value, societeCouranteId);

                brRetour.Merge(brProprieteCommune);
                if (!brRetour.IsSuccess)
                {
                    return brRetour;
                }

                // Client-only properties; entries already handled by the shared switch match no
                // case here and leave the client unchanged.
                BusinessResult brProprieteClient = MiseAJourProprietesClients(client, proprieteAMettreAJour);
                brRetour.Merge(brProprieteClient);
                if (!brRetour.IsSuccess)
                {
                    return brRetour;
                }
            }

            brRetour.Value = client;
            return brRetour;
        }

        /// <summary>
        /// Supplier counterpart of MiseAJourClient, with the same order of steps; the only
        /// supplier-specific property is AutoLiquidation.
        /// </summary>
        private static BusinessResult<FournisseurSaisie> MiseAJourFournisseur(FournisseurSaisie fournisseur, List<MajGroupeeClientFournisseurDetail> listeMajGroupeeTiers,
                                                                              MajGroupeeClientFournisseurDetail miseAJourtypeDenomination, MajGroupeeClientFournisseurDetail miseAJourStatusAccise,
                                                                              Guid societeCouranteId)
        {
            BusinessResult<FournisseurSaisie> brRetour = new BusinessResult<FournisseurSaisie>();
            BusinessResult<TypeDenomination> brTypeDenomination = TraiterTypeDenomination(fournisseur, miseAJourtypeDenomination);
            brRetour.Merge(brTypeDenomination);
            if (!brRetour.IsSuccess)
            {
                return brRetour;
            }

            // Same position as in MiseAJourClient: after the type conversion and before any
            // DebitantBoisson or PaysTaxation entry of the loop.
            GererStatutAccise(fournisseur, miseAJourStatusAccise);
            foreach (MajGroupeeClientFournisseurDetail proprieteAMettreAJour in listeMajGroupeeTiers)
            {
                GererValeurVide(proprieteAMettreAJour);

                BusinessResult brProprieteCommune = MiseAJourProprietesCommunesClientsFournisseurs(fournisseur, proprieteAMettreAJour, brTypeDenomination.Value, societeCouranteId);

                brRetour.Merge(brProprieteCommune);
                if (!brRetour.IsSuccess)
                {
                    return brRetour;
                }

                // Returns nothing, so this step cannot fail the supplier.
                MiseAJourProprietesFournisseurs(fournisseur, proprieteAMettreAJour);
            }

            brRetour.Value = fournisseur;
            return brRetour;
        }

        /// <summary>
        /// Applies the batch's excise-status edit, if any, to one tiers. Nothing changes when the
        /// edit has no value, when the tiers has no excise information, when it is a beverage
        /// retailer, or when it is a natural person.
        /// </summary>
        private static void GererStatutAccise(IClientFournisseurSaisie tiers, MajGroupeeClientFournisseurDetail miseAJourStatusAccise)
        {
            if (miseAJourStatusAccise is not null)
            {
                // TypeDenomination here is already the converted one set by
                // TraiterTypeDenomination, while EstDebitantBoissons is still the loaded value
                // because DebitantBoisson edits run later, inside the loop. A PaysTaxation entry
                // in the loop may still reset the status to Aucun afterwards.
                if (miseAJourStatusAccise.ValeurStatutMvtPrdtSoumisAccise.HasValue
                    && tiers.InformationsAccises is not null && !tiers.InformationsAccises.EstDebitantBoissons
                    && tiers.TypeDenomination != TypeDenomination.Physique)
                {
                    tiers.InformationsAccises.StatutMvtProduitSoumisAccises = miseAJourStatusAccise.ValeurStatutMvtPrdtSoumisAccise.Value;
                }
            }
        }

        /// <summary>
        /// Returns the denomination type that the rest of the edits must use. With no edit, or an
        /// edit with no value, this is the tiers' current type. With a different value, the tiers
        /// is converted to it and then checked against its roles.
        /// </summary>
        private static BusinessResult<TypeDenomination> TraiterTypeDenomination(IClientFournisseurSaisie tiers, MajGroupeeClientFournisseurDetail miseAJourtypeDenomination)
        {
            BusinessResult<TypeDenomination> brRetour = new BusinessResult<TypeDenomination>();
            if (miseAJourtypeDenomination is not null)
            {
                // Si la nouvelle valeur est null, on conserve le TypeDenomination actuel:
                if (miseAJourtypeDenomination.ValeurTypeDenomination.HasValue)
                {
                    brRetour.Value = miseAJourtypeDenomination.ValeurTypeDenomination.Value;
                }
                else
                {
                    brRetour.Value = tiers.TypeDenomination;
                }

                // An equal value means no conversion and no role check, so re-sending the current
                // type is a no-op.
                if (brRetour.Value != tiers.TypeDenomination)
                {
                    // On fait la conversion avant la mise à jour des données de tiers.
                    BusinessResult brTransformation = TransformerTiersSelonTypeDenomination(tiers, brRetour.Value);

                    // The conversion's result is merged but not tested on its own; the single
                    // IsSuccess test after the role check covers both.
                    brRetour.Merge(brTransformation);

                    // Runs on the already converted tiers, whose TypeDenomination now holds the
                    // new value. On failure the batch stops before this tiers is saved, even
                    // though the in-memory object was already converted.
                    BusinessResult brCompatible = ClientFournisseurRules.VerifierTypeDenominationCompatibleAvecRoles(tiers);
                    brRetour.Merge(brCompatible);
                    if (!brRetour.IsSuccess)
                    {
                        return brRetour;
                    }
                }
            }
            else
            {
                brRetour.Value = tiers.TypeDenomination;
            }
            return brRetour;
        }
        #endregion

        #region Infos A Charger

        /// <summary>
        /// Turns the edit list into the set of client parts that the load must bring back, by
        /// OR-ing one or more flags per property. Duplicates add nothing more. An empty list, or
        /// one holding only properties without a case here, gives AucuneInfo. Example: [RemisePied,
        /// Pack] gives InfosFacturation | AdressesLivraison.
        /// </summary>
        private static InfosAChargerClientEnum ConstruireInfosAChargerClient(List<MajGroupeeClientFournisseurDetail> listeMajGroupeeTiers)
        {
            InfosAChargerClientEnum retour = InfosAChargerClientEnum.AucuneInfo;

            foreach (MajGroupeeClientFournisseurDetail proprieteAMettreAJour in listeMajGroupeeTiers)
            {
                switch (proprieteAMettreAJour.ProprieteAModifier)
                {
                    // PaysTaxation needs two parts, because GererPaysTaxation reads the excise
                    // status and writes PaysTaxationId into the billing information.
                    case ProprieteMajGroupeeClientFournisseurEnum.PaysTaxation:
                        retour |= InfosAChargerClientEnum.InfosFacturation;
                        retour |= InfosAChargerClientEnum.InfosAccises;
                        break;

                    case ProprieteMajGroupeeClientFournisseurEnum.TVA:
                    case ProprieteMajGroupeeClientFournisseurEnum.TypeDeFacturation:
                    case ProprieteMajGroupeeClientFournisseurEnum.RemisePied:
                    case ProprieteMajGroupeeClientFournisseurEnum.RemiseLigne:
                    case ProprieteMajGroupeeClientFournisseurEnum.DelaiReglement:
                    case ProprieteMajGroupeeClientFournisseurEnum.ModeReglement:
                    case ProprieteMajGroupeeClientFournisseurEnum.DepotFacturant:
                    case ProprieteMajGroupeeClientFournisseurEnum.CategorieTarifaire:
                    case ProprieteMajGroupeeClientFournisseurEnum.EncoursAutorise:
                    case ProprieteMajGroupeeClientFournisseurEnum.Representant:
                    case ProprieteMajGroupeeClientFournisseurEnum.Taux:
                    case ProprieteMajGroupeeClientFournisseurEnum.Sponsor:
                    case ProprieteMajGroupeeClientFournisseurEnum.CommiteEntreprise:
                        retour |= InfosAChargerClientEnum.InfosFacturation;
                        break;

                    // The StatusMvtProduitsAccises edit is applied by GererStatutAccise, which
                    // needs InformationsAccises to be present, so its flag is added here.
                    case ProprieteMajGroupeeClientFournisseurEnum.DebitantBoisson:
                    case ProprieteMajGroupeeClientFournisseurEnum.StatusMvtProduitsAccises:
                        retour |= InfosAChargerClientEnum.InfosAccises;
                        break;

                    case ProprieteMajGroupeeClientFournisseurEnum.FormeEtiquetteColis:
                    case ProprieteMajGroupeeClientFournisseurEnum.NbExemplairesEtiquetteColis:
                    case ProprieteMajGroupeeClientFournisseurEnum.FormeEtiquettePalette:
                    case ProprieteMajGroupeeClientFournisseurEnum.NbExemplairesEtiquettePalette:
                        retour |= InfosAChargerClientEnum.InformationsEDI;
                        break;

                    case ProprieteMajGroupeeClientFournisseurEnum.TypeRegroupementBL:
                    case ProprieteMajGroupeeClientFournisseurEnum.TypeRegroupementCM:
                    case ProprieteMajGroupeeClientFournisseurEnum.TypeRegroupementRS:
                        retour |= InfosAChargerClientEnum.RegroupementsTransfertsDocuments;
                        break;

                    case ProprieteMajGroupeeClientFournisseurEnum.DateCreation:
                    case ProprieteMajGroupeeClientFournisseurEnum.AccepteContact:
                    case ProprieteMajGroupeeClientFournisseurEnum.EnvoyerMailDocTPV:
                    case ProprieteMajGroupeeClientFournisseurEnum.ContactPreferentiel:
                    case ProprieteMajGroupeeClientFournisseurEnum.FoiresSalons:
                    case ProprieteMajGroupeeClientFournisseurEnum.ProfilCommercial:
                        retour |= InfosAChargerClientEnum.InformationGrc;
                        break;

                    case ProprieteMajGroupeeClientFournisseurEnum.ComptesCentralisateurs:
                    case ProprieteMajGroupeeClientFournisseurEnum.ComptesCentralisateurPrimeurs:
                    case ProprieteMajGroupeeClientFournisseurEnum.AutoLiquidation:
                        retour |= InfosAChargerClientEnum.InformationsComptables;
                        break;

                    case ProprieteMajGroupeeClientFournisseurEnum.FormePapier:
                    case ProprieteMajGroupeeClientFournisseurEnum.NbExemplaire:
                    case ProprieteMajGroupeeClientFournisseurEnum.FormeMail:
                    case ProprieteMajGroupeeClientFournisseurEnum.FormeModeleMailId:
                    case ProprieteMajGroupeeClientFournisseurEnum.FormePapierBL:
                    case ProprieteMajGroupeeClientFournisseurEnum.NbExemplaireBL:
                    case ProprieteMajGroupeeClientFournisseurEnum.FormeMailBL:
                    case ProprieteMajGroupeeClientFournisseurEnum.FormeModeleMailBLId:
                    case ProprieteMajGroupeeClientFournisseurEnum.FormePapierDR:
                    case ProprieteMajGroupeeClientFournisseurEnum.NbExemplaireDR:
                    case ProprieteMajGroupeeClientFournisseurEnum.FormeMailDR:
                    case ProprieteMajGroupeeClientFournisseurEnum.FormeModeleMailDRId:
                    case ProprieteMajGroupeeClientFournisseurEnum.Langue:
                    case ProprieteMajGroupeeClientFournisseurEnum.FormePapierFAC:
                    case ProprieteMajGroupeeClientFournisseurEnum.NbExemplaireFAC:
                    case ProprieteMajGroupeeClientFournisseurEnum.FormeMailFAC:
                    case ProprieteMajGroupeeClientFournisseurEnum.FormeModeleMailFACId:
                    case ProprieteMajGroupeeClientFournisseurEnum.FormePapierEtLigneEnCreation:
                    case ProprieteMajGroupeeClientFournisseurEnum.NbExemplaireEtLigneEnCreation:
                    case ProprieteMajGroupeeClientFournisseurEnum.FormeMailEtLigneEnCreation:
                    case ProprieteMajGroupeeClientFournisseurEnum.FormeModeleMailEtLigneEnCreationId:
                    case ProprieteMajGroupeeClientFournisseurEnum.EDIRecoitDocuments:
                        retour |= InfosAChargerClientEnum.FormesDocuments;
                        break;

                    case ProprieteMajGroupeeClientFournisseurEnum.TextesLibres:
                        retour |= InfosAChargerClientEnum.ZonesLibresTiers;
                        break;

                    // These properties are applied to every delivery address, so the addresses
                    // must be loaded; the same flag also makes the caller add a default address
                    // and save the addresses after the tiers.
                    case ProprieteMajGroupeeClientFournisseurEnum.TitreLivraison:
                    case ProprieteMajGroupeeClientFournisseurEnum.PaysLivraison:
                    case ProprieteMajGroupeeClientFournisseurEnum.Portefeuille:
                    case ProprieteMajGroupeeClientFournisseurEnum.SectionPort:
                    case ProprieteMajGroupeeClientFournisseurEnum.Pack:
                        retour |= InfosAChargerClientEnum.AdressesLivraison;
                        break;
                }
            }
            return retour;
        }

        /// <summary>
        /// Same mapping as ConstruireInfosAChargerClient for suppliers, except that it has no case
        /// for EnvoyerMailDocTPV, EDIRecoitDocuments or any FormeModeleMail…Id property, so those
        /// add no flag here.
        /// </summary>
        private static InfosAChargerFournisseurEnum ConstruireInfosAChargerFournisseur(List<MajGroupeeClientFournisseurDetail> listeMajGroupeeTiers)
        {
            InfosAChargerFournisseurEnum retour = InfosAChargerFournisseurEnum.AucuneInfo;

            foreach (MajGroupeeClientFournisseurDetail proprieteAMettreAJour in listeMajGroupeeTiers)
            {
                switch (proprieteAMettreAJour.ProprieteAModifier)
                {
                    // As for clients, PaysTaxation requests both billing and excise information,
                    // because GererPaysTaxation reads one and writes the other.
                    case ProprieteMajGroupeeClientFournisseurEnum.PaysTaxation:
                        retour |= InfosAChargerFournisseurEnum.InfosFacturation;
                        retour |= InfosAChargerFournisseurEnum.InfosAccises;
                        break;

                    case ProprieteMajGroupeeClientFournisseurEnum.TVA:
                    case ProprieteMajGroupeeClientFournisseurEnum.TypeDeFacturation:
                    case ProprieteMajGroupeeClientFournisseurEnum.RemisePied:
                    case ProprieteMajGroupeeClientFournisseurEnum.RemiseLigne:
                    case ProprieteMajGroupeeClientFournisseurEnum.DelaiReglement:
                    case ProprieteMajGroupeeClientFournisseurEnum.ModeReglement:
                    case ProprieteMajGroupeeClientFournisseurEnum.DepotFacturant:
                    case ProprieteMajGroupeeClientFournisseurEnum.CategorieTarifaire:
                    case ProprieteMajGroupeeClientFournisseurEnum.EncoursAutorise:
                    case ProprieteMajGroupeeClientFournisseurEnum.Representant:
                    case ProprieteMajGroupeeClientFournisseurEnum.Taux:
                    case ProprieteMajGroupeeClientFournisseurEnum.Sponsor:
                    case ProprieteMajGroupeeClientFournisseurEnum.CommiteEntreprise:
                        retour |= InfosAChargerFournisseurEnum.InfosFacturation;
                        break;

                    case ProprieteMajGroupeeClientFournisseurEnum.DebitantBoisson:
                    case ProprieteMajGroupeeClientFournisseurEnum.StatusMvtProduitsAccises:
                        retour |= InfosAChargerFournisseurEnum.InfosAccises;
                        break;

                    case ProprieteMajGroupeeClientFournisseurEnum.FormeEtiquetteColis:
                    case ProprieteMajGroupeeClientFournisseurEnum.NbExemplairesEtiquetteColis:
                    case ProprieteMajGroupeeClientFournisseurEnum.FormeEtiquettePalette:
                    case ProprieteMajGroupeeClientFournisseurEnum.NbExemplairesEtiquettePalette:
                        retour |= InfosAChargerFournisseurEnum.InformationsEDI;
                        break;

                    case ProprieteMajGroupeeClientFournisseurEnum.TypeRegroupementBL:
                    case ProprieteMajGroupeeClientFournisseurEnum.TypeRegroupementCM:
                    case ProprieteMajGroupeeClientFournisseurEnum.TypeRegroupementRS:
                        retour |= InfosAChargerFournisseurEnum.RegroupementsTransfertsDocuments;
                        break;

                    case ProprieteMajGroupeeClientFournisseurEnum.DateCreation:
                    case ProprieteMajGroupeeClientFournisseurEnum.AccepteContact:
                    case ProprieteMajGroupeeClientFournisseurEnum.ContactPreferentiel:
                    case ProprieteMajGroupeeClientFournisseurEnum.FoiresSalons:
                    case ProprieteMajGroupeeClientFournisseurEnum.ProfilCommercial:
                        retour |= InfosAChargerFournisseurEnum.InformationGrc;
                        break;

                    case ProprieteMajGroupeeClientFournisseurEnum.ComptesCentralisateurs:
                    case ProprieteMajGroupeeClientFournisseurEnum.ComptesCentralisateurPrimeurs:
                    case ProprieteMajGroupeeClientFournisseurEnum.AutoLiquidation:
                        retour |= InfosAChargerFournisseurEnum.InformationsComptables;
                        break;

                    case ProprieteMajGroupeeClientFournisseurEnum.FormePapier:
                    case ProprieteMajGroupeeClientFournisseurEnum.NbExemplaire:
                    case ProprieteMajGroupeeClientFournisseurEnum.FormeMail:
                    case ProprieteMajGroupeeClientFournisseurEnum.FormePapierBL:
                    case ProprieteMajGroupeeClientFournisseurEnum.NbExemplaireBL:
                    case ProprieteMajGroupeeClientFournisseurEnum.FormeMailBL:
                    case ProprieteMajGroupeeClientFournisseurEnum.FormePapierDR:
                    case ProprieteMajGroupeeClientFournisseurEnum.NbExemplaireDR:
                    case ProprieteMajGroupeeClientFournisseurEnum.FormeMailDR:
                    case ProprieteMajGroupeeClientFournisseurEnum.Langue:
                    case ProprieteMajGroupeeClientFournisseurEnum.FormePapierFAC:
                    case ProprieteMajGroupeeClientFournisseurEnum.NbExemplaireFAC:
                    case ProprieteMajGroupeeClientFournisseurEnum.FormeMailFAC:
                    case ProprieteMajGroupeeClientFournisseurEnum.FormePapierEtLigneEnCreation:
                    case ProprieteMajGroupeeClientFournisseurEnum.NbExemplaireEtLigneEnCreation:
                    case ProprieteMajGroupeeClientFournisseurEnum.FormeMailEtLigneEnCreation:
                        retour |= InfosAChargerFournisseurEnum.FormesDocuments;
                        break;

                    case ProprieteMajGroupeeClientFournisseurEnum.TextesLibres:
                        retour |= InfosAChargerFournisseurEnum.ZonesLibresTiers;
                        break;

                    case ProprieteMajGroupeeClientFournisseurEnum.TitreLivraison:
                    case ProprieteMajGroupeeClientFournisseurEnum.PaysLivraison:
                    case ProprieteMajGroupeeClientFournisseurEnum.Portefeuille:
                    case ProprieteMajGroupeeClientFournisseurEnum.SectionPort:
                    case ProprieteMajGroupeeClientFournisseurEnum.Pack:
                        retour |= InfosAChargerFournisseurEnum.AdressesLivraison;
                        break;
                }
            }
            return retour;
        }
        #endregion

        #region Mise à jour des propriétés
        /// <summary>
        /// Applies one edit that is valid for both clients and suppliers. Properties without a case
        /// leave the tiers unchanged and return success. Only PaysTaxation and
        /// ComptesCentralisateurs can add an error to the result; every other case writes a field
        /// or calls a void helper.
        /// </summary>
        private static BusinessResult MiseAJourProprietesCommunesClientsFournisseurs(IClientFournisseurSaisie clientFournisseur,
                                                                                     MajGroupeeClientFournisseurDetail proprieteAMettreAJour,
                                                                                     TypeDenomination typeDenominationMisAJour,
                                                                                     Guid societeCouranteId)
        {
            BusinessResult brRetour = new BusinessResult();
            switch (proprieteAMettreAJour.ProprieteAModifier)
            {
                // The Titre, Pays and SiteWeb cases choose the part to write by
                // typeDenominationMisAJour, the type after conversion, so a tiers converted in
                // this batch receives the value on its new part.
                case ProprieteMajGroupeeClientFournisseurEnum.Titre: MiseAJourProprietesTitreFacturation(clientFournisseur, proprieteAMettreAJour, typeDenominationMisAJour);
                    break;

                // ValeurString is written as given; a ValeurVide entry has had it set to null by
                // GererValeurVide, so the country is cleared.
                case ProprieteMajGroupeeClientFournisseurEnum.Pays:
                    if (typeDenominationMisAJour == TypeDenomination.Physique)
                    {
                        clientFournisseur.PersonnePhysique.Description.Adresse.Pays = proprieteAMettreAJour.ValeurString;
                    }
                    else
                    {
                        clientFournisseur.Entreprise.Description.AdresseSiegeSocial.Pays = proprieteAMettreAJour.ValeurString;
                    }
                    break;

                // The one common case whose failure stops the tiers: an error from loading the
                // country list or the company is merged into the returned result.
                case ProprieteMajGroupeeClientFournisseurEnum.PaysTaxation:
                    brRetour.Merge(GererPaysTaxation(clientFournisseur, proprieteAMettreAJour, societeCouranteId));
                    break;

                case ProprieteMajGroupeeClientFournisseurEnum.SiteWeb:
                    if (typeDenominationMisAJour == TypeDenomination.Physique)
                    {
                        clientFournisseur.PersonnePhysique.Coordonnees.SiteWeb = proprieteAMettreAJour.ValeurString;
                    }
                    else
                    {
                        clientFournisseur.Entreprise.Coordonnees.SiteWeb = proprieteAMettreAJour.ValeurString;
                    }
                    break;

                // Written only for a non-null, non-empty Guid, so a ValeurVide entry, whose Guid
                // was cleared, leaves the category as it was instead of clearing it.
                case ProprieteMajGroupeeClientFournisseurEnum.Categorie:
                    if (!proprieteAMettreAJour.ValeurGuid.IsNullOrEmpty())
                    {
                        clientFournisseur.FamilleTiersId = proprieteAMettreAJour.ValeurGuid.Value;
                    }
                    break;

                case ProprieteMajGroupeeClientFournisseurEnum.TVA:
                    clientFournisseur.InformationsFacturation.SituationTVA = proprieteAMettreAJour.ValeurString;
                    break;

                // Written only when a billing type is given, so it cannot be cleared.
                case ProprieteMajGroupeeClientFournisseurEnum.TypeDeFacturation:
                    if (proprieteAMettreAJour.ValeurTypeDeFacturation != null)
                    {
                        clientFournisseur.InformationsFacturation.TypeFacturation = proprieteAMettreAJour.ValeurTypeDeFacturation.Value;
                    }
                    break;

                // AffecterValeurNumerique returns null when no number is given, so an empty value
                // clears the discount rather than setting it to zero.
                case ProprieteMajGroupeeClientFournisseurEnum.RemisePied:
                    clientFournisseur.InformationsFacturation.RemisePied = AffecterValeurNumerique(proprieteAMettreAJour);
                    break;

                case ProprieteMajGroupeeClientFournisseurEnum.RemiseLigne:
                    clientFournisseur.InformationsFacturation.RemiseLigne = AffecterValeurNumerique(proprieteAMettreAJour);
                    break;

                case ProprieteMajGroupeeClientFournisseurEnum.DelaiReglement:
                    clientFournisseur.InformationsFacturation.DelaiReglement = proprieteAMettreAJour.ValeurString;
                    break;

                case ProprieteMajGroupeeClientFournisseurEnum.ModeReglement:
                    clientFournisseur.InformationsFacturation.ModeReglement = proprieteAMettreAJour.ValeurString;
                    break;

                // This case and the next three write the same value to every delivery address of
                // the tiers, including the default one added just after loading.
                case ProprieteMajGroupeeClientFournisseurEnum.TitreLivraison:
                    foreach (AdresseLivraison adresseLivraison in clientFournisseur.AdressesLivraison) { adresseLivraison.TitreId = proprieteAMettreAJour.ValeurGuid; }
                    break;

                case ProprieteMajGroupeeClientFournisseurEnum.PaysLivraison:
                    foreach (AdresseLivraison adresseLivraison in clientFournisseur.AdressesLivraison) { adresseLivraison.Adresse.Pays = proprieteAMettreAJour.ValeurString; }
                    break;

                case ProprieteMajGroupeeClientFournisseurEnum.Portefeuille:
                    foreach (AdresseLivraison adresseLivraison in clientFournisseur.AdressesLivraison) { adresseLivraison.TransporteurId = proprieteAMettreAJour.ValeurGuid; }
                    break;

                case ProprieteMajGroupeeClientFournisseurEnum.SectionPort:
                    foreach (AdresseLivraison adresseLivraison in clientFournisseur.AdressesLivraison) { adresseLivraison.TypeFacturationPortId = proprieteAMettreAJour.ValeurString; }
                    break;

                // Only a given date is written, so a ValeurVide entry keeps the existing creation
                // date.
                case ProprieteMajGroupeeClientFournisseurEnum.DateCreation:
                    if (proprieteAMettreAJour.ValeurDt.HasValue) { clientFournisseur.InformationsGRC.DtCreation = proprieteAMettreAJour.ValeurDt.Value; }
                    break;

                case ProprieteMajGroupeeClientFournisseurEnum.AccepteContact:
                    clientFournisseur.InformationsGRC.AccepteContactsCommerciaux = proprieteAMettreAJour.ValeurBooleen;
                    break;

                case ProprieteMajGroupeeClientFournisseurEnum.ContactPreferentiel:
                    clientFournisseur.InformationsGRC.MoyenContactPreferentiel = proprieteAMettreAJour.ValeurString;
                    break;

                // FoiresSalons and TaxesDR add or remove one item instead of replacing a value,
                // which is why GererValeurVide leaves their values intact.
                case ProprieteMajGroupeeClientFournisseurEnum.FoiresSalons:
                    GererFoiresSalons(clientFournisseur, proprieteAMettreAJour);
                    break;

                case ProprieteMajGroupeeClientFournisseurEnum.TaxesDR:
                    GererTaxes(clientFournisseur, proprieteAMettreAJour);
                    break;

                case ProprieteMajGroupeeClientFournisseurEnum.TextesLibres:
                    AffecterZonesLibres(clientFournisseur, proprieteAMettreAJour);
                    break;

                // Writes the value to Entreprise.Siren; a natural person has no Entreprise part to
                // write to, so the edit is skipped for them.
                case ProprieteMajGroupeeClientFournisseurEnum.NumSiret:
                    if (typeDenominationMisAJour != TypeDenomination.Physique) { clientFournisseur.Entreprise.Siren = proprieteAMettreAJour.ValeurString; }
                    break;

                case ProprieteMajGroupeeClientFournisseurEnum.DepotFacturant:
                    clientFournisseur.InformationsFacturation.DepotId = proprieteAMettreAJour.ValeurGuid;
                    break;

                case ProprieteMajGroupeeClientFournisseurEnum.DebitantBoisson:
                    GererDebitantBoisson(clientFournisseur, proprieteAMettreAJour); break;

                // Visibilite receives the negation of ValeurBooleen: true in the edit gives false
                // on the tiers.
                case ProprieteMajGroupeeClientFournisseurEnum.Visibilite: clientFournisseur.Visibilite = !proprieteAMettreAJour.ValeurBooleen;
                    break;

                case ProprieteMajGroupeeClientFournisseurEnum.Inutilisable: clientFournisseur.Inutilisable = proprieteAMettreAJour.ValeurBooleen;
                    break;

                // The twelve cases from here to FormeModeleMailDRId route to four helpers with the
                // document type given in the case; each helper changes only the first form of that
                // type and silently does nothing when the tiers has none.
                case ProprieteMajGroupeeClientFournisseurEnum.FormePapier:
                    AffecterFormePapier(clientFournisseur, proprieteAMettreAJour, TiersCst.TypeFormeDocumentEnum.Facture); break;

                case ProprieteMajGroupeeClientFournisseurEnum.NbExemplaire:
                    AffecterNbExemplaire(clientFournisseur, proprieteAMettreAJour, TiersCst.TypeFormeDocumentEnum.Facture); break;

                case ProprieteMajGroupeeClientFournisseurEnum.FormeMail:
                    AffecterFormeMail(clientFournisseur, proprieteAMettreAJour, TiersCst.TypeFormeDocumentEnum.Facture); break;

                case ProprieteMajGroupeeClientFournisseurEnum.FormeModeleMailId:
                    AffecterFormeModeleMailId(clientFournisseur, proprieteAMettreAJour, TiersCst.TypeFormeDocumentEnum.Facture); break;

                case ProprieteMajGroupeeClientFournisseurEnum.FormePapierBL:
                    AffecterFormePapier(clientFournisseur, proprieteAMettreAJour, TiersCst.TypeFormeDocumentEnum.BonLivraison); break;

                case ProprieteMajGroupeeClientFournisseurEnum.NbExemplaireBL:
                    AffecterNbExemplaire(clientFournisseur, proprieteAMettreAJour, TiersCst.TypeFormeDocumentEnum.BonLivraison); break;

                case ProprieteMajGroupeeClientFournisseurEnum.FormeMailBL:
                    AffecterFormeMail(clientFournisseur, proprieteAMettreAJour, TiersCst.TypeFormeDocumentEnum.BonLivraison); break;

                case ProprieteMajGroupeeClientFournisseurEnum.FormeModeleMailBLId:
                    AffecterFormeModeleMailId(clientFournisseur, proprieteAMettreAJour, TiersCst.TypeFormeDocumentEnum.BonLivraison); break;

                case ProprieteMajGroupeeClientFournisseurEnum.FormePapierDR:
                    AffecterFormePapier(clientFournisseur, proprieteAMettreAJour, TiersCst.TypeFormeDocumentEnum.DonneurOrdre); break;

                case ProprieteMajGroupeeClientFournisseurEnum.NbExemplaireDR:
                    AffecterNbExemplaire(clientFournisseur, proprieteAMettreAJour, TiersCst.TypeFormeDocumentEnum.DonneurOrdre); break;

                case ProprieteMajGroupeeClientFournisseurEnum.FormeMailDR:
                    AffecterFormeMail(clientFournisseur, proprieteAMettreAJour, TiersCst.TypeFormeDocumentEnum.DonneurOrdre); break;

                case ProprieteMajGroupeeClientFournisseurEnum.FormeModeleMailDRId:
                    AffecterFormeModeleMailId(clientFournisseur, proprieteAMettreAJour, TiersCst.TypeFormeDocumentEnum.DonneurOrdre); break;

                case ProprieteMajGroupeeClientFournisseurEnum.TypeRegroupementBL:
                    clientFournisseur.RegroupementsTransfertsDocuments.TypeRegroupementBL = proprieteAMettreAJour.ValeurString;
                    break;

                case ProprieteMajGroupeeClientFournisseurEnum.TypeRegroupementCM:
                    clientFournisseur.RegroupementsTransfertsDocuments.TypeRegroupementCM = proprieteAMettreAJour.ValeurString;
                    break;

                // Can fail when the new account equals the tiers' accounting account; the error is
                // merged so the caller stops this tiers.
                case ProprieteMajGroupeeClientFournisseurEnum.ComptesCentralisateurs:
                    var brComptesCC = AffecterComptesCentralisateurs(clientFournisseur, proprieteAMettreAJour);
                    brRetour.Merge(brComptesCC);
                    break;

                // Writes one language for the whole set of document forms, not for a single
                // document type.
                case ProprieteMajGroupeeClientFournisseurEnum.Langue:
                    clientFournisseur.ListeFormesDocuments.LangageId = proprieteAMettreAJour.ValeurString;
                    break;
            }
            return brRetour;
        }

        /// <summary>
        /// Writes ValeurGuid as the title of the PersonnePhysique or of the Entreprise description,
        /// chosen by the converted type; a null Guid clears the title.
        /// </summary>
        private static void MiseAJourProprietesTitreFacturation(IClientFournisseurSaisie clientFournisseur, MajGroupeeClientFournisseurDetail proprieteAMettreAJour,
                                                                TypeDenomination typeDenominationMisAJour)
        {
            if (typeDenominationMisAJour == TypeDenomination.Physique)
            {
                clientFournisseur.PersonnePhysique.Description.Titre = proprieteAMettreAJour.ValeurGuid;
            }
            else
            {
                clientFournisseur.Entreprise.Description.Titre = proprieteAMettreAJour.ValeurGuid;
            }
        }

        /// <summary>
        /// Applies the edits that only clients have. Only ComptesCentralisateurPrimeurs can add an
        /// error; all other cases write a field or call a void helper, and unknown properties leave
        /// the client unchanged.
        /// </summary>
        private static BusinessResult MiseAJourProprietesClients(ClientSaisie client, MajGroupeeClientFournisseurDetail proprieteAMettreAJour)
        {
            BusinessResult brRetour = new BusinessResult();
            switch (proprieteAMettreAJour.ProprieteAModifier)
            {
                case ProprieteMajGroupeeClientFournisseurEnum.CategorieTarifaire:
                    client.InformationsFacturation.CategorieTarifaire = proprieteAMettreAJour.ValeurString;
                    break;

                case ProprieteMajGroupeeClientFournisseurEnum.EncoursAutorise:
                    client.InformationsFacturation.EncoursAutorise = AffecterValeurNumerique(proprieteAMettreAJour);
                    break;

                case ProprieteMajGroupeeClientFournisseurEnum.Representant:
                    client.InformationsFacturation.RepresentantId = proprieteAMettreAJour.ValeurGuid;
                    break;

                case ProprieteMajGroupeeClientFournisseurEnum.Taux:
                    client.InformationsFacturation.Taux = AffecterValeurNumerique(proprieteAMettreAJour);
                    break;

                // Applied to every delivery address, like the other delivery-address properties of
                // the shared switch.
                case ProprieteMajGroupeeClientFournisseurEnum.Pack:
                    foreach (AdresseLivraison adresseLivraison in client.AdressesLivraison)
                    {
                        adresseLivraison.EmballageParDefautId = proprieteAMettreAJour.ValeurGuid;
                    }
                    break;

                case ProprieteMajGroupeeClientFournisseurEnum.ProfilCommercial:
                    client.InformationsGRC.ProfilCommercialId = proprieteAMettreAJour.ValeurGuid;
                    break;

                case ProprieteMajGroupeeClientFournisseurEnum.Sponsor:
                    client.ParrainId = proprieteAMettreAJour.ValeurGuid;
                    break;

                case ProprieteMajGroupeeClientFournisseurEnum.CommiteEntreprise:
                    client.ComiteEntrepriseId = proprieteAMettreAJour.ValeurGuid;
                    break;

                case ProprieteMajGroupeeClientFournisseurEnum.ComptesCentralisateurPrimeurs:
                    var brComptesCC = AffecterComptesCentralisateurs(client, proprieteAMettreAJour);
                    brRetour.Merge(brComptesCC);
                    break;

                // Same form helpers as in the shared switch, here with the two document types that
                // only clients carry.
                case ProprieteMajGroupeeClientFournisseurEnum.FormePapierFAC:
                    AffecterFormePapier(client, proprieteAMettreAJour, TiersCst.TypeFormeDocumentEnum.FactureClient); break;

                case ProprieteMajGroupeeClientFournisseurEnum.NbExemplaireFAC:
                    AffecterNbExemplaire(client, proprieteAMettreAJour, TiersCst.TypeFormeDocumentEnum.FactureClient); break;

                case ProprieteMajGroupeeClientFournisseurEnum.FormeMailFAC:
                    AffecterFormeMail(client, proprieteAMettreAJour, TiersCst.TypeFormeDocumentEnum.FactureClient); break;

                case ProprieteMajGroupeeClientFournisseurEnum.FormeModeleMailFACId:
                    AffecterFormeModeleMailId(client, proprieteAMettreAJour, TiersCst.TypeFormeDocumentEnum.FactureClient); break;

                case ProprieteMajGroupeeClientFournisseurEnum.FormePapierEtLigneEnCreation:
                    AffecterFormePapier(client, proprieteAMettreAJour, TiersCst.TypeFormeDocumentEnum.EtLigneCreation); break;

                case ProprieteMajGroupeeClientFournisseurEnum.NbExemplaireEtLigneEnCreation:
                    AffecterNbExemplaire(client, proprieteAMettreAJour, TiersCst.TypeFormeDocumentEnum.EtLigneCreation); break;

                case ProprieteMajGroupeeClientFournisseurEnum.FormeMailEtLigneEnCreation:
                    AffecterFormeMail(client, proprieteAMettreAJour, TiersCst.TypeFormeDocumentEnum.EtLigneCreation); break;

                case ProprieteMajGroupeeClientFournisseurEnum.FormeModeleMailEtLigneEnCreationId:
                    AffecterFormeModeleMailId(client, proprieteAMettreAJour, TiersCst.TypeFormeDocumentEnum.EtLigneCreation); break;

                case ProprieteMajGroupeeClientFournisseurEnum.TypeRegroupementRS:
                    client.RegroupementsTransfertsDocuments.TypeRegroupementRS = proprieteAMettreAJour.ValeurString;
                    break;

                case ProprieteMajGroupeeClientFournisseurEnum.FormeEtiquetteColis:
                    client.InformationsEDI.FormeEtiquetteColis = proprieteAMettreAJour.ValeurString;
                    break;

                case ProprieteMajGroupeeClientFournisseurEnum.NbExemplairesEtiquetteColis:
                    // Convert.ToInt32 on the nullable value gives 0 for no value and rounds a
                    // fractional one to the nearest integer, halves to even (2.5 gives 2, 3.5
                    // gives 4), unlike AffecterValeurNumerique, which keeps null.
                    client.InformationsEDI.NbExemplairesEtiquetteColis = Convert.ToInt32(proprieteAMettreAJour.ValeurNum);
                    break;

                case ProprieteMajGroupeeClientFournisseurEnum.FormeEtiquettePalette:
                    client.InformationsEDI.FormeEtiquettePalette = proprieteAMettreAJour.ValeurString;
                    break;

                case ProprieteMajGroupeeClientFournisseurEnum.NbExemplairesEtiquettePalette:
                    client.InformationsEDI.NbExemplairesEtiquettePalette = Convert.ToInt32(proprieteAMettreAJour.ValeurNum);
                    break;

                case ProprieteMajGroupeeClientFournisseurEnum.EnvoyerMailDocTPV:
                    client.InformationsGRC.EnvoyerMailDocTPV = proprieteAMettreAJour.ValeurBooleen;
                    break;

                case ProprieteMajGroupeeClientFournisseurEnum.EDIRecoitDocuments:
                    client.ListeFormesDocuments.EstDocCompatibleEDI = proprieteAMettreAJour.ValeurBooleen;
                    break;

                case ProprieteMajGroupeeClientFournisseurEnum.AutoLiquidation:
                    break;
            }
            return brRetour;
        }

        /// <summary>
        /// Only AutoLiquidation is handled for suppliers; every other property leaves the supplier
        /// unchanged.
        /// </summary>
        private static void MiseAJourProprietesFournisseurs(FournisseurSaisie fournisseur, MajGroupeeClientFournisseurDetail proprieteAMettreAJour)
        {
            if (proprieteAMettreAJour.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.AutoLiquidation)
            {
                fournisseur.InformationsComptables.AutoLiquidation = proprieteAMettreAJour.ValeurBooleen;
            }
        }
        #endregion

        #region Méthodes utilitaires
        /// <summary>
        /// Turns an entry flagged ValeurVide into an "empty" entry by nulling its date, Guid,
        /// number and string and emptying its Guid list, so the switches then write null or skip
        /// the property. ValeurBooleen is not reset. FoiresSalons and TaxesDR keep their values
        /// because they need them to know which item to remove.
        /// </summary>
        private static void GererValeurVide(MajGroupeeClientFournisseurDetail proprieteAMettreAJour)
        {
            if (proprieteAMettreAJour.ValeurVide
                && proprieteAMettreAJour.ProprieteAModifier != ProprieteMajGroupeeClientFournisseurEnum.FoiresSalons
                && proprieteAMettreAJour.ProprieteAModifier != ProprieteMajGroupeeClientFournisseurEnum.TaxesDR)
            {
                proprieteAMettreAJour.ValeurDt = null;
                proprieteAMettreAJour.ValeurGuid = null;
                // ValeurListGuid must not be null here, since Clear is called on it for every
                // ValeurVide entry that reaches this line.
                proprieteAMettreAJour.ValeurListGuid.Clear();
                proprieteAMettreAJour.ValeurNum = null;
                proprieteAMettreAJour.ValeurString = null;
            }
        }

        /// <summary>
        /// Adds or removes one trade fair id from the tiers' list; ValeurVide means remove. No
        /// Guid, or an empty one, changes nothing. Adding checks Contains first, so an id is never
        /// stored twice.
        /// </summary>
        private static void GererFoiresSalons(IClientFournisseurSaisie clientFournisseur, MajGroupeeClientFournisseurDetail proprieteAMettreAJour)
        {
            if (!proprieteAMettreAJour.ValeurGuid.IsNullOrEmpty())
            {
                if (proprieteAMettreAJour.ValeurVide)
                {
                    clientFournisseur.InformationsGRC.FoiresSalon.Remove(proprieteAMettreAJour.ValeurGuid.Value);
                }
                else
                {
                    if (!clientFournisseur.InformationsGRC.FoiresSalon.Contains(proprieteAMettreAJour.ValeurGuid.Value))
                    {
                        clientFournisseur.InformationsGRC.FoiresSalon.Add(proprieteAMettreAJour.ValeurGuid.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Same add-or-remove rule as GererFoiresSalons, applied to tax codes held as strings; a
        /// null, empty or blank code changes nothing.
        /// </summary>
        private static void GererTaxes(IClientFournisseurSaisie clientFournisseur, MajGroupeeClientFournisseurDetail proprieteAMettreAJour)
        {
            if (!string.IsNullOrWhiteSpace(proprieteAMettreAJour.ValeurString))
            {
                if (proprieteAMettreAJour.ValeurVide)
                {
                    clientFournisseur.Taxes.Remove(proprieteAMettreAJour.ValeurString);
                }
                else
                {
                    if (!clientFournisseur.Taxes.Contains(proprieteAMettreAJour.ValeurString))
                    {
                        clientFournisseur.Taxes.Add(proprieteAMettreAJour.ValeurString);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the beverage-retailer flag on tiers that are not natural persons, using the type
        /// already converted by TraiterTypeDenomination; natural persons are left unchanged.
        /// </summary>
        private static void GererDebitantBoisson(IClientFournisseurSaisie clientFournisseur, MajGroupeeClientFournisseurDetail proprieteAMettreAJour)
        {
            if (clientFournisseur.TypeDenomination != TypeDenomination.Physique)
            {
                // When a tiers with status NonEnvoye becomes a beverage retailer, its status is
                // first moved to Aucun. Setting the flag to false leaves the status as it is.
                if (clientFournisseur.InformationsAccises.StatutMvtProduitSoumisAccises == StatutMvtProduitSoumisAccisesEnum.NonEnvoye && proprieteAMettreAJour.ValeurBooleen)
                {
                    clientFournisseur.InformationsAccises.StatutMvtProduitSoumisAccises = StatutMvtProduitSoumisAccisesEnum.Aucun;
                }
                clientFournisseur.InformationsAccises.EstDebitantBoissons = proprieteAMettreAJour.ValeurBooleen;
            }
        }

        /// <summary>
        /// Sets the centralising account or the fruit-and-vegetable centralising account, refusing
        /// either one when it equals the tiers' accounting account. The comparison is ordinal and
        /// ignores case, so "abc" and "ABC" count as equal; two null values also compare equal and
        /// give the error.
        /// </summary>
        private static BusinessResult AffecterComptesCentralisateurs(IClientFournisseurSaisie clientFournisseur, MajGroupeeClientFournisseurDetail proprieteAMettreAJour)
        {
            BusinessResult brRetour = new BusinessResult();
            if (proprieteAMettreAJour.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.ComptesCentralisateurs)
            {
                // On error the account is not written and the error is returned, which stops the
                // batch for this tiers.
                if (string.Compare(proprieteAMettreAJour.ValeurString, clientFournisseur.InformationsComptables.CompteComptable, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    brRetour.AddError(BusinessErrorKindsGestionCom.SaisieClientFournisseur.CompteComptableDifferentCompteCentralisateur,
                                      BusinessErrorResGestionCom.ClientFournisseur.CompteComptableDifferentCompteCentralisateur);
                }
                else
                {
                    clientFournisseur.InformationsComptables.CompteCentralisateur = proprieteAMettreAJour.ValeurString;
                }
            }
            else if (proprieteAMettreAJour.ProprieteAModifier == ProprieteMajGroupeeClientFournisseurEnum.ComptesCentralisateurPrimeurs)
            {
                if (string.Compare(proprieteAMettreAJour.ValeurString, clientFournisseur.InformationsComptables.CompteComptable, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    brRetour.AddError(BusinessErrorKindsGestionCom.SaisieClientFournisseur.CompteComptableDifferentCompteCentralisateurPrimeur,
                                      BusinessErrorResGestionCom.ClientFournisseur.CompteComptableDifferentCompteCentralisateurPrimeur);
                }
                else
                {
                    clientFournisseur.InformationsComptables.CompteCentralisateurPrimeur = proprieteAMettreAJour.ValeurString;
                }
            }
            return brRetour;
        }

        /// <summary>
        /// Converts the edit's number to a decimal, or returns null when no number is given, so
        /// callers can clear a field rather than set it to zero.
        /// </summary>
        private static decimal? AffecterValeurNumerique(MajGroupeeClientFournisseurDetail proprieteAMettreAJour)
        {
            return proprieteAMettreAJour.ValeurNum.HasValue
                ? (decimal?)Convert.ToDecimal(proprieteAMettreAJour.ValeurNum, CultureInfo.CurrentCulture)
                : null;
        }

        /// <summary>
        /// Looks up the first form whose TypeFormeDocument matches typeDoc and sets its paper form;
        /// with no such form nothing changes and no error is reported. The three helpers below
        /// follow the same lookup rule.
        /// </summary>
        private static void AffecterFormePapier(IClientFournisseurSaisie clientFournisseur, MajGroupeeClientFournisseurDetail proprieteAMettreAJour, Lanlavik.GC.GestionCom.Tiers.TiersCst.TypeFormeDocumentEnum typeDoc)
        {
            var forme = clientFournisseur.ListeFormesDocuments.FormesDocuments.FirstOrDefault(x => x.TypeFormeDocument == typeDoc);
            if (forme is not null)
            {
                forme.FormPapier = proprieteAMettreAJour.ValeurString;
            }
        }

        private static void AffecterFormeMail(IClientFournisseurSaisie clientFournisseur, MajGroupeeClientFournisseurDetail proprieteAMettreAJour, Lanlavik.GC.GestionCom.Tiers.TiersCst.TypeFormeDocumentEnum typeDoc)
        {
            var forme = clientFournisseur.ListeFormesDocuments.FormesDocuments.FirstOrDefault(x => x.TypeFormeDocument == typeDoc);
            if (forme is not null)
            {
                forme.FormMail = proprieteAMettreAJour.ValeurString;
            }
        }

        private static void AffecterFormeModeleMailId(IClientFournisseurSaisie clientFournisseur, MajGroupeeClientFournisseurDetail proprieteAMettreAJour, Lanlavik.GC.GestionCom.Tiers.TiersCst.TypeFormeDocumentEnum typeDoc)
        {
            var forme = clientFournisseur.ListeFormesDocuments.FormesDocuments.FirstOrDefault(x => x.TypeFormeDocument == typeDoc);
            if (forme is not null)
            {
                forme.FormModeleMailId = proprieteAMettreAJour.ValeurGuid;
            }
        }

        /// <summary>
        /// Convert.ToInt32 turns a missing number into 0 and rounds halves to even, so 1.5 gives 2
        /// and 2.5 gives 2.
        /// </summary>
        private static void AffecterNbExemplaire(IClientFournisseurSaisie clientFournisseur, MajGroupeeClientFournisseurDetail proprieteAMettreAJour, Lanlavik.GC.GestionCom.Tiers.TiersCst.TypeFormeDocumentEnum typeDoc)
        {
            var forme = clientFournisseur.ListeFormesDocuments.FormesDocuments.FirstOrDefault(x => x.TypeFormeDocument == typeDoc);
            if (forme is not null)
            {
                forme.NbExemplaires = Convert.ToInt32(proprieteAMettreAJour.ValeurNum);
            }
        }

        /// <summary>
        /// Writes the edit into every free zone of the tiers whose ZoneLibreId matches the entry's
        /// ZoneLibreId. The field written depends on the zone's type, and a zone type with no case
        /// below is left unchanged.
        /// </summary>
        private static void AffecterZonesLibres(IClientFournisseurSaisie clientFournisseur, MajGroupeeClientFournisseurDetail proprieteAMettreAJour)
        {
            foreach (ValeurZoneLibreTiers valeurZoneLibreTiers in clientFournisseur.ListeValeursZonesLibresTiers.ValeursZonesLibres)
            {
                if (valeurZoneLibreTiers.ZoneLibreId.IsEqual(proprieteAMettreAJour.ZoneLibreId))
                {
                    switch (valeurZoneLibreTiers.TypeZoneLibre)
                    {
                        case TypeZoneLibreTiersEnum.Alpha: valeurZoneLibreTiers.ValeurTexte = proprieteAMettreAJour.ValeurString;
                            break;

                        case TypeZoneLibreTiersEnum.Date: valeurZoneLibreTiers.ValeurDate = proprieteAMettreAJour.ValeurDt;
                            break;

                        case TypeZoneLibreTiersEnum.Liste: valeurZoneLibreTiers.ValeurListeId = proprieteAMettreAJour.ValeurGuid;
                            break;

                        // A given number is converted to decimal; no number clears the zone to
                        // null instead of setting it to zero.
                        case TypeZoneLibreTiersEnum.Num:
                            if (proprieteAMettreAJour.ValeurNum.HasValue)
                            {
                                valeurZoneLibreTiers.ValeurNumerique = Convert.ToDecimal(proprieteAMettreAJour.ValeurNum);
                            }
                            else
                            {
                                valeurZoneLibreTiers.ValeurNumerique = null;
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the taxation country, and for a tiers whose excise status is NonEnvoye may first
        /// reset that status to Aucun. Fails, leaving PaysTaxationId as it was, only when the
        /// country list or the invoicing company cannot be loaded.
        /// </summary>
        private static BusinessResult GererPaysTaxation(IClientFournisseurSaisie clientFournisseur, MajGroupeeClientFournisseurDetail proprieteAMettreAJour, Guid societeCouranteId)
        {
            BusinessResult retour = new BusinessResult();

            // Tiers with any other excise status skip the lookups and only get the new
            // PaysTaxationId at the end.
            if (clientFournisseur.InformationsAccises.StatutMvtProduitSoumisAccises == StatutMvtProduitSoumisAccisesEnum.NonEnvoye)
            {
                DonneesFixesCommunService donneesFixesCommunService = new DonneesFixesCommunService();
                // The cached list starts empty, and an empty list is taken as "not loaded", so the
                // list is fetched on the first need and refetched as long as a load brings back no
                // country.
                var brListePays = _brListePays;
                if (brListePays.Value.Count == 0)
                {
                    brListePays = donneesFixesCommunService.ChargerListePays();
                }
                // The result is merged on every call. Only a successful result is kept in the
                // cache.
                retour.Merge(brListePays);
                if (!retour.IsSuccess)
                {
                    return retour;
                }
                _brListePays = brListePays;

                // The country is found by Id, ignoring case; when the edit's Id matches no
                // country, the result is null.
                var pays = brListePays.Value.FirstOrDefault(x => string.Equals(x.Id, proprieteAMettreAJour.ValeurString, StringComparison.OrdinalIgnoreCase));

                // The company is loaded when nothing is cached yet or when the cached one belongs
                // to another societeCouranteId. Only a successful load is cached.
                BusinessResult<Lanlavik.GC.Common.Tiers.EntrepriseFacturante> brEntreprise;
                // The company is loaded at most once per societeCouranteId change, under the lock;
                // returning from inside the lock releases it and leaves the cache as it was.
                lock (_verrouEntrepriseCourante)
                {
                    if (EntrepriseCourante == null || _entrepriseCouranteId != societeCouranteId)
                    {
                        Lanlavik.GC.Common.Tiers.EntrepriseFacturanteService entrepriseFacturanteService = new Common.Tiers.EntrepriseFacturanteService();
                        BusinessResult<Lanlavik.GC.Common.Tiers.EntrepriseFacturante> brCharge = entrepriseFacturanteService.ChargerEntrepriseFacturanteParId(societeCouranteId);
                        retour.Merge(brCharge);
                        if (!retour.IsSuccess)
                        {
                            return retour;
                        }
                        EntrepriseCourante = brCharge;
                        _entrepriseCouranteId = societeCouranteId;
                    }
                    brEntreprise = EntrepriseCourante;
                }

                // The status becomes Aucun when the country is outside the EU on today's date, or
                // when it equals the country of the invoicing company's head office (compared
                // ignoring case). Any other EU country keeps the status NonEnvoye.
                if (!PaysRules.EstPaysUE(pays, DateTime.Now) || string.Compare(pays.Id, brEntreprise.Value.Dossier.Entreprise.Description.AdresseSiegeSocial.Pays, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    clientFournisseur.InformationsAccises.StatutMvtProduitSoumisAccises = StatutMvtProduitSoumisAccisesEnum.Aucun;
                }
            }

            // Reached for every tiers that did not fail above, whatever its excise status, so the
            // taxation country is always written on success.
            clientFournisseur.InformationsFacturation.PaysTaxationId = proprieteAMettreAJour.ValeurString;
            return retour;
        }

        /// <summary>
        /// Converts the tiers in memory between natural person, sole trader and company, then
        /// stores the new type. The result it returns never has anything added to it.
        /// </summary>
        private static BusinessResult TransformerTiersSelonTypeDenomination(IClientFournisseurSaisie tiersASauver, TypeDenomination nouveauTypeDenomination)
        {
            BusinessResult retour = new BusinessResult();
            // Transformer PersonnePhysique --> Entreprise ou Individuelle
            if (nouveauTypeDenomination != TypeDenomination.Physique && tiersASauver.TypeDenomination == TypeDenomination.Physique)
            {
                // A natural person gets an Entreprise built from its PersonnePhysique, plus a new,
                // initialised establishment linked to that company's Id.
                tiersASauver.Entreprise = EntreprisePersonnePhysiqueTransformation.PersonnePhysiqueVersEntreprise(tiersASauver.PersonnePhysique, nouveauTypeDenomination);
                tiersASauver.Etablissement = new Etablissement();
                EtablissementRules.Initialiser(tiersASauver.Etablissement);
                tiersASauver.Etablissement.EntrepriseTiersId = tiersASauver.Entreprise.Id;
            }
            // Transformer Entreprise ou Individuelle --> PersonnePhysique
            else if (nouveauTypeDenomination == TypeDenomination.Physique && tiersASauver.TypeDenomination != TypeDenomination.Physique)
            {
                // A sole trader or company gets a PersonnePhysique built from its Entreprise; the
                // Entreprise property is not cleared here.
                tiersASauver.PersonnePhysique = EntreprisePersonnePhysiqueTransformation.EntrepriseVersPersonnePhysique(tiersASauver.Entreprise);
            }
            // Transformer Entreprise --> Individuelle
            else if (nouveauTypeDenomination == TypeDenomination.Individuelle && tiersASauver.TypeDenomination == TypeDenomination.Societe)
            {
                // Company to sole trader and back are changed on the existing Entreprise object,
                // with no new part created.
                EntreprisePersonnePhysiqueTransformation.SocieteVersEntrepriseIndividuelle(tiersASauver.Entreprise);
            }
            // Transformer Individuelle --> Entreprise
            else if (nouveauTypeDenomination == TypeDenomination.Societe && tiersASauver.TypeDenomination == TypeDenomination.Individuelle)
            {
                EntreprisePersonnePhysiqueTransformation.EntrepriseIndividuelleVersSociete(tiersASauver.Entreprise);
            }

            // Set last because each branch above compares against the old TypeDenomination;
            // setting it earlier would send every call into the wrong branch or none.
            tiersASauver.TypeDenomination = nouveauTypeDenomination; // Mettre aussi à jour la propriété qui détermine le type!!
            return retour;
        }
        #endregion

        #endregion

        /// <summary>
        /// Shared country-list cache read and filled by GererPaysTaxation. It starts as a result
        /// holding an empty list, which GererPaysTaxation takes as "not yet loaded"; it is read and
        /// replaced outside any lock.
        /// </summary>
        private static Data.BusinessResult<System.Collections.Generic.List<Lanlavik.GC.Common.Pays>> _brListePays = new Data.BusinessResult<System.Collections.Generic.List<Common.Pays>>() { Value = new System.Collections.Generic.List<Common.Pays>() };
    }
}
