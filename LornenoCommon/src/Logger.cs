/*
 * Appends timestamped messages to Application.Log in the application's base directory, adding a
 * start marker when an instance is constructed and a finish marker when its finalizer runs.
 */
using System;
using System.IO;

namespace Lorneno.Common
{
    public class Logger
    {
        public Logger()
        {

            Log("----------------Logging started----------------");
        }

        ~Logger()
        {
            Log("----------------Logging finished----------------");
        }

        public void Log(string Message)
        {
            try
            {
                FileInfo Fi = new FileInfo(AppDomain.CurrentDomain.BaseDirectory + "Application.Log");
                // Each call reopens the file in append mode, creating it if absent.
                StreamWriter W = Fi.AppendText();
                W.AutoFlush = true;
                //We easily log into a text file.
                W.WriteLine(DateTime.Now.ToString() + " " + Message + Environment.NewLine + "--------------------");

                W.Close();
            }
            catch (Exception e)
            {
                // Any I/O failure is printed to the console instead of thrown, so logging never
                // stops the caller.
                Console.WriteLine(e.Message);
            }
        }

    }
}
