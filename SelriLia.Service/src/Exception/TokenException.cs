/*
 * Serializable ApplicationException subclass that carries no message or data of its own.
 */
using System;

namespace SelriLia.Service.Exception
{
    [Serializable]
    public class TokenException:ApplicationException
    {
        public TokenException()
        { 
        
        }
    }
}
