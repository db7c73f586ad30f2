namespace ZENLEVIO.Client.Purchase
{
    /// <summary>
    /// Delegate to pass authorization results between forms and dll's.
    /// </summary>
    public delegate void TransactionCompleteEventHandler(object sender, PurchaseCompleteEventArgs e);
}
