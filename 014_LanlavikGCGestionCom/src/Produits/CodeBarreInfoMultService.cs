using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits.DAL;

namespace Lanlavik.GC.GestionCom.Produits
{
	/// <summary>
	/// WCF-facing service for multi-information barcode layouts. Instance methods return their
	/// error state through an out BusinessResult.
	/// </summary>
	public class CodeBarreInfoMultService : Lanlavik.ServiceModel.ServiceBase, ICodeBarreInfoMultService
	{
		/// <summary>
		/// Indique si le pays contient au moins un code barre multinfos
		/// </summary>
		/// <param name="paysId"></param>
		/// <param name="br"></param>
		/// <returns></returns>
		public bool ExisteCodeBarreInfoMultDescriptionParPaysId(string paysId, out BusinessResult br)
		{
			br = new BusinessResult();
			return CodeBarreInfoMultDAL.ExisteCodeBarreInfoMultDescriptionParPaysId(paysId, br);
		}

		/// <summary>
		/// Charge les codes barre multinfos correspondant au pays fourni en paramètre
		/// </summary>
		/// <param name="paysId"></param>
		/// <param name="br"></param>
		/// <returns></returns>
		public List<CodeBarreInfoMultDescription> ChargeListeCodeBarreInfoMultDescriptionRefParPaysID(string paysId, out BusinessResult br)
		{
			br = new BusinessResult();
			return CodeBarreInfoMultDAL.ChargeListeCodeBarreInfoMultDescriptionRefParPaysID(paysId, br);
		}
		/// <summary>
		/// Charge la liste des codes barre multinfos correspondant au paramétrage TPV uniquement
		/// </summary>
		/// <param name="tpvParamGenId"></param>
		/// <returns></returns>
		public static BusinessResult<List<CodeBarreInfoMultDescription>> ChargeListeCodeBarreInfoMultDescriptionParTPVParamGenId(Guid tpvParamGenId, Guid siteId)
		{
			BusinessResult<List<CodeBarreInfoMultDescription>> br = new BusinessResult<List<CodeBarreInfoMultDescription>>();

			using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(br, typeof(CodeBarreInfoMultService)))
			{
				// The layouts come back keyed by Id. The keys are then used to fetch every element
				// in one call, instead of one call per layout.
				var brCodeBarreInfoMulDesc = CodeBarreInfoMultDAL.ChargeListeCodeBarreInfoMultDescriptionParTPVParamGenId(tpvParamGenId, siteId);

				br.Merge(brCodeBarreInfoMulDesc);
				// On failure the list is returned before Value is set, and the session is not
				// completed.
				if (!br.IsSuccess)
				{
					return br;
				}

				br.Value = brCodeBarreInfoMulDesc.Value.Values.ToList();

				var brCodeBarreInfoMultElementsDescriptionParParent = CodeBarreInfoMultDAL.ChargeListeCodeBarreInfoMultElementDescriptionParListeCodeBarreInfoMulDescriptionId(brCodeBarreInfoMulDesc.Value.Keys.ToList());

				br.Merge(brCodeBarreInfoMultElementsDescriptionParParent);

				if (!br.IsSuccess)
				{
					return br;
				}

				foreach (var codeBarreInfoMultDescription in br.Value)
				{
					var listCodeBarreInfoMultElementDescription = new List<CodeBarreInfoMultElementDescription>();

					// A layout with no elements keeps its existing ElementsDescription unchanged.
					if (brCodeBarreInfoMultElementsDescriptionParParent.Value.TryGetValue(codeBarreInfoMultDescription.Id, out listCodeBarreInfoMultElementDescription))
					{
						codeBarreInfoMultDescription.ElementsDescription.AddRange(listCodeBarreInfoMultElementDescription);
					}
				}

				dataAccessSession.Complete();
			}

			return br;
		}

		/// <summary>
		/// Supprime la liste des codes barre multinfos correspondant au paramétrage TPV uniquement
		/// </summary>
		/// <param name="tpvParamGenId"></param>
		/// <param name="siteId"></param>
		/// <returns></returns>
		public static BusinessResult SupprimerCodeBarreInfoMultDescriptionsParTpvParamGenId(Guid tpvParamGenId, Guid siteId)
		{
			return CodeBarreInfoMultDAL.SupprimerCodeBarreInfoMultDescriptionsParTpvParamGenId(tpvParamGenId, siteId);
		}
				
		/// <summary>
		/// Ajoute la liste des codes barre multinfos (Descriptions) correspondant au paramétrage TPV uniquement
		/// </summary>
		/// <param name="listeCodeBarreInfoMultDescription"></param>
		/// <param name="tpvParamGenId"></param>
		/// <param name="siteId"></param>
		/// <returns></returns>
		public static BusinessResult AjouterListeCodeBarreInfoMulDescriptionsParTpvParamGenId(IEnumerable<CodeBarreInfoMultDescription> listeCodeBarreInfoMultDescription, Guid tpvParamGenId, Guid siteId)
		{
			return CodeBarreInfoMultDAL.AjouterListeCodeBarreInfoMulDescriptionsParTpvParamGenId(listeCodeBarreInfoMultDescription, tpvParamGenId, siteId);
		}
	}
}
