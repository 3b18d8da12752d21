/*
 * Bridges product code composition and product characteristics to a native manager. Load methods
 * deserialize native answers into characteristic objects. The three update steps run through one
 * helper that treats the exact answer "OK" as success and turns any other text into an error. A
 * native InvaliderCacheSuiteRestruc callback clears the composition-code list and the
 * characteristic cache, so that both reload afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Runtime.InteropServices.Serialization;
using ProduitCaracInterop = Lanlavik.GC.GestionCom.Produits.ProduitCaracContainerInterop;

namespace Lanlavik.GC.GestionCom.Interop
{
	public class CompositionCodePdtInteropServiceProxy
	{
		private static ICompositionCodePdtService _instance = new CompositionCodePdtService();

		private CompositionCodePdtInteropServiceProxy()
		{
		}

		public static ICompositionCodePdtService Instance
		{
			get { return _instance; }
		}
	}

	public class CompositionCodePdtService : InteropServiceBase, ICompositionCodePdtService
	{
		#region Constantes

		private const string ClassNameInterop = "TCompoCodePdtInteropManager";
		private const string ChargerListeCaracLibCommand = "ChargerListeCaracLib";
		private const string ControlerAvantEnregCaracCommand = "ControlerAvantEnregCarac";
		private const string SauverCaracCommand = "SauverCarac";
		private const string ApresSauverCaracCommand = "ApresSauverCarac";
		private const string ChargerListeProduitCaracCommand = "ChargerListeProduitCarac";
		private const string InvaliderCacheSuiteRestrucCommand = "InvaliderCacheSuiteRestruc";

		#endregion Constantes

		#region Proprietes et Implementation 

		private ProduitDataProvider ProduitDataProvider
		{
			// The provider is looked up through InstanceFor on every access rather than kept in a
			// field.
			get { return InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription); }
		}
		
		protected override void CallFromNativeWorld(object sender, CallBackEventArgs e)
		{
			// The command compare ignores case. Any other callback command is ignored.
			if (e.Command.Equals(InvaliderCacheSuiteRestrucCommand, StringComparison.OrdinalIgnoreCase))
			{
				ProduitDataProvider.CompoCodeUIService.InvaliderListe();
				ProduitDataProvider.ProduitCaracUIService.InvaliderCache();
			}
		}

		#endregion Proprietes et Implementation

		#region Implementation

		public CaracteristiquesLibellePdt ChargerListeCaracLib(out BusinessResult businessResult)
		{
			businessResult = new BusinessResult();
			var flux = ExecuteToNativeWorld(ChargerListeCaracLibCommand, "");
			CaracteristiquesLibellePdt resultat;

			// The answer's UTF-8 bytes are SOAP-deserialized. businessResult is a fresh result
			// that gets no violations here.
			using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(flux)))
			{
				SoapFormater.Deserialize(ms, out resultat);
			}

			return resultat;
		}

		/// <summary>
		/// Only the exact text "OK", compared ordinally and case-sensitively, counts as success.
		/// Any other answer, including "ok" or an empty string, becomes a generic error violation
		/// whose message is the returned text.
		/// </summary>
		private Data.BusinessResult ExecuterCommandeNativeMiseAJourCompositionCodeInterop(string uneCommandeNative, ProduitCaracInterop conteneurListesCaracMaJ)
		{
			Data.BusinessResult businessResult = new BusinessResult(); ;

			var natif = ExecuteToNativeWorld(uneCommandeNative, InteropHelper.SerializerObjet(conteneurListesCaracMaJ));

			if (string.Compare(natif, "OK", StringComparison.Ordinal) != 0)
			{
				businessResult.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Error, natif);
			}
			return businessResult;
		}

		public void ControlerAvantEnregCarac(ProduitCaracInterop conteneurListesCaracMaJ, out BusinessResult businessResult)
		{
			businessResult = ExecuterCommandeNativeMiseAJourCompositionCodeInterop(ControlerAvantEnregCaracCommand, conteneurListesCaracMaJ);
		}

		public void SauverCarac(ProduitCaracInterop conteneurListesCaracMaJ, out BusinessResult businessResult)
		{
			businessResult = ExecuterCommandeNativeMiseAJourCompositionCodeInterop(SauverCaracCommand, conteneurListesCaracMaJ);
		}

		public void ApresSauverCarac(out BusinessResult businessResult)
		{
			// No container is sent here, so null is handed to the serializer.
			businessResult = ExecuterCommandeNativeMiseAJourCompositionCodeInterop(ApresSauverCaracCommand, null);
		}

		public List<ProduitCarac> ChargerListeProduitCaracSuivantNotion(ProduitCst.CompoCodeNotion notion, out BusinessResult businessResult)
		{
			// The notion is sent as its GetDataValue text. The deserialized container's Items list
			// is returned directly, and businessResult never gets a violation.
			var natif = ExecuteToNativeWorld(ChargerListeProduitCaracCommand, notion.GetDataValue());
			businessResult = new Data.BusinessResult();
			ProduitCaracCollectionContainer produitCaracCollectionContainers;
			InteropHelper.DeserialiseString(natif, out produitCaracCollectionContainers);

			return produitCaracCollectionContainers.Items;
		}

		#endregion Implementation
	}
}
