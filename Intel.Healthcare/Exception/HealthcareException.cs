using System;
using System.Runtime.Serialization;

namespace Intel.Healthcare.Exception
{
	/// <summary>
	/// This exception is thrown when an error is encountered during an SDK method call
	/// </summary>
	public class HealthcareException : System.Exception
	{
		/// <summary> Default constructor for HealthcareException</summary>
		public HealthcareException() { }
		/// <summary> Constructor for HealthcareException with a specified message</summary>
		/// <param name="message"> A string containing information about the error that has occurred</param>
		public HealthcareException(String message) : base(message) { }
		/// <summary> Constructor for HealthcareException with a specified message and caused by a inner exception</summary>
		/// <param name="message"> A string containing information about this error that has occurred</param>
		/// <param name="innerException"> The exception that caused this exception</param>
		public HealthcareException(String message, System.Exception innerException) : base(message, innerException) { }
		/// <summary> Serialization constructor for HealthcareException</summary>
		/// <param name="info"> The serialized object data</param>
		/// <param name="context"> The source or destination of the serialization</param>
		protected HealthcareException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary> Obsolete interprocess/client-server communication exception</summary>
	[Obsolete("ServiceCommunicationException is deprecated and has been replaced by InterprocessCommunicationException", true)]
	public class ServiceCommunicationException : HealthcareException	{}

	/// <summary>
	/// This exception is thrown when an interprocess communication error occurs
	/// </summary>
	public class InterprocessCommunicationException : HealthcareException
	{
		/// <summary> Default constructor for InterprocessCommunicationException</summary>
		public InterprocessCommunicationException() {}

		/// <summary> Constructor for InterprocessCommunicationException with a specified message</summary>
		/// <param name="message"> A string containing information about the error that has occurred</param>
		public InterprocessCommunicationException(String message) : base(message) {}
		
		/// <summary> Constructor for InterprocessCommunicationException with a specified message and caused by a inner exception</summary>
		/// <param name="message"> A string containing information about this error that has occurred</param>
		/// <param name="innerException"> The exception that caused this exception</param>
		public InterprocessCommunicationException(String message, System.Exception innerException) : base(message, innerException) {}

		/// <summary> Serialization constructor for InterprocessCommunicationException</summary>
		/// <param name="info"> The serialized object data</param>
		/// <param name="context"> The source or destination of the serialization</param>
		protected InterprocessCommunicationException(SerializationInfo info, StreamingContext context) : base(info, context) {}
	}

	/// <summary>
	/// This exception is thrown when a device is not found
	/// </summary>
	public class DeviceNotFoundException : HealthcareException
	{
		/// <summary> Default constructor for DeviceNotFoundException</summary>
		public DeviceNotFoundException() {}

		/// <summary> Constructor for DeviceNotFoundException with a specified message</summary>
		/// <param name="message"> A string containing information about the error that has occurred</param>
		public DeviceNotFoundException(String message) : base(message) {} 

		/// <summary> Constructor for DeviceNotFoundException with a specified message and caused by a inner exception</summary>
		/// <param name="message"> A string containing information about this error that has occurred</param>
		/// <param name="innerException"> The exception that caused this exception</param>
		public DeviceNotFoundException(String message, System.Exception innerException) : base(message, innerException) {}

		/// <summary> Serialization constructor for DeviceNotFoundException</summary>
		/// <param name="info"> The serialized object data</param>
		/// <param name="context"> The source or destination of the serialization</param>
		protected DeviceNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) {}
	}

	/// <summary>
	/// This exception is thrown when a remote communication error occurs
	/// </summary>
	public class RemoteCommunicationException : HealthcareException
	{
		/// <summary> Default constructor for RemoteCommunicationException</summary>
		public RemoteCommunicationException() {}
		/// <summary> Constructor for RemoteCommunicationException with a specified message</summary>
		/// <param name="message"> A string containing information about the error that has occurred</param>
		public RemoteCommunicationException(String message) : base(message) {}
		/// <summary> Constructor for RemoteCommunicationException with a specified message and caused by a inner exception</summary>
		/// <param name="message"> A string containing information about this error that has occurred</param>
		/// <param name="innerException"> The exception that caused this exception</param>
		public RemoteCommunicationException(String message, System.Exception innerException) : base(message, innerException) {}
		/// <summary> Serialization constructor for RemoteCommunicationException</summary>
		/// <param name="info"> The serialized object data</param>
		/// <param name="context"> The source or destination of the serialization</param>
		protected RemoteCommunicationException(SerializationInfo info, StreamingContext context) : base(info, context) {}
	}
		
	/// <summary>
	/// This exception is thrown when a version incomaptiblity exists
	/// </summary>
	public class VersionIncompatiblityException : HealthcareException
	{
		/// <summary> Default constructor for VersionIncompatiblityException</summary>
		public VersionIncompatiblityException() {}
		/// <summary> Constructor for VersionIncompatiblityException with a specified message</summary>
		/// <param name="message"> A string containing information about the error that has occurred</param>
		public VersionIncompatiblityException(String message) : base(message) {}
		/// <summary> Constructor for VersionIncompatiblityException with a specified message and caused by a inner exception</summary>
		/// <param name="message"> A string containing information about this error that has occurred</param>
		/// <param name="innerException"> The exception that caused this exception</param>
		public VersionIncompatiblityException(String message, System.Exception innerException) : base(message, innerException) {}
		/// <summary> Serialization constructor for VersionIncompatiblityException</summary>
		/// <param name="info"> The serialized object data</param>
		/// <param name="context"> The source or destination of the serialization</param>
		protected VersionIncompatiblityException(SerializationInfo info, StreamingContext context) : base(info, context) {}
	}
}
