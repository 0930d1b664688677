/*
 * Appends an exception to the file given by Helper.GetExceptionFilePath, between a timestamped
 * header and an end marker, then publishes each inner exception by a recursive call. If writing
 * fails, it prints the exception serialized as XML to the console instead, and swallows any
 * failure there, so Publish never throws.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Lorneno.Common
{
    public class ExceptionPublisher
    {
        public static void Publish(Exception ex)
        {
            try
            {
            	FileInfo oFile = new FileInfo(Helper.GetExceptionFilePath());
            	StreamWriter oWriter = oFile.AppendText();
            	oWriter.AutoFlush = true;
            	oWriter.WriteLine("EXCEPTION Occurred at - " + DateTime.Now.ToString() + Environment.NewLine);
            	oWriter.WriteLine(ex);
            	
            	oWriter.WriteLine(Environment.NewLine + "END OF EXCEPTION" + Environment.NewLine);            	
            	
            	if(ex.InnerException != null)
            	{
            		Publish(ex.InnerException);
            	}
            	oWriter.Close();
            }
            catch(Exception)
            {
            	try
            	{
            		Console.WriteLine(GetXML(ex));
            	}
            	catch{}            
            }
        }
        
        private static string GetXML(object obj)
        {    		
			XmlSerializer xmlSerializer;   
			MemoryStream memStream = new MemoryStream();            

			xmlSerializer = new XmlSerializer(obj.GetType());
			xmlSerializer.Serialize(memStream, obj);                                 
			StreamReader reader = 
				new StreamReader(memStream);			
			// Serialize leaves the stream positioned at its end; rewinding to 0 lets ReadToEnd
			// return the XML instead of an empty string.
			memStream.Position = 0;

			return reader.ReadToEnd();
		}
	}
}
