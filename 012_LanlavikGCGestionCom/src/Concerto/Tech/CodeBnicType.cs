/*
 * Pair of code and activity strings.
 */
using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Concerto.Tech
{
	[DataContract()]
	public class CodeBnicType
	{
		[DataMember()]
		public string Code { get; set; }
		
		[DataMember()]
		public string Activite { get; set; }

		/// <summary>
		/// Both start as empty strings instead of null.
		/// </summary>
		public CodeBnicType()
		{
			Code = "";
			Activite = "";
		}
	}
}
