// The GC's kinds of data that a dynamic column shows, as the customer/supplier lookups name them
// (ClientFournisseurListeUIRules): each chooses the column's cell (text, number, date, check box, lookup, memo, phone).
namespace Lanlavik.GC.Common.Controles
{
    public enum DynamicDataTypeEnum
    {
        String,
        Number,
        DateTime,
        Boolean,
        Lookup,
        Memo,
        Phone,
        // named by the carriers' tariff columns (015): a plain label cell, whose binding path the column sets
        Label
    }
}
