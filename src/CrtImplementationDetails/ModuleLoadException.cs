using System;
using System.Runtime.Serialization;       
using System.Runtime.CompilerServices;
using System.Security;

namespace CrtImplementationDetails
{
    [Serializable()]
    internal class ModuleLoadException : Exception
    {
        /// <summary>
        /// Ends in a newline, so any text placed after it starts on its own line.
        /// </summary>
        public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

        //
        // Summary:
        //     Initializes a new instance of the ModuleLoadException
        //     class with serialized data.
        //
        // Parameters:
        //   info:
        //     A System.Runtime.Serialization.SerializationInfo containing the serialized
        //     object data about the exception being thrown.
        //
        //   context:
        //     A System.Runtime.Serialization.StreamingContext containing the contextual information
        //     about the source or destination.
        protected ModuleLoadException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        //
        // Summary:
        //     Initializes a new instance of the ModuleLoadException
        //     class with a specified error message and a reference to the inner exception
        //     that is the cause of this exception.
        //
        // Parameters:
        //   message:
        //     The error message that explains the reason for the exception.
        //
        //   innerException:
        //     The exception that is the cause of the current exception. If the innerException
        //     parameter is not a null reference, the current exception is raised in a catch
        //     block that handles the inner exception.
        public ModuleLoadException(string message, Exception innerException) : base(message, innerException)
        { }

        //
        // Summary:
        //     Initializes a new instance of the ModuleLoadException
        //     class with a specified error message.
        //
        // Parameters:
        //   message:
        //     The error message that explains the reason for the exception.
        public ModuleLoadException(string message) : base(message)
        {
        }
    }

    //
    // Summary:
    //     An exception that occurs while attempting to correct a module load failure.
    [Serializable]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        /// <summary>
        /// Fills {0} with the type, {1} the message, {2} the primary and {3} the nested exception
        /// text, each fenced by start and end markers so the two traces stay apart.
        /// </summary>
        private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

        /// <summary>
        /// May be null; ToString then prints an empty nested block and serialization stores null.
        /// </summary>
        private Exception m_nested;

        //
        // Summary:
        //     Initializes a new instance of the ModuleLoadExceptionHandlerException
        //     class from serialized data.
        //
        // Parameters:
        //   info:
        //     A System.Runtime.Serialization.SerializationInfo containing the serialized
        //     object data about the exception being thrown.
        //
        //   context:
        //     A System.Runtime.Serialization.StreamingContext containing the contextual information
        //     about the source or destination.
        protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context)
            :base(info, context)
        {
            // Reads the key that GetObjectData writes; if the two names differ, GetValue throws
            // and deserialization fails.
            m_nested = (Exception)info.GetValue("NestedException", typeof(Exception));
            GC.KeepAlive(this);
        }
        //
        // Summary:
        //     Initializes a new instance of the ModuleLoadExceptionHandlerException
        //     class with a specified error message and references to the exception that caused
        //     the original module load failure, and the exception that occurred while attempting
        //     to correct the error.
        //
        // Parameters:
        //   message:
        //     The error message that explains the reason for the exception.
        //
        //   innerException:
        //     The exception that is the cause of the current exception. If the innerException
        //     parameter is not a null reference, the current exception is raised in a catch
        //     block that handles the inner exception.
        //
        //   nestedException:
        //     The exception that occurred while attempting to correct the module load failure
        //     represented by innerException.
        public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) 
            : base(message, innerException)
        {
            // Null is accepted here; ToString and GetObjectData both handle a null nested
            // exception.
            m_nested = nestedException;
        }

        //
        // Summary:
        //     Gets the exception that occurred while attempting to correct the module load
        //     failure represented by the ModuleLoadException.InnerException
        //     property.
        //
        // Returns:
        //     The exception that occurred.
        public Exception NestedException
        {
            // The setter lets a handler attach the nested failure after construction; it changes
            // what ToString and GetObjectData emit.
            get
            {
                return m_nested;
            }
            set
            {
                m_nested = value;
            }
        }

        //
        // Summary:
        //     Overrides the System.Object.ToString method.
        //
        // Returns:
        //     A string representation of the object (see System.Object.ToString).
        public override string ToString()
        {
            object[] args;
            string nestedText;
            string innerText;
            // A null inner exception becomes an empty string so its ToString is never called on
            // null.
            if (base.InnerException != null)
            {
                innerText = base.InnerException.ToString();
            }
            else
            {
                innerText = string.Empty;
            }
            if (m_nested != null)
            {
                nestedText = m_nested.ToString();
            }
            else
            {
                nestedText = string.Empty;
            }
            string message;
            // A null message prints as an empty string after the type name.
            if (Message != null)
            {
                message = Message;
            }
            else
            {
                message = string.Empty;
            }
            // GetType() prints the full type name, e.g.
            // "CrtImplementationDetails.ModuleLoadExceptionHandlerException: msg" on the first
            // line.
            args = new object[] { GetType(), message, innerText, nestedText };
            string result = string.Format(formatString, args);
            GC.KeepAlive(this);
            return result;

        }

        //
        // Summary:
        //     Overrides the System.Exception.GetObjectData(System.Runtime.Serialization.SerializationInfo,System.Runtime.Serialization.StreamingContext)
        //     method of System.Exception. Sets the ModuleLoadExceptionHandlerException.NestedException
        //     property of the specified System.Runtime.Serialization.SerializationInfo.
        //
        // Parameters:
        //   info:
        //     The object to be populated with serialized data.
        //
        //   context:
        //     The destination of the exception.
        [SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base data goes in first; the nested exception is then added under the key the
            // serialization constructor reads.
            base.GetObjectData(info, context);
            // Passing typeof(Exception) lets a null nested exception be stored and read back as
            // null.
            info.AddValue("NestedException", m_nested, typeof(Exception));
            GC.KeepAlive(this);
        }

    }
}
