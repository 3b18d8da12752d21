using System;
using System.Collections.Generic;
using IpTools.EFSerializer.Attributes;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Expeditions
{
	/// <summary>
	/// Entité Colisage
	/// </summary>
	[DataContract()]
	public class Colisage : IColisage
	{
		#region Membres de IColisage

		/// <summary>
		/// Id
		/// </summary>
		[Key()]
		[DataMember()]
		public Guid Id { get; set; }

		/// <summary>
		/// Document
		/// </summary>
		[DataMember()]
		public Guid DocumentId { get; set; }

		/// <summary>
		/// Nombre de colis dans l’emballage
		/// </summary>
		[DataMember()]
		public int NbColis { get; set; }

		/// <summary>
		/// Numéro de colis début
		/// </summary>
		[DataMember()]
		public int NrDebut { get; set; }

		/// <summary>
		/// Numéro de colis fin
		/// </summary>
		[DataMember()]
		public int NrFin { get; set; }

		/// <summary>
		/// Emballage
		/// </summary>
		[DataMember()]
		public Guid EmballageId { get; set; }

		/// <summary>
		/// Expedition
		/// </summary>
		[DataMember()]
		public Guid ExpeditionId { get; set; }

		/// <summary>
		/// Collection de palettisations
		/// </summary>
		private List<PalettisationDetail> _palettisationDetails = new List<PalettisationDetail>();
		/// <summary>
		/// Collection de palettisations
		/// </summary>
		[DataMember()]
		public List<PalettisationDetail> PalettisationDetails 
		{
			// DataContractSerializer does not run field initializers, so after deserialization
			// this list is null if the member was absent.
			get { return _palettisationDetails; }
			// The private setter lets the serializer assign the list while callers can only change
			// its contents.
			private set { _palettisationDetails = value; }
		}

		/// <summary>
		/// Collection de colisages detail
		/// </summary>
		private List<ColisageDetail> _details = new List<ColisageDetail>();
		/// <summary>
		/// Collection de colisages detail
		/// </summary>
		[DataMember()]
		public List<ColisageDetail> Details 
		{
			// Lines of this packing; each ColisageDetail refers back through ColisageId.
			get { return _details; }
			private set { _details = value; }
		}

        /// <summary>
        /// Collection de colisages identités
        /// </summary>
        private List<ColisIdentite> _colisIdentites = new List<ColisIdentite>();
        /// <summary>
        /// Collection de colisages identités
        /// </summary>
        [DataMember()]
        public List<ColisIdentite> ColisIdentites
        {
            // One ColisIdentite per parcel, numbered by Nr and expected within NrDebut to NrFin.
            get { return _colisIdentites; }
            private set { _colisIdentites = value; }
        }

        /// <summary>
        /// Regroupementdu conditionnement
        /// </summary>
        [DataMember()]
        public RegrpCondi RegrpCondi { get; set; }

		/// <summary>
		/// Regroupement de l'emballage
		/// </summary>
		[DataMember()]
		public RegrpEmballage RegrpEmballage { get; set; }

		/// <summary>
		/// true si ce colisage est modifiable
		/// </summary>
		[DataMember()]
		public bool EstModifiable { get; set; }

		/// <summary>
		/// true si le colisage est manuel, false si automatique
		/// </summary>
		[DataMember()]
		public bool EstColisageManuel { get; set; }

		/// <summary>
		/// Capacité théorique de l'emballage
		/// </summary>
		[DataMember()]
		public double CapaciteTheorique { get; set; }

		/// <summary>
		/// Tare à retirer au poids brut de cet emballage
		/// </summary>
		[DataMember()]
		public decimal TareEmballage { get; set; }
		#endregion

	}
}
