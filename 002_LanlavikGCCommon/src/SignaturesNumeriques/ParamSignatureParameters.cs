namespace Lanlavik.GC.Common.SignaturesNumeriques
{
	using System;
	using System.ServiceModel;

	using Lanlavik.ServiceModel.Streaming;
	using Lanlavik.Data;

	/// <summary>
	/// Paramètres d'obtention de la signature d'une société.
	/// </summary>
	[MessageContract()]
	public class ParamSignatureParameters : ParametersBase
	{
		/// <summary>
		/// SocieteId
		/// </summary>
		[Key()]
		[MessageHeader()]
		public Guid SocieteId { get; set; }
	}
}
