/*
 * Provides the supplier lookup on top of the shared client/supplier list base, with Guid Ids as
 * keys and the entity Code as display text. Lists come from FournisseurListeUIService, and the
 * requested information flags are widened by every filter field found in the column dictionary.
 * Single entries are fetched from the same service by key. Unmatched typed text is resolved by
 * code through the supplier streaming service, with unusable and hidden suppliers included. The
 * field/column dictionary is built from the general tiers parameters.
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
using Lanlavik.GC.Common.DynamicFilter;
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
    public class FournisseurListeLookupModule : ClientFournisseurListeLookupModuleBase<FournisseurListeLookupModule, FournisseurListe, FournisseurListeView, Guid>
    {
        #region Propriétés

        /// <summary>
        /// Identifies the supplier list window to the base class.
        /// </summary>
        protected override Common.CommonCst.Fenetre Fenetre
        {
            get
            {
                return (Common.CommonCst.Fenetre.FournisseurListe);
            }
        }
        #endregion
        #region Constructeur 

        public FournisseurListeLookupModule()
        {
        }
        #endregion

        #region méthodes abstraites de la base ClientFournisseurListeLookupModuleBase
        /// <summary>
        /// The wait status is shown before the empty-key check, and an empty key returns null
        /// without calling the service.
        /// </summary>
        protected override FournisseurListe KeyToEntity(Guid key)
        {
            Lanlavik.Wait.ShowWaitStatus();
            if (GuidHelper.IsNullOrEmpty(key))
            {
                return null;
            }

            BusinessResult<FournisseurListe> resultat = InstanceFor<FournisseurListeUIService>(FournisseurListeUIService.DefaultDescription).DonnerElement(key);

            // A failed result makes the method return null instead of the value.
            if (CheckBusinessResult(resultat))
            {
                return resultat.Value;
            }

            return null;
        }

        protected override string ViewToText(FournisseurListeView view)
        {
            // The view is cast to its editable adapter to reach the supplier entity and its Code.
            return ((EditableAdapterBase<FournisseurListe>)view).Entity.Code;
        }

        /// <summary>
        /// Loads the grid list after adjusting the filter and the information flags that are passed
        /// to the service.
        /// </summary>
        protected override BusinessResult<List<FournisseurListe>>
            ChargerListe(InfosAChargerClientFournisseurListeEnum infosACharger, ClientFournisseurLookupFilter filtre)
        {
            // The flag is cleared on every load, before the filter is read.
            ModificationFiltre = false;
            // The application's France setting travels to the service inside the filter.
            filtre.EstAppliFrance = InfosAppliUIContext.DefaultContext.EstAppliFrance;
            
            //Les données à charger car utilisées dans les filtres ne sont pas obligatoirement les mêmes que celles affichées dans la vue
            foreach (FilterElement filterElement in filtre.ElementsFiltrage)
            {
                // Every filter inside each element's group is checked against the column
                // dictionary.
                foreach (FilterElement filter in filterElement.Group.Filters)
                {
                    // Only known fields contribute. For example, existing flag A combined with a
                    // filter on a field mapped to flag B sends A|B to the service.
                    if (InfosColonnesChampsGCLookup.ContainsKey(filter.Filter.FilterFieldId))
                    {
                        infosACharger |= InfosColonnesChampsGCLookup[filter.Filter.FilterFieldId].Item1;
                    }
                }
            }
            // The filter and the widened flags go to the service together in one call.
            return this.InstanceFor<FournisseurListeUIService>(FournisseurListeUIService.DefaultDescription).ChargerListe(filtre, infosACharger);
        }

        /// <summary>
        /// Resolves typed text to a supplier only when exactly one match exists. No match, several
        /// matches, a null response or a failed call all give null.
        /// </summary>
        protected override FournisseurListe UnknownValueToNewEntity(string text)
        {
            // Filtre qui contiendra le bon code à lookupper
            ClientFournisseurLookupFilter filtre = new ClientFournisseurLookupFilter()
            {
                Code = text,
                AfficherInutilisables = true,
                AfficherNonVisibles = true

            };
            // No extra information is requested, because only the entity itself is needed.
            FournisseurListeChargerParameters parameters = new FournisseurListeChargerParameters
            {
                InfosACharger = InfosAChargerClientFournisseurListeEnum.AucunInfo,
                Filtre = filtre
            };
            BusinessResult<List<FournisseurListe>> resultat = new BusinessResult<List<FournisseurListe>>();
            FournisseurListeChargerStreamResponse response = ServiceProviderHelper<IFournisseurStreamingService>.Instance.ChargerFournisseurListesAvecFiltre(parameters);
            if (response != null)
            {
                // The response's business result is merged into resultat whenever a response
                // exists.
                resultat.Merge(response.Br);
            }
            // Success is read from the response's own Br, and the stream is only read when that
            // result succeeded.
            if (response != null && response.Br.IsSuccess)
            {
                DataContractSerializer serializer = new DataContractSerializer(typeof(List<FournisseurListe>));
                // The stream holds a List<FournisseurListe> serialized with
                // DataContractSerializer, and it is read back as the same type.
                resultat.Value = (List<FournisseurListe>)serializer.ReadObject(response.Stream);
                // Two or more hits are treated like no match, so an ambiguous code yields null.
                if (!EnumerableHelper.IsNullOrEmpty(resultat.Value) && resultat.Value.Count == 1)
                {
                    return resultat.Value[0];
                }
            }
            return null;
        }



        #endregion

        /// <summary>
        /// If the parameters cannot be read, an empty dictionary is returned and no filter field
        /// adds information flags.
        /// </summary>
        protected override Dictionary<string, Tuple<InfosAChargerClientFournisseurListeEnum, FilterField, DynamicColumnDescription>> InitialiserInfosColonnesChampsClientFournisseur()
        {

            var dico = new Dictionary<string, Tuple<InfosAChargerClientFournisseurListeEnum, FilterField, DynamicColumnDescription>>();

            BusinessResult<ParamGenTiers> businessResult = InstanceFor<ParamGenTiersUIService>(ParamGenTiersUIService.DefaultDescription).DonnerElement();
            if (CheckBusinessResult(businessResult))
            {
                // Unlike the customer variant, no TPV flag is passed, so the supplier dictionary
                // depends only on the parameters.
                dico = ClientFournisseurListeUIRules.DonnerInfosColonnesChampsFournisseurGCLookup(businessResult.Value);
            }
            return dico;
        }

        /// <summary>
        /// The Id is the key, consistent with the Guid accepted by KeyToEntity.
        /// </summary>
        protected override Guid EntityToKey(FournisseurListe entity)
        {
            return entity.Id;
        }
    }
}
