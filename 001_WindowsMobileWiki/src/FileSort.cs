/*
 * Orders FileInfo objects by Name with string.CompareTo, for IComparer-based sorts such as
 * Array.Sort; the twin of DirectorySort.
 */
using System;
using System.Collections;
using System.IO;

namespace Windows_Mobile_Wiki
{
    class FileSort : IComparer
    {
        public int Compare(object x, object y)
        {
            FileInfo tempX = x as FileInfo;
            FileInfo tempY = y as FileInfo;
            return tempX.Name.CompareTo(tempY.Name);
        }
    }
}
