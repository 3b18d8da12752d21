using System;
using System.IO;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
using Xunit;

namespace LanlavikGC.Tests.Part004
{
    public class DematerialisationXmlTests
    {
        // Schema of a non-discharge record: the excise number of the consignee is 13 characters.
        private const string Xsd = @"<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'>
  <xs:element name='ReleveNonApurement'><xs:complexType><xs:sequence>
    <xs:element name='numero-daa-dac-dae' type='xs:string'/>
    <xs:element name='date-expedition' type='xs:date'/>
    <xs:element name='numero-accise-destinataire'><xs:simpleType><xs:restriction base='xs:string'><xs:length value='13'/></xs:restriction></xs:simpleType></xs:element>
  </xs:sequence></xs:complexType></xs:element></xs:schema>";

        /// <summary>Data provider of the test: records the error trace file written through it.</summary>
        private sealed class Fournisseur : RealProxy
        {
            public byte[] Trace;
            public Fournisseur() : base(typeof(IDematerialisationManagerDataProvider)) { }
            public override IMessage Invoke(IMessage msg)
            {
                var appel = (IMethodCallMessage)msg;
                if (appel.MethodName != "EcrireFichierTraceErreur") throw new NotSupportedException(appel.MethodName);
                Trace = (byte[])appel.InArgs[0];
                return new ReturnMessage(null, null, 0, appel.LogicalCallContext, appel);
            }
        }

        private static ReleveNonApurement Releve(string accise) =>
            new ReleveNonApurement { NumeroDAADACDAE = "DAE-1", DateExpedition = new DateTime(2024, 3, 5), NumeroAcciseDestinataire = accise };

        [Fact]
        public void CreerXmlSerialisesTheDocumentCheckedAgainstTheSchema()
        {
            var fournisseur = new Fournisseur();
            var xsd = new MemoryStream(Encoding.UTF8.GetBytes(Xsd));
            xsd.Position = xsd.Length; // as left by the provider that wrote it
            var result = DematerialisationXMLRules.CreerXml(typeof(ReleveNonApurement), Releve("FR012345E6789"), xsd,
                (IDematerialisationManagerDataProvider)fournisseur.GetTransparentProxy());

            Assert.True(result.IsSuccess);
            string xml = Encoding.UTF8.GetString(result.Value);
            Assert.Contains("<date-expedition>2024-03-05</date-expedition>", xml);
            Assert.Null(fournisseur.Trace);
        }

        [Fact]
        public void CreerXmlReportsSchemaErrorsAndWritesTheRefusedXmlAsTrace()
        {
            var fournisseur = new Fournisseur();
            var result = DematerialisationXMLRules.CreerXml(typeof(ReleveNonApurement), Releve("FR01"), new MemoryStream(Encoding.UTF8.GetBytes(Xsd)),
                (IDematerialisationManagerDataProvider)fournisseur.GetTransparentProxy());

            Assert.False(result.IsSuccess);
            Assert.Null(result.Value);
            Assert.Contains("FR01", Encoding.UTF8.GetString(fournisseur.Trace));
        }
    }
}
