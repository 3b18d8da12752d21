using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.CodeDom.Compiler;

namespace Lanlavik.GC.ComptaMat.Declarations.ImpressionAideDRM
{
    public partial class AideDRMView
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<AideDRM, AideDRMView> AideDRMViewInstance =
            new EntityInstanceProperty<AideDRM, AideDRMView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<AideDRM, AideDRMView, MotifEditionDRM> ChoixImpressionProperty =
            new EntityValueProperty<AideDRM, AideDRMView, MotifEditionDRM>("ChoixImpression");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public MotifEditionDRM ChoixImpression
        {
            get { return GetValue(ChoixImpressionProperty); }
            set { SetValue(ChoixImpressionProperty, value); }
        }
    }
}
