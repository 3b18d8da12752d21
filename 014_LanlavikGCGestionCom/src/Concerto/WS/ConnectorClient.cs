namespace Lanlavik.GC.GestionCom.Concerto.WS {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class wsCallRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="wsCall", Namespace="http://ws.cognac.fr", Order=0)]
        public Lanlavik.GC.GestionCom.Concerto.WS.wsCallRequestBody Body;
        
        public wsCallRequest() {
        }
        
        public wsCallRequest(Lanlavik.GC.GestionCom.Concerto.WS.wsCallRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://ws.cognac.fr")]
    public partial class wsCallRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string function;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string parameters;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string xmlData;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string signature;
        
        public wsCallRequestBody() {
        }
        
        public wsCallRequestBody(string function, string parameters, string xmlData, string signature) {
            this.function = function;
            this.parameters = parameters;
            this.xmlData = xmlData;
            this.signature = signature;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class wsCallResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="wsCallResponse", Namespace="http://ws.cognac.fr", Order=0)]
        public Lanlavik.GC.GestionCom.Concerto.WS.wsCallResponseBody Body;
        
        public wsCallResponse() {
        }
        
        public wsCallResponse(Lanlavik.GC.GestionCom.Concerto.WS.wsCallResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://ws.cognac.fr")]
    public partial class wsCallResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string wsCallReturn;
        
        public wsCallResponseBody() {
        }
        
        public wsCallResponseBody(string wsCallReturn) {
            this.wsCallReturn = wsCallReturn;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ConnectorClient : System.ServiceModel.ClientBase<Lanlavik.GC.GestionCom.Concerto.WS.Connector>, Lanlavik.GC.GestionCom.Concerto.WS.Connector {
        
        public ConnectorClient() {
        }
        
        public ConnectorClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ConnectorClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ConnectorClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ConnectorClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.GC.GestionCom.Concerto.WS.wsCallResponse Lanlavik.GC.GestionCom.Concerto.WS.Connector.wsCall(Lanlavik.GC.GestionCom.Concerto.WS.wsCallRequest request) {
            return base.Channel.wsCall(request);
        }
        
        public string wsCall(string function, string parameters, string xmlData, string signature) {
            Lanlavik.GC.GestionCom.Concerto.WS.wsCallRequest inValue = new Lanlavik.GC.GestionCom.Concerto.WS.wsCallRequest();
            inValue.Body = new Lanlavik.GC.GestionCom.Concerto.WS.wsCallRequestBody();
            inValue.Body.function = function;
            inValue.Body.parameters = parameters;
            inValue.Body.xmlData = xmlData;
            inValue.Body.signature = signature;
            Lanlavik.GC.GestionCom.Concerto.WS.wsCallResponse retVal = ((Lanlavik.GC.GestionCom.Concerto.WS.Connector)(this)).wsCall(inValue);
            return retVal.Body.wsCallReturn;
        }
    }
}
