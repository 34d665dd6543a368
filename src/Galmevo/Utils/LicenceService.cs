using System.Web.Services.Description;
using System.Web.Services.Protocols;

// 
// Proxy in the style of the wsdl-generated BMSDesktop/Reference.cs for the licence web service of the BMS server, reached through WebServiceConnector.WebService: each call returns
// the standard XML reply (Result, Reason, Message) that Utilities.GetStandardResponseCodes reads.
// 

namespace Galmevo.Utils
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2556.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="LicenceServiceSoap", Namespace="http://tempuri.org/")]
    public partial class LicenceService : SoapHttpClientProtocol {
        public LicenceService() {
            this.Url = "http://127.0.0.1:8731/BMSLicence/LicenceService.asmx";
        }

        [SoapDocumentMethod("http://tempuri.org/PerformActivation", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string PerformActivation(string productKey, string installationID, string firstName, string lastName, string email, string organisation, string machineName, string userName, out string activationKey) {
            object[] results = this.Invoke("PerformActivation", new object[] { productKey, installationID, firstName, lastName, email, organisation, machineName, userName });
            activationKey = ((string)(results[1]));
            return ((string)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/RefreshActivation", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string RefreshActivation(string productKey, string installationID, string userName, out string activationKey) {
            object[] results = this.Invoke("RefreshActivation", new object[] { productKey, installationID, userName });
            activationKey = ((string)(results[1]));
            return ((string)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/ReleaseActivation", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string ReleaseActivation(string productKey, string installationSerial, string userName) {
            object[] results = this.Invoke("ReleaseActivation", new object[] { productKey, installationSerial, userName });
            return ((string)(results[0]));
        }
    }
}
