using System;
using System.IO;

namespace Lorneno.Common
{
	/// <summary>
	/// Helper class for File operations.
	/// </summary>
	public sealed class FileHelper
	{
		/// <summary>
		/// private constructor : To Prevent instantiation of this static class.
		/// </summary>
		private FileHelper()
		{
		}

		/// <summary>
		/// To change file attributes to writable
		/// </summary>
		/// <param name="filePath">Absolute path of the file</param>
		public static void ChangeFileAttributesToWritable(string filePath)
		{
			ArgumentValidation.CheckForNullReference(filePath, "filePath");
			if (!File.Exists(filePath))
				return;

			FileAttributes attr = File.GetAttributes(filePath);

			// Or-ing in ReadOnly leaves attr unchanged only when the bit is already set. For
			// example, Archive|ReadOnly stays equal, while Archive alone does not.
			FileAttributes readOnly = attr | FileAttributes.ReadOnly;
            if (readOnly == attr)
            {
                // XOR clears the bit here because it is known to be set. Other attributes such as
                // Hidden or Archive are kept.
                attr = attr ^ FileAttributes.ReadOnly;
                File.SetAttributes(filePath, attr);
            }
		}

		/// <summary>
		/// Gets whether file attri bute is read only.
		/// </summary>
		/// <param name="filePath">Absolute file path</param>
		/// <returns>true on sets read only file; false otherwise.</returns>
		public static bool IsFileReadOnly(string filePath)
		{
			// There is no null check here. File.Exists gives false for null, so a null path or a
			// directory reports not read-only.
			if (!File.Exists(filePath))
				return false;
			
			FileAttributes attr = File.GetAttributes(filePath);
			
			FileAttributes readOnly = attr | FileAttributes.ReadOnly;
            if (readOnly == attr)
            {
                return true;
            }
            
            return false;
		}

		/// <summary>
		/// Method to create a zero byte file - empty file.
		/// </summary>
		/// <param name="filePath">Fully Quantified file path and name</param>
		public static void CreateZeroByteFile(string filePath)
		{
			ArgumentValidation.CheckForNullReference(filePath, "filePath");
			// File.Create truncates an existing file to zero bytes and throws if that file is
			// read-only.
			FileStream fc = File.Create(filePath);
			if (fc != null)
			{
				fc.Dispose();
			}
		}

		/// <summary>
		/// Method to make a file read only.
		/// </summary>
		/// <param name="filePath">File path</param>
		public static void MakeFileReadOnly(string filePath)
		{
			ArgumentValidation.CheckForNullReference(filePath, "filePath");
			if (!File.Exists(filePath))
				return;

			FileAttributes attr = File.GetAttributes(filePath);

			attr = attr | FileAttributes.ReadOnly;
			
			File.SetAttributes(filePath, attr);
		}

        /// <summary>
        /// Deletes the file at the given path
        /// </summary>
        /// <param name="FilePath">the absolute file path of the file to be deleted</param>
        public static void DeleteFile(string FilePath)
        {
            if (File.Exists(FilePath) == true)
            {
		        // File.Delete throws on a read-only file, so clear the attribute with
		        // ChangeFileAttributesToWritable first.
		        ChangeFileAttributesToWritable(FilePath);
		        File.Delete(FilePath);
			}	        
	    }
	    
	    /// <summary>
	    /// Checks if the file exists at the given path.
	    /// </summary>
	    /// <param name="FilePath">absolute path of the file to be checked</param>
	    /// <returns>true if the file exists; else otherwise.</returns>
	    public static bool IsFilePresent(string FilePath)
	    {
		    return File.Exists(FilePath);
		}
        
        /// <summary>
        /// Converts the '/' and '\\' into the appropriate character based on the OS.
        /// </summary>
        public static string MendYourWays(string Path)
        {
            // On Windows "a/b" becomes "a\b\", while "a/b.txt" only gets its separator replaced. A
            // folder name with a dot, such as "v1.2", counts as having an extension and gets no
            // trailing separator.
            Path = Path.Replace(System.IO.Path.AltDirectorySeparatorChar.ToString(), System.IO.Path.DirectorySeparatorChar.ToString());

            // Appends only if it is a folder structure
            if (!System.IO.Path.HasExtension(Path))
            {
                if(!Path.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                {
                    Path += System.IO.Path.DirectorySeparatorChar.ToString();
                }
            }

            return Path;
        }
 	}
}
