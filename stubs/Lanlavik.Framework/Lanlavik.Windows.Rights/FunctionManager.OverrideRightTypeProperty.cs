// Stands in for the framework's attached right override of a screen element (Lanlavik.Windows.Rights.FunctionManager.OverrideRightTypeProperty):
// a screen binds an element's right to one of its own values with it (UIControl.CreateDataLink, IW.Windows), and the
// element follows that right as SetOverrideRightType applies it. This assembly stays free of WPF: the field is the
// override's key, which IW.Windows's data link turns into the attached property it registers.
namespace Lanlavik.Windows.Rights
{
    public partial class FunctionManager
    {
        public static readonly RightTypeOverrideProperty OverrideRightTypeProperty = new RightTypeOverrideProperty("OverrideRightType");
    }

    /// <summary>The key of FunctionManager's attached right override.</summary>
    public sealed class RightTypeOverrideProperty
    {
        public RightTypeOverrideProperty(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
