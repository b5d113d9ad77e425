// Working replacement for Facility.Core (outside code that can't be had): service results and errors.
using Newtonsoft.Json.Linq;

namespace Facility.Core
{
	public class ServiceResult
	{
		protected ServiceResult(ServiceErrorDto error) => Error = error;

		public ServiceErrorDto Error { get; }
		public bool IsSuccess => Error == null;
		public bool IsFailure => Error != null;

		public static ServiceResult<T> Success<T>(T value) => new ServiceResult<T>(value, null);
		public static ServiceResultFailure Failure(ServiceErrorDto error) => new ServiceResultFailure(error);
	}

	public sealed class ServiceResultFailure : ServiceResult
	{
		internal ServiceResultFailure(ServiceErrorDto error) : base(error) { }
	}

	public sealed class ServiceResult<T> : ServiceResult
	{
		internal ServiceResult(T value, ServiceErrorDto error) : base(error) => Value = value;

		/// <summary>
		/// On a failure this stub returns default, where Facility.Core's
		/// ServiceResult&lt;T&gt;.Value throws a ServiceException carrying the error.
		/// </summary>
		public T Value { get; }

		public static implicit operator ServiceResult<T>(ServiceResultFailure failure) => new ServiceResult<T>(default, failure.Error);
	}

	public sealed class ServiceErrorDto
	{
		public ServiceErrorDto(string code, string message = null)
		{
			Code = code;
			Message = message;
		}

		public string Code { get; set; }
		public string Message { get; set; }
		public JObject Details { get; set; }
		public ServiceErrorDto InnerError { get; set; }
	}
}
