// Stand-in for the Java host's bound Facility types (Com.Torbevex.Facility): plain holders of what they are given (a result holds a value or an error).
namespace Com.Torbevex.Facility
{
	public class ServiceResultOfT : Java.Lang.Object
	{
		public ServiceResultOfT(Java.Lang.Object value) => Value = value;

		public ServiceResultOfT(ServiceErrorDto error) => Error = error;

		public Java.Lang.Object Value { get; }
		public ServiceErrorDto Error { get; }
	}

	public class ServiceErrorDto : Java.Lang.Object
	{
		public ServiceErrorDto(string code, string message, Java.Lang.Object details, ServiceErrorDto innerError)
		{
			Code = code;
			Message = message;
			Details = details;
			InnerError = innerError;
		}

		public string Code { get; }
		public string Message { get; }
		public Java.Lang.Object Details { get; }
		public ServiceErrorDto InnerError { get; }
	}
}
