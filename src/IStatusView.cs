namespace ObriRa
{
    /// <summary>
    /// Tells the user how things went: information, warnings, errors, and whether to retry.
    /// </summary>
    interface IStatusView
    {
        void ShowInfo(string text);
        void ShowWarning(string text);
        void ShowError(string text);
        bool AskIfRetry(string text);
    }
}
