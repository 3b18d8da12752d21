/*
 * Binds ServiceProviderHelper to ICodeOnLineService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
	public class CodeOnLineServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<ICodeOnLineService>
	{
	}
}
