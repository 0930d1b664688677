/*
 * Keeps one shared Scheduler that, for each archival job ID, holds an inner Hashtable with a full
 * and an incremental one-shot System.Threading.Timer and the next run time of each. Creating
 * timers loads the job and its recurrence patterns through ArchivalJobManager, turns a pattern
 * into milliseconds until the next run, arms a timer and raises a ScheduleDecided event with that
 * time. When a timer fires, its callback clears and disposes it, raises the matching ArchivalTime
 * event and then rebuilds timers through ReArm, so each scheduled run arms the next. Reminder
 * methods put a caller-given delay into the same timer slot, and their callbacks raise reminder
 * events without rearming. All events go through ProcessDelegate, which calls each subscriber
 * separately, marshals to ISynchronizeInvoke targets and publishes exceptions instead of throwing
 * them.
 */
using System;
using Lorneno.Common;
using Lorneno.Client.PersonalArchivalEngine.Base;
using System.Collections;
using System.Threading;
using System.ComponentModel;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// Schedules full and incremental archival timers for archival jobs.
	/// </summary>
	public class Scheduler
	{
		#region "Construction"
		/// <summary>
		/// Private so that CreateScheduler is the only way to get an instance; the job table starts
		/// empty and is filled by CreateRecurrenceInfo.
		/// </summary>
		private Scheduler()
		{		
			htArchivalJobRecurrenceInfo = new Hashtable();
		}
		#endregion

		#region "Constants"
		/// <summary>
		/// Keys of each job's inner Hashtable: the two timer keys hold a Timer or null, the two
		/// time keys hold a DateTime, where a default DateTime means nothing is scheduled.
		/// </summary>
		private const string FULLARCHIVALTIMER="FullArchivalTimer";
		private const string INCREMENTALARCHIVALTIMER="IncrementalArchivalTimer";	
		private const string NEXTFULLARCHIVALTIME="NextFullArchivalTime";
		private const string NEXTINCREMENTALARCHIVALTIME="NextIncrementalArchivalTime";
		#endregion

		#region "Member variables"
		/// <summary>
		/// The shared instance handed out by CreateScheduler.
		/// </summary>
		private static Scheduler objScheduler;
		/// <summary>
		/// Outer table keyed by archival job ID string; each value is the inner Hashtable built by
		/// CreateRecurrenceInfo. Entries are added but never removed in this class, so a disabled
		/// job stays known.
		/// </summary>
		private Hashtable htArchivalJobRecurrenceInfo;
		#endregion
				
		#region "Enable - Method to create full archival timer"
		/// <summary>
		/// Used to enable/disable scheduler
		/// </summary>
		public bool Enable
		{
			// True rebuilds both timers for the job picked by GetDefaultArchivalJobID; false stops
			// both. Only jobs already in the table are seen, so setting it before any job has been
			// registered does nothing.
			set
			{
				string sqJobID;
				if (value)
				{
					// Picks the first key the Hashtable enumerates; with one registered job this
					// is that job, with several the choice follows Hashtable order, not insertion
					// order.
					sqJobID=GetDefaultArchivalJobID();
					if(sqJobID!=string.Empty)
					{
						CreateArchivalTimersForArchivalJob(sqJobID);				
					}
				}
				else
				{
					sqJobID=GetDefaultArchivalJobID();
					if(sqJobID!=string.Empty)
					{
						// Disabling keeps the job entry in the table, so a later Enable = true
						// finds the same job again.
						DisableAllScheduler(sqJobID);
					}
					
				}
			}		
		}
		#endregion

		#region "CreateScheduler - Used to create scheduler"
		/// <summary>
		/// Used to create instance of Scheduler
		/// </summary>
		/// <returns></returns>
		public static Scheduler CreateScheduler()
		{
			// Lazily creates the instance on the first call and returns the same object on every
			// later call.
			if(objScheduler==null)
			{
				objScheduler = new Scheduler();
			}
			return objScheduler;
		}
		#endregion
									
		#region "Method to create full and incremental archival timer based on parameter passed"
		/// <summary>
		/// Rebuilds both the full and incremental timers for a job from its stored recurrence
		/// patterns; ReArm calls this after a full run.
		/// </summary>
		public void CreateArchivalTimersForArchivalJob(string strArchivalJobID)
		{		
			ArgumentValidation.CheckForEmptyString(strArchivalJobID,"ArchivalJobID");
								
			// Must come first: CreateFullArchivalTimer reads the inner table without creating it.
			this.CreateRecurrenceInfo(strArchivalJobID);
			ArchivalJobManager objArchivalJobManager = new ArchivalJobManager();
			ArchivalJob objJob = objArchivalJobManager.GetArchivalJob(strArchivalJobID);
			// Both pattern lookups use the same RecurrencePatternID from the job.
			FullRecurrencePattern objFullRecurrencePattern = objArchivalJobManager.GetRecurrencePattern(objJob.RecurrencePatternID);
			IncrementalRecurrencePattern objIncrementalRecurrencePattern = objArchivalJobManager.GetIncrementalRecurrencePattern(objJob.RecurrencePatternID);

			// A null pattern leaves that timer slot as it is; after OnFullArchival has already
			// cleared the full slot, a job with no full pattern ends up with no full timer.
			if(objFullRecurrencePattern != null)
			{
				this.CreateFullArchivalTimer(strArchivalJobID,objFullRecurrencePattern);
			}
			
			if(objIncrementalRecurrencePattern != null)
			{
				this.CreateIncrementalArchivalTimer(strArchivalJobID,objIncrementalRecurrencePattern);
			}

		}
		/// <summary>
		/// Same as CreateArchivalTimersForArchivalJob but only the full timer is rebuilt; the
		/// incremental slot is left untouched.
		/// </summary>
		public void CreateFullArchivalTimerForArchivalJob(string strArchivalJobID)
		{		
			ArgumentValidation.CheckForEmptyString(strArchivalJobID,"ArchivalJobID");
								
			this.CreateRecurrenceInfo(strArchivalJobID);
			ArchivalJobManager objArchivalJobManager = new ArchivalJobManager();
			ArchivalJob objJob = objArchivalJobManager.GetArchivalJob(strArchivalJobID);
			FullRecurrencePattern objFullRecurrencePattern = objArchivalJobManager.GetRecurrencePattern(objJob.RecurrencePatternID);
			

			if(objFullRecurrencePattern != null)
			{
				this.CreateFullArchivalTimer(strArchivalJobID,objFullRecurrencePattern);
			}
			
		}

		/// <summary>
		/// Rebuilds only the incremental timer; ReArm uses this after an incremental run so the
		/// full timer keeps its own schedule.
		/// </summary>
		public void CreateIncrementalTimerForArchivalJob(string strArchivalJobID)
		{		
			ArgumentValidation.CheckForEmptyString(strArchivalJobID,"ArchivalJobID");
								
			this.CreateRecurrenceInfo(strArchivalJobID);
			ArchivalJobManager objArchivalJobManager = new ArchivalJobManager();
			ArchivalJob objJob = objArchivalJobManager.GetArchivalJob(strArchivalJobID);
			
			IncrementalRecurrencePattern objIncrementalRecurrencePattern = objArchivalJobManager.GetIncrementalRecurrencePattern(objJob.RecurrencePatternID);
			
			if(objIncrementalRecurrencePattern != null)
			{
				this.CreateIncrementalArchivalTimer(strArchivalJobID,objIncrementalRecurrencePattern);
			}

		}


		/// <summary>
		/// Returns the stored next full run time, or a default DateTime when the job has no entry
		/// or nothing is scheduled.
		/// </summary>
		public DateTime GetNextFullArchivalTime(string strArchivalJobID)
		{
			ArgumentValidation.CheckForEmptyString(strArchivalJobID,"ArchivalJobID");
			DateTime dtArchivalTime = new DateTime();
			if(strArchivalJobID != null && strArchivalJobID!=string.Empty)
			{
				Hashtable htJobRecurrenceInfo = (Hashtable)htArchivalJobRecurrenceInfo[strArchivalJobID];
				if(htJobRecurrenceInfo != null)				
				{
					// The unboxing cast holds because every writer of this key, starting with
					// CreateRecurrenceInfo, stores a DateTime.
					dtArchivalTime=(DateTime)htJobRecurrenceInfo[NEXTFULLARCHIVALTIME];
				}
			}
			return dtArchivalTime;
		}

		/// <summary>
		/// Replaces the job's full timer with a one-shot timer that fires OnFullArchivalReminder
		/// after span. Since it shares the full slot, the regular full schedule is dropped until a
		/// Create method arms it again.
		/// </summary>
		public void AddFullArchivalReminder(string strArchivalJobID,TimeSpan span)
		{
			ArgumentValidation.CheckForEmptyString(strArchivalJobID,"ArchivalJObID");
			this.CreateRecurrenceInfo(strArchivalJobID);
			// Fractional milliseconds are truncated. A negative span makes the Timer constructor
			// throw, and by then the old timer has already been disposed.
			long lReminderTime = (long)span.TotalMilliseconds;
			Hashtable htJobRecurrenceInfo = (Hashtable)htArchivalJobRecurrenceInfo[strArchivalJobID];
			Timer objTimer = (Timer)htJobRecurrenceInfo[FULLARCHIVALTIMER];			
			// The slot is cleared before the old timer is stopped so no other lookup of the slot
			// can reach a disposed timer.
			htJobRecurrenceInfo[FULLARCHIVALTIMER] = null;

			if (objTimer != null)
			{			
				// Change(Timeout.Infinite,Timeout.Infinite) stops the timer before Dispose so it cannot
				// be rearmed.
				objTimer.Change(Timeout.Infinite,Timeout.Infinite);
				objTimer.Dispose();
				objTimer=null;
			}		
			// The recorded time is 5 seconds later than the timer's due time, matching the
			// scheduled timers; for a span of 60 s the timer fires at now+60 s and now+65 s is
			// stored and reported.
			DateTime dtArchivalTime = DateTime.Now.AddMilliseconds(lReminderTime + 5000);
			htJobRecurrenceInfo[NEXTFULLARCHIVALTIME]=dtArchivalTime;					
			System.Threading.TimerCallback timerDelegate = new TimerCallback(this.OnFullArchivalReminder);            
			// A period of Timeout.Infinite makes the timer one-shot. A new timer has to be created or changed
			// for every later run.
			objTimer = new Timer(timerDelegate,strArchivalJobID,lReminderTime,Timeout.Infinite);
			htJobRecurrenceInfo[FULLARCHIVALTIMER]=objTimer;					
			// Raised on the caller's thread, not on a timer thread.
			FireOnFullArchivalScheduleDecided(this,strArchivalJobID,dtArchivalTime);
		}

		/// <summary>
		/// Incremental counterpart of AddFullArchivalReminder: the reminder takes over the
		/// incremental slot, and its callback OnIncrementArchivalReminder does not rearm the
		/// regular incremental timer.
		/// </summary>
		public void AddIncrementalArchivalReminder(string strArchivalJobID,TimeSpan span)
		{
			ArgumentValidation.CheckForEmptyString(strArchivalJobID,"ArchivalJObID");
			this.CreateRecurrenceInfo(strArchivalJobID);
			long lReminderTime = (long)span.TotalMilliseconds;
			Hashtable htJobRecurrenceInfo = (Hashtable)htArchivalJobRecurrenceInfo[strArchivalJobID];
			Timer objTimer = (Timer)htJobRecurrenceInfo[INCREMENTALARCHIVALTIMER];
			htJobRecurrenceInfo[INCREMENTALARCHIVALTIMER] = null;

			if (objTimer != null)
			{			
				objTimer.Change(Timeout.Infinite,Timeout.Infinite);
				objTimer.Dispose();
				objTimer=null;
			}
			DateTime dtArchivalTime = DateTime.Now.AddMilliseconds(lReminderTime + 5000);
			htJobRecurrenceInfo[NEXTINCREMENTALARCHIVALTIME]=dtArchivalTime;						
			System.Threading.TimerCallback timerDelegate = new TimerCallback(this.OnIncrementArchivalReminder);            
			objTimer = new Timer(timerDelegate,strArchivalJobID,lReminderTime,Timeout.Infinite);
			htJobRecurrenceInfo[INCREMENTALARCHIVALTIMER]=objTimer;		
			FireOnIncrementalArchivalScheduleDecided(this,strArchivalJobID,dtArchivalTime);
		}


		/// <summary>
		/// Stops and disposes the full timer if there is one. No event is raised and the stored
		/// next full time is not reset, so GetNextFullArchivalTime still returns the previous
		/// value.
		/// </summary>
		public void DisableFullArchivalScheduler(string strArchivalJobID)
		{		
			ArgumentValidation.CheckForEmptyString(strArchivalJobID,"ArchivalJobID");

			Hashtable htJobRecurrenceInfo = (Hashtable)htArchivalJobRecurrenceInfo[strArchivalJobID];
			if(htJobRecurrenceInfo != null)
			{				
				Timer objTimer = (Timer)htJobRecurrenceInfo[FULLARCHIVALTIMER];
				htJobRecurrenceInfo[FULLARCHIVALTIMER] = null;
				if (objTimer != null)				
				{			
					objTimer.Change(Timeout.Infinite,Timeout.Infinite);
					objTimer.Dispose();
					objTimer=null;
				}		
			}			
		}

		/// <summary>
		/// Stops and disposes the incremental timer; like the full version it leaves the stored
		/// next time and raises no event.
		/// </summary>
		public void DisableIncrementalArchivalScheduler(string strArchivalJobID)
		{		
			ArgumentValidation.CheckForEmptyString(strArchivalJobID,"ArchivalJobID");
			Hashtable htJobRecurrenceInfo = (Hashtable)htArchivalJobRecurrenceInfo[strArchivalJobID];
			if(htJobRecurrenceInfo != null)
			{
				Timer objTimer = (Timer)htJobRecurrenceInfo[INCREMENTALARCHIVALTIMER];
				htJobRecurrenceInfo[INCREMENTALARCHIVALTIMER] = null;
				
				if (objTimer != null)				
				{			
					objTimer.Change(Timeout.Infinite,Timeout.Infinite);
					objTimer.Dispose();
					objTimer=null;
				}		
			}			
		}

		/// <summary>
		/// Stops both timers of the job; the job entry itself stays in the table.
		/// </summary>
		public void DisableAllScheduler(string strArchivalJobID)
		{
			ArgumentValidation.CheckForEmptyString(strArchivalJobID,"ArchivalJobID");
			this.DisableFullArchivalScheduler(strArchivalJobID);
			this.DisableIncrementalArchivalScheduler(strArchivalJobID);
		}

		/// <summary>
		/// Returns the stored next incremental run time, or a default DateTime when the job has no
		/// entry or nothing is scheduled.
		/// </summary>
		public DateTime GetNextIncrementalArchivalTime(string strArchivalJobID)
		{
			ArgumentValidation.CheckForEmptyString(strArchivalJobID,"ArchivalJobID");
			DateTime dtArchivalTime = new DateTime();
			if(strArchivalJobID != null && strArchivalJobID!=string.Empty)
			{
				Hashtable htJobRecurrenceInfo = (Hashtable)htArchivalJobRecurrenceInfo[strArchivalJobID];
				if(htJobRecurrenceInfo != null)				
				{
					dtArchivalTime=(DateTime)htJobRecurrenceInfo[NEXTINCREMENTALARCHIVALTIME];
				}
			}
			return dtArchivalTime;
		}
		#endregion
		
		#region "Method to get default archival JobID"

		/// <summary>
		/// Returns string.Empty when no job has been registered yet, which Enable treats as nothing
		/// to do.
		/// </summary>
		private string GetDefaultArchivalJobID()
		{
			string strKey=string.Empty;
			if(htArchivalJobRecurrenceInfo!=null)
			{
				IEnumerator enumKeys = htArchivalJobRecurrenceInfo.Keys.GetEnumerator();
				if(enumKeys.MoveNext())              
				{
					strKey = (string)enumKeys.Current;               
				}
			}
			return strKey;
		}
		#endregion

		#region" Private Methods"
		
		/// <summary>
		/// Adds an inner table for the job with empty timer slots and default times.
		/// </summary>
		private void CreateRecurrenceInfo(string strArchivalJobID)
		{
			// Runs only when the job has no entry, so an existing entry and its live timers are
			// never overwritten.
			if(htArchivalJobRecurrenceInfo[strArchivalJobID]==null)
			{
				htArchivalJobRecurrenceInfo[strArchivalJobID] = new Hashtable();
				((Hashtable)htArchivalJobRecurrenceInfo[strArchivalJobID])[FULLARCHIVALTIMER] = null;
				((Hashtable)htArchivalJobRecurrenceInfo[strArchivalJobID])[INCREMENTALARCHIVALTIMER] = null;
				((Hashtable)htArchivalJobRecurrenceInfo[strArchivalJobID])[NEXTFULLARCHIVALTIME] = new DateTime();
				((Hashtable)htArchivalJobRecurrenceInfo[strArchivalJobID])[NEXTINCREMENTALARCHIVALTIME] = new DateTime();
			}
			
		}

		#region "Full Archival related methods"

		/// <summary>
		/// Precondition: the job's inner table must already exist, since it is read here without
		/// CreateRecurrenceInfo. Any existing full timer is stopped and replaced.
		/// </summary>
		private void CreateFullArchivalTimer(string strArchivalJobID,FullRecurrencePattern objRecurrencePattern)
		{
			double dblSpan = 0;			
			DateTime dtArchivalTime;
			Hashtable htJobRecurrenceInfo = (Hashtable)htArchivalJobRecurrenceInfo[strArchivalJobID];
			Timer objTimer=null;

			
			objTimer = (Timer)htJobRecurrenceInfo[FULLARCHIVALTIMER];
			htJobRecurrenceInfo[FULLARCHIVALTIMER] = null;
			
			if (objTimer != null)
			{
				objTimer.Change(Timeout.Infinite,Timeout.Infinite);
				objTimer.Dispose();
				objTimer=null;
			}
			
			System.Threading.TimerCallback timerDelegate = new TimerCallback(this.OnFullArchival);
			// Milliseconds until the next full run as chosen by the pattern type; 0 for a type the
			// switch does not handle.
			dblSpan = this.GetTimeForNextFullArchival(objRecurrencePattern);
			
			// A span of zero or less arms no timer and stores a default DateTime, which is also
			// what ScheduleDecided then reports.
			if(dblSpan>0)
			{
				//adding 5 secs for sequencing of delegate calls for full archival
				dtArchivalTime = DateTime.Now.AddMilliseconds(dblSpan+5000);
				// Keeping the timer in the job table holds a reference to it, so it is not
				// collected before it fires.
				objTimer = new Timer(timerDelegate,strArchivalJobID,(long)dblSpan,Timeout.Infinite);
					
				((Hashtable)htArchivalJobRecurrenceInfo[strArchivalJobID])[FULLARCHIVALTIMER] = objTimer;
				((Hashtable)htArchivalJobRecurrenceInfo[strArchivalJobID])[NEXTFULLARCHIVALTIME] = dtArchivalTime;					
			}
			else
			{
				dtArchivalTime = new DateTime();
				objTimer = null;
				((Hashtable)htArchivalJobRecurrenceInfo[strArchivalJobID])[FULLARCHIVALTIMER] = objTimer;
				((Hashtable)htArchivalJobRecurrenceInfo[strArchivalJobID])[NEXTFULLARCHIVALTIME] = dtArchivalTime;					
			}
			// Subscribers hear the decided time, or a default DateTime when no timer was armed.
			FireOnFullArchivalScheduleDecided(this,strArchivalJobID,dtArchivalTime);
		}

		/// <summary>
		/// Dispatches on RecurrencePatternType to the daily, weekly or monthly calculation; any
		/// other type leaves the result at 0.
		/// </summary>
		private double GetTimeForNextFullArchival(FullRecurrencePattern objFullRecurrencePattern)
		{
			double dblTimeFullArchival=0;
			
			switch(objFullRecurrencePattern.RecurrencePatternType)
			{
				case RecurrencPatternType.Daily:
					dblTimeFullArchival = this.GetTimeForDailyRecurrencePattern(objFullRecurrencePattern.Hours,objFullRecurrencePattern.Minutes);
					break;
				case RecurrencPatternType.Weekly:
					dblTimeFullArchival = this.GetTimeForWeeklyRecurrencePattern(objFullRecurrencePattern.DaysOfWeek, objFullRecurrencePattern.Hours,objFullRecurrencePattern.Minutes);
					break;
				case RecurrencPatternType.Monthly:
					dblTimeFullArchival = this.GetTimeForMonthlyRecurrencePattern(objFullRecurrencePattern.DateOfMonth, objFullRecurrencePattern.Hours,objFullRecurrencePattern.Minutes);
					break;
			}
			return dblTimeFullArchival;
		}
		#endregion
		#region "Incremental Archival related methods"
		/// <summary>
		/// Unlike the full version it calls CreateRecurrenceInfo itself, so it works even for a job
		/// with no entry yet.
		/// </summary>
		private void CreateIncrementalArchivalTimer(string strArchivalJobID,IncrementalRecurrencePattern objRecurrencePattern)
		{
			CreateRecurrenceInfo(strArchivalJobID);
			double dblSpan=0;			
			DateTime dtArchivalTime;			
			Hashtable htJobRecurrenceInfo = (Hashtable)htArchivalJobRecurrenceInfo[strArchivalJobID];
			Timer objTimer = null;

			objTimer = (Timer)htJobRecurrenceInfo[INCREMENTALARCHIVALTIMER];
			htJobRecurrenceInfo[INCREMENTALARCHIVALTIMER] = null;

			if (objTimer != null)
			{			
				objTimer.Change(Timeout.Infinite,Timeout.Infinite);
				objTimer.Dispose();
				objTimer=null;
			}
						
			System.Threading.TimerCallback timerDelegate = new TimerCallback(this.OnIncrementArchival);            
			// Depends on the last full run time, so the result is 0 when no full run is recorded
			// and then no incremental timer is armed.
			dblSpan = this.GetTimeForNextIncrementalArchival(strArchivalJobID,objRecurrencePattern);                        
	
			if(dblSpan>0)
			{
				//adding 5 secs for sequencing of delegate calls
				dtArchivalTime = DateTime.Now.AddMilliseconds(dblSpan+5000);                
				objTimer = new Timer(timerDelegate,strArchivalJobID,(long)dblSpan,Timeout.Infinite);
				((Hashtable)htArchivalJobRecurrenceInfo[strArchivalJobID])[INCREMENTALARCHIVALTIMER] = objTimer;
				((Hashtable)htArchivalJobRecurrenceInfo[strArchivalJobID])[NEXTINCREMENTALARCHIVALTIME] = dtArchivalTime;	
			}
			else
			{
				dtArchivalTime = new DateTime();
				objTimer=null;
				((Hashtable)htArchivalJobRecurrenceInfo[strArchivalJobID])[INCREMENTALARCHIVALTIMER] = objTimer;
				((Hashtable)htArchivalJobRecurrenceInfo[strArchivalJobID])[NEXTINCREMENTALARCHIVALTIME] = dtArchivalTime;	
			}
			FireOnIncrementalArchivalScheduleDecided(this,strArchivalJobID,dtArchivalTime);
		}

		/// <summary>
		/// Incremental timing counts from the last full run time returned by ArchivalJobManager,
		/// not from the time of the call.
		/// </summary>
		private double GetTimeForNextIncrementalArchival(string strJobID, IncrementalRecurrencePattern objIncrementalRecurrencePattern)
		{
			double dblTimeForNextIncremental=0;
			ArchivalJobManager objArchivalJobManager = new ArchivalJobManager();
			DateTime dtFullArchivalTime = objArchivalJobManager.GetLastFullArchivalTime(strJobID);

			// A default DateTime means no full run is known; the result then stays 0, as it also
			// does for a pattern type other than Daily or Hourly.
			if (dtFullArchivalTime != new DateTime())
			{

				switch(objIncrementalRecurrencePattern.IncrementalRecurrencePatternType)
				{
					case IncrementalRecurrencePatternType.Daily:
						dblTimeForNextIncremental=this.GetTimeForDailyIncremental(dtFullArchivalTime, 
							objIncrementalRecurrencePattern.DaysAfterFull);
						break;
					case IncrementalRecurrencePatternType.Hourly:
						dblTimeForNextIncremental=this.GetTimeForHourlyIncremental(dtFullArchivalTime, 
							objIncrementalRecurrencePattern.HoursAfterFull);
						break;
				}

			}
			return dblTimeForNextIncremental;
		}
		#endregion






		#endregion

		#region "Timer call back handling"
		/// <summary>
		/// Timer callback for a full run, called on a thread-pool thread with the job ID as state.
		/// </summary>
		private void OnFullArchival(object state)
		{
			string strJobID = (string)state;
			Hashtable htJobRecurrenceInfo = (Hashtable)htArchivalJobRecurrenceInfo[strJobID];
			// With no entry for the job the event is still raised and timers are still rebuilt.
			if(htJobRecurrenceInfo != null)
			{
				Timer objTimer = (Timer)htJobRecurrenceInfo[FULLARCHIVALTIMER];
				htJobRecurrenceInfo[FULLARCHIVALTIMER] = null;

				if (objTimer != null)
				{
					objTimer.Change(Timeout.Infinite,Timeout.Infinite);
					objTimer.Dispose();
					objTimer=null;
				}							
				// Reset so GetNextFullArchivalTime reports nothing scheduled while the run is in
				// progress.
				htJobRecurrenceInfo[NEXTFULLARCHIVALTIME] = new DateTime();
			}		 
			// Subscribers run before ReArm, either directly on this thread or through a blocking
			// Invoke.
			FireOnFullArchivalTime(this,strJobID);
			// The timers are one-shot: once the handlers (and the run) are done, both are armed
			// again, the incremental one counting from the full run just made.
			ReArm(strJobID, true);
		}

		/// <summary>
		/// Runs on the timer thread, so a failure is published rather than thrown.
		/// </summary>
		private void ReArm(string strJobID, bool bIsFull)
		{
			// Exceptions from reloading the job or computing times are published here; if one
			// occurs, the job is left without the timer that just fired.
			try
			{
				if (bIsFull)
					CreateArchivalTimersForArchivalJob(strJobID);
				else
					CreateIncrementalTimerForArchivalJob(strJobID);
			}
			catch (Exception excp)
			{
				ExceptionPublisher.Publish(excp);
			}
		}

		/// <summary>
		/// Timer callback for a full reminder. It clears the full slot and raises the reminder
		/// event but does not rearm, so no full timer remains until a Create method is called
		/// again.
		/// </summary>
		private void OnFullArchivalReminder(object state)
		{
			string strJobID = (string)state;
			Hashtable htJobRecurrenceInfo = (Hashtable)htArchivalJobRecurrenceInfo[strJobID];
			if(htJobRecurrenceInfo != null)
			{
				Timer objTimer = (Timer)htJobRecurrenceInfo[FULLARCHIVALTIMER];
				htJobRecurrenceInfo[FULLARCHIVALTIMER] = null;

				if (objTimer != null)
				{
					objTimer.Change(Timeout.Infinite,Timeout.Infinite);
					objTimer.Dispose();
					objTimer=null;
				}							
				// Unlike OnFullArchival, the reminder event is raised only when the job has an
				// entry.
				htJobRecurrenceInfo[NEXTFULLARCHIVALTIME] = new DateTime();
				//call method to fire event.
				FireOnFullArchivalReminderTime(this,strJobID);				
			}
		}

		/// <summary>
		/// Changes the timer duration after full archival complete to reset next incremental timer
		/// </summary>
		/// <param name="strArchivalJobID"></param>
		private void ChangeIncrementalArchivaltimerDuration(string strArchivalJobID)
		{
			// Reuses the existing incremental timer through Change instead of replacing it, and
			// does nothing when the job has no entry or no incremental timer is armed.
			double dblTimeToChange;
			//find archival job info hashtable
			Hashtable htJobRecurrenceInfo = (Hashtable)htArchivalJobRecurrenceInfo[strArchivalJobID];			
			if(htJobRecurrenceInfo != null)
			{
				//find timer
				Timer objTimer = (Timer)htJobRecurrenceInfo[INCREMENTALARCHIVALTIMER];
				if(objTimer != null)
				{
					//calculate duration for this timer to tick again
					DateTime dtArchivalTime;
					ArchivalJobManager objArchivalJobManager = new ArchivalJobManager();
					ArchivalJob objJob = objArchivalJobManager.GetArchivalJob(strArchivalJobID);					
					IncrementalRecurrencePattern objIncrementalRecurrencePattern = objArchivalJobManager.GetIncrementalRecurrencePattern(objJob.RecurrencePatternID);
					// The result is not checked for zero, so when no full run is known the Change
					// call below fires the timer at once.
					dblTimeToChange = this.GetTimeForNextIncrementalArchival(strArchivalJobID,objIncrementalRecurrencePattern);
					//change the timers duration
					dtArchivalTime = DateTime.Now.AddMilliseconds(dblTimeToChange+5000);
					// The due time is cast to long milliseconds, so the timer overload taking a
					// long is used here.
					objTimer.Change((long)dblTimeToChange,Timeout.Infinite);
					htJobRecurrenceInfo[NEXTINCREMENTALARCHIVALTIME] = dtArchivalTime;
					FireOnIncrementalArchivalScheduleDecided(this,strArchivalJobID,dtArchivalTime);
				}
				
			
			}
		}

		/// <summary>
		/// Full counterpart of ChangeIncrementalArchivaltimerDuration: recomputes the due time from
		/// the stored pattern and moves the existing full timer, leaving everything as is when no
		/// full timer is armed.
		/// </summary>
		private void ChangeFullArchivalTimerDuration(string strArchivalJobID)
		{
			double dblTimeToChange;
			//find archival job info hashtable
			Hashtable htJobRecurrenceInfo = (Hashtable)htArchivalJobRecurrenceInfo[strArchivalJobID];			
			if(htJobRecurrenceInfo != null)
			{
				//find timer
				Timer objTimer = (Timer)htJobRecurrenceInfo[FULLARCHIVALTIMER];
				if(objTimer != null)
				{
					//calculate duration for this timer to tick again
					DateTime dtArchivalTime;
					ArchivalJobManager objArchivalJobManager = new ArchivalJobManager();
					ArchivalJob objJob = objArchivalJobManager.GetArchivalJob(strArchivalJobID);					
					FullRecurrencePattern objRecurrencePattern = objArchivalJobManager.GetRecurrencePattern(objJob.RecurrencePatternID);
					dblTimeToChange = this.GetTimeForNextFullArchival(objRecurrencePattern);
					//change the timers duration
					dtArchivalTime = DateTime.Now.AddMilliseconds(dblTimeToChange+5000);
					// A due time of 0, such as from an unhandled pattern type, makes the timer
					// fire at once.
					objTimer.Change((long)dblTimeToChange,Timeout.Infinite);
					htJobRecurrenceInfo[NEXTFULLARCHIVALTIME] = dtArchivalTime;
					FireOnFullArchivalScheduleDecided(this,strArchivalJobID,dtArchivalTime);
				}
				
			
			}
		}

		/// <summary>
		/// Timer callback for an incremental run, called on a thread-pool thread with the job ID as
		/// state.
		/// </summary>
		private void OnIncrementArchival(object state)
		{			
			string strJobID= (string)state;
			Hashtable htJobRecurrenceInfo = (Hashtable)htArchivalJobRecurrenceInfo[strJobID];
			if(htJobRecurrenceInfo != null)
			{
				Timer objTimer = (Timer)htJobRecurrenceInfo[INCREMENTALARCHIVALTIMER];
				htJobRecurrenceInfo[INCREMENTALARCHIVALTIMER] = null;
				htJobRecurrenceInfo[NEXTINCREMENTALARCHIVALTIME] = new DateTime();
												
				if (objTimer != null)
				{
					objTimer.Change(Timeout.Infinite,Timeout.Infinite);
					objTimer.Dispose();
					objTimer=null;
				}							
			}
			FireOnIncrementalArchivalTime(this,strJobID);
			// Only the incremental timer is rebuilt here; the full timer keeps its own due time.
			ReArm(strJobID, false);
		}

		/// <summary>
		/// Timer callback for an incremental reminder. It clears the incremental slot and raises
		/// the reminder event only when the job has an entry, and it does not rearm.
		/// </summary>
		private void OnIncrementArchivalReminder(object state)
		{			
			string strJobID= (string)state;
			Hashtable htJobRecurrenceInfo = (Hashtable)htArchivalJobRecurrenceInfo[strJobID];
			if(htJobRecurrenceInfo != null)
			{
				Timer objTimer = (Timer)htJobRecurrenceInfo[INCREMENTALARCHIVALTIMER];
				htJobRecurrenceInfo[INCREMENTALARCHIVALTIMER] = null;
				htJobRecurrenceInfo[NEXTINCREMENTALARCHIVALTIME] = new DateTime();
												
				if (objTimer != null)
				{
					objTimer.Change(Timeout.Infinite,Timeout.Infinite);
					objTimer.Dispose();
					objTimer=null;
				}							
				FireOnIncrementalArchivalReminderTime(this,strJobID);
			}
		}
		#endregion

		#region" Calculation Methods"
		/// <summary>
		/// Milliseconds until the next hourly incremental: with D the interval, the result is D
		/// minus the time elapsed since the last full run modulo D. The elapsed time is measured
		/// from UtcNow.
		/// </summary>
		private double GetTimeForHourlyIncremental(DateTime dtLastFullArchived, int hour)
		{
			DateTime dtUTC = System.DateTime.UtcNow;
			double DurationMilSec = hour*60*60*1000;
			// Example: hour 4 and a full run 10 hours ago give 14,400,000 - (36,000,000 mod
			// 14,400,000) = 7,200,000 ms, two hours. An exact multiple such as 8 hours gives a
			// full 4 hours, never 0. An hour of 0 makes the modulo NaN, which fails the caller's
			// dblSpan>0 test, so no timer is armed.
			TimeSpan tsDifference = dtUTC - dtLastFullArchived;
            
			// number of incrementals done since last full is packed in formula below
			double lImmedIncrTime = DurationMilSec - (tsDifference.TotalMilliseconds % DurationMilSec);
					
			return lImmedIncrTime;
		}

		/// <summary>
		/// Calculates the incremental archival timer interval in milliseconds
		/// considering the full archival time and incremental recurrence pattern of days.
		/// </summary>
		/// <param name="dtLastFullArchived"></param>
		/// <param name="days"></param>
		/// <returns>Milliseconds</returns>
		private double GetTimeForDailyIncremental(DateTime dtLastFullArchived, long days)
		{
			// Same formula with a day interval. Example: days 1 and a full run 30 hours ago give
			// 24 h - (30 h mod 24 h) = 18 hours.
			DateTime dtUTC = System.DateTime.UtcNow;			
			double DurationMilSec = days * 24 * 60 * 60 * 1000; //miliseconds 
			
			TimeSpan tsDifference = dtUTC - dtLastFullArchived;
			
			// number of incrementals done since last full is packed in formula below
			double lImmedIncrTime = DurationMilSec - (tsDifference.TotalMilliseconds % DurationMilSec);
					
			return lImmedIncrTime;
		}

		/// <summary>
		/// Milliseconds from now until the next local hour:minute. Example: at 14:30 with 02:00,
		/// today's 02:00 has passed, so tomorrow 02:00 is used, 41,400,000 ms (11.5 hours).
		/// </summary>
		private double GetTimeForDailyRecurrencePattern(int hour,int minute)
		{
			//actual time to archive
			TimeSpan tsActualArchivalTime;
			//valid time to archive
			DateTime dtValidArchivalTime;						
			DateTime dtCurrent = DateTime.Now;

			//Calculate valid time for archival
			dtValidArchivalTime = new DateTime(dtCurrent.Year,dtCurrent.Month,dtCurrent.Day,hour,minute,0);
			// A time already passed today moves to the same time tomorrow; a time still ahead
			// today is used as it is.
			if(dtValidArchivalTime.Ticks<dtCurrent.Ticks)
			{					
				//Add Days to date;
				dtValidArchivalTime = dtValidArchivalTime.AddHours(24);
			}					
			//Calculate Actual time for archival
			tsActualArchivalTime = dtValidArchivalTime - dtCurrent;
			return tsActualArchivalTime.TotalMilliseconds;
		}

		/// <summary>
		/// Milliseconds from now until the given day of the month at hour:minute local time.
		/// </summary>
		private double GetTimeForMonthlyRecurrencePattern(int Date, int hour, int minute)
		{
			//actual time to archive
			TimeSpan tsActualArchivalTime;
			//valid time to archive
			DateTime dtValidArchivalTime;			
				
			DateTime dtCurrent = DateTime.Now;
			//Calculate valid time for archival													
			if (Date>DateTime.DaysInMonth(dtCurrent.Year,dtCurrent.Month))
			{
				// A day past the end of the current month is clamped to its last day; for example
				// 31 in April becomes 30.
				Date = DateTime.DaysInMonth(dtCurrent.Year,dtCurrent.Month);
			}
			dtValidArchivalTime = new DateTime(dtCurrent.Year,dtCurrent.Month,Date,hour,minute,0);
			
			//Calculate actual time for archival.
			if(dtValidArchivalTime.Ticks>dtCurrent.Ticks)
			{
				tsActualArchivalTime = dtValidArchivalTime - dtCurrent;													
			}
			else
			{				
				// A time that has passed moves one month ahead with the same day number: April 30
				// becomes May 30.
				dtValidArchivalTime = dtValidArchivalTime.AddMonths(1);
				tsActualArchivalTime = dtValidArchivalTime - dtCurrent;													
			}			
			return tsActualArchivalTime.TotalMilliseconds;
		}


		/// <summary>
		/// strDays is a comma-separated list of day offsets from Sunday (0 Sunday to 6 Saturday, as
		/// from GetDayInInt). The first entry in list order whose time this week is later than now
		/// is chosen; with no such entry, the first entry of next week is used.
		/// </summary>
		private double GetTimeForWeeklyRecurrencePattern(string strDays, int hour, int minute)
		{			
			int iDiffForDays,x,y,iConvertedDayOfWeek;
			bool bWeekFound = false;
			DateTime dtCurrent = DateTime.Now;
			TimeSpan tsActualArchivalTime;
			DateTime dtValidArchivalTime = new DateTime(dtCurrent.Year,dtCurrent.Month,dtCurrent.Day,hour,minute,0);
				
			System.DayOfWeek dayCurrentDayOfWeek = dtCurrent.DayOfWeek;
			
			ArgumentValidation.CheckForEmptyString(strDays,"Days");
			// Each entry must parse as an integer; Convert.ToInt32 throws on anything else.
			string[] strDaysList = strDays.Split(char.Parse(","));

			iConvertedDayOfWeek = this.GetDayInInt(dayCurrentDayOfWeek);

			// Moves the base time back to this week's Sunday at hour:minute, so each entry is
			// added as an offset from there.
			dtValidArchivalTime = dtValidArchivalTime.AddDays(-iConvertedDayOfWeek);

			// Example: Wednesday 10:00, time 09:00, days "1,3,5": Monday and Wednesday 09:00 have
			// passed, Friday 09:00 is later, so 5 is picked, about 47 hours ahead.
			for(x=0;x<strDaysList.Length;x++)
			{										
				y = System.Convert.ToInt32(strDaysList[x]);											
				DateTime dtTemp = dtValidArchivalTime.AddDays(y);					
				if(dtTemp.Ticks>dtCurrent.Ticks)
			{
					bWeekFound=true;
					break;
				}
			}										
			// With days "1,3" at the same moment nothing this week is later, so 7 + 1 = 8 days
			// from Sunday is next Monday 09:00.
			if(bWeekFound)
				iDiffForDays = System.Convert.ToInt32(strDaysList[x]);
			else
				iDiffForDays = 7 + System.Convert.ToInt32(strDaysList[0]);

			DateTime dtArchivalDate = dtValidArchivalTime.AddDays(iDiffForDays);																									
			tsActualArchivalTime = dtArchivalDate - dtCurrent;
				
			return tsActualArchivalTime.TotalMilliseconds;

	
		}
		/// <summary>
		/// Converts DayOfWeek to its enum value, Sunday 0 through Saturday 6.
		/// </summary>
		private int GetDayInInt(System.DayOfWeek day)
		{					
			int iDayOfWeek=System.Convert.ToInt32(day);
			return iDayOfWeek;
		}

	
		#endregion

		#region" Event related methods"
		/// <summary>
		/// Raised whenever a full time is decided, including a default DateTime when no timer was
		/// armed.
		/// </summary>
		public event ArchivalTimeDecidedHandler OnFullArchivalScheduleDecided;
		private void FireOnFullArchivalScheduleDecided(object sender, string strArchivalJobID,DateTime dtScheduledTime)
		{                        
			// Only builds event arguments when someone is subscribed.
			if (OnFullArchivalScheduleDecided != null)
			{                
				ArchivalScheduledEventArgs objEventArgs = new ArchivalScheduledEventArgs(strArchivalJobID,dtScheduledTime);
				ProcessDelegate(OnFullArchivalScheduleDecided, new object[]{sender,objEventArgs});
			}
		}

		public event ArchivalTimeDecidedHandler OnIncrementalArchivalScheduleDecided;
		private void FireOnIncrementalArchivalScheduleDecided(object sender, string strArchivalJobID,DateTime dtScheduledTime)
		{                        
			if (OnIncrementalArchivalScheduleDecided != null)
			{                           
				ArchivalScheduledEventArgs objEventArgs = new ArchivalScheduledEventArgs(strArchivalJobID,dtScheduledTime);
				ProcessDelegate(OnIncrementalArchivalScheduleDecided, new object[]{sender,objEventArgs});
			}
		}

		/// <summary>
		/// Raised when a full run is due; subscribers get an ArchivalOperation marked as scheduled.
		/// </summary>
		public event ArchivalScheduleHandler OnFullArchivalTime;
		private void FireOnFullArchivalTime(object sender, string strArchivalJobID)
		{            
			if (OnFullArchivalTime != null)
			{                        
				ArchivalOperation objOperation = new ArchivalOperation();
				objOperation.ArchivalJobID = strArchivalJobID;
				objOperation.ArchivalType = ArchivalType.Full;
				// IsScheduled marks runs started by a timer; the reminder events do not assign it.
				objOperation.IsScheduled = true;
				ArchivalOperationEventArgs objEventArgs = new ArchivalOperationEventArgs(objOperation);
				ProcessDelegate(OnFullArchivalTime, new object[]{sender,objEventArgs});
			}
		}

		public event ArchivalScheduleHandler OnFullArchivalReminderTime;
		private void FireOnFullArchivalReminderTime(object sender, string strArchivalJobID)
		{            
			if (OnFullArchivalReminderTime != null)
			{                        
				ArchivalOperation objOperation = new ArchivalOperation();
				objOperation.ArchivalJobID = strArchivalJobID;
				objOperation.ArchivalType = ArchivalType.Full;
				// Reminder operations carry the job ID and type only, leaving IsScheduled
				// unassigned.
				ArchivalOperationEventArgs objEventArgs = new ArchivalOperationEventArgs(objOperation);
				ProcessDelegate(OnFullArchivalReminderTime, new object[]{sender,objEventArgs});
			}
		}


		public event ArchivalScheduleHandler  OnIncrementalArchivalTime;
		private void FireOnIncrementalArchivalTime(object sender,string strArchivalJobID)
		{            
			if (OnIncrementalArchivalTime != null)
			{                        
				ArchivalOperation objOperation = new ArchivalOperation();
				objOperation.ArchivalJobID = strArchivalJobID;
				objOperation.ArchivalType = ArchivalType.Incremental;
				objOperation.IsScheduled = true;
				ArchivalOperationEventArgs objEventArgs = new ArchivalOperationEventArgs(objOperation);
				ProcessDelegate(OnIncrementalArchivalTime, new object[]{sender,objEventArgs});
			}
		}

		public event ArchivalScheduleHandler  OnIncrementalArchivalReminderTime;
		private void FireOnIncrementalArchivalReminderTime(object sender,string strArchivalJobID)
		{            
			if (OnIncrementalArchivalReminderTime != null)
			{                        
				ArchivalOperation objOperation = new ArchivalOperation();
				objOperation.ArchivalJobID = strArchivalJobID;
				objOperation.ArchivalType = ArchivalType.Incremental;
				ArchivalOperationEventArgs objEventArgs = new ArchivalOperationEventArgs(objOperation);
				ProcessDelegate(OnIncrementalArchivalReminderTime, new object[]{sender,objEventArgs});
			}
		}

		/// <summary>
		/// Invokes each subscriber of the invocation list on its own, so an exception in one does
		/// not keep the others from being called.
		/// </summary>
		private static void ProcessDelegate(Delegate del, params object[] args)
		{
			Delegate multiDel = del;
			Delegate[] delArray = multiDel.GetInvocationList();

			foreach (Delegate subscriber in delArray)
			{       
				InvokeDelegate(subscriber,args);                               
			}
		}

		/// <summary>
		/// Routes a call to an ISynchronizeInvoke target, such as a Windows Forms control, onto its
		/// thread, and calls every other target directly; all exceptions are published, not
		/// rethrown.
		/// </summary>
		private static void InvokeDelegate(Delegate del, object[] args)
		{
			try
			{
				ISynchronizeInvoke objTarget = del.Target as ISynchronizeInvoke;
				if (objTarget != null)
				{
					// Invoke blocks the calling timer or caller thread until the handler has run
					// on the target's thread.
					if (objTarget.InvokeRequired)
					{
						try
						{
							objTarget.Invoke(del, args);							
						}
						catch(Exception excp)
						{
							ExceptionPublisher.Publish(excp);
						}
					}													
					else
					{
						// DynamicInvoke wraps a handler's exception in a
						// TargetInvocationException, which the outer catch then publishes.
						del.DynamicInvoke(args);						
					}
					
				}
				else
				{
					del.DynamicInvoke(args);					
				}
			}
			catch(Exception excp)
			{
				ExceptionPublisher.Publish(excp);
			}
		}

		/// <summary>
		/// Handler types for the events: ArchivalScheduleHandler for run and reminder events,
		/// ArchivalTimeDecidedHandler for the decided-time events.
		/// </summary>
		public delegate void ArchivalScheduleHandler (object sender, ArchivalOperationEventArgs evtArg);
		public delegate void ArchivalTimeDecidedHandler(object sender, ArchivalScheduledEventArgs evtArg);
		#endregion
	}
}
