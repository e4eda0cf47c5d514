// Example host: plays the framework's front end on a console. It reads one command a line from standard
// input, hands it to the session (the stand-in framework), and prints what the user would see.
using System;
using System.Collections;
using System.Linq;
using Welririx.Core;
using Welririx.Resources;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

/// <summary>
/// Drives an AppSession from standard input, one command per line, until input ends. Main skips
/// blank and '#' lines and echoes each command. It hands the command to Run and reports either the
/// returned Result or a caught exception, then calls Print either way. Run maps the first word onto
/// a session call. Print shows the active applet and empties the session's messages.
/// </summary>
class Program {
	static void Main() {
		var session = new AppSession();
		string line;
		while ((line = Console.ReadLine()) != null) {
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) {
				continue;
			}
			Console.WriteLine("> " + line);
			try {
				Result result = Run(session, line);
				if (result != null) {
					Console.WriteLine("result: " + result.Severity + " " + result.Code + " " + result.Description);
				}
			} catch (Exception e) {
				// Uses the inner exception's message when there is one, so a wrapped failure shows
				// its cause; the loop then goes on to the next line.
				Console.WriteLine("failed: " + (e.InnerException ?? e).Message);
			}
			Print(session);
		}
	}

	static Result Run(AppSession session, string line) {
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		// The rest is everything after the command word, and set and post split it at its first
		// '=': 'set Amount=12.50' gives name 'Amount' and value '12.50'. Without '=', eq is -1,
		// Substring throws, and Main prints the command as failed.
		string rest = line.Substring(words[0].Length).Trim();
		int eq = rest.IndexOf('=');
		switch (words[0]) {
			case "user":
				session.UserInfo.Employee.EmployeeID = int.Parse(words[1]);
				return null;
			case "contact":
				// 'contact 7 Smith John Q' stores key 7 with last name Smith and first name 'John
				// Q'.
				session.Contacts[int.Parse(words[1])] = new ContactIdentity { LastName = words[2], FirstName = string.Join(" ", words.Skip(3)) };
				return null;
			case "open":
				return session.Open(words[1], words.Skip(2).ToArray());
			case "set":
				return session.Active.SetComponentProperty(rest.Substring(0, eq), rest.Substring(eq + 1));
			case "post":
				session.Post(rest.Substring(0, eq), rest.Substring(eq + 1));
				return null;
			case "select":
				session.Select(words[1], words.Skip(2).Select(int.Parse).ToArray());
				return null;
			case "pick":
				return session.Pick(words[1], int.Parse(words[2]));
			case "click":
				return session.Click(words[1], words.Skip(2).ToArray());
			case "continue":
				return session.Continue();
			case "close":
				return session.Close();
			case "show":
				object value = session.Active.GetComponentProperty(words[1]);
				// A collection is listed one item per line, but a string is kept whole rather than
				// split into characters.
				foreach (object item in value is IEnumerable && !(value is string) ? (IEnumerable)value : new[] { value }) {
					Console.WriteLine("  " + Format(item, 0));
				}
				return null;
		}
		throw new ArgumentException("unknown command " + words[0]);
	}

	static void Print(AppSession session) {
		VisualApplet applet = session.Active;
		if (applet == null) {
			Console.WriteLine("active: none");
		} else {
			Console.WriteLine("active: " + applet.GetType().FullName + " page " + (applet.Page.Path ?? "(frame)"));
			foreach (var fill in applet.Filled) {
				Console.WriteLine("  " + fill.Key + " <- " + fill.Value);
			}
			foreach (DropDownBox box in applet.Page.ControlList.OfType<DropDownBox>()) {
				Console.WriteLine("  " + box.ID + " index " + box.SelectedIndex);
			}
		}
		foreach (string message in session.Messages) {
			Console.WriteLine(message);
		}
		// Cleared after printing so each message appears only once.
		session.Messages.Clear();
	}

	static string Format(object value, int depth) {
		// Nulls, strings, decimals, dates, primitives and enums print as text. Other objects print
		// their public non-indexed properties recursively, and past depth 2 ToString is used
		// instead.
		if (value == null || depth > 2 || value is string || value is decimal || value is DateTime || value.GetType().IsPrimitive || value.GetType().IsEnum) {
			return value == null ? "null" : value.ToString();
		}
		return "{" + string.Join(", ", value.GetType().GetProperties().Where(p => p.GetIndexParameters().Length == 0)
			.Select(p => p.Name + "=" + Format(p.GetValue(value, null), depth + 1))) + "}";
	}
}
