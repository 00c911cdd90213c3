using System;

namespace AutoCopier
{
    /// <summary>
    /// Thin wrappers over String.Substring. An index or length past the end throws
    /// ArgumentOutOfRangeException, and a null param throws NullReferenceException.
    /// </summary>
    public static class StringExtra
    {
        public static string Left(string param, int length)
        {
            //start at the begining and cut off the right
            string result = param.Substring(0, length);
            return result;
        }

        /// <summary>
        /// Example: Right("abcdef", 2) starts at 6 - 2 = 4 and returns "ef".
        /// </summary>
        public static string Right(this string param, int length)
        {
            //start at the right end and work in
            string result = param.Substring(param.Length - length, length);
            return result;
        }

        public static string Mid(string param, int startIndex, int length)
        {
            //start at the specified index in the string ang get N number of characters depending on the lenght
            string result = param.Substring(startIndex, length);
            return result;
        }

        public static string Mid( string param, int startIndex)
        {
            //start at the specified index and return all characters after it
            string result = param.Substring(startIndex);
            //return the result of the operation
            return result;
        }

        public static string Replace(string param, string find, string replaceWith)
        {
            return param.Replace(find, replaceWith);
        }

        /// <summary>
        /// Counts only characters equal to vFind's first character, compared with ==. Example:
        /// "S01E01" with "0" gives 2. An empty vFind throws IndexOutOfRangeException.
        /// </summary>
        public static int StringCountOccurrences(string strText, string vFind, StringComparison lngCompare = StringComparison.OrdinalIgnoreCase)
        {
            //counts the number of times the first character of vFind occurs within strText

            int lngOccurrences = 0;
            foreach (char ch in strText)
            {
                if (ch == vFind.ToCharArray()[0])
                    lngOccurrences++;
            }

            return lngOccurrences;

        }

        /// <summary>
        /// Counts non-overlapping matches, because each hit moves the search start past the whole
        /// match. Empty input returns 0.
        /// </summary>
        public static int StringCountOccurrencesOLD(string strText, string strFind, StringComparison lngCompare = StringComparison.OrdinalIgnoreCase)
        {
            //counts the number of times a substring occurs within a larger string
            //strText is the string to search;
            //strFind is the substring to search for;
            //lngCompare is the type of string comparison to use.

            int lngOccurrences = 0;		// /* number of times the substring has been found within the larger string

            int lngPosition = 0;			// /* position of the last occurence of the substring within the larger string

            int intResult = 0;

            if (strText.Length == 0)
            {
                return intResult;
            }


            // An empty strFind would match at the same position every time without moving
            // lngPosition forward, so the loop would never end.
            if (strFind.Length == 0)
            {
                return intResult;
            }

            lngPosition = 0;

            do
            {
                if (strText.IndexOf(strFind, lngCompare) >= 0)
                {
                    lngPosition = strText.IndexOf(strFind, lngPosition, lngCompare);	 // //get the next position of the substring, starting at lngPosition

                    if (lngPosition >= 0)
                    //if position is negative then no further occurrence of the substring has been found
                    {
                        lngOccurrences++;								// //increment the number of times the substring has been found
                        lngPosition += (strFind.Length); 	 // //increment the position in the larger string by the length of the substring
                    }
                }
                else
                {
                    lngPosition = 0;
                }

            } while (lngPosition > 0);

            intResult = lngOccurrences;

            return intResult;

        }
    }
}
