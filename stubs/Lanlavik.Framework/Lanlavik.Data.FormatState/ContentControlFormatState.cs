// Stands in for the framework's Lanlavik.Data.FormatState.ContentControlFormatState: the saved layout of a control that holds
// others (as the customer/supplier list's dynamic-column host holds its grid), one element of a window's MainFormatState with
// the states of its children, each found by its name.
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.Data.FormatState
{
    [DataContract]
    public partial class ContentControlFormatState : FormatStateElementBase
    {
        private List<FormatStateElementBase> _childrenFormatState = new List<FormatStateElementBase>();

        [DataMember]
        public List<FormatStateElementBase> ChildrenFormatState
        {
            get { return _childrenFormatState; }
            set { _childrenFormatState = value; }
        }
    }
}
