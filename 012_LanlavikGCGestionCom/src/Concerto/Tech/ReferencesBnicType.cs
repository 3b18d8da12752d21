/*
 * Company and sub-warehouse codes; the constructor always creates Societe, so the string
 * constructor can set its code directly, while SousEntrepot stays null.
 */
using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Concerto.Tech
{
	[DataContract()]
	public class ReferencesBnicType
	{
		[DataMember()]
		public CodeBnicType Societe { get; set; }
		
		[DataMember()]
		public CodeBnicType SousEntrepot { get; set; }
		
		public ReferencesBnicType()
		{
			Societe = new CodeBnicType();
		}

		public ReferencesBnicType(string codeSociete) : this()
		{
			Societe.Code = codeSociete;
		}
	}
}
