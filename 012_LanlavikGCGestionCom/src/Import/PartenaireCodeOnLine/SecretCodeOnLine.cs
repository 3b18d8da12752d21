/*
 * A plain GLN and secret pair, without any serialization attributes.
 */
namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
	public class SecretCodeOnLine
	{
		public string GLN { get; set; }
		public string Secret { get; set; }
	}
}
