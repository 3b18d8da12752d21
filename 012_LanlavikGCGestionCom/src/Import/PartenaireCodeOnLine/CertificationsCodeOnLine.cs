/*
 * Maps certification flags between the C# properties and the upper-snake-case wire names; both the
 * received and the sent product types use it. The boolean members are written even when false,
 * while the free-text other certification is omitted when null because its EmitDefaultValue is
 * false.
 */
using Lanlavik.CFGIP.General;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
	[DataContract]
	public class CertificationsCodeOnLine
	{
		[DataMember(Name = "VIN_NATUREL")]
		public bool VinNaturel { get; set; }

		[DataMember(Name = "DEMETER_LABEL")]
		public bool DemeterLabel { get; set; }

		[DataMember(Name = "VITICULTURE_DURABLE")]
		public bool ViticultureDurable { get; set; }

		[DataMember(Name = "ECOCERT_CERTIFICATE")]
		public bool EcocertCertificat { get; set; }

		[DataMember(Name = "HAUTE_VALEUR_ENVIRONNEMENTALE")]
		public bool HauteValeurEnvironnementale { get; set; }

		/// <summary>
		/// The Name argument alone fixes the wire field, so renaming this property leaves the
		/// payload unchanged.
		/// </summary>
		[DataMember(Name = "ORIGINE_FRANCE_GARANTIE")]
		public bool OrgineFranceGarantie { get; set; }

		[DataMember(Name = "AGRICULTURE_BIOLOGIQUE")]
		public bool AgricultureBiologique { get; set; }

		[DataMember(Name = "TERRA_VITIS")]
		public bool TerraVitis { get; set; }

		[DataMember(Name = "NATURE_ET_PROGRES")]
		public bool NatureEtProgres { get; set; }

		[DataMember(Name = "EUROFEUILLE")]
		public bool EuroFeuille { get; set; }

		[DataMember(Name = "BIODYVIN")]
		public bool Biodyvin { get; set; }

		/// <summary>
		/// A null value produces no field in the output, whereas an empty string is still written.
		/// </summary>
		[DataMember(Name = "AUTRE_CERTIF", EmitDefaultValue = false)]
		public string AutreCertification { get; set; }
	}
}
