// Missing from the first commit, written from its caller (part 014's family entry): whether a wine's end-of-production dates
// leave no excise movement after them in their warehouses (the warehouses that do, by excise number, for the message), and
// whether the wine has duty-paid movements in the entry/exit register.
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial class MvtComptaMatService
    {

    }
}
