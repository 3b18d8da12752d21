/*
 * Part of the customer/supplier entry view that supplies default values for a new tiers and reacts
 * to a few property changes. When a new entity is created, SetDefaultValues reads the general
 * tiers parameters, the standard taxes for sales or purchases and, depending on the application
 * flags, a tiers family, and then applies the initialisation rules in a fixed order. The
 * Initialized and Changed handlers keep derived view flags in step with stored values: list
 * visibility, billing address, excise fields and the EORI field. A change of taxation country can
 * also load or create a supplier's accounting information and recompute its VAT reverse-charge
 * flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CFGIP.General.Client;
using CFGIP.General.PiecesComptables.Balance;
using IP.Contracts.Contexts;
using Lanlavik.Base.Tiers;
using Lanlavik.CFGIP.General.Common;
using Lanlavik.CFGIP.General.Common.Entities;
using Lanlavik.CFGIP.General.Compta;
using Lanlavik.CFGIP.General.Parametres.Entites;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.CFGIP.General.Tiers.Banques;
using Lanlavik.Codification.Data;
using Lanlavik.Codification.UIEntities;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.Edition;
using Lanlavik.Framework.Windows.Services;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Contracts;
using Lanlavik.GC.Common.Services;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.GestionCom.AutresDocuments;
using Lanlavik.GC.GestionCom.AutresDocuments.RedevancesCuve;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Documents.Factures;
using Lanlavik.GC.GestionCom.Parametres;
using Lanlavik.GC.GestionCom.RdvCommerciaux;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.Vin;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Converter;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.Validation;
using IW.Collections.Generic;
using IW.Data;
using IW.Parsing.Ini;
using IW.Service;
using System.ServiceModel;
using System.Windows;
using IW.Windows;
using Lanlavik.Codification.Client;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
    public partial class ClientFournisseurUIView : EntityViewBase<ClientFournisseurUI>
    {
        /// <summary>
        /// Builds the defaults of a new tiers; everything that needs parameters or taxes is skipped
        /// when either service call fails or the taxes come back null, while the delivery address,
        /// roles and mandate visibility at the end are always set.
        /// </summary>
        private static void ClientFournisseurUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<ClientFournisseurUI, ClientFournisseurUIView> e)
        {
            // Stays null when the parameters come back without a value, so the address and
            // taxation country are then left null.
            string paysId = null;
            var parametresClientsFournisseurs = e.EntityView.Module.InstanceFor<ParamGenTiersUIService>().DonnerElement();
            if (e.EntityView.CheckBusinessResult(parametresClientsFournisseurs))
            {
                if (parametresClientsFournisseurs.Value != null)
                {
                    // The branch is chosen by whether the customer default country is filled in,
                    // for both customers and suppliers; when it is, a supplier takes the supplier
                    // default country. When it is empty, the current company's country is used.
                    if (!string.IsNullOrEmpty(parametresClientsFournisseurs.Value.PaysParDefautClientId))
                    {
                        if (e.EntityView.TypeTiers == TypeTiersEnum.Client)
                        {
                            paysId = parametresClientsFournisseurs.Value.PaysParDefautClientId;
                        }
                        else
                        {
                            paysId = parametresClientsFournisseurs.Value.PaysParDefautFournisseurId;
                        }
                    }
                    else
                    {
                        paysId = UIContextBase<InfosDossierUIContext>.DefaultContext.PaysSocieteCourante;
                    }
                }

                // Customers get sales taxes and suppliers purchase taxes; only standard taxes are
                // fetched, and this list later feeds the family initialisation and the default tax
                // list.
                TypeDocumentTaxeEnum typeDocumentTaxe;
                if (e.EntityView.TypeTiers == TypeTiersEnum.Client)
                {
                    typeDocumentTaxe = TypeDocumentTaxeEnum.Vente;
                }
                else
                {
                    typeDocumentTaxe = TypeDocumentTaxeEnum.Achat;
                }
 
                var taxes = e.EntityView.Module.InstanceFor<TaxeUIService>().DonnerTaxesFiltrees(typeDocumentTaxe, TypeTaxeEnum.Standard);
                if (e.EntityView.CheckBusinessResult(taxes) && taxes.Value != null)
                {
                    ClientFournisseurUIRules.InitialiserEntiteUIEntreprise(e.NewEntity);
                    ClientFournisseurUIRules.InitialiserEntiteEntreprise(e.NewEntity);
                    ClientFournisseurUIRules.InitialiserEntitePersonnePhysique(e.NewEntity);

                    ClientFournisseurUIRules.Initialiser(e.NewEntity, parametresClientsFournisseurs.Value, e.EntityView.TypeTiers);

                    // The result of the customer-relationship initialisation is only reported
                    // through CheckBusinessResult and does not stop the remaining steps.
                    e.EntityView.CheckBusinessResult(ClientFournisseurUIRules.InitialiserInformationsGRC(e.NewEntity, e.EntityView.Module));
                    // When tiers families are not open to the user, the first family returned by
                    // the service is imposed, copying its id, VAT situation and customer account
                    // onto the entity.
                    if (!ApplicationRules.EstAccesFamilleTiersDisponible(UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve, UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleERPActif, UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif))
                    {
                        var familles = e.EntityView.Module.InstanceFor<FamTiersUIService>().DonnerListe();

                        if (e.EntityView.CheckBusinessResult(familles) && !EnumerableHelper.IsNullOrEmpty(familles.Value))
                        {
                            var familleTiers = familles.Value.FirstOrDefault();
                            if (familleTiers != null)
                            {
                                e.NewEntity.FamilleTiersId = familleTiers.Id;
                                e.NewEntity.InformationsFacturation.SituationTVA = familleTiers.SituationTVAId;
                                e.NewEntity.InformationsComptables.CompteCentralisateur = familleTiers.CompteClient;
                            }
                        }
                    }

                    // A default family configured for the tiers type overrides any family chosen
                    // just above; the expression picks the customer or supplier setting according
                    // to TypeTiers.
                    if (parametresClientsFournisseurs.Value != null && !(e.EntityView.TypeTiers == TypeTiersEnum.Client ? parametresClientsFournisseurs.Value.FamilleParDefautClientId : parametresClientsFournisseurs.Value.FamilleParDefautFournisseurtId).IsNullOrEmpty())
                    {
                        if (e.EntityView.TypeTiers == TypeTiersEnum.Client)
                        {
                            e.NewEntity.FamilleTiersId = parametresClientsFournisseurs.Value.FamilleParDefautClientId.Value;
                        }
                        else
                        {
                            e.NewEntity.FamilleTiersId = parametresClientsFournisseurs.Value.FamilleParDefautFournisseurtId.Value;
                        }

                        // The family is reloaded by id so that InitialiserAvecFamille gets the
                        // full family; if that load fails, FamilleTiersId keeps the configured id
                        // but nothing else is copied from the family.
                        var businessResultFamilleTiers = e.EntityView.Module.InstanceFor<FamTiersUIService>().DonnerElement(e.NewEntity.FamilleTiersId);
                        if (e.EntityView.CheckBusinessResult(businessResultFamilleTiers) && businessResultFamilleTiers.Value != null
                            )
                        {
                            var businessResultParamCompta = e.EntityView.TiersDataProvider.ParamGenComptaUIService.DonnerElementAvecInfosCompta();
                            if (e.EntityView.CheckBusinessResult(businessResultParamCompta))
                            {
                                // Representatives are looked up lazily through the lambda, so the
                                // representative service is only called when the rules ask for an
                                // id.
                                ClientFournisseurUIRules.InitialiserAvecFamille(e.NewEntity, businessResultFamilleTiers.Value, taxes.Value, e.EntityView.TypeTiers, businessResultParamCompta.Value, id => e.EntityView.Module.InstanceFor<RepresentantUIService>().DonnerElement(id));
                            }

                            // Accounting information may not exist on the view yet; it is only
                            // updated when present.
                            if (e.EntityView.InformationsComptables != null)
                            {
                                ClientFournisseurUIRules.MettreAJourInformationsComptable(e.EntityView.InformationsComptables);
                            }
                        }
                    }

                    // The physical person is initialised first, then given the tiers id, and its
                    // export record takes that same id, so all three share one identifier.
                    PersonnePhysiqueRules.Initialiser(e.NewEntity.PersonnePhysique);
                    e.NewEntity.PersonnePhysique.Id = e.NewEntity.Id;
                    e.NewEntity.PersonnePhysique.TiersExport.Id = e.NewEntity.PersonnePhysique.Id;

                    e.NewEntity.PersonnePhysique.Description.Adresse.Pays = paysId;

                    ClientFournisseurUIRules.InitialiserEntreprise(e.NewEntity);

                    // The taxation country takes the same value as the physical person's address
                    // country.
                    e.NewEntity.InformationsFacturation.PaysTaxationId = paysId;

                    // The default taxes are added only when the list is still empty, so a list
                    // already filled by earlier rules is not duplicated or replaced.
                    if (e.NewEntity.ListeTaxes.Count == 0)
                    {
                        e.NewEntity.ListeTaxes.AddRange(ClientFournisseurUIRules.RecupererEtCocherTaxeClient(taxes.Value));
                    }
                }
            }

            // These three steps run even when parameters or taxes could not be loaded.
            e.NewEntity.LivrerAAdresseFact = GestionMultiAdressesEnum.AdresseFacturation;
            e.NewEntity.GestionRolesTiers = new RolesTiers();
            GererVisibiliteMandat(e);
        }

        /// <summary>
        /// Shows or hides mandates from the current payment mode and delay; it does nothing when
        /// the view's module is not a SaisieClientModule.
        /// </summary>
        private static void GererVisibiliteMandat(EntityInstancePropertySetDefaultValuesEventArgs<ClientFournisseurUI, ClientFournisseurUIView> e)
        {
            var module = e.EntityView.Module as SaisieClientModule;
            if (module != null)
            {
                module.GererVisibiliteMandats(e.EntityView.InformationsFacturation.ModeReglement, e.EntityView.InformationsFacturation.DelaiReglement);
            }
        }

        /// <summary>
        /// Derives view-only flags from loaded values: the code field depends on whether Code is
        /// empty, and the family access flag uses the same application check as the defaults above.
        /// </summary>
        private static void ClientFournisseurUIViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<ClientFournisseurUI, ClientFournisseurUIView> e)
        {
            e.EntityView.VisibiliteCode = string.IsNullOrEmpty(e.EntityView.Code).IsEnabledToRightType();
            e.EntityView.AccesFamille = ApplicationRules.EstAccesFamilleTiersDisponible(UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve, UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleERPActif, UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif).IsEnabledToRightType();
            // A null Visibilite counts as hidden, so a tiers with no stored value shows as not
            // listed.
            e.EntityView.NePasMontrerDansLesListes = !e.EntityView.Visibilite.HasValue || !e.EntityView.Visibilite.Value;
            e.EntityView.AdresseFacturante = e.EntityView.LivrerAAdresseFact == GestionMultiAdressesEnum.AdresseFacturation; 
        }

        /// <summary>
        /// Keeps Visibilite as the inverse of this flag; hiding a tiers also clears Inutilisable,
        /// since it is set to !true, while showing it leaves Inutilisable unchanged.
        /// </summary>
        private static void NePasMontrerDansLesListesProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ClientFournisseurUI, ClientFournisseurUIView, bool> e)
        {
            e.EntityView.Visibilite = !e.CurrentValue;
            if (e.CurrentValue)
            {
                e.EntityView.Inutilisable = !e.CurrentValue;
            }
        }

        /// <summary>
        /// The EORI field is shown only for a customer in the wine-growing application, based on
        /// the taxation country; every other case collapses it.
        /// </summary>
        private void InformationsAccisesViewInstance_Initialized(object sender, EntityInstancePropertyBaseEventArgs<InformationsAccises, InformationsAccisesView> e)
        {
            VerifierAccessibiliteInfosAccisesOperateur(this, false);
            if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole && this.TypeTiers == TypeTiersEnum.Client)
            {
                e.EntityView.VisibiliteVitiClientEORI = RecupererVisibiliteNumEORI(this.InformationsFacturation.PaysTaxationId);
            }
            else
            {
                e.EntityView.VisibiliteVitiClientEORI = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Reacts to a new taxation country: re-checks excise-operator access, maintains a
        /// supplier's accounting information and reverse-charge flag, and refreshes EORI
        /// visibility.
        /// </summary>
        private void PaysTaxationIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<InformationsFacturation, InformationsFacturationView, string> e)
        {
            // The excise check runs with true here and with false on excise initialisation; it is
            // skipped for legal entities and for an empty country.
            if (!string.IsNullOrEmpty(e.CurrentValue) && this.TypeDenomination != TypeDenomination.Morale)
            {
                VerifierAccessibiliteInfosAccisesOperateur(this, true);
            }

            if (this.TypeTiers == TypeTiersEnum.Fournisseur)
            {
                // Accounting information not yet on the view is loaded by supplier id; when none
                // is stored, default accounting information is created and the account number
                // updated.
                if (this.InformationsComptables == null)
                {
                    var br = ServiceProviderHelper<IFournisseurService>.Instance.ChargerInformationsComptablesParFournisseurId(this.Id);
                    if (this.CheckBusinessResult(br))
                    {
                        if (br.Value != null)
                        {
                            this.Entity.InformationsComptables = br.Value;
                            this.InformationsComptables.Refresh();
                        }
                        else
                        {
                            ClientFournisseurUIRules.InitialiserInformationsComptables(this.Entity);
                            MettreAJourCompteComptable(this);
                        }
                    }
                }

                // The reverse-charge recomputation needs accounting to be present in the
                // application, accounting information on the view and a non-empty taxation
                // country.
                if (!ApplicationRules.EstApplicationAutonomeSansCompta(UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve, UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleERPActif, UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif) && this.InformationsComptables != null && !string.IsNullOrEmpty(this.InformationsFacturation.PaysTaxationId))
                {
                    var br = this.Module.InstanceFor<PaysUIService>().DonnerElement(this.InformationsFacturation.PaysTaxationId);
                    if (this.CheckBusinessResult(br) && br.Value != null)
                    {
                        // Stays false unless reverse charge is enabled in the accounting
                        // parameters and the country is in the EU as of the current date, so a
                        // non-EU country or disabled setting clears a previous true.
                        var autoliquidation = false;
                        var brParamGenCompta = e.EntityView.Module.InstanceFor<ParamGenComptaUIService>().DonnerElementAvecInfosCompta();
                        if (e.EntityView.CheckBusinessResult(brParamGenCompta) && brParamGenCompta.Value.AutoliquidationTVA
                                                                               && br.Value.EstPaysUE(DateTime.Now))
                        {
                            // An existing true is kept; otherwise it becomes true only when the
                            // taxation country differs (ordinal comparison) from the company
                            // country. Example: flag unset, company country A, supplier country B
                            // in the EU, gives true; country A gives false.
                            autoliquidation = !InformationsComptables.AutoLiquidation.HasValue || !InformationsComptables.AutoLiquidation.Value ? !string.Equals(this.InformationsFacturation.PaysTaxationId, UIContextBase<InfosDossierUIContext>.DefaultContext.PaysSocieteCourante, StringComparison.Ordinal) : true;
                        }

                        // An object already in edit mode gets the value through its property;
                        // otherwise it is set with SetValueWithoutEdit instead of the property
                        // setter.
                        if (this.InformationsComptables.IsEditing)
                        {
                            this.InformationsComptables.AutoLiquidation = autoliquidation;
                        }
                        else
                        {
                            this.InformationsComptables.SetValueWithoutEdit(InformationsComptablesView.AutoLiquidationProperty, (bool?)autoliquidation);
                        }
                    }
                }
            }

            // Same EORI rule as at excise initialisation, reapplied because it depends on the
            // country that just changed.
            if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole && this.TypeTiers == TypeTiersEnum.Client)
            {
                this.InformationsAccises.VisibiliteVitiClientEORI = RecupererVisibiliteNumEORI(this.InformationsFacturation.PaysTaxationId);
            }
        }
    }
}
