/*
 * Sends cash-register accounting and monthly-closing requests to a native manager, and reports the
 * native outcome through a BusinessResult. DonnerGrandTotaux does a lookup on each side of its
 * native call. It turns company ids into dossier codes through EntrepriseFacturanteUIService
 * before the call, and maps each returned dossier code back to a company id afterwards. A single
 * instance is exposed through the proxy class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.Runtime.InteropServices.Serialization;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Interop
{
	public class CaisseInteropServiceProxy
	{
		/// <summary>
		/// CaisseInteropService is internal, so code outside the assembly reaches it only through
		/// this ICaisseInteropService instance.
		/// </summary>
		private static ICaisseInteropService _instance = new CaisseInteropService();

		private CaisseInteropServiceProxy() { }

		public static ICaisseInteropService Instance
		{
			get { return _instance; }
		}
	}

	internal class CaisseInteropService : InteropServiceBase, ICaisseInteropService
	{
		private const string ClassNameInterop = "TCaisseInteropManager";
		private const string Command_Comptabiliser_MvtEspeces = "CommandComptabiliserMvtEspeces";
		private const string Command_Comptabiliser_MvtEspeces_Remb = "CommandComptabiliserMvtEspecesRemb";
		private const string Command_Donner_Grand_Total = "CommandDonnerGrandTotaux";

		#region Implémentation de ICaisseInteropService

		public BusinessResult ComptabiliserMvtEspeces(Guid journeeCaisseId, Guid siteId)
		{
			BusinessResult br;
            // Both ids are wrapped in one container, serialized with InteropHelper, and the native
            // outcome is returned through br.
            TPVMvtEspeceComptabilisationInterop conteneur = new TPVMvtEspeceComptabilisationInterop {JourneeCaisseId = journeeCaisseId, SiteId = siteId};

		    var s = InteropHelper.SerializerObjet(conteneur);
			ExecuteToNativeWorld(Command_Comptabiliser_MvtEspeces, s, out br);			
			
			return br;
		}

	    public BusinessResult ComptabiliserRemboursementEspeces(Guid journeeCaisseId)
	    {
            BusinessResult br;

            // Only the journee id is sent, as Guid text.
            ExecuteToNativeWorld(Command_Comptabiliser_MvtEspeces_Remb, journeeCaisseId.ToString(), out br);
            

	        return br;
	    }

        /// <summary>
        /// Donne les infos de cloture mensuelle TPV
        /// </summary>
        public BusinessResult<List<GrandTotauxClotureMensuelleTPV>> DonnerGrandTotaux(List<Guid> listeSocieteId, DateTime jour, String siteCode)
        {
            // Value starts as an empty list, so callers get a list rather than null even when a
            // step fails.
            var br = new BusinessResult<List<GrandTotauxClotureMensuelleTPV>>();
            br.Value = new List<GrandTotauxClotureMensuelleTPV>();

            StringCollectionContainer conteneurListeCodeSociete = new StringCollectionContainer();
            // Each lookup merges into br, and once br holds an error no further codes are added.
            // For example, with ids A, B and C where B's lookup fails, only A's code is collected,
            // and C is skipped even if found.
            foreach (Guid societeId in listeSocieteId)
            {
                // Recupere dossier de la societe 
                var brEntreprise = InstanceFor<EntrepriseFacturanteUIService>(EntrepriseFacturanteUIService.DefaultDescription).DonnerElement(societeId);
                br.Merge(brEntreprise);

                // Récupère code dossier
                if (br.IsSuccess && brEntreprise.Value != null)
                {
                    conteneurListeCodeSociete.Items.Add(brEntreprise.Value.Dossier.Code);
                }
            }

            // Execute requete native 
            var conteneurCmd = new MontantClotureMensuelleTPVInterop {
                Jour = jour,
                ListeSocieteCode = conteneurListeCodeSociete,
                SiteCode = siteCode,
            };

            BusinessResult brCmd;
            // The native request is sent even if some lookups failed, and its outcome is merged
            // into br.
            var conteneurSerialise = ExecuteToNativeWorld(Command_Donner_Grand_Total, InteropHelper.SerializerObjet(conteneurCmd), out brCmd);
            br.Merge(brCmd);
            
            // Totals are built only when every step so far succeeded and the native answer is not
            // blank.
            if(br.IsSuccess && !string.IsNullOrWhiteSpace(conteneurSerialise))
            {
                // Recupere les infos societe 
                var brListeEntreprise = InstanceFor<EntrepriseFacturanteUIService>(EntrepriseFacturanteUIService.DefaultDescription).DonnerListe();
                br.Merge(brListeEntreprise);

                if (br.IsSuccess && !EnumerableHelper.IsNullOrEmpty(brListeEntreprise.Value))
                {
                    foreach (var grandTotal in SerializeHelper.Deserialize<GrandTotauxClotureMensuelleTPVInteropCollectionContainer>(conteneurSerialise).Items)
                    {
                        // SocieteId comes from the first company whose dossier code equals the
                        // returned code under a culture-sensitive, case-sensitive comparison.
                        var value = new GrandTotauxClotureMensuelleTPV
                        {
                            Date = grandTotal.Date,
                            GrandTotal = grandTotal.GrandTotal,
                            GrandTotalPerpetuel = grandTotal.GrandTotalPerpetuel,
                            SocieteId = brListeEntreprise.Value.FirstOrDefault(e => string.Compare(e.Dossier.Code, grandTotal.SocieteCode, StringComparison.CurrentCulture) == 0).Id
                        };

                        br.Value.Add(value);
                    }
                }
            }
            
            return br;
        }
        
        #endregion
    }
}
