using System;
using System.Reflection;
using Lorneno.Client.PersonalArchivalEngine.Base;
using Lorneno.Common;
using Lorneno.Client.PersonalArchivalEngine.BusinessObjects.Validators;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
    public class MediaValidatorManager : IDisposable
    {
        #region Private Fields...
        private IMediaValidator objMediaValidator;
        private ArchivalMedia _objArchivalMedia;
        #endregion

        #region Constructor...
        public	MediaValidatorManager(ArchivalMedia media)
		{
			_objArchivalMedia = media;																	
		}
		#endregion

		#region Public Methods...
		public bool ValidateMedia()
		{
            string strValidatorName = GetMediaClassName(_objArchivalMedia.ArchivalMediaType);
            Type validatorTypeValidator = Type.GetType(typeof(MediaValidatorManager).Namespace + ".Validators." + strValidatorName + "Validator",false);
			if(validatorTypeValidator != null)
			{	
				ConstructorInfo cunstructInfoValidator = validatorTypeValidator.GetConstructor(new Type[]{});
				objMediaValidator = (IMediaValidator) cunstructInfoValidator.Invoke(new Object[]{});
			}
			else
			{
				throw new ArgumentException("Specified Media Validator Does not exists");
			}
			
			return (objMediaValidator.Initialize(_objArchivalMedia.MediaPath));
		}
		public long GetAvailableSpace()
		{
			return (objMediaValidator.GetAvailableSpace());
		}

        public bool IsMediaPresent()
		{
			return true;
		}
        public bool IsDestinationWritingPossible()
		{
			return false;
		}

        public MediaType GetMediaType()
		{
			MediaType mediaType = objMediaValidator.GetMediaType();
			return mediaType;
		}

		/// <summary>
		/// The name part of the validator and media writer classes for a media type: a job's media
		/// (MBACKARCHIVEDRIVE, MBACKARCHIVEDVDDRIVE, Hard, NetworkDrive) and the type a validator
		/// reports (CDROM, DVD, HDD, NetworkShare) choose CD, DVD, HardDisk or NetworkShare.
		/// Any other type keeps its own name, for which no class exists.
		/// </summary>
		public static string GetMediaClassName(MediaType eMediaType)
		{
			switch(eMediaType)
			{
				case MediaType.MBACKARCHIVEDRIVE:
				case MediaType.CDROM:
					return "CD";
				case MediaType.MBACKARCHIVEDVDDRIVE:
				case MediaType.DVD:
					return "DVD";
				case MediaType.Hard:
				case MediaType.HDD:
					return "HardDisk";
				case MediaType.NetworkDrive:
				case MediaType.NetworkShare:
					return "NetworkShare";
				default:
					return eMediaType.ToString();
			}
		}

        public void Dispose()
		{
			if(objMediaValidator != null)
			{
				objMediaValidator.Dispose();
			}

		}
       
		#endregion
    }
}
