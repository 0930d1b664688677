/*
 * Writes each DifferentialDetail as one row of the DifferentialDetails table, in a Jet database
 * file in the application data directory. The constructor creates the connection and the command
 * only on Win32NT. Elsewhere they stay null and every insert returns at once. Each insert first
 * calls BuildQuery, which fills in the derived fields and reloads the shared command's parameters.
 * It then opens the connection, executes the command and closes the connection again. Failures are
 * written to the console and not passed to the caller.
 */
using System;
using System.IO;
using System.Data;
using System.Data.OleDb;
using Lorneno.Common;

namespace Lorneno.Client.BusinessObjects.DifferentialInstrumentation
{
	public class DifferentialReportManager
	{
		/// <summary>
		/// Shared by both methods: BuildQuery loads its parameters, and InsertInstrumentation sets
		/// its text and runs it.
		/// </summary>
		OleDbCommand cmd = null;
		OleDbConnection con = null;

		string _databasename = "DifferentialReport.mdb";

		public DifferentialReportManager()
		{

			string workFolder = Helper.GetApplicationDataDirectory();
			string dbFilePath = Path.Combine(workFolder, _databasename);

			string connectionString="Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Jet OLEDB:Database Password=;Data Source="+ dbFilePath +";Password=;Jet OLEDB:Engine Type=5;Jet OLEDB:Global Bulk Transactions=1;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;Extended Properties=;Mode=Share Deny None;Jet OLEDB:New Database Password=;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;Jet OLEDB:Compact Without Replica Repair=False;User ID=Admin;Jet OLEDB:Encrypt Database=False";
			
			// Jet (OleDb) is there only on Windows; elsewhere no instrumentation is written.
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				con = new OleDbConnection(connectionString);
				cmd = new OleDbCommand();
			}
		}

		public void InsertInstrumentation(DifferentialDetail objDifferentialDetail)
		{
			if (con == null)
				return;
			cmd.Connection = con;

			// BuildQuery must run first, because it fills the parameters that the ? placeholders
			// in the returned text bind to.
			string strQuery = BuildQuery(objDifferentialDetail);

			try
			{
				con.Open();
				
				cmd.CommandText = strQuery;
				cmd.ExecuteNonQuery();
			}
			
			catch(Exception e)
			{
				// The exception is swallowed, so the caller cannot tell whether the row was
				// written.
				Console.WriteLine("Differential Instrumental Error Occured ="+ e.Message );
			}

			finally
			{
				// Close is called only if Open succeeded, and any error from Close is ignored, so
				// the finally block never throws.
				if(con.State == ConnectionState.Open)
				{
					try
					{
						con.Close();
					}
					catch{}
				}
			}
		}

		private string BuildQuery(DifferentialDetail objDifferentialDetail)
		{
			try
			{
				// These derived values are written back into the caller's object before they are
				// bound.
				objDifferentialDetail.TotalTime = objDifferentialDetail.EndTime - objDifferentialDetail.StartingTime;
				objDifferentialDetail.ChangePercentage = ((float)(objDifferentialDetail.ModifiedFileSize- objDifferentialDetail.OriginalFileSize )/(float)objDifferentialDetail.OriginalFileSize ) * 100;
				objDifferentialDetail.SizeDifference = objDifferentialDetail.ModifiedFileSize- objDifferentialDetail.OriginalFileSize ;

				// Clearing is needed because the command is reused. OleDb binds ? placeholders by
				// position, so the order of these calls must match the column list.
				cmd.Parameters.Clear();
				// Only the file name part is stored, without its folder. A null input comes out as
				// an empty string.
				cmd.Parameters.AddWithValue("@FileName", Path.GetFileName(objDifferentialDetail.FileName) ?? string.Empty);
				cmd.Parameters.AddWithValue("@LornenoFileId", objDifferentialDetail.LornenoFileID ?? string.Empty);
				cmd.Parameters.AddWithValue("@FileType", objDifferentialDetail.FileType ?? string.Empty);
				cmd.Parameters.AddWithValue("@RecipeFileSize", objDifferentialDetail.RecipeSize);
				cmd.Parameters.AddWithValue("@SizeDifference", objDifferentialDetail.SizeDifference);
				cmd.Parameters.AddWithValue("@RecipeGenerationTime", objDifferentialDetail.RecipeGenerationTime.TotalMilliseconds);
				cmd.Parameters.AddWithValue("@RecipeArbussingTime", objDifferentialDetail.ArbussingTime.TotalMilliseconds);
				// The flag and the date are stored as text, and DateTime.ToString() uses the
				// current culture's format.
				cmd.Parameters.AddWithValue("@IsErrorOccured", objDifferentialDetail.IsErrorOccured.ToString());
				cmd.Parameters.AddWithValue("@OriginalFileSize", objDifferentialDetail.OriginalFileSize);
				cmd.Parameters.AddWithValue("@DestinationFileSize", objDifferentialDetail.ModifiedFileSize);
				cmd.Parameters.AddWithValue("@RecipeFileSizeAfterCnE", objDifferentialDetail.RecipeSizeAfterCnE);
				cmd.Parameters.AddWithValue("@ChangePercentage", objDifferentialDetail.ChangePercentage);
				cmd.Parameters.AddWithValue("@StartingTime", objDifferentialDetail.StartingTime.ToString());
				
				return "Insert into DifferentialDetails( FileName, LornenoFileId, FileType, RecipeFileSize, SizeDifference, RecipeGenerationTime, RecipeArbussingTime, IsErrorOccured, OriginalFileSize, DestinationFileSize, RecipeFileSizeAfterCnE, ChangePercentage, StartingTime) values(?,?,?,?,?,?,?,?,?,?,?,?,?)";
			}
			
			catch(Exception e)
			{
				// On failure the method returns an empty string instead of the insert text.
				Console.WriteLine("Error Occured while creating the differential query = "+ e.Message );
				return string.Empty;
			}
		}
	}
}
