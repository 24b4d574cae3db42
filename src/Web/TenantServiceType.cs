using LandeRen.Foundation.Web;

namespace LandeRen.Foundation.Common.Web {
	/// <summary> To allow extensibility and follow the design pattern by Microsoft, we do this odd thing.</summary>
    public class TenantServiceType: AllServiceTypes {
        
        /// <summary>Private constructor to create pre-defined objects only.  To create a customized object, extend AllServiceTypes.</summary>
        /// <param name="appName"></param>
        private TenantServiceType(string appName): base( appName ) {}

        /// <summary>  App instance for DDS microservice</summary>
        public static TenantServiceType DEVICE_DISPATCHER = new TenantServiceType("dds");        
        
  
        /// <summary>
        /// Each field registers itself into AllServiceTypes.knownTypes when this class is first
        /// initialized.
        /// </summary>
        public static TenantServiceType BROKER = new TenantServiceType("broker");
        public static TenantServiceType CardWizard_ExtensionSvc = new TenantServiceType( "cw-ext" );
        public static TenantServiceType CardWizard_BusinessSvc = new TenantServiceType( "cw-bs" );
        public static TenantServiceType USER_MANAGEMENT_SERVICE = new TenantServiceType( "ums" );
        /// <summary>
        /// Names must differ regardless of letter case. Otherwise getFromAppName returns only the
        /// first one registered.
        /// </summary>
        public static TenantServiceType TMS = new TenantServiceType( "tms" );

        /// <summary> 
        /// App instance for the trusted endpoint microservice.
        /// </summary>
        public static TenantServiceType TRUSTED_ENDPOINT = new TenantServiceType("trustedep");  
    }
}
