namespace Lanlavik.GC.GestionCom.wsrvDossierCptaNet {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class MAJUtilisateursRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Login;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string pwd;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public Utilisateur[] aDnTabListeUtilisateur;
        
        public MAJUtilisateursRequestBody() {
        }
        
        public MAJUtilisateursRequestBody(string Login, string pwd, Utilisateur[] aDnTabListeUtilisateur) {
            this.Login = Login;
            this.pwd = pwd;
            this.aDnTabListeUtilisateur = aDnTabListeUtilisateur;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class MAJUtilisateursResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="MAJUtilisateursResponse", Namespace="http://tempuri.org/", Order=0)]
        public MAJUtilisateursResponseBody Body;
        
        public MAJUtilisateursResponse() {
        }
        
        public MAJUtilisateursResponse(MAJUtilisateursResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class MAJUtilisateursResponseBody {
        
        public MAJUtilisateursResponseBody() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class wsrvDossierCptaNetSoapClient : System.ServiceModel.ClientBase<Lanlavik.GC.GestionCom.wsrvDossierCptaNet.wsrvDossierCptaNetSoap>, Lanlavik.GC.GestionCom.wsrvDossierCptaNet.wsrvDossierCptaNetSoap {
        
        public wsrvDossierCptaNetSoapClient() {
        }
        
        public wsrvDossierCptaNetSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public wsrvDossierCptaNetSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public wsrvDossierCptaNetSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public wsrvDossierCptaNetSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDossierResponse Lanlavik.GC.GestionCom.wsrvDossierCptaNet.wsrvDossierCptaNetSoap.MAJDossier(Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDossierRequest request) {
            return base.Channel.MAJDossier(request);
        }
        
        public void MAJDossier(string Login, string pwd, string Nom, byte[] FluxInterface) {
            Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDossierRequest inValue = new Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDossierRequest();
            inValue.Body = new Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDossierRequestBody();
            inValue.Body.Login = Login;
            inValue.Body.pwd = pwd;
            inValue.Body.Nom = Nom;
            inValue.Body.FluxInterface = FluxInterface;
            Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDossierResponse retVal = ((Lanlavik.GC.GestionCom.wsrvDossierCptaNet.wsrvDossierCptaNetSoap)(this)).MAJDossier(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDossierResponse> Lanlavik.GC.GestionCom.wsrvDossierCptaNet.wsrvDossierCptaNetSoap.MAJDossierAsync(Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDossierRequest request) {
            return base.Channel.MAJDossierAsync(request);
        }
        
        public System.Threading.Tasks.Task<Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDossierResponse> MAJDossierAsync(string Login, string pwd, string Nom, byte[] FluxInterface) {
            Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDossierRequest inValue = new Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDossierRequest();
            inValue.Body = new Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDossierRequestBody();
            inValue.Body.Login = Login;
            inValue.Body.pwd = pwd;
            inValue.Body.Nom = Nom;
            inValue.Body.FluxInterface = FluxInterface;
            return ((Lanlavik.GC.GestionCom.wsrvDossierCptaNet.wsrvDossierCptaNetSoap)(this)).MAJDossierAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDossierEtPjResponse Lanlavik.GC.GestionCom.wsrvDossierCptaNet.wsrvDossierCptaNetSoap.MAJDossierEtPj(Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDossierEtPjRequest request) {
            return base.Channel.MAJDossierEtPj(request);
        }
        
        public void MAJDossierEtPj(string Login, string pwd, string Nom, byte[] FluxInterfaceDossier, Lanlavik.GC.GestionCom.wsrvDossierCptaNet.PieceJointe[] PiecesJointes) {
            Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDossierEtPjRequest inValue = new Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDossierEtPjRequest();
            inValue.Body = new Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDossierEtPjRequestBody();
            inValue.Body.Login = Login;
            inValue.Body.pwd = pwd;
            inValue.Body.Nom = Nom;
            inValue.Body.FluxInterfaceDossier = FluxInterfaceDossier;
            inValue.Body.PiecesJointes = PiecesJointes;
            Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDossierEtPjResponse retVal = ((Lanlavik.GC.GestionCom.wsrvDossierCptaNet.wsrvDossierCptaNetSoap)(this)).MAJDossierEtPj(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDossierEtPjResponse> Lanlavik.GC.GestionCom.wsrvDossierCptaNet.wsrvDossierCptaNetSoap.MAJDossierEtPjAsync(Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDossierEtPjRequest request) {
            return base.Channel.MAJDossierEtPjAsync(request);
        }
        
        public System.Threading.Tasks.Task<Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDossierEtPjResponse> MAJDossierEtPjAsync(string Login, string pwd, string Nom, byte[] FluxInterfaceDossier, Lanlavik.GC.GestionCom.wsrvDossierCptaNet.PieceJointe[] PiecesJointes) {
            Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDossierEtPjRequest inValue = new Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDossierEtPjRequest();
            inValue.Body = new Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDossierEtPjRequestBody();
            inValue.Body.Login = Login;
            inValue.Body.pwd = pwd;
            inValue.Body.Nom = Nom;
            inValue.Body.FluxInterfaceDossier = FluxInterfaceDossier;
            inValue.Body.PiecesJointes = PiecesJointes;
            return ((Lanlavik.GC.GestionCom.wsrvDossierCptaNet.wsrvDossierCptaNetSoap)(this)).MAJDossierEtPjAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeMAJDossierResponse Lanlavik.GC.GestionCom.wsrvDossierCptaNet.wsrvDossierCptaNetSoap.ChargeMAJDossier(Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeMAJDossierRequest request) {
            return base.Channel.ChargeMAJDossier(request);
        }
        
        public byte[] ChargeMAJDossier(string Login, string pwd, string Nom) {
            Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeMAJDossierRequest inValue = new Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeMAJDossierRequest();
            inValue.Body = new Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeMAJDossierRequestBody();
            inValue.Body.Login = Login;
            inValue.Body.pwd = pwd;
            inValue.Body.Nom = Nom;
            Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeMAJDossierResponse retVal = ((Lanlavik.GC.GestionCom.wsrvDossierCptaNet.wsrvDossierCptaNetSoap)(this)).ChargeMAJDossier(inValue);
            return retVal.Body.FluxInterface;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeMAJDossierResponse> Lanlavik.GC.GestionCom.wsrvDossierCptaNet.wsrvDossierCptaNetSoap.ChargeMAJDossierAsync(Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeMAJDossierRequest request) {
            return base.Channel.ChargeMAJDossierAsync(request);
        }
        
        public System.Threading.Tasks.Task<Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeMAJDossierResponse> ChargeMAJDossierAsync(string Login, string pwd, string Nom) {
            Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeMAJDossierRequest inValue = new Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeMAJDossierRequest();
            inValue.Body = new Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeMAJDossierRequestBody();
            inValue.Body.Login = Login;
            inValue.Body.pwd = pwd;
            inValue.Body.Nom = Nom;
            return ((Lanlavik.GC.GestionCom.wsrvDossierCptaNet.wsrvDossierCptaNetSoap)(this)).ChargeMAJDossierAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeMAJDossierEtPjResponse Lanlavik.GC.GestionCom.wsrvDossierCptaNet.wsrvDossierCptaNetSoap.ChargeMAJDossierEtPj(Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeMAJDossierEtPjRequest request) {
            return base.Channel.ChargeMAJDossierEtPj(request);
        }
        
        public byte[] ChargeMAJDossierEtPj(string Login, string pwd, string Nom, out Lanlavik.GC.GestionCom.wsrvDossierCptaNet.PieceJointe[] PiecesJointes) {
            Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeMAJDossierEtPjRequest inValue = new Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeMAJDossierEtPjRequest();
            inValue.Body = new Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeMAJDossierEtPjRequestBody();
            inValue.Body.Login = Login;
            inValue.Body.pwd = pwd;
            inValue.Body.Nom = Nom;
            Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeMAJDossierEtPjResponse retVal = ((Lanlavik.GC.GestionCom.wsrvDossierCptaNet.wsrvDossierCptaNetSoap)(this)).ChargeMAJDossierEtPj(inValue);
            PiecesJointes = retVal.Body.PiecesJointes;
            return retVal.Body.FluxInterfaceDossier;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeMAJDossierEtPjResponse> Lanlavik.GC.GestionCom.wsrvDossierCptaNet.wsrvDossierCptaNetSoap.ChargeMAJDossierEtPjAsync(Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeMAJDossierEtPjRequest request) {
            return base.Channel.ChargeMAJDossierEtPjAsync(request);
        }
        
        public System.Threading.Tasks.Task<Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeMAJDossierEtPjResponse> ChargeMAJDossierEtPjAsync(string Login, string pwd, string Nom) {
            Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeMAJDossierEtPjRequest inValue = new Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeMAJDossierEtPjRequest();
            inValue.Body = new Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeMAJDossierEtPjRequestBody();
            inValue.Body.Login = Login;
            inValue.Body.pwd = pwd;
            inValue.Body.Nom = Nom;
            return ((Lanlavik.GC.GestionCom.wsrvDossierCptaNet.wsrvDossierCptaNetSoap)(this)).ChargeMAJDossierEtPjAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeDossiersModifiesResponse Lanlavik.GC.GestionCom.wsrvDossierCptaNet.wsrvDossierCptaNetSoap.ChargeDossiersModifies(Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeDossiersModifiesRequest request) {
            return base.Channel.ChargeDossiersModifies(request);
        }
        
        public Lanlavik.GC.GestionCom.wsrvDossierCptaNet.Dossier[] ChargeDossiersModifies(string Login, string pwd) {
            Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeDossiersModifiesRequest inValue = new Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeDossiersModifiesRequest();
            inValue.Body = new Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeDossiersModifiesRequestBody();
            inValue.Body.Login = Login;
            inValue.Body.pwd = pwd;
            Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeDossiersModifiesResponse retVal = ((Lanlavik.GC.GestionCom.wsrvDossierCptaNet.wsrvDossierCptaNetSoap)(this)).ChargeDossiersModifies(inValue);
            return retVal.Body.ChargeDossiersModifiesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeDossiersModifiesResponse> Lanlavik.GC.GestionCom.wsrvDossierCptaNet.wsrvDossierCptaNetSoap.ChargeDossiersModifiesAsync(Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeDossiersModifiesRequest request) {
            return base.Channel.ChargeDossiersModifiesAsync(request);
        }
        
        public System.Threading.Tasks.Task<Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeDossiersModifiesResponse> ChargeDossiersModifiesAsync(string Login, string pwd) {
            Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeDossiersModifiesRequest inValue = new Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeDossiersModifiesRequest();
            inValue.Body = new Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeDossiersModifiesRequestBody();
            inValue.Body.Login = Login;
            inValue.Body.pwd = pwd;
            return ((Lanlavik.GC.GestionCom.wsrvDossierCptaNet.wsrvDossierCptaNetSoap)(this)).ChargeDossiersModifiesAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJUtilisateursParAnnuaireResponse Lanlavik.GC.GestionCom.wsrvDossierCptaNet.wsrvDossierCptaNetSoap.MAJUtilisateursParAnnuaire(Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJUtilisateursParAnnuaireRequest request) {
            return base.Channel.MAJUtilisateursParAnnuaire(request);
        }
        
        public void MAJUtilisateursParAnnuaire(string Login, string pwd, bool CreeDroitDossierSiDossierEgalUtil) {
            Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJUtilisateursParAnnuaireRequest inValue = new Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJUtilisateursParAnnuaireRequest();
            inValue.Body = new Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJUtilisateursParAnnuaireRequestBody();
            inValue.Body.Login = Login;
            inValue.Body.pwd = pwd;
            inValue.Body.CreeDroitDossierSiDossierEgalUtil = CreeDroitDossierSiDossierEgalUtil;
            Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJUtilisateursParAnnuaireResponse retVal = ((Lanlavik.GC.GestionCom.wsrvDossierCptaNet.wsrvDossierCptaNetSoap)(this)).MAJUtilisateursParAnnuaire(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJUtilisateursParAnnuaireResponse> Lanlavik.GC.GestionCom.wsrvDossierCptaNet.wsrvDossierCptaNetSoap.MAJUtilisateursParAnnuaireAsync(Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJUtilisateursParAnnuaireRequest request) {
            return base.Channel.MAJUtilisateursParAnnuaireAsync(request);
        }
        
        public System.Threading.Tasks.Task<Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJUtilisateursParAnnuaireResponse> MAJUtilisateursParAnnuaireAsync(string Login, string pwd, bool CreeDroitDossierSiDossierEgalUtil) {
            Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJUtilisateursParAnnuaireRequest inValue = new Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJUtilisateursParAnnuaireRequest();
            inValue.Body = new Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJUtilisateursParAnnuaireRequestBody();
            inValue.Body.Login = Login;
            inValue.Body.pwd = pwd;
            inValue.Body.CreeDroitDossierSiDossierEgalUtil = CreeDroitDossierSiDossierEgalUtil;
            return ((Lanlavik.GC.GestionCom.wsrvDossierCptaNet.wsrvDossierCptaNetSoap)(this)).MAJUtilisateursParAnnuaireAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDroitsDossiersResponse Lanlavik.GC.GestionCom.wsrvDossierCptaNet.wsrvDossierCptaNetSoap.MAJDroitsDossiers(Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDroitsDossiersRequest request) {
            return base.Channel.MAJDroitsDossiers(request);
        }
        
        public void MAJDroitsDossiers(string Login, string pwd, Lanlavik.GC.GestionCom.wsrvDossierCptaNet.DroitDossier[] aDnTabListeDroitsDossier) {
            Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDroitsDossiersRequest inValue = new Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDroitsDossiersRequest();
            inValue.Body = new Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDroitsDossiersRequestBody();
            inValue.Body.Login = Login;
            inValue.Body.pwd = pwd;
            inValue.Body.aDnTabListeDroitsDossier = aDnTabListeDroitsDossier;
            Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDroitsDossiersResponse retVal = ((Lanlavik.GC.GestionCom.wsrvDossierCptaNet.wsrvDossierCptaNetSoap)(this)).MAJDroitsDossiers(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDroitsDossiersResponse> Lanlavik.GC.GestionCom.wsrvDossierCptaNet.wsrvDossierCptaNetSoap.MAJDroitsDossiersAsync(Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDroitsDossiersRequest request) {
            return base.Channel.MAJDroitsDossiersAsync(request);
        }
        
        public System.Threading.Tasks.Task<Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDroitsDossiersResponse> MAJDroitsDossiersAsync(string Login, string pwd, Lanlavik.GC.GestionCom.wsrvDossierCptaNet.DroitDossier[] aDnTabListeDroitsDossier) {
            Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDroitsDossiersRequest inValue = new Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDroitsDossiersRequest();
            inValue.Body = new Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDroitsDossiersRequestBody();
            inValue.Body.Login = Login;
            inValue.Body.pwd = pwd;
            inValue.Body.aDnTabListeDroitsDossier = aDnTabListeDroitsDossier;
            return ((Lanlavik.GC.GestionCom.wsrvDossierCptaNet.wsrvDossierCptaNetSoap)(this)).MAJDroitsDossiersAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJUtilisateursResponse Lanlavik.GC.GestionCom.wsrvDossierCptaNet.wsrvDossierCptaNetSoap.MAJUtilisateurs(Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJUtilisateursRequest request) {
            return base.Channel.MAJUtilisateurs(request);
        }
        
        public void MAJUtilisateurs(string Login, string pwd, Utilisateur[] aDnTabListeUtilisateur) {
            Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJUtilisateursRequest inValue = new Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJUtilisateursRequest();
            inValue.Body = new Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJUtilisateursRequestBody();
            inValue.Body.Login = Login;
            inValue.Body.pwd = pwd;
            inValue.Body.aDnTabListeUtilisateur = aDnTabListeUtilisateur;
            Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJUtilisateursResponse retVal = ((Lanlavik.GC.GestionCom.wsrvDossierCptaNet.wsrvDossierCptaNetSoap)(this)).MAJUtilisateurs(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJUtilisateursResponse> Lanlavik.GC.GestionCom.wsrvDossierCptaNet.wsrvDossierCptaNetSoap.MAJUtilisateursAsync(Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJUtilisateursRequest request) {
            return base.Channel.MAJUtilisateursAsync(request);
        }
        
        public System.Threading.Tasks.Task<Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJUtilisateursResponse> MAJUtilisateursAsync(string Login, string pwd, Utilisateur[] aDnTabListeUtilisateur) {
            Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJUtilisateursRequest inValue = new Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJUtilisateursRequest();
            inValue.Body = new Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJUtilisateursRequestBody();
            inValue.Body.Login = Login;
            inValue.Body.pwd = pwd;
            inValue.Body.aDnTabListeUtilisateur = aDnTabListeUtilisateur;
            return ((Lanlavik.GC.GestionCom.wsrvDossierCptaNet.wsrvDossierCptaNetSoap)(this)).MAJUtilisateursAsync(inValue);
        }
    }
    
    public class wsrvDossierCptaNetSoapServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<Lanlavik.GC.GestionCom.wsrvDossierCptaNet.wsrvDossierCptaNetSoap> {
        
        public wsrvDossierCptaNetSoapServiceProxy() {
        }
    }
}
