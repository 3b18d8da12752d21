using System;

using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Balance;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Documents
{
}
