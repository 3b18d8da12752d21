namespace Lanlavik.GC.Common
{
	using System;
	using System.ComponentModel;

    /// <summary>
    /// Description du schéma Commun
    /// </summary>
	public class SchemaCommun : SchemaBase<SchemaCommun>
	{
		/// <summary>
		/// Name
		/// </summary>
		public override string Name
		{
			get
			{
				// This name becomes the SQL prefix [Commun] for tables that use this schema.
				return "Commun";
			}
		}
	}
}
