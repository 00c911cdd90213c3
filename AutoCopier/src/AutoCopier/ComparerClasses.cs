/*
 * Two non-generic IComparer implementations, for use wherever a System.Collections.IComparer is
 * taken. One orders any objects by their uppercased text, and the other orders AutoCopyItem
 * objects by Name. Both put nulls first when ascending and last otherwise. Both treat any
 * SortDirection other than ASC as descending by swapping the operands.
 */
using System;
using System.Collections.Generic;

namespace AutoCopier
{
    /// <summary>
    /// Inside the AutoCopier namespace this name hides System.StringComparer, since types in the
    /// enclosing namespace take precedence over those brought in by using directives.
    /// </summary>
    public class StringComparer : System.Collections.IComparer
    {
        private SortDirection m_direction = SortDirection.ASC;

        public StringComparer()
        {
            
        }

        public StringComparer(SortDirection direction)
        {
            m_direction = direction;
        }

        int System.Collections.IComparer.Compare(object x, object y)
        {
            if (x == null && y == null) 
            {
                return 0;
            }
            else if (x == null && y != null)
            {
                if (m_direction != SortDirection.ASC) 
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            else if (x != null && y == null)
            {
                if (m_direction != SortDirection.ASC) 
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                // Both sides go through ToString and ToUpper, so "apple" against "Banana" compares
                // "APPLE" with "BANANA" and gives a negative value ascending and a positive one
                // descending.
                if (m_direction != SortDirection.ASC) 
                {
                    return y.ToString().ToUpper().CompareTo(x.ToString().ToUpper());
                }
                else 
                {
                    return x.ToString().ToUpper().CompareTo(y.ToString().ToUpper());
                }
            }
        }
    }
    
    public class AutoCopyItemComparer : System.Collections.IComparer
    {
        private SortDirection m_direction = SortDirection.ASC;

        public AutoCopyItemComparer()
        {
            
        }

        public AutoCopyItemComparer(SortDirection direction)
        {
            m_direction = direction;
        }

        int System.Collections.IComparer.Compare(object x, object y)
        {
            // These are direct casts: an argument that is not an AutoCopyItem throws
            // InvalidCastException, while a null argument casts to null and is handled below.
            AutoCopyItem xACI = (AutoCopyItem)x;
            AutoCopyItem yACI = (AutoCopyItem)y;

            if (xACI == null && yACI == null) 
            {
                return 0;
            }
            else if (xACI == null && yACI != null)
            {
                if (m_direction != SortDirection.ASC) 
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            else if (xACI != null && yACI == null)
            {
                if (m_direction != SortDirection.ASC) 
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                // Uses string.CompareTo on Name, which is a culture-sensitive comparison, unlike
                // the uppercasing in StringComparer. A null Name on xACI would throw, which the
                // AutoCopyItem constructor avoids by starting Name as empty.
                if (m_direction != SortDirection.ASC) 
                {
                    return yACI.Name.CompareTo(xACI.Name);
                }
                else 
                {
                    return xACI.Name.CompareTo(yACI.Name);
                }
            }
        }
    }


}
