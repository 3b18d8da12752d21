using System;
using Lanlavik.GC.GestionCom;
using Lanlavik.Reporting.NativeInterop;
using Lanlavik.Reporting.Rendering.NativeInterop;
using Xunit;

namespace LanlavikGC.Tests.Part015
{
    /// <summary>The unique fields a GestionCom report asks of its data generator.</summary>
    public class ImpressionGestionComRGBaseTests
    {
        private static NeedFieldDataCommandArgs Demande(FieldKind genre, DataType type, string nom)
        {
            return new NeedFieldDataCommandArgs { Field = new ReportField { Kind = genre, DataType = type, Name = nom } };
        }

        [Fact]
        public void LaDateDEditionVientDesInformationsDeBase()
        {
            var rg = new ImpressionGestionComRGBase();
            var date = new DateTime(2026, 3, 14);
            var args = Demande(FieldKind.Unique, DataType.DateTime, "ZZDATEEDITION");

            Assert.True(rg.AssignedUniqueField(new ImpressionGestionComChampUniqueRG { DtEdition = date }, args));
            Assert.Equal(date, args.DataValue.DateTimeData);
        }

        [Theory]
        [InlineData(FieldKind.DataField, DataType.DateTime, "ZZDATEEDITION")]
        [InlineData(FieldKind.Unique, DataType.Alphanumeric, "ZZINCONNU")]
        public void UnChampNonUniqueOuInconnuResteSansValeur(FieldKind genre, DataType type, string nom)
        {
            var rg = new ImpressionGestionComRGBase();
            var args = Demande(genre, type, nom);

            Assert.False(rg.AssignedUniqueField(new ImpressionGestionComChampUniqueRG { DtEdition = DateTime.Today }, args));
            Assert.Null(args.DataValue.AlphanumericData);
            Assert.Null(args.DataValue.DateTimeData);
        }
    }
}
