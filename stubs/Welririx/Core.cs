// Stand-in for the maker's Welririx framework: results and value conversion.
namespace Welririx.Core {
	using System;
	using System.Globalization;

	public enum ResultSeverity { Success = 0, Continue = 1, Error = 2 }

	/// <summary>The outcome of a framework or business call.</summary>
	public class Result {
		public Result(ResultSeverity severity, int code, string description) {
			Severity = severity;
			Code = code;
			Description = description;
		}
		public static Result Success { get { return new Result(ResultSeverity.Success, 0, ""); } }
		public static Result NoDataFound { get { return new Result(ResultSeverity.Success, 0, "No data found") { IsNoDataFound = true }; } }
		public ResultSeverity Severity { get; private set; }
		public int Code { get; private set; }
		public string Description { get; private set; }
		public bool IsNoDataFound { get; private set; }
		public bool IsSuccess { get { return Severity != ResultSeverity.Error; } }
		public bool HasFailed { get { return !IsSuccess; } }
		/// <summary>The more severe of the two wins.</summary>
		public static Result operator +(Result a, Result b) {
			return b.Severity > a.Severity ? b : a;
		}
	}

	public static class Converter {
		public static int CastToInt(object value) {
			return Convert.ToInt32(value, CultureInfo.InvariantCulture);
		}
		/// <summary>Converts a value, or its text, to the given type: numbers, enums by name or number, dates.</summary>
		public static object ChangeType(object value, Type type) {
			if (value == null || type.IsInstanceOfType(value)) {
				return value;
			}
			string text = Convert.ToString(value, CultureInfo.InvariantCulture);
			if (type.IsEnum) {
				return Enum.Parse(type, text, true);
			}
			return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		}
	}
}

namespace Welririx.Core.ServerApplication {
	using System;
	using System.Collections.Generic;
	using System.IO;

	/// <summary>The application's local strings, read from LocalStrings.txt beside the assemblies (Key=Text lines).</summary>
	public class Strings {
		private static Dictionary<string, string> texts;
		public static bool LoadLocalString(ref string text, string key) {
			if (texts == null) {
				var read = new Dictionary<string, string>();
				string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LocalStrings.txt");
				foreach (string line in File.Exists(file) ? File.ReadAllLines(file) : new string[0]) {
					int eq = line.IndexOf('=');
					if (eq > 0) {
						read[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
					}
				}
				texts = read;
			}
			string found;
			if (!texts.TryGetValue(key, out found)) {
				return false;
			}
			text = found;
			return true;
		}
	}

	public class ServerApplication {
		public class Strings : global::Welririx.Core.ServerApplication.Strings {
		}
	}
}
