namespace Lanlavik.GC.Common.com.telrevel.auditeur {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    public delegate void AuditeInsertCompletedEventHandler(object sender, AuditeInsertCompletedEventArgs e);
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum TypeProtection {
        
        protection2007,
        
        protection2013,
    }
}
