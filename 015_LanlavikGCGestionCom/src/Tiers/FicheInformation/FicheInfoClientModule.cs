/*
 * Drives the client information panel: its entity holds one client record. The record is reloaded
 * when the current tiers id changes while the panel is open, or when the panel opens on a record
 * whose Id differs from that id. ChargerFicheInfo fetches the client record from
 * IFicheInfoClientFournisseurService. It then adds unpaid invoices, articles sold in the year of
 * the last document and a turnover series with evolutions, and ends by building a two-Y-axis chart
 * series. Several service results are merged into one BusinessResult, and each step runs only
 * after CheckBusinessResult accepts what it depends on. FicheInfoClientModuleManager registers the
 * entity view types these pieces need.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.Windows.Data.DataWindow;
using Lanlavik.GC.GestionCom.Tiers.FicheInformation;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.ComptaMat.Devise;
using Lanlavik.ComponentModel;
using Lanlavik.ServiceModel;
using Lanlavik.Business;
using Lanlavik.GC.Common.Parametre;


namespace Lanlavik.GC.GestionCom.Tiers.FicheInformation
{
    /// <summary>
    /// Module d'info client
    /// </summary>
    public class FicheInfoClientModule : FicheInfoClientFournisseurModule<FicheInfoClientModule, FicheInfoClient, FicheInfoClientView<FicheInfoClient>, FicheInfoClientModuleManager>
    {
        /// <summary>
        /// Définition des paramètres par défaut du module
        /// </summary>
        public static readonly ObjectDescription<FicheInfoClientModule> Description = new ObjectDescription<FicheInfoClientModule>(ObjectScope.Application);
        /// <summary>
        /// Définition du constructeur par défaut du module
        /// </summary>
        public FicheInfoClientModule()
        {
            // Sets an initial client record before the handlers are wired and before Refresh runs,
            // so Entity.FicheInfoClientFournisseur is already set when the view first binds.
            Entity.FicheInfoClientFournisseur = FicheInfoClientFournisseurRules.InitialiserFicheInfoClient();
            //on s'abonne aux évènements pour charger qui change
            TiersCourantIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<FicheInfoClientFournisseurUI<FicheInfoClient>, FicheInfoClientModule, Guid?>>(TiersCourantIdProperty_Changed);
            // Together with the id handler above, this covers both ways a reload can be needed:
            // the id changes while the panel is open, or the panel opens after the id changed.
            EstFicheInformationOuverteProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<FicheInfoClientFournisseurUI<FicheInfoClient>, FicheInfoClientModule, bool>>(EstFicheInformationOuverteProperty_Changed);
            // Refresh runs before RaisePropertiesChanged so bound views read the initialised
            // record.
            Refresh();
            this.RaisePropertiesChanged();
        }

        /// <summary>
        /// Update de la vue de la fiche info
        /// </summary>
        private void TiersCourantIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FicheInfoClientFournisseurUI<FicheInfoClient>, FicheInfoClientModule, Guid?> e)
        {
            // Loads only for a non-null id while the panel is open. Clearing the id does nothing
            // here. A change made while the panel is closed is picked up by the opening handler
            // below.
            if (e.CurrentValue.HasValue && EstFicheInformationOuverte)
            {
                // The event's EntityView is passed as the module to fill, so the loaded data goes
                // to the view that raised the change.
                ChargerFicheInfo(sender, e.EntityView);
            }
        }

        /// <summary>
        /// Update de la vue de la fiche info
        /// </summary>
        private void EstFicheInformationOuverteProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FicheInfoClientFournisseurUI<FicheInfoClient>, FicheInfoClientModule, bool> e)
        {
            // Only the transition to open matters; closing the panel never triggers a load.
            if (e.CurrentValue)
            {
                // Skips the reload when the loaded record already has the current id. For example,
                // if the id changed while the panel was closed, the stored Id differs and a load
                // follows. A null record also means no load.
                if (TiersCourantId.HasValue && e.EntityView.FicheInfoClientFournisseur != null &&
                    !e.EntityView.FicheInfoClientFournisseur.Id.Equals(TiersCourantId))
                {
                    ChargerFicheInfo(sender, e.EntityView);
                }
            }
        }

        /// <summary>
        /// Charger la fiche info
        /// </summary>
        public override void ChargerFicheInfo(object sender, FicheInfoClientModule ficheInfoModule)
        {
            // A null or empty id skips all loading, but the property-changed notification at the
            // end still runs.
            if (!GuidHelper.IsNullOrEmpty(TiersCourantId))
            {
                // Accumulates the results of the client load, the billing company lookup and the
                // sold-articles query, so a later check reflects every earlier failure.
                var retour = new BusinessResult();

                //Récupérer la fiche info tiers
                BusinessResult<FicheInfoClient> ficheInfoClientResult;
                ficheInfoClientResult = ServiceProviderHelper<IFicheInfoClientFournisseurService>.Instance.ChargerFicheInfoClient(TiersCourantId.Value);
                retour.Merge(ficheInfoClientResult);

                // All later loading, and the Refresh below, happen only if the client record load
                // passes.
                if (CheckBusinessResult(retour))
                {
                    //Chargement entreprise facturante
                    var resultUIServiceElementEntrepriseFacturante = InstanceFor<EntrepriseFacturanteUIService>(EntrepriseFacturanteUIService.DefaultDescription).DonnerElement(InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId);

                    // Merged so that the sold-articles check further down also fails when this
                    // lookup failed.
                    retour.Merge(resultUIServiceElementEntrepriseFacturante);

                    var entrepriseFacturante = resultUIServiceElementEntrepriseFacturante.Value;
                    // Needs both a billing company and a client record: the company's Dossier code
                    // feeds the turnover statistics, and the record becomes the entity.
                    if (CheckBusinessResult(resultUIServiceElementEntrepriseFacturante) && entrepriseFacturante != null &&
                        CheckBusinessResult(ficheInfoClientResult) && ficheInfoClientResult.Value != null)
                    {
                        // On affecte l'objet internal à l'entité
                        ficheInfoModule.Entity.FicheInfoClientFournisseur = ficheInfoClientResult.Value;

                        //Factures impayées
                        using (TiersInteropService service = new TiersInteropService())
                        {
                            BusinessResult resultFactures;
                            // The unpaid-invoice lookup uses the Code of the record just assigned.
                            // Its result is checked but not merged into retour, so a failure here
                            // only leaves FicheInfoFactureImpayee unchanged.
                            FicheInfoClientFacturesImpayees factures = service.ChargerFicheInfoFacturesImpayees(((FicheInfoClientFournisseur)Entity.FicheInfoClientFournisseur).Code, out resultFactures);
                            if (CheckBusinessResult(resultFactures))
                            {
                                ficheInfoModule.Entity.FicheInfoClientFournisseur.FicheInfoFactureImpayee = factures;
                            }
                        }

                        // Chargement des articles vendus sur l'année du dernier document
                        if (((FicheInfoClientFournisseur)ficheInfoModule.Entity.FicheInfoClientFournisseur).DernierDocument != null)
                        {
                            // Criteria: the entry company, this tiers, and the whole calendar year
                            // of the last document. A last document in year Y gives 1 January Y to
                            // 31 December Y.
                            var critereRechercheProduitVendu = new CritereProduitsVendus();
                            critereRechercheProduitVendu.SocietesId = new List<Guid>() { InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId };
                            critereRechercheProduitVendu.TiersId = ((FicheInfoClientFournisseur)ficheInfoModule.Entity.FicheInfoClientFournisseur).Id;
                            critereRechercheProduitVendu.Periodes = new Periode()
                            {
                                DateDebut = new DateTime(((FicheInfoClientFournisseur)ficheInfoModule.Entity.FicheInfoClientFournisseur).DernierDocument.DateDernierDocument.Year, 1, 1),
                                DateFin = new DateTime(((FicheInfoClientFournisseur)ficheInfoModule.Entity.FicheInfoClientFournisseur).DernierDocument.DateDernierDocument.Year, 12, 31)
                            };

                            BusinessResult resultProduitsVendus;
                            var listeProduitVendu = ProduitsVendusInteropServiceProxy.Instance.ChargerProduitVenduParCritere(critereRechercheProduitVendu, out resultProduitsVendus);
                            retour.Merge(resultProduitsVendus);
                            // Checks the whole accumulated result, not just this query, so an
                            // earlier merged failure also blocks adding articles.
                            if (CheckBusinessResult(retour))
                            {
                                var listeFicheInfoClientArticle = FicheInfoClientFournisseurTransformation.ListeProduitVenduVersListeFicheInfoClientArticle(listeProduitVendu);
                                // AddRange appends to the record's existing FicheInfoArticle list
                                // rather than replacing it.
                                ficheInfoModule.Entity.FicheInfoClientFournisseur.FicheInfoArticle.AddRange(listeFicheInfoClientArticle);
                            }
                        }

                        // Chargement stat client CA
                        var listFicheInfoCAHt = new List<FicheInfoClientStatCAHT>();
                        // The general tiers parameters decide how turnover statistics are
                        // computed. If they are unavailable, the list stays empty and the chart
                        // gets no points.
                        var paramGenTiersUIService = InstanceFor<ParamGenTiersUIService>(ParamGenTiersUIService.DefaultDescription).DonnerElement();
                        if (CheckBusinessResult(paramGenTiersUIService) && paramGenTiersUIService.Value != null)
                        {
                            using (TiersInteropService service = new TiersInteropService())
                            {
                                BusinessResult resultStat = new BusinessResult();
                                // Per-period and per-fiscal-year modes call different interop
                                // loaders with the tiers Code and the dossier code. Aucun and any
                                // other value leave the list empty.
                                switch (paramGenTiersUIService.Value.ModeCalculStat)
                                {
                                    case ModeCalculStatClientEnum.ChiffreAffaireParPeriode:
                                        listFicheInfoCAHt = service.ChargerStatClientCAParPeriode(((FicheInfoClientFournisseur)Entity.FicheInfoClientFournisseur).Code, entrepriseFacturante.Dossier.Code, out resultStat);
                                        break;
                                    case ModeCalculStatClientEnum.ChiffreAffaireParAnneeFiscale:
                                        listFicheInfoCAHt = service.ChargerStatClientCAParExo(((FicheInfoClientFournisseur)Entity.FicheInfoClientFournisseur).Code, entrepriseFacturante.Dossier.Code, out resultStat);
                                        break;
                                    case ModeCalculStatClientEnum.Aucun:
                                        break;
                                    default:
                                        break;
                                }
                                // The statistics result is checked on its own and not merged into
                                // retour, so a failure here does not block Refresh.
                                CheckBusinessResult(resultStat);
                            }
                        }

                        // Calcul des évolutions
                        foreach (FicheInfoClientStatCAHT ficheStatCA in listFicheInfoCAHt)
                        {
                            foreach (FicheInfoClientStatCAHT autreFicheStatCA in listFicheInfoCAHt)
                            {
                                if (ficheStatCA.Index + 1 == autreFicheStatCA.Index)
                                {
                                    ficheStatCA.EvolutionCA = FicheInfoClientFournisseurUIRules.CalculEvolutionCAHT(autreFicheStatCA.ChiffreAffaire, ficheStatCA.ChiffreAffaire);
                                }
                            }
                        }

                        BusinessResult resultDevise;
                        // The currency symbol only labels the chart; if it cannot be obtained, the
                        // chart is still built with an empty symbol.
                        var deviseDossierCourante = InstanceFor<CommonDataProvider>(CommonDataProvider.DefaultDescription).DeviseUIService.DonnerDeviseCourante(out resultDevise);
                        if (CheckBusinessResult(resultDevise))
                        {
                            // Builds the two-Y-axis chart description from the statistics list and
                            // stores it as the main series.
                            ficheInfoModule.Entity.SerieDonneesPrincipale = FicheInfoClientFournisseurUITransformation.ListeFicheInfoClientStatCAHTVersDescriptionDeuxAxesY(listFicheInfoCAHt, deviseDossierCourante.Symbole);
                        }
                        else
                        {
                            ficheInfoModule.Entity.SerieDonneesPrincipale = FicheInfoClientFournisseurUITransformation.ListeFicheInfoClientStatCAHTVersDescriptionDeuxAxesY(listFicheInfoCAHt, string.Empty);
                        }
                    }

                    // Runs only when the client record load passed, even if later steps failed.
                    Refresh();
                }
            }
            // Runs in every case, including when no id was set, so bound views always re-read
            // their properties.
            this.RaisePropertiesChanged();
        }

        /// <summary>
        /// Message à afficher si il n'y a pas de tiers dans la fiche
        /// </summary>
        public override string MessageAffichageFicheInfo
        {
            get
            {
                // Resource text shown while no client is displayed.
                return ApplicationResources.Instance.GetString("GestionCom.Tiers.FicheInformation.FicheInformationClientFournisseur.CommentAfficherClient");
            }
        }

        /// <summary>
        /// Message a afficher si le tiers n'existe plus
        /// </summary>
        public override string MessageErreurChargementFicheInfo
        {
            get
            {
                // Resource text shown when the client can no longer be loaded.
                return ApplicationResources.Instance.GetString("GestionCom.Tiers.FicheInformation.FicheInformationClientFournisseur.ClientInexistant");
            }
        }

        /// <summary>
        /// Titre du module
        /// </summary>
        [DependOn("TiersCourantId")]
        public override string Titre
        {
            get
            {
                // DependOn makes the title recompute whenever TiersCourantId changes; CalculTitre
                // is given the client title text.
                return CalculTitre(ApplicationResources.Instance.GetString("GestionCom.Tiers.FicheInformation.FicheInformationClientFournisseur.TitreFicheInfoClient"));
            }
        }
    }


    /// <summary>
    /// Lists, for the client panel, the entity view types the UI framework can use for the nested
    /// chart, article, unpaid-invoice, contact, last-document and turnover objects.
    /// </summary>
    public class FicheInfoClientModuleManager : UIModuleManager
    {
        #region Methods

        /// <summary>
        /// Ajout des entité View pour les classes métiers de la couche Entities.Module
        /// </summary>
        /// <param name="e"></param>
        protected override void NeedAdapterTypes(GetAdapterTypesEventArgs e)
        {
            // The base list is kept and these types are appended after it.
            base.NeedAdapterTypes(e);

            e.AdapterTypes.Add(typeof(AxeOrdonneeDateValeurNumeriqueView));
            e.AdapterTypes.Add(typeof(DonneeDateValeurNumeriqueView));
            e.AdapterTypes.Add(typeof(FicheInfoClientArticleView));
            e.AdapterTypes.Add(typeof(FicheInfoClientFacturesImpayeesView));
            e.AdapterTypes.Add(typeof(FicheInfoClientFournisseurContactView));
            e.AdapterTypes.Add(typeof(FicheInfoClientFournisseurDernierDocumentView));
            e.AdapterTypes.Add(typeof(FicheInfoClientStatCAHTView));
            e.AdapterTypes.Add(typeof(SerieDonneesDateValeurNumeriqueView));
        }

        #endregion

        #region Constructors
        public FicheInfoClientModuleManager()
        {
        }
        #endregion
    }
}
