// Stands in for the maker's framework (Lanlavik.Data.Internal.ShowTypes and BusinessViolation.SetUIViolationRender(ShowTypes)):
// a violation that the screen shows in a given way (in a message box rather than on the element it is about).
namespace Lanlavik.Data.Internal
{
    public enum ShowTypes
    {
        Element,
        MessageBox,
        // named by the till ticket: shown as a tooltip on the element it is about (as Element)
        InlineToolTip = Element,
    }
}

namespace Lanlavik.Data
{
    using Lanlavik.Data.Internal;

    public partial class BusinessViolation
    {
        /// <summary>How the screen shows the violation, once marked.</summary>
        public ShowTypes ShowType { get; private set; }

        /// <summary>Marks the violation to be shown on the screen in this way; returns it, so that calls chain.</summary>
        public BusinessViolation SetUIViolationRender(ShowTypes showType)
        {
            ShowType = showType;
            return SetUIViolationRender();
        }
    }
}
