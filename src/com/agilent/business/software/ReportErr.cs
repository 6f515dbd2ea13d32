namespace ObriRa.com.agilent.business.software {
    using System.ComponentModel;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    
    
    /// <summary>
    /// Client of the production ReportErr web service. The test service shares its contract, so
    /// its client derives from this one.
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "ReportErrSoap", Namespace = ReportErr.ServiceNamespace)]
    public class ReportErr : SoapHttpClientProtocol {
        
        /// <summary>The document/literal namespace of the service's messages.</summary>
        public const string ServiceNamespace = "http://tempuri.org/";
        
        public ReportErr() {
            this.Url = global::ObriRa.Properties.Settings.Default.ObriRa_com_agilent_business_software_ReportErr;
        }
        
        /// <summary>Uploads one report; the service answers "0" on success, else what is wrong.</summary>
        [SoapDocumentMethod(ServiceNamespace + "ReportError", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string ReportError(ErrorReport errorReport) {
            object[] results = this.Invoke("ReportError", new object[] {
                        errorReport});
            return ((string)(results[0]));
        }
    }
}
