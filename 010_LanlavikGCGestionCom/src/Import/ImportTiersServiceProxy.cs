/*
 * Binds ServiceProviderHelper to IImportTiersService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Import
{
	public class ImportTiersServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IImportTiersService>
	{
	}
}
