namespace ObriRa.com.agilent.cos.gsdcwtest {
    using System.ComponentModel;
    using System.Web.Services;
    
    
    /// <summary>
    /// Client of the test ReportErr web service: the production contract at the test address.
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "ReportErrSoap", Namespace = ReportErr.ServiceNamespace)]
    public class ReportErr : business.software.ReportErr {
        
        public ReportErr() {
            this.Url = global::ObriRa.Properties.Settings.Default.ObriRa_com_agilent_cos_gsdcwtest_ReportErr;
        }
    }
    
    /// <summary>
    /// The test service's report DataSet, the same as the production one.
    /// </summary>
    [System.Serializable]
    [DesignerCategory("code")]
    public class ErrorReport : business.software.ErrorReport {
    }
}
