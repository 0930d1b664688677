/*
 * Orders FileInfo objects by creation time so they can be sorted, ascending by default or
 * descending when chosen in the constructor; the same reference compares equal, and null sorts
 * before any file.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;

namespace Lorneno.Common
{
    /// <summary>
    /// Compares files by their creation date.
    /// </summary>
    public class DateComparer : IComparer
    {
        public enum SortOrder : int
        {
            Ascending,
            Descending
        };
        private SortOrder _sortOrder;
        public DateComparer()
        {
            _sortOrder = SortOrder.Ascending;
        }
        public DateComparer(SortOrder sortOrder)
        {
            _sortOrder = sortOrder;
        }
        public int Compare(object x, object y)
        {
            if (x == y)
            {
                return 0;
            }
            if (x == null)
            {
                return -1;
            }
            if (y == null)
            {
                return 1;
            }
            // Both arguments must be FileInfo instances, or the casts give null and reading
            // CreationTime fails.
            FileInfo xFile = x as FileInfo;
            FileInfo yFile = y as FileInfo;

            DateTime xDateTime = xFile.CreationTime;
            DateTime yDateTime = yFile.CreationTime;
            if (_sortOrder == SortOrder.Ascending)
            {
                int retval = System.DateTime.Compare(xDateTime, yDateTime);
                // Only the ascending branch reports equal creation times to the console.
                if (retval == 0)
                    System.Console.WriteLine("Files with the same creation date found");
                return retval;
            }
            // Swapping the arguments reverses the order, so an older x gives a positive result and
            // sorts after newer files.
            return System.DateTime.Compare(yDateTime, xDateTime);
        }
    }
}
