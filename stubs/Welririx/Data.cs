// Stand-in for the maker's Welririx data tier: an in-memory store per session and the query operatives,
// evaluated against the stored rows.
namespace Welririx.Core.Data {
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text.RegularExpressions;

	public enum ComparisonOperator { GreaterThanOrEqual = 0, Equal = 2, NotEqual = 3, LessThanOrEqual = 5, Like = 6, IsNull = 12 }

	public enum Concatinator { And, Or }

	/// <summary>A component that compares by its key when an operative names it.</summary>
	public interface IKeyed {
		int Key { get; }
	}

	public abstract class DBOperative {
		public object Value { get; set; }
		/// <summary>How this operative joins the ones before it.</summary>
		public Concatinator Outer { get; set; }
		public abstract bool Matches(object row);
	}

	public class DBOperativeCollection : List<DBOperative> {
		public bool Matches(object row) {
			bool result = true;
			for (int i = 0; i < Count; i++) {
				bool match = this[i].Matches(row);
				result = i == 0 ? match : this[i].Outer == Concatinator.Or ? result || match : result && match;
			}
			return result;
		}
	}

	/// <summary>Compares the property that the common ID names after its entity (a path) with the value.</summary>
	public class IDOperativeByCommonID : DBOperative {
		public IDOperativeByCommonID(string module, string commonId, ComparisonOperator op, object value) {
			Module = module;
			CommonID = commonId;
			Operator = op;
			Value = value;
		}
		public string Module { get; private set; }
		public string CommonID { get; private set; }
		public ComparisonOperator Operator { get; private set; }

		public override bool Matches(object row) {
			object v = row;
			foreach (string name in CommonID.Substring(CommonID.IndexOf('.') + 1).Split('.')) {
				v = v == null ? null : v.GetType().GetProperty(name).GetValue(v, null);
			}
			switch (Operator) {
				case ComparisonOperator.IsNull:
					return v == null || v.Equals(DateTime.MinValue);
				case ComparisonOperator.Like:
					string pattern = "^" + Regex.Escape(Value.ToString()).Replace("%", ".*") + "$";
					return v != null && Regex.IsMatch(v.ToString(), pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline);
			}
			int? c = Compare(Plain(v), Plain(Value));
			switch (Operator) {
				case ComparisonOperator.Equal: return c == 0;
				case ComparisonOperator.NotEqual: return c != 0;
				case ComparisonOperator.GreaterThanOrEqual: return c >= 0;
				case ComparisonOperator.LessThanOrEqual: return c <= 0;
			}
			throw new NotSupportedException("Operator " + Operator);
		}

		private static object Plain(object o) {
			if (o is IKeyed) {
				return ((IKeyed)o).Key;
			}
			return o is Enum ? Convert.ToInt64(o) : o;
		}

		private static int? Compare(object a, object b) {
			if (a == null || b == null) {
				return a == b ? 0 : (int?)null;
			}
			if (a is DateTime || b is DateTime) {
				return Convert.ToDateTime(a).CompareTo(Convert.ToDateTime(b));
			}
			if (a is string || b is string) {
				return string.CompareOrdinal(a.ToString(), b.ToString());
			}
			return Convert.ToDecimal(a).CompareTo(Convert.ToDecimal(b));
		}
	}

	/// <summary>A bracketed group: its operatives joined by the inner concatinator.</summary>
	public class IDOpNestCollection : DBOperative {
		private readonly DBOperativeCollection operatives;
		private readonly Concatinator inner;
		public IDOpNestCollection(DBOperativeCollection operatives, Concatinator inner, Concatinator outer) {
			this.operatives = operatives;
			this.inner = inner;
			Outer = outer;
		}
		public override bool Matches(object row) {
			return inner == Concatinator.Or ? operatives.Any(o => o.Matches(row)) : operatives.All(o => o.Matches(row));
		}
	}

	/// <summary>The session's tables: rows by key, keys handed out from 2 up (1 marks a new record).</summary>
	public class DataStore {
		private readonly Dictionary<string, SortedDictionary<int, object>> tables = new Dictionary<string, SortedDictionary<int, object>>();
		private readonly Dictionary<string, int> lastKeys = new Dictionary<string, int>();

		public SortedDictionary<int, object> Table(string name) {
			SortedDictionary<int, object> table;
			if (!tables.TryGetValue(name, out table)) {
				tables[name] = table = new SortedDictionary<int, object>();
			}
			return table;
		}

		public int NewKey(string table) {
			int key;
			lastKeys.TryGetValue(table, out key);
			return lastKeys[table] = Math.Max(key, 1) + 1;
		}

		public List<object> Select(string table, DBOperativeCollection operatives) {
			return Table(table).Values.Where(operatives.Matches).ToList();
		}
	}
}
