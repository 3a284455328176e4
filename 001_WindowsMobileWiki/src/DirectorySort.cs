/*
 * Orders DirectoryInfo objects by Name with string.CompareTo, for IComparer-based sorts such as
 * ArrayList.Sort.
 */
using System;
using System.Collections;
using System.IO;

namespace Windows_Mobile_Wiki
{
    class DirectorySort : IComparer
    {
        public int Compare(object x, object y)
        {
            DirectoryInfo tempX = x as DirectoryInfo;
            DirectoryInfo tempY = y as DirectoryInfo;
            return tempX.Name.CompareTo(tempY.Name);
        }
    }
}
