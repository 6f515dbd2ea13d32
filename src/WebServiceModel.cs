/*
 * Sends error reports to either a production or a test web service. Each service address is found
 * by requesting a jump-station URL from the settings and taking the address the response ends at
 * after redirects. A successful lookup is cached in a field for each server, so it happens only
 * once for each instance. TestConnectionToDestinationUrl resolves the address and then sends a
 * timed request to it. The two send methods copy the report into a single row of the service's
 * dataset and return the string the service gives back.
 */
using System;
using System.Net;

namespace ObriRa
{
    class WebServiceModel : IWebServiceModel
    {
        /// <summary>
        /// Cached resolved addresses. Null or empty means not yet resolved, so a failed lookup
        /// leaves the field empty and the next call tries again.
        /// </summary>
        private string _productionServerUrl;
        private string _testServerUrl;
        /// <summary>
        /// The last address used by TestConnectionToDestinationUrl; null until that method runs.
        /// </summary>
        private string _destinationUrl;

        /// <summary>
        /// The first call resolves the jump station and can throw a WebException, or a
        /// UriFormatException for a malformed setting. The caller owns and disposes the returned
        /// proxy.
        /// </summary>
        private com.agilent.business.software.ReportErr CreateProductionServerReportErr()
        {
            com.agilent.business.software.ReportErr w =
                new com.agilent.business.software.ReportErr();

            if (string.IsNullOrEmpty(_productionServerUrl))
            {
                Uri u = new Uri(Properties.Settings.Default.UrlProductionServerJumpStation);
                _productionServerUrl = ResolveJumpStation(u).AbsoluteUri;
            }
            w.Url = _productionServerUrl;
            return w;
        }

        private com.agilent.cos.gsdcwtest.ReportErr CreateTestServerReportErr()
        {
            com.agilent.cos.gsdcwtest.ReportErr w =
                new com.agilent.cos.gsdcwtest.ReportErr();

            if (string.IsNullOrEmpty(_testServerUrl))
            {
                Uri u = new Uri(Properties.Settings.Default.UrlTestServerJumpStation);
                _testServerUrl = ResolveJumpStation(u).AbsoluteUri;
            }
            w.Url = _testServerUrl;
            
            return w;
        }

        /// <summary>
        /// HttpWebRequest follows redirects by default, so ResponseUri is the final address.
        /// On a non-2xx status or on any exception it throws a WebException that names the jump
        /// station and carries that exception, which is also written to trace output.
        /// </summary>
        private static Uri ResolveJumpStation( Uri jumpStationUrl )
        {
            Uri uri = null;
            Exception cause = null;
            try
            {
                HttpWebRequest webReq = (HttpWebRequest)HttpWebRequest.Create(jumpStationUrl);
                using (HttpWebResponse webRes = (HttpWebResponse)webReq.GetResponse())
                {
                    int httpStatus = (int)webRes.StatusCode;
                    // Any status outside 200–299 that does not throw leaves uri null, so the
                    // WebException below is thrown with a null inner exception.
                    if (200 <= httpStatus && httpStatus < 300)
                    {
                        uri = webRes.ResponseUri;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
                cause = ex;
            }
            if (uri == null)
            {
                throw new WebException(string.Format(Properties.Resources.CouldNotEstablishConnectionFormat, jumpStationUrl), cause);
            }
            return uri;
        }

        #region implementation of IWebServiceModel

        /// <summary>
        /// The resolved service address, or the jump station's while its lookup fails.
        /// </summary>
        string IWebServiceModel.DestinationUrl
        {
            get { return _destinationUrl; }
        }

        bool IWebServiceModel.TestConnectionToDestinationUrl(int millisecsTimeout, bool isProductionServer)
        {
            bool rc = false;
            
            try
            {
                string url;
                if (isProductionServer)
                {
                    // The jump-station URL is stored first, so a failed lookup leaves
                    // DestinationUrl naming it rather than a stale address.
                    _destinationUrl = Properties.Settings.Default.UrlProductionServerJumpStation;
                    // The proxy is created only to resolve and read its address, then disposed.
                    using (com.agilent.business.software.ReportErr oRE = CreateProductionServerReportErr())
                    {
                        url = oRE.Url;
                    }
                }
                else
                {
                    _destinationUrl = Properties.Settings.Default.UrlTestServerJumpStation;
                    using (com.agilent.cos.gsdcwtest.ReportErr oRE = CreateTestServerReportErr())
                    {
                        url = oRE.Url;
                    }
                }
                _destinationUrl = url;
                Uri uri = new Uri(url);
                {
                    HttpWebRequest webReq = (HttpWebRequest)HttpWebRequest.Create(uri);
                    // The timeout applies only to this request; the jump-station lookup above runs
                    // with the request's default timeout.
                    webReq.Timeout = millisecsTimeout;
                    using (HttpWebResponse webRes = (HttpWebResponse)webReq.GetResponse())
                    {
                        int httpStatus = (int)webRes.StatusCode;
                        // For example, 200 gives true. A status such as 404 makes GetResponse
                        // throw, and the catch below turns that into false.
                        rc = 200 <= httpStatus && httpStatus < 300;
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure, from the lookup, the URI or the request, is traced and reported
                // only as false.
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }

            return rc;
        }

       /// <summary>
       /// Exceptions from resolving the address or from the service call are not caught and reach
       /// the caller. Each call submits exactly one row.
       /// </summary>
       string IWebServiceModel.SendReportToProductionService(ErrorReport errorReport)
        {
            string result;

            using (com.agilent.business.software.ReportErr oRE = CreateProductionServerReportErr())
            {
                using (com.agilent.business.software.ErrorReport sub = new com.agilent.business.software.ErrorReport())
                {
                    com.agilent.business.software.ErrorReport.ErrorsRow row = sub.Errors.NewErrorsRow();

                    row.ApplicationID = errorReport.AppID;
                    row.ApplicationName = errorReport.AppName;
                    row.FileVersion = errorReport.FileVersion;
                    row.OperatingSystem = errorReport.OperatingSystemVersion;
                    row.CrashSummary = errorReport.CrashSummary;
                    row.UserName = errorReport.UserName;
                    row.UserContact = errorReport.ContactInfo;
                    row.StepsToReproduce = errorReport.StepsToReproduce;
                    row.BinaryDump = errorReport.BinaryDump;
                    row.CrashDumpText = errorReport.CrashDumpText;
                    row.XMLString = errorReport.XmlString;
                    row.TimeSubmitted = errorReport.TimeSubmitted;

                    sub.Errors.AddErrorsRow(row);
                    result = oRE.ReportError(sub);
                }
            }
            return result;
        }

        /// <summary>
        /// Mirrors the production method, using the test proxy and dataset types, so any change to
        /// the field mapping has to be made in both methods.
        /// </summary>
        string IWebServiceModel.SendReportToTestService(ErrorReport errorReport)
        {
            string result;

            using (com.agilent.cos.gsdcwtest.ReportErr oRE = CreateTestServerReportErr())
            {
                using (com.agilent.cos.gsdcwtest.ErrorReport sub = new com.agilent.cos.gsdcwtest.ErrorReport())
                {
                    com.agilent.cos.gsdcwtest.ErrorReport.ErrorsRow row = sub.Errors.NewErrorsRow();

                    row.ApplicationID = errorReport.AppID;
                    row.ApplicationName = errorReport.AppName;
                    row.FileVersion = errorReport.FileVersion;
                    row.OperatingSystem = errorReport.OperatingSystemVersion;
                    row.CrashSummary = errorReport.CrashSummary;
                    row.UserName = errorReport.UserName;
                    row.UserContact = errorReport.ContactInfo;
                    row.StepsToReproduce = errorReport.StepsToReproduce;
                    row.CrashDumpText = errorReport.CrashDumpText;
                    row.XMLString = errorReport.XmlString;
                    row.BinaryDump = errorReport.BinaryDump;
                    row.TimeSubmitted = errorReport.TimeSubmitted;

                    sub.Errors.AddErrorsRow(row);
                    result = oRE.ReportError(sub);
                }
            }
            return result;
        }

        #endregion
    }
}
