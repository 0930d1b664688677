/*
 * Keeps LornenoFile entries keyed by LornenoFileID and running byte totals for the Arbussed,
 * Modified and UnArbussed states, raising events as the set changes. The insert, remove and
 * replace overrides, single and bulk, call the base hook first. They then move a file's Size into,
 * out of or between those totals under a lock on the collection, recompute TotalData as their sum,
 * and raise their own event plus OnSizeChange; a replacement into Arbussing raises only
 * OnSizeChange. Files in the Arbussing or IsDirty state count toward no total. Clearing zeroes the
 * totals, and Clone copies the hash tables but none of the totals.
 */
using System;
using Lorneno.Common; 
using System.Collections;

namespace Lorneno.Client.Base
{
	/// <summary>
	/// Summary description for LornenoFilesEx.
	/// </summary>
	public class LornenoFilesEx : IndexedCollectionBase, ICloneable
	{
        #region Private Variables
            /// <summary>
            /// These are running sums of Size for files whose FileState is Arbussed, Modified or
            /// UnArbussed, and _TotalData is set to their sum at the end of every hook. They stay
            /// in step only if a stored file's FileState and Size change through a replace or
            /// update. Removal subtracts the values the object holds at that moment, not the values
            /// it was counted with.
            /// </summary>
            long    _TotalData,
                    _ArbussedData, 
                    _ModifiedData, 
                    _UnarbussedData;

            /// <summary>
            /// Holds the LastArbussed of the file most recently counted into the Arbussed total, in
            /// enumeration order. A bulk batch therefore leaves the time of the last Arbussed entry
            /// it visits, even if an earlier entry had a later time. Removals and clears leave it
            /// as it is.
            /// </summary>
            DateTime _dtFileArbussedTime; 
		#endregion
		#region Events Definition
			//Fires when a single file is added
			public event LornenoFilesHandler				OnAdd;
			//Fires when bulk file are added
			public event LornenoFilesExHandler			OnBulkAdd;
			//Fires when a single file is deleted
			public event LornenoFilesHandler				OnDelete;
			//Fires when bulk file are deleted
			public event LornenoFilesExHandler			OnBulkDelete;
			//Fires when a single file is Updated
			public event LornenoFilesUpdateHandler		OnUpdate;
			//Fires when bulk files are updated
			public event LornenoFilesBulkUpdateHandler	OnBulkUpdate;
			// Fires when data changes are done..
			public event OnSizeChangeHandler			OnSizeChange; 
			//Fires when file collection is cleared...
			public event OnClearHandler					OnClear; 

		#endregion
        /// <summary>
        /// Entries are keyed on the LornenoFileID property, so every file needs that ID set before
        /// it is added.
        /// </summary>
        public LornenoFilesEx():base("LornenoFileID", typeof(LornenoFile))
        {
        }

        #region Property List
        
        /// <summary>
        /// Excludes Arbussing and IsDirty files, so it can be less than the sum of all entries'
        /// sizes.
        /// </summary>
        public long TotalData
        {
            get
            {
                return _TotalData; 
            }
        }
        
        public long ArbussedData
        {
            get
            {
                return _ArbussedData; 
            }
        }

        public long UnArbussedData
        {
            get
            {
                return _UnarbussedData; 
            }
        }
        public long ModifiedData
        {
            get
            {
                return _ModifiedData; 
            }
        }
        /// <summary>
        /// Returns what LornenoFile.LastArbussed gave when the file was counted, which is either
        /// local time or DateTime.MinValue. It stays at the default until some file is counted as
        /// Arbussed.
        /// </summary>
        public DateTime LastFileArbussedTime
        {
            get
            {
                return _dtFileArbussedTime; 
            }
        }
        #endregion

        #region Process Events

        /// <summary>
        /// Counts every file of the batch by its current state. Example: a batch of Arbussed 100,
        /// Modified 40 and IsDirty 70 adds 100 and 40 and leaves the 70 uncounted, so TotalData
        /// rises by 140. The cast throws InvalidCastException unless the value is a LornenoFilesEx.
        /// </summary>
        protected override void OnBulkInsertComplete(object Values)
        {
            LornenoFilesEx objAFs = (LornenoFilesEx) Values; 
            base.OnBulkInsertComplete(objAFs);

            // Only the bucket updates run under the lock. The total is recomputed and the events
            // raised after the lock is released, so these handlers run unlocked, unlike those of
            // the single remove and replace hooks.
            lock(this)
            {
                foreach(LornenoFile objAF in objAFs)
                {
                    if(objAF.FileState == LornenoFileState.Arbussed)
                    {
                        _ArbussedData += objAF.Size; 
                        _dtFileArbussedTime =  objAF.LastArbussed; 
                    }
                    
                    if(objAF.FileState == LornenoFileState.Modified)
                        _ModifiedData += objAF.Size; 
                
                    if(objAF.FileState == LornenoFileState.UnArbussed)
                        _UnarbussedData += objAF.Size; 
                }
            }

            _TotalData = _ArbussedData + _ModifiedData + UnArbussedData; 

            // OnBulkAdd receives the inserted batch, not this whole collection; OnSizeChange then
            // reports the new totals.
            if(OnBulkAdd != null)
                OnBulkAdd(this, new LornenoFilesEventArgs(objAFs)); 

            if(OnSizeChange != null)
                OnSizeChange(this, _TotalData,_ArbussedData, _UnarbussedData, _ModifiedData); 

        }
        /// <summary>
        /// Single-file counterpart of the bulk insert. The value must be a LornenoFile; anything
        /// else is null and throws on the FileState read.
        /// </summary>
        protected override void OnInsertComplete(object value)
        {
            base.OnInsertComplete (value);
            LornenoFile objAF = value as LornenoFile;

            lock(this)
            {
                if(objAF.FileState == LornenoFileState.Arbussed)
                {
                    _ArbussedData += objAF.Size; 
                    _dtFileArbussedTime =  objAF.LastArbussed; 
                }
                
                if(objAF.FileState == LornenoFileState.Modified)
                    _ModifiedData += objAF.Size; 
                
                if(objAF.FileState == LornenoFileState.UnArbussed)
                    _UnarbussedData += objAF.Size; 

            }

            _TotalData = _ArbussedData + _ModifiedData + UnArbussedData; 

            if(OnAdd != null)
                OnAdd(this, new LornenoFileEventArgs((LornenoFile) value)); 

            if(OnSizeChange != null)
                OnSizeChange(this, _TotalData,_ArbussedData, _UnarbussedData, _ModifiedData); 
                
        }

        

        /// <summary>
        /// Subtracts the removed file's Size from the total for the FileState it holds now.
        /// Example: removing a stored Modified file of 40 bytes takes ModifiedData from 140 to 100
        /// and lowers TotalData by 40, while removing an IsDirty file changes nothing.
        /// </summary>
        protected override void OnRemoveComplete (object value)
        {
            base.OnRemoveComplete (value);

            LornenoFile objAF = value as LornenoFile; 

            // Only the clone's state and size are read, and OnDelete still receives the original
            // value. A null or non-LornenoFile value leaves objAF null, and this Clone call then
            // throws.
            LornenoFile objOldAF = (LornenoFile)objAF.Clone(); 

            // Here the total and both events are raised while the lock is held, so the handlers
            // run inside it.
            lock(this)
            {
                if(objOldAF.FileState == LornenoFileState.Arbussed)
                    _ArbussedData -= objOldAF.Size; 
                
                if(objOldAF.FileState == LornenoFileState.Modified)
                    _ModifiedData -= objOldAF.Size; 
                
                if(objOldAF.FileState == LornenoFileState.UnArbussed)
                    _UnarbussedData -= objOldAF.Size; 

                _TotalData = _ArbussedData + _ModifiedData + _UnarbussedData; 
                
                if(OnDelete != null)
                    OnDelete(this, new LornenoFileEventArgs((LornenoFile) value)); 

                if(OnSizeChange != null)
                    OnSizeChange(this, _TotalData,_ArbussedData, _UnarbussedData, _ModifiedData); 

            }
        }

        /// <summary>
        /// Mirrors the bulk insert in reverse, subtracting each file of the batch by its current
        /// state; the cast has the same requirement.
        /// </summary>
        protected override void OnBulkRemoveComplete (object values)
        {
            LornenoFilesEx objAFs = (LornenoFilesEx) values; 

            base.OnBulkRemoveComplete (values);

            lock(this)
            {
                foreach(LornenoFile objAF in objAFs)
                {
                    if(objAF.FileState == LornenoFileState.Arbussed)
                        _ArbussedData -= objAF.Size; 
                

                    if(objAF.FileState == LornenoFileState.Modified)
                        _ModifiedData -= objAF.Size; 
                

                    if(objAF.FileState == LornenoFileState.UnArbussed)
                        _UnarbussedData -= objAF.Size; 
                
                }
            }

            _TotalData = _ArbussedData + _ModifiedData + _UnarbussedData; 
            
            if(OnBulkDelete != null)
                OnBulkDelete(this, new LornenoFilesEventArgs(objAFs)); 

            if(OnSizeChange != null)
                OnSizeChange(this, _TotalData,_ArbussedData, _UnarbussedData, _ModifiedData); 

        }

        /// <summary>
        /// Pairs each new file with the old-batch entry that has the same LornenoFileID and moves
        /// its Size according to the old and new states. Example: UnArbussed 100 replaced by
        /// Arbussed 120 takes 100 from UnArbussedData, adds 120 to ArbussedData, sets the
        /// last-arbussed time and raises TotalData by 20. Old entries with no counterpart in the
        /// new batch are not visited.
        /// </summary>
        protected override void OnBulkUpdateComplete (object oldValues, object newValues)
        {
            LornenoFilesEx objNewAFs = (LornenoFilesEx) newValues;
            LornenoFilesEx objOldAFs = (LornenoFilesEx) oldValues;
            
            base.OnBulkUpdateComplete (oldValues, newValues);

            lock(this)
            {
                foreach(LornenoFile objNewAF in objNewAFs)
                {
                    // The result is cloned on the next line, so the old batch must hold an entry
                    // for every new file's ID; a lookup that yields null throws there.
                    LornenoFile objOldAF = objOldAFs[objNewAF.LornenoFileID]; 

                    LornenoFile objOldAFSnap = (LornenoFile)objOldAF.Clone(); 
                    LornenoFile objNewAFCopy = (LornenoFile) objNewAF.Clone();

                    // This thread already holds the monitor from the outer lock, so entering again
                    // only nests it and does not block.
                    lock(this)
                    {
                        //Leaves its bucket while in progress...
                        if(objNewAFCopy.FileState == LornenoFileState.Arbussing)
                        {
                            // Only UnArbussed and Modified sizes are released here. An old
                            // Arbussed file moving to Arbussing stays in ArbussedData, and an old
                            // Arbussing or IsDirty file had nothing counted.
                            if(objOldAFSnap.FileState == LornenoFileState.UnArbussed)
                                _UnarbussedData -= objOldAFSnap.Size; 
                            if(objOldAFSnap.FileState == LornenoFileState.Modified)
                                _ModifiedData -= objOldAFSnap.Size; 
                            // Skips the rest of the table for this file. When the file later
                            // arrives in another state, the Arbussing-or-IsDirty branch below adds
                            // its new size. Example: Modified 50 to Arbussing subtracts 50, then
                            // Arbussing to Arbussed adds 50 back under Arbussed.
                            continue; 
                        }

                        if( objOldAFSnap.FileState == LornenoFileState.UnArbussed && 
                            objNewAFCopy.FileState == LornenoFileState.Arbussed)
                        {
                            _UnarbussedData -= objOldAFSnap.Size; 
                            _ArbussedData += objNewAFCopy.Size; 
                            _dtFileArbussedTime = objNewAFCopy.LastArbussed; 
                        }
                        if( objOldAFSnap.FileState == LornenoFileState.Modified && 
                            objNewAFCopy.FileState == LornenoFileState.Arbussed)
                        {
                            _ModifiedData -= objOldAFSnap.Size; 
                            _ArbussedData += objNewAFCopy.Size; 
                            _dtFileArbussedTime = objNewAFCopy.LastArbussed; 
                        }
                        // These old states were in no total, so nothing is subtracted. A new
                        // IsDirty state adds nothing here, and a new Arbussing state never reaches
                        // this branch.
                        if( objOldAFSnap.FileState == LornenoFileState.Arbussing || objOldAFSnap.FileState == LornenoFileState.IsDirty)
                        {
                            if(objNewAFCopy.FileState == LornenoFileState.Arbussed)
                            {
                                _ArbussedData += objNewAFCopy.Size; 
                                _dtFileArbussedTime = objNewAFCopy.LastArbussed; 
                            }
                            if(objNewAFCopy.FileState == LornenoFileState.UnArbussed)
                                _UnarbussedData += objNewAFCopy.Size; 
                            if(objNewAFCopy.FileState == LornenoFileState.Modified)
                                _ModifiedData += objNewAFCopy.Size; 
                        }
                        // Subtracting and then re-adding carries a size change within one state:
                        // UnArbussed 100 to UnArbussed 130 raises UnArbussedData and TotalData by
                        // 30.
                        if( objOldAFSnap.FileState == LornenoFileState.UnArbussed && 
                            objNewAFCopy.FileState == LornenoFileState.UnArbussed)
                        {
                            _UnarbussedData -= objOldAFSnap.Size; 
                            _UnarbussedData += objNewAFCopy.Size; 
                        }
                        if( objOldAFSnap.FileState == LornenoFileState.Arbussed && 
                            objNewAFCopy.FileState == LornenoFileState.UnArbussed)
                        {
                            _ArbussedData -= objOldAFSnap.Size; 
                            _UnarbussedData += objNewAFCopy.Size; 
                        }
                        // A file that turns IsDirty leaves its bucket and, like a directly inserted
                        // IsDirty file, is counted nowhere until it takes another state.
                        if( objNewAFCopy.FileState == LornenoFileState.IsDirty)
                        {
                            // The old size is subtracted from its own total. An old Arbussing or
                            // IsDirty entry matches none of these checks, so nothing changes.
                            if(objOldAFSnap.FileState == LornenoFileState.Arbussed)
                                _ArbussedData -= objOldAFSnap.Size; 
                            if(objOldAFSnap.FileState == LornenoFileState.UnArbussed)
                                _UnarbussedData -= objOldAFSnap.Size; 
                            if(objOldAFSnap.FileState == LornenoFileState.Modified)
                                _ModifiedData -= objOldAFSnap.Size; 
                        }
                        if( objOldAFSnap.FileState == LornenoFileState.UnArbussed && 
                            objNewAFCopy.FileState == LornenoFileState.Modified)
                        {
                            _UnarbussedData -= objOldAFSnap.Size; 
                            _ModifiedData += objNewAFCopy.Size; 
                        }
                        if( objOldAFSnap.FileState == LornenoFileState.Modified && 
                            objNewAFCopy.FileState == LornenoFileState.UnArbussed)
                        {
                            _ModifiedData -= objOldAFSnap.Size; 
                            _UnarbussedData += objNewAFCopy.Size; 
                        }
                        if( objOldAFSnap.FileState == LornenoFileState.Arbussed && 
                            objNewAFCopy.FileState == LornenoFileState.Modified)
                        {
                            _ArbussedData -= objOldAFSnap.Size; 
                            _ModifiedData += objNewAFCopy.Size; 
                        }
                        // Any state pair not listed here, such as Arbussed to Arbussed, leaves all
                        // totals untouched.
                        if( objOldAFSnap.FileState == LornenoFileState.Modified && 
                            objNewAFCopy.FileState == LornenoFileState.Modified)
                        {
                            _ModifiedData -= objOldAFSnap.Size; 
                            _ModifiedData += objNewAFCopy.Size; 
                        }
                    }

                }
            }

            // Recomputed once after the whole batch and outside the lock, before any handler runs.
            _TotalData = _ArbussedData + _ModifiedData + _UnarbussedData; 

            // Called with the old batch and the new batch as its two arguments, in that order,
            // with no sender.
            if(OnBulkUpdate != null)
                OnBulkUpdate(objOldAFs, objNewAFs); 

            if(OnSizeChange != null)
                OnSizeChange(this, _TotalData,_ArbussedData, _UnarbussedData, _ModifiedData); 

        }

        /// <summary>
        /// Replacement of a single entry, using the same transition table as the bulk update. Both
        /// values must be LornenoFile instances.
        /// </summary>
        protected override void OnSetComplete(object oldValue, object newValue)
        {
            base.OnSetComplete (oldValue, newValue);

            LornenoFile objOldAF = oldValue as LornenoFile; 
            LornenoFile objNewAF = newValue as LornenoFile; 

            // The as casts yield null for anything but a LornenoFile, and Clone then throws; from
            // here on, only the clones are read for state and size.
            LornenoFile objOldAFSnap = (LornenoFile)objOldAF.Clone(); 
            LornenoFile objNewAFCopy = (LornenoFile) objNewAF.Clone();

            lock(this)
            {
                //Leaves its bucket while in progress...
                if(objNewAFCopy.FileState == LornenoFileState.Arbussing)
                {
                    // This is the same partial release as in the bulk path: an old Arbussed file
                    // moving to Arbussing stays counted, and an old Arbussing or IsDirty file had
                    // nothing to subtract.
                    if(objOldAFSnap.FileState == LornenoFileState.UnArbussed)
                        _UnarbussedData -= objOldAFSnap.Size; 
                    if(objOldAFSnap.FileState == LornenoFileState.Modified)
                        _ModifiedData -= objOldAFSnap.Size; 
                    _TotalData = _ArbussedData + _ModifiedData + _UnarbussedData; 
                    if(OnSizeChange != null)
                        OnSizeChange(this, _TotalData,_ArbussedData, _UnarbussedData, _ModifiedData); 
                    // Returning here means OnUpdate is not raised for a move into Arbussing; only
                    // OnSizeChange reports it.
                    return; 
                }

                if( objOldAFSnap.FileState == LornenoFileState.UnArbussed && 
                    objNewAFCopy.FileState == LornenoFileState.Arbussed)
                {
                    _UnarbussedData -= objOldAFSnap.Size; 
                    _ArbussedData += objNewAFCopy.Size; 
                    _dtFileArbussedTime = objNewAFCopy.LastArbussed; 
                }
                if( objOldAFSnap.FileState == LornenoFileState.Modified && 
                    objNewAFCopy.FileState == LornenoFileState.Arbussed)
                {
                    _ModifiedData -= objOldAFSnap.Size; 
                    _ArbussedData += objNewAFCopy.Size; 
                    _dtFileArbussedTime = objNewAFCopy.LastArbussed; 
                }
                if( objOldAFSnap.FileState == LornenoFileState.Arbussing || objOldAFSnap.FileState == LornenoFileState.IsDirty)
                {
                    if(objNewAFCopy.FileState == LornenoFileState.Arbussed)
                    {
                        _ArbussedData += objNewAFCopy.Size; 
                        _dtFileArbussedTime = objNewAFCopy.LastArbussed; 
                    }
                    if(objNewAFCopy.FileState == LornenoFileState.UnArbussed)
                        _UnarbussedData += objNewAFCopy.Size; 
                    if(objNewAFCopy.FileState == LornenoFileState.Modified)
                        _ModifiedData += objNewAFCopy.Size; 
                }
                if( objOldAFSnap.FileState == LornenoFileState.UnArbussed && 
                    objNewAFCopy.FileState == LornenoFileState.UnArbussed)
                {
                    _UnarbussedData -= objOldAFSnap.Size; 
                    _UnarbussedData += objNewAFCopy.Size; 
                }
                if( objOldAFSnap.FileState == LornenoFileState.Arbussed && 
                    objNewAFCopy.FileState == LornenoFileState.UnArbussed)
                {
                    _ArbussedData -= objOldAFSnap.Size; 
                    _UnarbussedData += objNewAFCopy.Size; 
                }
                if( objNewAFCopy.FileState == LornenoFileState.IsDirty)
                {
                    if(objOldAFSnap.FileState == LornenoFileState.Arbussed)
                        _ArbussedData -= objOldAFSnap.Size; 
                    if(objOldAFSnap.FileState == LornenoFileState.UnArbussed)
                        _UnarbussedData -= objOldAFSnap.Size; 
                    if(objOldAFSnap.FileState == LornenoFileState.Modified)
                        _ModifiedData -= objOldAFSnap.Size; 
                }
                if( objOldAFSnap.FileState == LornenoFileState.UnArbussed && 
                    objNewAFCopy.FileState == LornenoFileState.Modified)
                {
                    _UnarbussedData -= objOldAFSnap.Size; 
                    _ModifiedData += objNewAFCopy.Size; 
                }
                if( objOldAFSnap.FileState == LornenoFileState.Modified && 
                    objNewAFCopy.FileState == LornenoFileState.UnArbussed)
                {
                    _ModifiedData -= objOldAFSnap.Size; 
                    _UnarbussedData += objNewAFCopy.Size; 
                }
                if( objOldAFSnap.FileState == LornenoFileState.Arbussed && 
                    objNewAFCopy.FileState == LornenoFileState.Modified)
                {
                    _ArbussedData -= objOldAFSnap.Size; 
                    _ModifiedData += objNewAFCopy.Size; 
                }
                if( objOldAFSnap.FileState == LornenoFileState.Modified && 
                    objNewAFCopy.FileState == LornenoFileState.Modified)
                {
                    _ModifiedData -= objOldAFSnap.Size; 
                    _ModifiedData += objNewAFCopy.Size; 
                }

                _TotalData = _ArbussedData + _ModifiedData + _UnarbussedData; 

                // Handlers receive the two clones rather than the objects passed into the hook,
                // and they run while the lock is held.
                if(OnUpdate != null)
                    OnUpdate(this, new LornenoFilesUpdateEventArgs(objOldAFSnap, objNewAFCopy)); 

                if(OnSizeChange != null)
                    OnSizeChange(this, _TotalData,_ArbussedData, _UnarbussedData, _ModifiedData); 

            }
        }

        //Re-calculate the quantitative estimate
        private void Calculate()
        {
            _TotalData = _ArbussedData + _ModifiedData + _UnarbussedData; 
        }

        /// <summary>
        /// Routes the update event through ProcessDelegate, so each subscriber is called separately
        /// and, when needed, on its owner's thread. The hooks above raise their events directly on
        /// the current thread instead.
        /// </summary>
        private void FireOnUpdate(LornenoFile objOldLornenoFile, LornenoFile objNewLornenoFile)
        {
            if(OnUpdate != null)
                ProcessDelegate(OnUpdate, new object[]{this, new LornenoFilesUpdateEventArgs(objOldLornenoFile, objNewLornenoFile)});
        }

        private void FireOnSizeChange()
        {
            // The arguments keep the hooks' order: total, Arbussed, UnArbussed, Modified.
            if(OnSizeChange != null)
                ProcessDelegate(OnSizeChange, new object[]{this, _TotalData,_ArbussedData, _UnarbussedData, _ModifiedData});
        }

        /// <summary>
        /// Calls the entries of the invocation list one at a time rather than the multicast
        /// delegate as a whole. DynamicInvoke wraps a handler's exception in
        /// TargetInvocationException and lets it propagate, so the handlers after the failing one
        /// are not called.
        /// </summary>
        private void ProcessDelegate(Delegate del, params object[] args)
        {
            Delegate delegateToInvoke = del; 
            if(delegateToInvoke == null) return; 
            Delegate[] delegates = delegateToInvoke.GetInvocationList(); 
            foreach(Delegate item in delegates)
                InvokeDelegate(item, args); 
        }

        private void InvokeDelegate(Delegate del, params object[] args)
        {
            // A target that implements ISynchronizeInvoke, such as a Windows Forms control, is
            // called on its own thread through Invoke, which waits until the call finishes. A
            // static handler has a null Target and takes the direct path.
            if(del.Target is System.ComponentModel.ISynchronizeInvoke)
            {
                System.ComponentModel.ISynchronizeInvoke objSync = del.Target as System.ComponentModel.ISynchronizeInvoke; 
                if(objSync.InvokeRequired)
                {
                    objSync.Invoke(del, args); 
                }
                else
                {
                    del.DynamicInvoke(args); 
                }
            }
            else
            {
                del.DynamicInvoke(args); 
            }
        }
        
        /// <summary>
        /// Resets the totals to zero after the base clear and reports them.
        /// </summary>
        protected override void OnClearComplete()
        {
            base.OnClearComplete ();
            // _dtFileArbussedTime is not reset, so LastFileArbussedTime keeps its last value after
            // a clear. Unlike the other hooks, this one takes no lock.
            _TotalData = _ArbussedData = _ModifiedData = _UnarbussedData = 0; 
            if(OnClear != null)
                OnClear(this);

            if(OnSizeChange != null)
                OnSizeChange(this, _TotalData,_ArbussedData, _UnarbussedData, _ModifiedData); 
        }
        #endregion

        #region Methods
		/// <summary>
		/// The file's LornenoFileID is used as the key, so it must be set before the call.
		/// </summary>
		public void Add(LornenoFile objAF)
		{
			base.Add(objAF.LornenoFileID, objAF); 
		}
        public void Add(LornenoFilesEx objAFS)
		{
			base.Add(objAFS); 
		}
		public void Remove(LornenoFile objAF)
		{
			// Only the file's LornenoFileID is passed, so the entry is chosen by key, not by
			// instance.
			base.Remove(objAF.LornenoFileID); 
		}
	    public void Remove(LornenoFilesEx objAFs)
		{
			base.Remove(objAFs); 
		}
        public void Update(LornenoFilesEx objNewAFs)
        {
            // A new, empty LornenoFilesEx is the first argument to the base update, ahead of the
            // new batch. OnBulkUpdateComplete treats its first argument as the old batch.
            LornenoFilesEx objOldAFs = new LornenoFilesEx(); 
            base.Update(objOldAFs, objNewAFs); 
        }
        #endregion

        /// <summary>
        /// Looks up an entry through the primary-key index, LornenoFileID.
        /// </summary>
        public LornenoFile this[Object key]
        {
            get
            {
                return (LornenoFile) base[_sPrimaryKey, key]; 
            }
            set
            {
                base[_sPrimaryKey, key] = value; 
            }
        }

        

		#region ICloneable Members

		/// <summary>
		/// Hashtable.Clone is shallow, so the copy has its own tables but shares the LornenoFile
		/// objects with this collection, and an edit to a file through either collection is seen by
		/// both. This method assigns no totals, last-arbussed time or subscribers to the copy.
		/// </summary>
		public object Clone()
		{
			LornenoFilesEx objAFsEx = new LornenoFilesEx(); 
            
            //Process the files table
            Hashtable htData = (Hashtable)InnerHashtable.Clone();
            objAFsEx.InnerHashtable = htData;    
            
            //Repeat for each Index... 
            foreach(string sKey in Indexers.Keys)
            {
                Hashtable htTemp = (Hashtable)Indexers[sKey]; 
                // Each index table is copied the same shallow way under its index name, so keyed
                // lookups work on the copy without re-adding files.
                objAFsEx.Indexers[sKey] = htTemp.Clone(); 
            }

			return objAFsEx;
			
		}

		#endregion

        private bool IsValidLastArbussedTime(DateTime dtLastArbussed)
        {
            return true; 
        }
	}
}
