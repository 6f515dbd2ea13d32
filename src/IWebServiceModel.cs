namespace ObriRa
{
    /// <summary>
    /// Tests the connection to the report service and uploads reports to it.
    /// </summary>
    interface IWebServiceModel
    {
        /// <summary>
        /// The address that the last connection test tried.
        /// </summary>
        string DestinationUrl { get; }
        bool TestConnectionToDestinationUrl(int millisecsTimeout, bool isProductionServer);
        string SendReportToProductionService(ErrorReport errorReport);
        string SendReportToTestService(ErrorReport errorReport);
    }
}
