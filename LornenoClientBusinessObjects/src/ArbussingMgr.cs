/*
 * Declares the delegates, enums and watcher event-argument classes shared by the business objects.
 * These cover callbacks for files, errors and warnings, the state and status values, and keys for
 * service addresses. WatcherEventArgs carries one WatchInfo, and its rename subclass carries both
 * the old and the new WatchInfo.
 */
using System;
using Lorneno.Client.Base;
using Lorneno.Common;

namespace Lorneno.Client.BusinessObjects
{
    public delegate void LornenoHandler(LornenoFile objAF);
    public delegate void FileErrorHandler(object sender, LornenoFileErrorEventArg evtArg);
    public delegate void ErrorHandler(Exception ex);
    /// <summary>
    /// The handler returns bool, so when several subscribers are attached, invoking the delegate
    /// yields only the last subscriber's value.
    /// </summary>
    public delegate bool ArbussingMgrUserInputHandler(object sender, EventArgs evtArg);

    public enum ArbussingState
    {
        Started,
        Stopped,
        Completed,
        Default
    }

    public delegate void ArbussingError(Error objError, bool bRetry);

    public delegate void ArbussingWarning(Warning objWarning);

    /// <summary>
    /// Failure is listed first, so it is zero: default(Status) and a field never assigned read as
    /// Failure.
    /// </summary>
    public enum Status
    {
        Failure,
        Success,
    };

    public enum LoginStatus
    {
        /// <summary>
        /// Success is zero here, unlike in Status, so default(LoginStatus) reads as Success.
        /// </summary>
        Success,
        Failure,
        Disconnected,
        InActive,
        Error
    };

    public enum MemberShipStatus
    {
        Success,
        Failure,
        Expired
    };

    public enum FileStatus
    {
        Shared,
        Archived,
        Published,
        Reserved0,
        Reserved1
    }

    public enum CollSvcOpType
    {
        Add,
        Delete,
        Get,
        Update
    }

    public enum LornenoServiceAddresses
    {
        ContentManagementServiceAddress,
        MemberManagementServiceAddress,
        CollaborationServiceAddress,
        PublishingServiceAddress,
    }

    /// <summary>
    /// The WatchInfo is set once in the constructor and the property has no setter, so it cannot be
    /// replaced afterwards.
    /// </summary>
    public class   WatcherEventArgs : EventArgs
    {
        private WatchInfo _wi;
        public WatchInfo WatchInfo
        {
            get { return _wi; }
        }

        public WatcherEventArgs(WatchInfo wi)
        {
            _wi = wi;
        }
    }

    public class   WatcherRenameEventArgs : WatcherEventArgs
    {
        private WatchInfo _newwi;

        public WatchInfo NewWatchInfo
        {
            get { return _newwi; }
        }

        /// <summary>
        /// The old WatchInfo goes to the base class, so WatchInfo returns the old value and
        /// NewWatchInfo returns the new one.
        /// </summary>
        public WatcherRenameEventArgs(WatchInfo oldWI, WatchInfo newWI):base(oldWI)
        {
            _newwi = newWI;
        }
    }
}
