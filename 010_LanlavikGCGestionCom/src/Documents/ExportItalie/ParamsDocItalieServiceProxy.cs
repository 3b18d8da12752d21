/*
 * Binds ServiceProviderHelper to IParamsDocItalieService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
	public class ParamsDocItalieServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IParamsDocItalieService>
	{
	}
}
