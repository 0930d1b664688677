using Lorneno.Client.PersonalArchivalEngine.Base;
namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// Summary description for ConvertType.
	/// </summary>
	public class ConvertType
	{
		/// <summary>
		/// Builds a new RecycleArchivalFile from an ArchivalFile by copying each field across. A
		/// field added to either class must be copied here and in the reverse overload, or it is
		/// dropped on a round trip.
		/// </summary>
		public static RecycleArchivalFile ConvertTo(ArchivalFile objArchivalFile)
		{
			RecycleArchivalFile objRecycleArchivalFile = new RecycleArchivalFile();
			// The archival file's ID becomes the recycle record's ID, so converting back restores
			// the same ArchivalFileID.
			objRecycleArchivalFile.RecycleArchivalFileID = objArchivalFile.ArchivalFileID;
			objRecycleArchivalFile.ClientLocation = objArchivalFile.ClientLocation;
			objRecycleArchivalFile.ArchivalJobID = objArchivalFile.ArchivalJobID;
			objRecycleArchivalFile.CompressedSize = objArchivalFile.CompressedSize;
			objRecycleArchivalFile.CompressionVersion = objArchivalFile.CompressionVersion;
			objRecycleArchivalFile.ContentType = objArchivalFile.ContentType;
			objRecycleArchivalFile.Created = objArchivalFile.Created;
			objRecycleArchivalFile.Accessed = objArchivalFile.Accessed;
			objRecycleArchivalFile.LastArchived = objArchivalFile.LastArchived;
			objRecycleArchivalFile.Modified = objArchivalFile.Modified;

			objRecycleArchivalFile.Name = objArchivalFile.Name;
			objRecycleArchivalFile.FileState = objArchivalFile.FileState;
			objRecycleArchivalFile.Tag = objArchivalFile.Tag;
			objRecycleArchivalFile.MemberID =objArchivalFile.MemberID;
			
			// Reserved0 to Reserved4 are copied as they stand, so a round trip through
			// RecycleArchivalFile preserves them.
			objRecycleArchivalFile.Reserved0 = objArchivalFile.Reserved0;
			objRecycleArchivalFile.Reserved1 = objArchivalFile.Reserved1;
			objRecycleArchivalFile.Reserved2 = objArchivalFile.Reserved2;
			objRecycleArchivalFile.Reserved3 = objArchivalFile.Reserved3;
			objRecycleArchivalFile.Reserved4 = objArchivalFile.Reserved4;
			objRecycleArchivalFile.FileSize = objArchivalFile.FileSize;
			objRecycleArchivalFile.ServerLocation = objArchivalFile.ServerLocation;
			objRecycleArchivalFile.LastArchivedLocation = objArchivalFile.LastArchivedLocation;
			objRecycleArchivalFile.ArchivalSetWriteTime = objArchivalFile.ArchivalSetWriteTime;
			objRecycleArchivalFile.FullArchivalSetWriteTime = objArchivalFile.FullArchivalSetWriteTime;
			objRecycleArchivalFile.ServerLocation = objArchivalFile.ServerLocation;

			return objRecycleArchivalFile;

		}
		/// <summary>
		/// Reverse of the overload above. It sets the same fields from a RecycleArchivalFile, so
		/// the two methods together return an equal field set.
		/// </summary>
		public static ArchivalFile ConvertTo(RecycleArchivalFile objRecycleArchivalFile)
		{
			ArchivalFile objArchivalFile = new ArchivalFile();

			// RecycleArchivalFileID holds the value the other overload took from ArchivalFileID,
			// so the file keeps its original ID.
			objArchivalFile.ArchivalFileID = objRecycleArchivalFile.RecycleArchivalFileID; 
			objArchivalFile.ArchivalJobID = objRecycleArchivalFile.ArchivalJobID; ;
			objArchivalFile.ClientLocation = objRecycleArchivalFile.ClientLocation;
			objArchivalFile.CompressedSize = objRecycleArchivalFile.CompressedSize; ;
			objArchivalFile.CompressionVersion = objRecycleArchivalFile.CompressionVersion; ;
			objArchivalFile.ContentType = objRecycleArchivalFile.ContentType; ;
			objArchivalFile.Created = objRecycleArchivalFile.Created; ;
			objArchivalFile.Accessed = objRecycleArchivalFile.Accessed; ;
			objArchivalFile.LastArchived = objRecycleArchivalFile.LastArchived; ;
			objArchivalFile.Modified = objRecycleArchivalFile.Modified; ;

			objArchivalFile.Name = objRecycleArchivalFile.Name; ;
			objArchivalFile.FileState = objRecycleArchivalFile.FileState; ;
			objArchivalFile.MemberID = objRecycleArchivalFile.MemberID; ;
			
			objArchivalFile.Reserved0 = objRecycleArchivalFile.Reserved0; ;
			objArchivalFile.Reserved1 = objRecycleArchivalFile.Reserved1; ;
			objArchivalFile.Reserved2 = objRecycleArchivalFile.Reserved2; ;
			objArchivalFile.Reserved3 = objRecycleArchivalFile.Reserved3; ;
			objArchivalFile.Reserved4 = objRecycleArchivalFile.Reserved4; ;
			objArchivalFile.FileSize = objRecycleArchivalFile.FileSize; ;
			objArchivalFile.Tag = objRecycleArchivalFile.Tag; ;
			objArchivalFile.LastArchivedLocation = objRecycleArchivalFile.LastArchivedLocation; ;
			objArchivalFile.ArchivalSetWriteTime = objRecycleArchivalFile.ArchivalSetWriteTime; ;
			objArchivalFile.FullArchivalSetWriteTime = objRecycleArchivalFile.FullArchivalSetWriteTime; ;
			objArchivalFile.ServerLocation = objRecycleArchivalFile.ServerLocation; ;
			return objArchivalFile;
		}
	}
}
