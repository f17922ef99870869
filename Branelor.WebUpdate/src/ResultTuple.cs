/*
 * Success flag with a message; the private constructor leaves the two factories as the only way to
 * build one.
 */
namespace Branelor.Tools
{
	public class ResultTuple
	{
		private readonly bool ok;

		public string Message { get; }

		private ResultTuple(bool ok, string message)
		{
			this.ok = ok;
			Message = message;
		}

		public static ResultTuple CreateOkTuple()
		{
			return new ResultTuple(true, "");
		}

		public static ResultTuple CreateFailTuple(string msg)
		{
			return new ResultTuple(false, msg);
		}

		public bool IsOK()
		{
			return ok;
		}
	}
}
