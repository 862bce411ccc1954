using System;
using System.Runtime.Serialization;
using Csla.WORMapper;

namespace ValviVik.CribMaster.Data.Util
{
	/// <summary>
	/// Raised to signal that an application restart (and possibly also Web Service Application Pool and CMAgent) is required
	/// vice simply disabling protected items on the VIP Receiving Receipt/Return screen.
	/// </summary>
	[Serializable]
	public class ApplicationRestartRequiredException : Exception
	{
		#region Class Data

		///<summary>
		///Customizable for clarity in Net4 environment.
		///</summary>
		public static readonly String WebServiceRestartMessage = "\nA restart of the Web Service Application Pool and CMAgent may also be required.";

		///<summary>
		///Populated for Net4 to make it easier to avoid checking if running under Net4.
		///</summary>
		public static readonly String IsWebServiceRestartMessage = Cfg.IsRemotePortal ? WebServiceRestartMessage : String.Empty;

		#endregion

		#region Properties

		///<summary>
		///Flags that exception is fatal in Net4 that the Web Service Application Pool and CMAgent may also 
		///need to be restarted.
		///</summary>
		public bool IncludeWebServiceRestartRequired { get; set; }

		#endregion

		#region Constructors

		///<summary>
		///Initializes a new instance of the <see cref="ApplicationRestartRequiredException"/> class.
		///</summary>
		public ApplicationRestartRequiredException()
		{
			// Only the parameterless constructor picks this flag up from the current environment.
			// The message-only constructors leave it false, so a caller must pass it explicitly to
			// request the Web Service and CMAgent restart.
			IncludeWebServiceRestartRequired = Cfg.IsRemotePortal;
		}

		///<summary>
		///Initializes a new instance of the <see cref="ApplicationRestartRequiredException"/> class.
		///</summary>
		///<param name="message">A message that describes the error.</param>
		public ApplicationRestartRequiredException(String message)
			: base(message)
		{}

		///<summary>
		///Initializes a new instance of the <see cref="ApplicationRestartRequiredException"/> class.
		///</summary>
		///<param name="message">A message that describes the error.</param>
		///<param name="includeWebServiceRestartRequired"></param>
		public ApplicationRestartRequiredException(String message, bool includeWebServiceRestartRequired)
			: base(message)
		{
			// Whatever the caller passes here wins, even when the process is not running as a
			// remote portal.
			IncludeWebServiceRestartRequired = includeWebServiceRestartRequired;
		}

		///<summary>
		///Initializes a new instance of the <see cref="ApplicationRestartRequiredException"/> class.
		///</summary>
		///<param name="message">A message that describes the error.</param>
		///<param name="innerException">The <see cref="T:System.Exception"></see> instance that caused the current exception.</param>
		public ApplicationRestartRequiredException(String message, Exception innerException)
			: base(message, innerException)
		{
		}

		///<summary>
		///Initializes a new instance of the <see cref="ApplicationRestartRequiredException"/> class.
		///</summary>
		///<param name="info">The system <see cref="T:System.Runtime.Serialization.SerializationInfo"></see> that holds the serialized object data about the exception being thrown. </param>
		///<param name="context">The system <see cref="T:System.Runtime.Serialization.StreamingContext"></see> that contains contextual information about the source or destination. </param>
		protected ApplicationRestartRequiredException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		#endregion
	}
}
