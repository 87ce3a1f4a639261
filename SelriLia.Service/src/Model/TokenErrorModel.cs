/*
 * Token error response with code, message and an ErrorData; all values are strings.
 */
using System;

namespace SelriLia.Service.Model
{
    public class TokenErrorModel
    {
        public String Code
        {
            get;
            set;
        }
        public ErrorData data
        {
            get;
            set;
        }

        public String msg
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Path and timestamp strings only.
    /// </summary>
    public class ErrorData
    {
        public String Path
        {
            get;
            set;
        }

        public String Timestamp
        {
            get;
            set;
        }

    }
}
