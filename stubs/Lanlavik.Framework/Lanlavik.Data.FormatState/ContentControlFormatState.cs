// Stands in for the framework's saved layout of a control holding others (Lanlavik.Data.FormatState.ContentControlFormatState):
// the layouts of the controls it holds (a grid's, a panel's), each by its name.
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
