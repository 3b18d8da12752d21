// The assembly's initializer (InitializerGestionComAttribute), run by InitializerAttribute.InitializeAssembly.
[assembly: Lanlavik.GC.GestionCom.InitializerGestionCom]
