namespace Lanlavik.GC.GestionCom.wsrvDossierCptaNet {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TypeUtilisateur", Namespace="http://tempuri.org/")]
    public enum TypeUtilisateur {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Client = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Prestataire = 1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TypeDroitsDossier", Namespace="http://tempuri.org/")]
    public enum TypeDroitsDossier {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccesLectureEcriture = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EchangePiecesJointes = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccesLecture = 2,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute()]
    public interface wsrvDossierCptaNetSoap {
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MAJDossier", ReplyAction="*")]
        Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDossierResponse MAJDossier(Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDossierRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MAJDossier", ReplyAction="*")]
        System.Threading.Tasks.Task<Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDossierResponse> MAJDossierAsync(Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDossierRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MAJDossierEtPj", ReplyAction="*")]
        Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDossierEtPjResponse MAJDossierEtPj(Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDossierEtPjRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MAJDossierEtPj", ReplyAction="*")]
        System.Threading.Tasks.Task<Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDossierEtPjResponse> MAJDossierEtPjAsync(Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDossierEtPjRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ChargeMAJDossier", ReplyAction="*")]
        Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeMAJDossierResponse ChargeMAJDossier(Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeMAJDossierRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ChargeMAJDossier", ReplyAction="*")]
        System.Threading.Tasks.Task<Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeMAJDossierResponse> ChargeMAJDossierAsync(Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeMAJDossierRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ChargeMAJDossierEtPj", ReplyAction="*")]
        Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeMAJDossierEtPjResponse ChargeMAJDossierEtPj(Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeMAJDossierEtPjRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ChargeMAJDossierEtPj", ReplyAction="*")]
        System.Threading.Tasks.Task<Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeMAJDossierEtPjResponse> ChargeMAJDossierEtPjAsync(Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeMAJDossierEtPjRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ChargeDossiersModifies", ReplyAction="*")]
        Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeDossiersModifiesResponse ChargeDossiersModifies(Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeDossiersModifiesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ChargeDossiersModifies", ReplyAction="*")]
        System.Threading.Tasks.Task<Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeDossiersModifiesResponse> ChargeDossiersModifiesAsync(Lanlavik.GC.GestionCom.wsrvDossierCptaNet.ChargeDossiersModifiesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MAJUtilisateursParAnnuaire", ReplyAction="*")]
        Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJUtilisateursParAnnuaireResponse MAJUtilisateursParAnnuaire(Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJUtilisateursParAnnuaireRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MAJUtilisateursParAnnuaire", ReplyAction="*")]
        System.Threading.Tasks.Task<Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJUtilisateursParAnnuaireResponse> MAJUtilisateursParAnnuaireAsync(Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJUtilisateursParAnnuaireRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MAJDroitsDossiers", ReplyAction="*")]
        Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDroitsDossiersResponse MAJDroitsDossiers(Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDroitsDossiersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MAJDroitsDossiers", ReplyAction="*")]
        System.Threading.Tasks.Task<Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDroitsDossiersResponse> MAJDroitsDossiersAsync(Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJDroitsDossiersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MAJUtilisateurs", ReplyAction="*")]
        Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJUtilisateursResponse MAJUtilisateurs(Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJUtilisateursRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/MAJUtilisateurs", ReplyAction="*")]
        System.Threading.Tasks.Task<Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJUtilisateursResponse> MAJUtilisateursAsync(Lanlavik.GC.GestionCom.wsrvDossierCptaNet.MAJUtilisateursRequest request);
    }
}
