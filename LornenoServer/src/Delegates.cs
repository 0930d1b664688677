/*
 * Declares the callback signatures that the service agents invoke through InvokeAutoCallback. Each
 * takes the operation's result, if it has one, and ends with an AsyncResult whose state is
 * Completed or Error. On Error the agents pass null for the result argument, so handlers should
 * check ar.OperationState before using it.
 */
using System.Data;

namespace Lorneno.Server
{
	public delegate void LornenoCallbackDelegate(Lorneno.Server.ContentManagementService.LornenoFile objAF, AsyncResult ar);

	public delegate void LornenoShareContentCallbackDelegate(Lorneno.Server.CollaborationService.LornenoShareContent[] arrContents, AsyncResult ar);

	public delegate void LornenoShareMemberCallbackDelegate(Lorneno.Server.CollaborationService.LornenoShareMember[] arrMembers, AsyncResult ar);

	public delegate void LornenoSharesCallbackDelegate(Lorneno.Server.CollaborationService.LornenoShare[] arrShares, AsyncResult ar);

	/// <summary>
	/// For operations without a result, such as publish and unpublish, where the agents build a
	/// one-element argument array.
	/// </summary>
	public delegate void AsyncCallbackDelegate(AsyncResult ar);

	public delegate void AuthenticateCallbackDelegate(Lorneno.Server.MemberManagementService.Member objMember, AsyncResult ar);

	public delegate void ContentCallbackDelegate(Lorneno.Server.ContentManagementService.Chunk objData, AsyncResult ar);

	public delegate void DeviceCallbackDelegate(Lorneno.Server.ContentManagementService.Device[] arrDevice, AsyncResult ar);

	public delegate void GetLornenoFilesCallbackDelegate(Lorneno.Server.ContentManagementService.LornenoFile[] arrLornenoFile, AsyncResult ar);

	public delegate void GetLornenoFilesDSCallbackDelegate(DataSet dsLornenoFiles, AsyncResult ar);

	public delegate void GetPublishedContentCallbackDelegate(Lorneno.Server.PublishingService.Publication[] arrPublication, AsyncResult ar);

	public delegate void MembershipCallbackDelegate(Lorneno.Server.MemberManagementService.MemberShip objMembership, AsyncResult ar);

	public delegate void RetrieveAddressesCallbackDelegate(Lorneno.Server.CollaborationService.LornenoShareMember[] arrMembers, AsyncResult ar);

	public delegate void RetrieveRecentShareFilesCallbackDelegate(Lorneno.Server.CollaborationService.LornenoFile[] arrShareFiles, AsyncResult ar);

	/// <summary>
	/// Used by ContentManagementServiceAgent.UpdateLornenoFiles. arrLornenoFileIDs is null when
	/// that call fails.
	/// </summary>
	public delegate void UpdateLornenoFilesCallBackDelegate(string[] arrLornenoFileIDs, AsyncResult ar);
}
