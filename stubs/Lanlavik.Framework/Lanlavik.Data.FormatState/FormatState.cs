// Stand-in for the maker's framework (Lanlavik.Data.FormatState): the saved layout of a window
// (one element state a control, columns of a grid).
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.Data.FormatState
{
    [DataContract]
    public partial class FormatStateElementBase
    {
        [DataMember] public string Name { get; set; }
    }

    [DataContract]
    public partial class MainFormatState
    {
        private List<FormatStateElementBase> _formatStates = new List<FormatStateElementBase>();

        [DataMember]
        public List<FormatStateElementBase> FormatStates
        {
            get { return _formatStates; }
            set { _formatStates = value; }
        }
    }
}
