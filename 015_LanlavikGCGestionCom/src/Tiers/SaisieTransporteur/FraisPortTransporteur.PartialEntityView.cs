using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System.CodeDom.Compiler;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieTransporteur
{
    public partial class FraisPortTransporteurView : EntityViewBase<FraisPortTransporteur>
    {
    }
}
