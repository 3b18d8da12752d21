// Stands in for the maker's framework (Lanlavik.Data): a violation that the screen shows on the element it is about
// (SetUIViolationRender), besides listing it in the result's messages.
namespace Lanlavik.Data
{
    public partial class BusinessViolation
    {
        /// <summary>True once the violation is to be shown on the screen element it is about.</summary>
        public bool EstRenduUI { get; private set; }

        /// <summary>Marks the violation to be shown on the screen element it is about; returns it, so that calls chain.</summary>
        public BusinessViolation SetUIViolationRender()
        {
            EstRenduUI = true;
            return this;
        }
    }
}
