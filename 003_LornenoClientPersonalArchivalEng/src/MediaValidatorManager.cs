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
            string strValidatorName = _objArchivalMedia.ArchivalMediaType.ToString();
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
