using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Utility;

namespace Lanlavik.GC.GestionCom.Stock.SaisieParamMenuStock
{
    public class ParamMenuStockUIView : EntityViewBase<ParamMenuStockUI>
    {

    	#region Property Declarations
    	
    	///<summary>
    	///Description property : Instance
    	///</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")] 
    	public static readonly EntityInstanceProperty<ParamMenuStockUI, ParamMenuStockUIView> ParamMenuStockUIViewInstance = new EntityInstanceProperty<ParamMenuStockUI, ParamMenuStockUIView>();

    	///<summary>
    	///Description property : ParamMenuStock
    	///</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")] 
    	public static readonly EntityReferenceProperty<ParamMenuStockUI, ParamMenuStockUIView, ParamMenuStock, ParamMenuStockView> ParamMenuStockProperty = new EntityReferenceProperty<ParamMenuStockUI, ParamMenuStockUIView, ParamMenuStock, ParamMenuStockView>("ParamMenuStock");

		#endregion

    	#region Properties Accessor
    	
    	///<summary>
    	///Description property : ParamMenuStock
    	///</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")] 
    	public ParamMenuStockView ParamMenuStock
    	{
			get 
			{
				return this.GetValue(ParamMenuStockProperty);
			}
    	}
    	#endregion
    }
}
