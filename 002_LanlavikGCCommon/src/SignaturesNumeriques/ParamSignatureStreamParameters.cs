namespace Lanlavik.GC.Common.SignaturesNumeriques
{
	using System;
	using System.ServiceModel;
	using System.Xml.Serialization;

	using Lanlavik.ServiceModel.Streaming;
	using Lanlavik.Data;

	/// <summary>
	/// Entité des paramètres de signature des documents PDF.
	/// </summary>
	[MessageContract()]
	public class ParamSignatureStreamParameters : StreamParameters
	{
		/// <summary>
		/// Param IdentitySignature
		/// </summary>
		[MessageHeader()]
		public ParamSignatureMessage ParametreSignature { get; set; }
	}
}
