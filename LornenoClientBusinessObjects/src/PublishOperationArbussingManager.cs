/*
 * Enumerates publish, unpublish and retrieve outcomes, each as complete or error, with None first,
 * so it is zero and the default.
 */
namespace Lorneno.Client.BusinessObjects
{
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
