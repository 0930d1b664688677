using System;
using System.Windows.Forms;
using Lorneno.Client.PersonalArchivalEngine.Base;
namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects.MediaWriter
{
    /// <summary>
    /// Summary description for MediaValidator.
    /// </summary>
    public class MediaValidator
    {
        public MediaValidator(Type type)
        {
        }
    }
}
