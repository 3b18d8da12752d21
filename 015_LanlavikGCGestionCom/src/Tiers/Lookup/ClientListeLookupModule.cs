/*
 * Provides the customer lookup on top of the shared client/supplier list base, with Guid Ids as
 * keys and the entity Code as display text. Lists are loaded from ClientListeUIService, and the
 * requested information flags are widened by every field used in the active filter. Single entries
 * come from the same service by key. Typed text that matches no loaded value is looked up by code
 * through the client streaming service, with unusable and hidden customers included. The
 * field/column dictionary that drives both filtering and extra loading is built from the general
 * tiers parameters.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;

using Lanlavik.Data;
using Lanlavik.Data.AdvancedFilter;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Controles.ExtendedDataGridWithDynamicColumn;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.Services;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.UI;
using System.Text.RegularExpressions;

namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
    using Common = global::Lanlavik.GC.Common;
    public class ClientListeLookupModule : ClientFournisseurListeLookupModuleBase<ClientListeLookupModule, ClientListe, ClientListeView, Guid>
    {
        #region Propriétés

        /// <summary>
        /// Identifies the customer list window to the base class.
        /// </summary>
        protected override Common.CommonCst.Fenetre Fenetre
        {
            get
            {
                return(Common.CommonCst.Fenetre.ClientListe);
            }
        }
        #endregion
        #region Constructeur 

        public ClientListeLookupModule()
        {
        }
        #endregion

        #region méthodes abstraites de la base ClientFournisseurListeLookupModuleBase
        /// <summary>
        /// The wait status is shown before the key is checked, so an empty key also triggers it and
        /// then yields null without a service call.
        /// </summary>
        protected override ClientListe KeyToEntity(Guid key)
        {
            Lanlavik.Wait.ShowWaitStatus();
            if (GuidHelper.IsNullOrEmpty(key))
            {
                return null;
            }

            BusinessResult<ClientListe> resultat = InstanceFor<ClientListeUIService>(ClientListeUIService.DefaultDescription).DonnerElement(key);

            // A failed result makes the method return null instead of a partial value.
            if (CheckBusinessResult(resultat))
            {
                return resultat.Value;
            }

            return null;
        }

        protected override string ViewToText(ClientListeView view)
        {
            // The view is cast to its editable adapter to reach the underlying entity and its
            // Code.
            return ((EditableAdapterBase<ClientListe>)view).Entity.Code;
        }

        /// <summary>
        /// Loads the list for the lookup grid after enriching both the filter and the information
        /// flags sent to the service.
        /// </summary>
        protected override BusinessResult<List<ClientListe>>
            ChargerListe(InfosAChargerClientFournisseurListeEnum infosACharger, ClientFournisseurLookupFilter filtre)
        {
            // The flag is reset here, on every load, before the filter is used.
            ModificationFiltre = false;
            // Copies the application's France setting onto the filter so that the service receives
            // it.
            filtre.EstAppliFrance = InfosAppliUIContext.DefaultContext.EstAppliFrance;
            //Les données à charger car utilisées dans les filtres ne sont pas obligatoirement les mêmes que celles affichées dans la vue
            foreach (FilterElement filterElement in filtre.ElementsFiltrage)
            {
                // Each filter element holds a group, and every filter in that group is inspected.
                foreach (FilterElement filter in filterElement.Group.Filters)
                {
                    // Fields missing from the dictionary add nothing. For example, if
                    // infosACharger holds flag A and a filter uses a field mapped to flag B, the
                    // service receives A|B.
                    if (InfosColonnesChampsGCLookup.ContainsKey(filter.Filter.FilterFieldId))
                    {
                        infosACharger |= InfosColonnesChampsGCLookup[filter.Filter.FilterFieldId].Item1;
                    }
                }
            }   

            // The service receives the filter and the widened flags in a single call.
            return this.InstanceFor<ClientListeUIService>(ClientListeUIService.DefaultDescription).ChargerListe(filtre, infosACharger);
        }

        /// <summary>
        /// Resolves typed text that is not a known value. Exactly one match is returned as the
        /// entity, and zero or several matches give null.
        /// </summary>
        protected override ClientListe UnknownValueToNewEntity(string text)
        {
            // Filtre qui contiendra le bon code à lookupper
            ClientFournisseurLookupFilter filtre = new ClientFournisseurLookupFilter()
            {
                Code = text,
                AfficherInutilisables = true,
                AfficherNonVisibles = true

            };
            // No extra information is requested, because only the matching entity itself is
            // needed.
            ClientListeChargerParameters parameters = new ClientListeChargerParameters
            {
                InfosACharger = InfosAChargerClientFournisseurListeEnum.AucunInfo,
                Filtre = filtre
            };
            ClientListeChargerStreamResponse response = null;
            BusinessResult<List<ClientListe>> resultat = new BusinessResult<List<ClientListe>>();
            // The streaming call may return null, and in that case resultat stays as a fresh,
            // empty result.
            response = ServiceProviderHelper<IClientStreamingService>.Instance.ChargerClientListesAvecFiltre(parameters);
            if (response != null)
            {
                // The response's business result is merged first, so its success decides whether
                // the stream is read.
                resultat.Merge(response.Br);
                //Si appel réussi, on désérialise les résultats de l'appel et on les met dans le résultat métier à retourner
                if (resultat.IsSuccess) 
                {
                    DataContractSerializer serializer = new DataContractSerializer(typeof(List<ClientListe>));
                    // The stream carries a List<ClientListe> serialized with
                    // DataContractSerializer, and it is read back with the same type.
                    resultat.Value = (List<ClientListe>)serializer.ReadObject(response.Stream);
                    // The count check makes an ambiguous code with two or more hits behave like no
                    // match.
                    if (!EnumerableHelper.IsNullOrEmpty(resultat.Value) && resultat.Value.Count == 1)
                    {
                        return resultat.Value[0];
                    }
                }
            }
            
            // Reached on every non-single outcome, so failures from the merged result are still
            // passed to CheckBusinessResult.
            CheckBusinessResult(resultat);
            return null;
        }
        #endregion

        /// <summary>
        /// If the parameters cannot be read, an empty dictionary is returned, and then no filter
        /// field widens the loaded information.
        /// </summary>
        protected override Dictionary<string, Tuple<InfosAChargerClientFournisseurListeEnum, FilterField, DynamicColumnDescription>> InitialiserInfosColonnesChampsClientFournisseur()
        {
            var dico = new Dictionary<string, Tuple<InfosAChargerClientFournisseurListeEnum, FilterField, DynamicColumnDescription>>();

            BusinessResult<ParamGenTiers> businessResult = InstanceFor<ParamGenTiersUIService>(ParamGenTiersUIService.DefaultDescription).DonnerElement();
            
            if (CheckBusinessResult(businessResult))
            {
                // The TPV flag is true when either the TPV option or the standalone TPV module is
                // active on the dossier.
                dico = ClientFournisseurListeUIRules.DonnerInfosColonnesChampsClientGCLookup(businessResult.Value, InfosDossierUIContext.DefaultContext.PossedeOptionTPVActive || InfosDossierUIContext.DefaultContext.PossedeModuleTPVAutonomeActif);
            }
            return dico;
        }

        /// <summary>
        /// The key is the entity Id, which matches the Guid that KeyToEntity accepts.
        /// </summary>
        protected override Guid EntityToKey(ClientListe entity)
        {
            return entity.Id;
        }
    }
}
