/*
 * Answers questions about a destination medium (free space, validity, writable drives, disk or
 * DVD) by creating a validator for the medium's type through reflection and delegating to it. Each
 * public instance method creates its own validator and disposes it in a finally block. They
 * rethrow MediaValidatorException as MediaManagerException, with the original kept as the inner
 * exception. The static pair starts and stops the HpCde engine.
 */
using System;

using PrimoSoftware.HpCde;

using Lorneno.Client.Base;
using Lorneno.Client.Resources;
using Lorneno.Client.PersonalArchivalEngine.Base;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects.Validators;
using Lorneno.Common;


namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// Summary description for MediaManager.
	/// </summary>
	public class MediaManager
	{

		/// <summary>
		/// Engine errors are published and then swallowed, so callers get no signal that shutdown
		/// failed.
		/// </summary>
		public static void ShutdownCDEngine()
		{
			try
			{
				HpCde.Shutdown();
			}
			catch(Exception ex)
			{
				ExceptionPublisher.Publish(ex);
			}
		}

		/// <summary>
		/// As with shutdown, a failure is only published, so callers cannot assume the engine
		/// started.
		/// </summary>
		public static void InitialzeCDEngine()
		{
			try
			{
				HpCde.Initialize();
			}
			catch(Exception ex)
			{
				ExceptionPublisher.Publish(ex);
			}
		}


		#region Public Methods

		#region GetActualAvailableSpace
		/// <summary>
		/// Get the actual available space.
		/// </summary>
		/// <returns></returns>
		public long GetActualAvailableSpace(ArchivalMedia oArchivalMedia)
		{
			IMediaValidator oMediaValidator = null;
			try
			{
				oMediaValidator = CreateMediaValidator(oArchivalMedia);
				// Unlike GetAvailableSpace, the validator is not initialized with the media path
				// before the space is read.
				return oMediaValidator.GetAvailableSpace();
			}
			catch(MediaValidatorException exception)
			{
				throw new MediaManagerException(exception.Message,exception);
			}
			finally
			{
				if(oMediaValidator != null)
				{
					oMediaValidator.Dispose();
				}
			}
		}
		#endregion GetActualAvailableSpace

		#region ValidateMedia
		/// <summary>
		/// Validate a media.
		/// </summary>
		/// <returns>bool</returns>
		public bool ValidateMedia(ArchivalMedia oArchivalMedia)
		{
			IMediaValidator oMediaValidator = null;
			try
			{
				oMediaValidator = CreateMediaValidator(oArchivalMedia);
				return oMediaValidator.Initialize(oArchivalMedia.MediaPath);
			}
			catch(MediaValidatorException exception)
			{
				throw new MediaManagerException(exception.Message,exception);
			}
			finally
			{
				if(oMediaValidator != null)
				{
					oMediaValidator.Dispose();
				}
			}
		}
		#endregion ValidateMedia

		#region Get Type of Medium
		/// <summary>
		/// Tries Disk, then DVD, and returns the first type whose validator class loads, or None if
		/// neither does. Only construction is tested; the path is never passed to Initialize. Any
		/// path therefore maps to Disk whenever a Disk validator exists.
		/// </summary>
		public MediaType GetMediaType(string strDestPath)
		{
			ArchivalMedia oMedia = new ArchivalMedia();
			IMediaValidator oMediaValidator = null;
			oMedia.MediaPath = strDestPath;
			oMedia.ArchivalMediaType = MediaType.Disk;
			try
			{
				oMediaValidator = CreateMediaValidator(oMedia);
				return oMedia.ArchivalMediaType;
			}
			catch(MediaManagerException)
			{
			}
			finally
			{
				if(oMediaValidator != null)
					oMediaValidator.Dispose();
			}
			
			try
			{
				// Reached only when the Disk attempt threw, so oMediaValidator is still null here.
				oMedia.ArchivalMediaType = MediaType.DVD;
				oMediaValidator = CreateMediaValidator(oMedia);
				return oMedia.ArchivalMediaType;
			}
			catch(MediaManagerException)
			{
			}
			finally
			{
				if(oMediaValidator != null)
					oMediaValidator.Dispose();
			}
			return MediaType.None;
		}
		#endregion Get Type of Medium

		public ArchivalMedia[] GetWritableMedia(ArchivalMedia oArchivalMedia)
		{
			IMediaValidator oMediaValidator = null;			
			try
			{				
				oMediaValidator = CreateMediaValidator(oArchivalMedia);
				return oMediaValidator.GetWritableMedia();
			}
			catch(MediaValidatorException exception)
			{
				throw new MediaManagerException(exception.Message,exception);
			}
			catch(System.Reflection.TargetInvocationException invEx)
			{
				// ConstructorInfo.Invoke wraps any exception thrown by the validator's constructor
				// in TargetInvocationException.
				throw new MediaManagerException("Could not intialize Media Validator.",invEx);
			}
			finally
			{
				if(oMediaValidator != null)
				{
					oMediaValidator.Dispose();
				}
			}
		}



		public long GetAvailableSpace(ArchivalMedia oArchivalMedia)
		{
			IMediaValidator oMediaValidator = null;
			try
			{
				oMediaValidator = CreateMediaValidator(oArchivalMedia);
				// The return value of Initialize is ignored, so the space is read whether or not
				// it succeeded.
				oMediaValidator.Initialize(oArchivalMedia.MediaPath);
				return oMediaValidator.GetAvailableSpace();
			}
			catch(MediaValidatorException exception)
			{
				throw new MediaManagerException(exception.Message,exception);
			}
			finally
			{
				if(oMediaValidator != null)
				{
					oMediaValidator.Dispose();
				}
			}
		}
		#endregion Public Methods

		#region Private Methods
		private IMediaValidator CreateMediaValidator(ArchivalMedia oArchivalMedia)
		{
            // The validator class is chosen by MediaValidatorManager.GetMediaClassName. For example,
            // MediaType.DVD resolves to Validators.DVDValidator.
            MediaType eType = oArchivalMedia.ArchivalMediaType;

            // Because the name is not assembly-qualified, Type.GetType searches only this assembly
            // and mscorlib. The validator class must therefore live in this assembly.
            Type oMediaValidatorType = Type.GetType("Lorneno.Client.PersonalArchivalEngine.BusinessObjects.Validators." + MediaValidatorManager.GetMediaClassName(eType) + "Validator");
			if(oMediaValidatorType == null)
			{
				throw new MediaManagerException("Cannot load provider for selected destination media.");
			}
			// The validator class needs a public parameterless constructor for this lookup to
			// succeed.
			System.Reflection.ConstructorInfo oConstructor = oMediaValidatorType.GetConstructor(new Type[0]);
			return (IMediaValidator)oConstructor.Invoke(new object[0]);
		}

		/// <summary>
		/// Returns the validator's Initialize result for the media path.
		/// </summary>
		private bool Initialize(ArchivalMedia oArchivalMedia)
		{
			IMediaValidator oMediaValidator = CreateMediaValidator(oArchivalMedia);
			return oMediaValidator.Initialize(oArchivalMedia.MediaPath);
		}

		#endregion Private Methods	
	}
}
