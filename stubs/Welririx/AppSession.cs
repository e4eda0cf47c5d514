// Stand-in for the maker's Welririx framework: one user's session, which creates the applets, shows their
// views, delivers the user's entries and clicks, and keeps the data store, the contacts and the messages raised.
namespace Welririx.UI.Web {
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Reflection;
	using Welririx.Core;
	using Welririx.Core.AccessControl;
	using Welririx.Core.Business;
	using Welririx.Core.Data;
	using Welririx.Resources;
	using Welririx.UI.Web.Controls;

	public class AppSession {
		private static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		private readonly Dictionary<string, object> values = new Dictionary<string, object>();
		private int applets;

		public AppSession() {
			UserInfo = new UserInfo();
			Store = new DataStore();
			Contacts = new Dictionary<int, ContactIdentity>();
			Messages = new List<string>();
		}

		public UserInfo UserInfo { get; private set; }
		public DataStore Store { get; private set; }
		public Dictionary<int, ContactIdentity> Contacts { get; private set; }
		/// <summary>Message boxes, error boxes and validation messages, in the order raised.</summary>
		public List<string> Messages { get; private set; }
		/// <summary>The applet whose window the user sees.</summary>
		public VisualApplet Active { get; private set; }

		public void Remove(string key) { values.Remove(key); }

		/// <summary>The type by its full name (a moniker) or by a test; the bin folder's assemblies are loaded as needed.</summary>
		public static Type FindType(Func<Type, bool> match) {
			for (int pass = 0; pass < 2; pass++) {
				foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic && !a.GlobalAssemblyCache)) {
					Type[] all;
					try {
						all = assembly.GetTypes();
					} catch (ReflectionTypeLoadException e) {
						all = e.Types.Where(t => t != null).ToArray();
					}
					Type found = all.FirstOrDefault(match);
					if (found != null) {
						return found;
					}
				}
				if (pass == 1) {
					break;
				}
				var loaded = new HashSet<string>(AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).Select(a => a.GetName().Name));
				foreach (string dll in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll").Where(f => !loaded.Contains(Path.GetFileNameWithoutExtension(f)))) {
					try {
						Assembly.LoadFrom(dll);
					} catch (Exception) {
					}
				}
			}
			return null;
		}

		/// <summary>FindType, remembered under the key (a miss too).</summary>
		internal static Type CachedType(string key, Func<Type, bool> match) {
			Type type;
			if (!types.TryGetValue(key, out type)) {
				types[key] = type = FindType(match);
			}
			return type;
		}

		private static Type FindType(string moniker) {
			Type type = CachedType(moniker, t => t.FullName == moniker);
			if (type == null) {
				throw new TypeLoadException("No class for " + moniker);
			}
			return type;
		}

		/// <summary>Creates the class whose full name is the moniker and hands it this session.</summary>
		public object NewComponent(string moniker) {
			object component = Activator.CreateInstance(FindType(moniker));
			var business = component as BusinessComponent;
			if (business != null) {
				business.Session = this;
			}
			return component;
		}

		internal VisualApplet Create(string moniker, VisualApplet parent) {
			var applet = (VisualApplet)Activator.CreateInstance(FindType(moniker));
			applet.AppletID = applet.VContext.InstanceId = moniker + "#" + ++applets;
			applet.VContext.Session = this;
			applet.Parent = parent;
			applet.SetDefaultValues();
			return applet;
		}

		/// <summary>Runs InitView with no argument, one, or the array; an applet that opened a window becomes active.</summary>
		internal Result Start(VisualApplet applet, object[] args) {
			Result result = args.Length == 0 ? applet.InitView() : applet.InitView(args.Length == 1 ? args[0] : args);
			if (applet.Page != null) {
				Active = applet;
			}
			return result;
		}

		/// <summary>Closes the applet's window, cleans up its state and tells its caller.</summary>
		internal Result Close(VisualApplet applet) {
			applet.CleanUpStateSettings();
			if (Active == applet) {
				Active = applet.Parent;
			}
			return applet.Closed == null ? Result.Success : applet.Closed();
		}

		// The front end's requests

		public Result Open(string moniker, params object[] args) { return Start(Create(moniker, null), args); }

		public Result Close() { return Close(Active); }

		public Result Continue() { return Active.CheckContinue(); }

		/// <summary>Runs the active applet's event or rule; the first argument is the source control.</summary>
		public Result Click(string method, params string[] args) {
			Active.VContext.SourceID = args.Length > 0 ? args[0] : null;
			MethodInfo m = Active.GetType().GetMethods().FirstOrDefault(x => x.Name == method);
			if (m == null) {
				throw new MissingMethodException(Active.GetType().Name, method);
			}
			return (Result)m.Invoke(Active, m.GetParameters().Length == 0 ? new object[0] : new object[] { args });
		}

		/// <summary>A control's posted value; a name the page does not hold is a search criterion box.</summary>
		public void Post(string id, string value) {
			VisualControl control = Active.Page.Find(id);
			if (control == null) {
				Active.Page.ControlList.Add(control = new EditBox { ID = id });
			}
			control.Post(value);
		}

		public void Select(string grid, params int[] keys) { ((Grid)Active.Page.Find(grid)).State.Select(keys); }

		/// <summary>The user chooses the key in the active applet's embedded child control applet.</summary>
		public Result Pick(string moniker, int key) { return Active.CallChildApplet(Active.FindChild(moniker), "LoadPrimaryKey", key); }
	}
}
