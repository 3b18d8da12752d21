// Part 013 InterventionTransformation/EntretienTransformation read it: the cost price of the product of an operation line,
// carried to the excise movement's unit entry price when given.
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Interventions
{
    public partial class OpeDetail
    {
        [DataMember] public double? PrixRevient { get; set; }
    }
}
