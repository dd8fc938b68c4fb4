/*
 * Exception type thrown when an uploaded file fails the completeness check; the constructors pass
 * their arguments through to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace Fensaria.Exceptions
{
    [Serializable]
    public class KnowmiaUploaderException : Exception
    {
        public KnowmiaUploaderException()
        {
        }

        public KnowmiaUploaderException(string message) : base(message)
        {
        }

        public KnowmiaUploaderException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Rebuilds the exception from serialized data.
        /// </summary>
        protected KnowmiaUploaderException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
