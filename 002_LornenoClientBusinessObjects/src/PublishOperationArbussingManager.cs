namespace Lorneno.Client.BusinessObjects
{
    public delegate void PublishOperationCompletedDelegate(PublishEventArgs args);

    /// <summary>
    /// None is the zero value, meaning no publish, unpublish or retrieve result yet.
    /// </summary>
    public enum PublishOperationState
    {
        None,
        PublishComplete,
        PublishError,
        UnpublishComplete,
        UnpublishError,
        RetrieveComplete,
        RetrieveError
    }
}
