/*
 * Contract for the main report window: it shows the faulting product, collects user details and
 * steps, displays status, and raises send, don't-send and show-contents events.
 */
using System;
using System.Drawing;

namespace ObriRa {
    internal interface IMainView {
        bool Enabled { get; set; }
        string FaultingProduct { set; }
        Image FaultingAppImage { set; }
        string UserName { get; set; }
        string ContactInfo { get; }
        string StepsToReproduce { get; }
        string StatusMessage { get; set; }
        event EventHandler SendReportClicked;
        event EventHandler DontSendReportClicked;
        event EventHandler ShowReportContentsClicked;
    }
}
