/*
 * Describes the Document table in the SchemaGcGestCom schema, with the alias passed to TableBase.
 */
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Documents;

namespace Lanlavik.GC.GestionCom.Documents
{
	public class TableDocument : TableBase
	{
		public override string Name
		{
			get
			{
				return "Document";
			}
		}
		public TableDocument(string alias) : base(alias)
		{
			Schema = SchemaGcGestCom.Instance;
		}
	}
}
