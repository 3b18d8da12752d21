/*
 * When the family id of a client or supplier changes to a non-empty value, the handler below loads
 * that family and sets the denomination type. It then deep-copies the entity being edited and
 * fills defaults on that copy: delivery addresses, taxes, accounting parameters, billing and
 * excise data, and country. The copy goes back into the view in one SetValues call, and the
 * accounting account is then rebuilt from the family radical plus the code. The private helpers
 * load one section (excise, billing, accounting or EDI) when it is still null, calling the client
 * or the supplier service according to TypeTiers. Overloads that take a copy write into that copy;
 * the view-only overloads write into Entity and refresh the matching view section.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.ComptaMat.Rules;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Tiers.Internal;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.ViewBases;
using Lanlavik.Data.ClientModel;

using System.Xml.Serialization;
using System.Xml.Schema;

using Lanlavik.CFGIP.General.Entities.Tiers;
using Lanlavik.GC.Rules.Base;
using Lanlavik.CFGIP.General.Rules.Geo;
using Lanlavik.CFGIP.General.Entities.Referentiels;
using Lanlavik.CFGIP.General.Entities;
using Lanlavik.CFGIP.General.Rules.Referentiels;
using Lanlavik.CFGIP.General.Rules.Base;
using Lanlavik.CFGIP.General.Rules.Internal;
using Lanlavik.CFGIP.General.UI;
using Lanlavik.CFGIP.General.UI.Internal;
using Lanlavik.CFGIP.General.UIEntities;
using Lanlavik.CFGIP.General.UIEntities.Tiers;
using Lanlavik.CFGIP.General.UIEntities.Tiers.Internal;
using Lanlavik.CFGIP.Common.Entities;
using Lanlavik.Data.Migration;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.UIContracts;

using Lanlavik.GC.Common.Rules;

using Lanlavik.GC.GestionCom.Articles;
using Lanlavik.GC.GestionCom.Compta.Internal;
using Lanlavik.GC.ComptaMat.Entities;

using Lanlavik.GC.GestionCom.Saisie.Internal;
using Lanlavik.ComponentModel;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
    public partial class ClientFournisseurUIView:EntityViewBase<ClientFournisseurUI>
    {
#region Binding
        
        /// <summary>
        /// Static change handler: everything it touches goes through e.EntityView, and
        /// e.CurrentValue is the new family id.
        /// </summary>
        private static void FamilleTiersIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ClientFournisseurUI, ClientFournisseurUIView, Guid> e)
        {
            // A null or empty id does nothing, so clearing the family keeps every value the form
            // already holds.
            if (!GuidHelper.IsNullOrEmpty(e.CurrentValue))
            {
                //Récupération de la famille.
                BusinessResult<FamilleTiers> resultFamilleTiers = e.EntityView.Module.InstanceFor<FamTiersUIService>().DonnerElement(e.CurrentValue);
                // A failed call or a missing family stops the whole update, so no defaults are
                // applied from a family that could not be read.
                if (e.EntityView.CheckBusinessResult(resultFamilleTiers) && resultFamilleTiers.Value != null)
                {
                    //Mise à jour de la propriété denomination
                    MettreAJourDenomination(e.EntityView, resultFamilleTiers.Value.IdentificationParDefaut);
                    #region Initialisation des propriétés default

                    //On travaille sur une copie du client/fournisseur afin de minimiser le nombre de levées d'évènements.
                    ClientFournisseurUI copyClientFournisseur = CloneableManager.DeepCopy(e.EntityView.UpdatingEntity);

                    //On vérifie si la liste aux adresses de livraison est null
                    if (copyClientFournisseur.ListeAdressesLivraisons == null)
                    {
                        // This runs only when the copy has no delivery list; an existing list is
                        // never replaced here.
                        ListeAdressesLivraisonsUI listeAdressesLivraisonsCharge = ChargerListeAdressesLivraisonsUI(e.EntityView);

                        // A loaded list is kept only when it holds at least one address; a null
                        // list, a null address collection or zero addresses all fall through to a
                        // fresh list.
                        if (listeAdressesLivraisonsCharge != null && listeAdressesLivraisonsCharge.AdressesLivraisons != null && listeAdressesLivraisonsCharge.AdressesLivraisons.Count > 0)
                        {
                            copyClientFournisseur.ListeAdressesLivraisons = listeAdressesLivraisonsCharge;
                        }
                        else
                        {
                            // The fresh list is passed to the rules' Initialiser before it is
                            // attached, so the copy never gets a list that has not been
                            // initialised.
                            ListeAdressesLivraisonsUI listeAdressesLivraisons = new ListeAdressesLivraisonsUI();
                            ListeAdressesLivraisonsUIRules.Initialiser(listeAdressesLivraisons);
                            copyClientFournisseur.ListeAdressesLivraisons = listeAdressesLivraisons;
                        }
                    }

                    //Détermination du code taxe selon le type de tiers.
                    TypeDocumentTaxeEnum typeDocumentTaxe;
                    // Only Client maps to customer invoice taxes; every other TypeTiers value,
                    // Fournisseur included, takes the supplier purchase branch, e.g. Fournisseur
                    // gives FournisseurAchat.
                    if (e.EntityView.TypeTiers == TypeTiersEnum.Client)
                    {
                        typeDocumentTaxe = TypeDocumentTaxeEnum.ClientFacture;
                    }
                    else
                    {
                        typeDocumentTaxe = TypeDocumentTaxeEnum.FournisseurAchat;
                    }

                    // The tax list is narrowed by the document type chosen above and by the
                    // billing tax type, and it feeds InitialiserAvecFamille.
                    BusinessResult<IEnumerable<Taxe>> recupTaxese = e.EntityView.Module.InstanceFor<TaxeUIService>().DonnerTaxesFiltrees(typeDocumentTaxe, TypeTaxeEnum.Facturation);

                    //On va chercher les informations de la comptabilité utilisées pour initialiser les infos comptables
                    BusinessResult<ParamGenCompta> resultParamCompta = e.EntityView.TiersDataProvider.ParamGenComptaUIService.DonnerElementAvecInfosCompta();

                    // Both results must pass. If either check fails, the family defaults are
                    // skipped, but billing, excise and country below are still filled and the copy
                    // is still pushed back.
                    if (e.EntityView.CheckBusinessResult(recupTaxese) && e.EntityView.CheckBusinessResult(resultParamCompta))
                    {
                        // The representative lookup is passed as a delegate, so the rules fetch a
                        // representative by id only when they need one.
                        ClientFournisseurUIRules.InitialiserAvecFamille(copyClientFournisseur, resultFamilleTiers.Value, recupTaxese.Value, e.EntityView.TypeTiers, resultParamCompta.Value,
                                                                        idRep => e.EntityView.Module.InstanceFor<RepresentantUIService>().DonnerElement(idRep));
                    }
                    // Billing and then excise data are loaded into the copy only when the copy
                    // lacks them, and both are keyed on the copy's Id, so they arrive with the
                    // same SetValues call.
                    RecupererInformationFacturation(copyClientFournisseur, e.EntityView);
                    RecupererInformationAccise(copyClientFournisseur, e.EntityView);

                    // The country is chosen in this order: the company or person data context,
                    // then the tiers parameters default for the tiers type, then the current
                    // company's country.
                    string pays = null;
                    // A data context with an empty country string counts as having no country and
                    // falls through to the parameters.
                    if (e.EntityView.DataContextEntreprisePersonnePhysique != null && !string.IsNullOrEmpty(e.EntityView.DataContextEntreprisePersonnePhysique.Pays))
                    {
                        pays = e.EntityView.DataContextEntreprisePersonnePhysique.Pays;
                    }
                    else
                    {
                        // If the parameters call fails or returns null, pays stays null and
                        // CopierPays below receives null.
                        BusinessResult<ParamGenTiers> resultatParamGenTiers = e.EntityView.Module.InstanceFor<ParamGenTiersUIService>().DonnerElement();
                        if (e.EntityView.CheckBusinessResult(resultatParamGenTiers) && resultatParamGenTiers.Value != null)
                        {
                            // For example, a Client whose PaysParDefautClientId is empty skips the
                            // supplier branch, because TypeTiers is not Fournisseur, and gets the
                            // company country.
                            if (e.EntityView.TypeTiers == TypeTiersEnum.Client && !string.IsNullOrEmpty(resultatParamGenTiers.Value.PaysParDefautClientId))
                            {
                                pays = resultatParamGenTiers.Value.PaysParDefautClientId;
                            }
                            else if (e.EntityView.TypeTiers == TypeTiersEnum.Fournisseur && !string.IsNullOrEmpty(resultatParamGenTiers.Value.PaysParDefautFournisseurId))
                            {
                                pays = resultatParamGenTiers.Value.PaysParDefautFournisseurId;
                            }
                            else
                            {
                                // A supplier with no supplier default, or any tiers type other
                                // than Client or Fournisseur, also ends up with the current
                                // company's country.
                                pays = InfosDossierUIContext.DefaultContext.PaysSocieteCourante;
                            }
                        }
                    }

                    // The country is copied onto the copy last, after InitialiserAvecFamille, so
                    // the family defaults cannot overwrite it.
                    ClientFournisseurUIRules.CopierPays(copyClientFournisseur, pays);

                    #endregion Initialisation des propriétés default

                    //Le listeAdressesLivraison est modifié a null lorsqu'un UC est utilisé (ClientFournisseurEntrepriseUI) et que l'on modifie le TypeIdentification.
                    e.EntityView.Entity.ListeAdressesLivraisons = copyClientFournisseur.ListeAdressesLivraisons;
                    // All values of the copy are applied in one call. Doing the work on a copy
                    // keeps the view from raising change events for each single default.
                    e.EntityView.SetValues(copyClientFournisseur, true);
                    

                    // The accounting section is updated only when it is already loaded; otherwise
                    // only MettreAJourCompteComptable below runs.
                    if (e.EntityView.InformationsComptables != null)
                    {
                        //Mise à jour du sens compteur et du type compteur & co pour qu'elles soient inscrite dans les informations comptables
                        ClientFournisseurUIRules.MettreAJourInformationsComptable(e.EntityView.InformationsComptables);

                        // The account number is the family radical followed by the code, e.g.
                        // radical 411 and code DUP give 411DUP; with an empty code nothing is
                        // built.
                        if (!String.IsNullOrEmpty(e.EntityView.Code))
                        {
                            if (e.EntityView.TypeTiers == TypeTiersEnum.Client)
                            {
                                // A section already in edit takes the normal setter; otherwise the
                                // value goes through SetValueWithoutEdit rather than the property
                                // setter.
                                if (e.EntityView.InformationsComptables.IsEditing)
                                {
                                    e.EntityView.InformationsComptables.CompteComptable = resultFamilleTiers.Value.RadicalCpteClient + e.EntityView.Code;
                                }
                                else
                                {
                                    e.EntityView.InformationsComptables.SetValueWithoutEdit(InformationsComptablesView.CompteComptableProperty, resultFamilleTiers.Value.RadicalCpteClient + e.EntityView.Code);
                                }
                            }
                            else if (e.EntityView.InformationsComptables.IsEditing)
                            {
                                // Any tiers that is not a Client uses the supplier radical, with
                                // the same split between an editing and a non-editing section.
                                e.EntityView.InformationsComptables.CompteComptable = resultFamilleTiers.Value.RadicalCpteFournisseur + e.EntityView.Code;
                            }
                            else
                            {
                                e.EntityView.InformationsComptables.SetValueWithoutEdit(InformationsComptablesView.CompteComptableProperty, resultFamilleTiers.Value.RadicalCpteFournisseur + e.EntityView.Code);
                            }
                        }
                    }

                    //Mise à jour du compte comptable du tiers
                    MettreAJourCompteComptable(e.EntityView);
                    
                }
            }
        }

        #endregion Binding


        #region Private Methods

        /// <summary>
        /// Overload for the copy used by the family handler: it changes only the copy, so the
        /// result reaches the view through SetValues.
        /// </summary>
        private static void RecupererInformationAccise(ClientFournisseurUI copyClientFournisseur, ClientFournisseurUIView clientFournisseurUIView)
        {
            // An excise section that is already present is kept as is; only a null section
            // triggers a load.
            if (copyClientFournisseur.InformationsAccises == null)
            {
                BusinessResult<InformationsAccises> retourInformationAccise;
                if (clientFournisseurUIView.TypeTiers == TypeTiersEnum.Client)
                {
                    // The load is keyed on the copy's Id, and the service is picked by TypeTiers:
                    // Client uses the client service and any other type uses the supplier service.
                    retourInformationAccise = ServiceProviderHelper<IClientService>.Instance.ChargerInformationsAccisesParClientId(copyClientFournisseur.Id);
                }
                else
                {
                    retourInformationAccise = ServiceProviderHelper<IFournisseurService>.Instance.ChargerInformationsAccisesParFournisseurId(copyClientFournisseur.Id);
                }

                // On a failed result the copy keeps a null excise section, and the family handler
                // carries on.
                if (clientFournisseurUIView.CheckBusinessResult(retourInformationAccise))
                {
                    copyClientFournisseur.InformationsAccises = retourInformationAccise.Value;
                }
            }
        }

        /// <summary>
        /// View overload: it writes the loaded section into Entity and then refreshes the view's
        /// section so its displayed values follow.
        /// </summary>
        private static void RecupererInformationAccise(ClientFournisseurUIView clientFournisseurUIView)
        {
            // The null check is made on the view's section, so a section that is already loaded is
            // neither reloaded nor refreshed.
            if (clientFournisseurUIView.InformationsAccises == null)
            {
                BusinessResult<InformationsAccises> retourInformationAccise;
                if (clientFournisseurUIView.TypeTiers == TypeTiersEnum.Client)
                {
                    retourInformationAccise = ServiceProviderHelper<IClientService>.Instance.ChargerInformationsAccisesParClientId(clientFournisseurUIView.Id);
                }
                else
                {
                    retourInformationAccise = ServiceProviderHelper<IFournisseurService>.Instance.ChargerInformationsAccisesParFournisseurId(clientFournisseurUIView.Id);
                }

                if (clientFournisseurUIView.CheckBusinessResult(retourInformationAccise))
                {
                    clientFournisseurUIView.Entity.InformationsAccises = retourInformationAccise.Value;
                    // Refresh is called after Entity is assigned, so the view reads the newly
                    // loaded section rather than the old one.
                    clientFournisseurUIView.InformationsAccises.Refresh();
                }
            }
        }
        
        /// <summary>
        /// Same pattern as the copy overload for excise, but for billing data: load by the copy's
        /// Id only when the copy has none.
        /// </summary>
        private static void RecupererInformationFacturation(ClientFournisseurUI copyClientFournisseur, ClientFournisseurUIView clientFournisseurUIView)
        {
            if (copyClientFournisseur.InformationsFacturation == null)
            {
                BusinessResult<InformationsFacturation> retourInformationFacturation;
                if (clientFournisseurUIView.TypeTiers == TypeTiersEnum.Client)
                {
                    retourInformationFacturation = ServiceProviderHelper<IClientService>.Instance.ChargerInformationsFacturationParClientId(copyClientFournisseur.Id);
                }
                else
                {
                    retourInformationFacturation = ServiceProviderHelper<IFournisseurService>.Instance.ChargerInformationsFacturationParFournisseurId(copyClientFournisseur.Id);
                }

                // A failed result leaves the copy's billing section null; nothing else is touched.
                if (clientFournisseurUIView.CheckBusinessResult(retourInformationFacturation))
                {
                    copyClientFournisseur.InformationsFacturation = retourInformationFacturation.Value;
                }
            }
        }

        /// <summary>
        /// View overload for billing data, following the same steps as the excise view overload:
        /// check for null, load by the view's Id, assign to Entity, then refresh.
        /// </summary>
        private static void RecupererInformationFacturation(ClientFournisseurUIView clientFournisseurUIView)
        {
            if (clientFournisseurUIView.InformationsFacturation == null)
            {
                BusinessResult<InformationsFacturation> retourInformationFacturation;
                if (clientFournisseurUIView.TypeTiers == TypeTiersEnum.Client)
                {
                    retourInformationFacturation = ServiceProviderHelper<IClientService>.Instance.ChargerInformationsFacturationParClientId(clientFournisseurUIView.Id);
                }
                else
                {
                    retourInformationFacturation = ServiceProviderHelper<IFournisseurService>.Instance.ChargerInformationsFacturationParFournisseurId(clientFournisseurUIView.Id);
                }

                if (clientFournisseurUIView.CheckBusinessResult(retourInformationFacturation))
                {
                    // The loaded value replaces the Entity's section before Refresh, in the same
                    // order as the other view overloads.
                    clientFournisseurUIView.Entity.InformationsFacturation = retourInformationFacturation.Value;
                    clientFournisseurUIView.InformationsFacturation.Refresh();
                }
            }
        }

        /// <summary>
        /// Maps the family's default identification onto the denomination type; Entreprise gives
        /// Societe, Personne gives PersonnePhysique, and any other value gives Mixte.
        /// </summary>
        private static void MettreAJourDenomination(ClientFournisseurUIView clientFournisseurUIView,TiersCst.IdentificationParDefautEnum identificationParDefautEnum)
        {
            //Lorsque l'id entreprise est le choix.
            if (identificationParDefautEnum == TiersCst.IdentificationParDefautEnum.Entreprise)
            {
                // For a company, only the view's TypeDenomination changes; the company description
                // inside ClientFournisseurEntrepriseUI is left as it was.
                clientFournisseurUIView.TypeDenomination = TypeDenomination.Societe;
            }
            else if (identificationParDefautEnum == TiersCst.IdentificationParDefautEnum.Personne)
            {
                // For a person, the view's type is set first and the company description is
                // changed afterwards inside BeginEdit.
                clientFournisseurUIView.TypeDenomination = TypeDenomination.PersonnePhysique;
                //Mise à jour silencieuse de l'entreprise pour éviter une revalidation ou une reconstitution du model.
                clientFournisseurUIView.ClientFournisseurEntrepriseUI.Entreprise.Description.BeginEdit();
                clientFournisseurUIView.ClientFournisseurEntrepriseUI.Entreprise.Description.TypeEntreprise = TypeDenomination.PersonnePhysique;
            }
            else
            {
                //Mise à jour silencieuse de l'entreprise pour éviter une revalidation ou une reconstitution du model.
                clientFournisseurUIView.ClientFournisseurEntrepriseUI.Entreprise.Description.BeginEdit();
                // For any other value, the company description is changed first and the view's
                // type afterwards, the reverse of the person branch.
                clientFournisseurUIView.ClientFournisseurEntrepriseUI.Entreprise.Description.TypeEntreprise = TypeDenomination.Mixte;
                clientFournisseurUIView.TypeDenomination = TypeDenomination.Mixte;
            }
        }

        /// <summary>
        /// Instance method: it loads the accounting section by the tiers Id from the client or
        /// supplier service when the view has none yet.
        /// </summary>
        private void RecupererInformationsComptables()
        {
            if (InformationsComptables == null)
            {
                BusinessResult<InformationsComptables> retourInformationComptable;
                if (TypeTiers == TypeTiersEnum.Client)
                {
                    retourInformationComptable = ServiceProviderHelper<IClientService>.Instance.ChargerInformationsComptablesParClientId(Id);
                }
                else
                {
                    retourInformationComptable = ServiceProviderHelper<IFournisseurService>.Instance.ChargerInformationsComptablesParFournisseurId(Id);
                }

                // On a failed result nothing is assigned or initialised, and the view section
                // stays null.
                if (CheckBusinessResult(retourInformationComptable))
                {
                    if (InformationsComptables != null && InformationsComptables.IsEditing && InformationsComptables.Validate(System.Globalization.CultureInfo.CurrentUICulture))
                    {
                        InformationsComptables.EndEdit();//Car pas de binding entre l'interface et le Client.InformationsComptables
                    }

                    // A null value means the service has no accounting section for this tiers, so
                    // a default one is built instead of assigning null.
                    if (retourInformationComptable.Value != null)
                    {
                        // The loaded section replaces the one in Entity and the view section is
                        // refreshed, as in the other view loaders.
                        Entity.InformationsComptables = retourInformationComptable.Value;
                        InformationsComptables.Refresh();
                    }
                    else
                    {
                        // The rules build a default accounting section directly on Entity.
                        ClientFournisseurUIRules.InitialiserInformationsComptables(Entity);

                        //Si l'utilisateur a rempli le code alors que les informations comptables n'ont pas encore été chargées, le compte comptable n'a pas été mis à jour
                        MettreAJourCompteComptable(this);
                    }
                }
            }
        }

        /// <summary>
        /// Récupère les informationsEDI de l'entité et met à jour le composant graphique
        /// </summary>
        /// <param name="clientFournisseurUIView"></param>
        private static void RecupererInformationEDI(ClientFournisseurUIView clientFournisseurUIView)
        {
            // The EDI section is loaded through the client service whatever the TypeTiers, and
            // only when the view has no EDI section yet.
            if (clientFournisseurUIView.InformationsEDI == null)
            {
                // ChercherInformationsACharger limits the client load to the EDI section; of the
                // returned pair, only the InformationsEDI of the client (Item1) is used.
                BusinessResult<Tuple<ClientSaisie, InformationsRetourClientFournisseur>> retourInformationEDI = ServiceProviderHelper<IClientService>.Instance.ChargerClientParId(clientFournisseurUIView.Id, ClientFournisseurUIRules.ChercherInformationsACharger(ClientFournisseurSectionEnum.InformationsEDI));
                if (clientFournisseurUIView.CheckBusinessResult(retourInformationEDI))
                {
                    // The EDI data is assigned to Entity first and the view's EDI section is then
                    // refreshed; on a failed result the section stays null.
                    clientFournisseurUIView.Entity.InformationsEDI = retourInformationEDI.Value.Item1.InformationsEDI;
                    clientFournisseurUIView.InformationsEDI.Refresh();
                }
            }
        }
        #endregion Private Methods
    }
}
