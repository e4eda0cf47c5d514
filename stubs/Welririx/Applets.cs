// Stand-in for the maker's Welririx framework: the applet bases that the module's applets derive from.
namespace Welririx.UI.Web.Events {
	using Welririx.Core;

	/// <summary>Called on the caller when a child applet's window closes.</summary>
	public delegate Result EventDelegate(params object[] args);
}

namespace Welririx.UI.Web {
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using Welririx.Core;
	using Welririx.UI.Web.Controls;
	using Welririx.UI.Web.Events;

	/// <summary>The business objects an applet works on, by ID.</summary>
	public class ComponentList {
		private readonly Dictionary<string, object> components = new Dictionary<string, object>();
		public void Add(object component, string id) { components[id] = component; }
		public object GetByID(string id) {
			object component;
			return components.TryGetValue(id, out component) ? component : null;
		}
		public T GetById<T>(string id) { return (T)GetByID(id); }
	}

	public class ViewContext {
		public Page Page { get; set; }
		public string SourceID { get; set; }
		public AppSession Session { get; set; }
		public string InstanceId { get; set; }
	}

	/// <summary>An embedded child control applet, bound to a component property path.</summary>
	public class VisualDelegate {
		public string AppletID { get; set; }
		public string Moniker { get; set; }
		public string Bind { get; set; }
		public string Container { get; set; }
		public VisualApplet Applet { get; set; }
	}

	public abstract class VisualApplet {
		private readonly Dictionary<string, object> state = new Dictionary<string, object>();

		protected VisualApplet() {
			CompList = new ComponentList();
			VContext = new ViewContext();
			ChildDelegates = new List<VisualDelegate>();
			Filled = new Dictionary<string, string>();
		}

		public string AppletID { get; internal set; }
		public VisualApplet Parent { get; internal set; }
		internal EventDelegate Closed { get; set; }
		public ComponentList CompList { get; private set; }
		public ViewContext VContext { get; private set; }
		public List<VisualDelegate> ChildDelegates { get; private set; }
		/// <summary>Which user control or child applet fills which container.</summary>
		public Dictionary<string, string> Filled { get; private set; }
		public Page Page { get { return VContext.Page; } }
		protected AppSession Session { get { return VContext.Session; } }
		protected string PagePath { get { return "~/" + GetType().Namespace.Substring("Welririx.".Length).Replace('.', '/'); } }

		public virtual Result InitView() { return Result.Success; }
		public virtual Result InitView(object arg) { return Result.Success; }
		protected internal virtual Result SetDefaultValues() { return Result.Success; }
		protected internal virtual Result InitialLoad() { return Result.Success; }
		protected internal virtual Result InitialLoad(string id) { return Result.Success; }
		protected internal virtual Result CheckContinue() { return Result.Success; }
		protected internal virtual void CleanUpStateSettings() { }
		/// <summary>Asked of an embedded child before its parent saves.</summary>
		public virtual Result ValidateControl() { return Result.Success; }

		protected object NewComponent(string moniker) { return Session.NewComponent(moniker); }

		public void SaveStateValue(string key, object value) { state[key] = value; }
		public object GetStateValue(string key) {
			object value;
			return state.TryGetValue(key, out value) ? value : null;
		}
		public void ClearStateValue(string key) { state.Remove(key); }

		// Views
		public Result SetViewPage(string path, bool reset = false) { return ShowView(path); }
		public Result OpenModalWindow(string path, int width, int height, string title = null) { return ShowView(path); }
		public Result OpenWindow(string path, int width, int height, string title = null) { return ShowView(path); }

		private Result ShowView(string path) {
			VContext.Page = new Page();
			Filled.Clear();
			Type type = ViewClass(path);
			if (type != null && !type.IsAbstract && typeof(Page).IsAssignableFrom(type)) {
				VContext.Page = (Page)Activator.CreateInstance(type);
			}
			Page.Path = path;
			Page.Messages = Session.Messages;
			Page.Hold(type);
			return InitialLoad();
		}

		/// <summary>The code-behind class of a page or user control: the class named as the file.</summary>
		private static Type ViewClass(string path) {
			string name = Path.GetFileNameWithoutExtension(path);
			return AppSession.CachedType("view " + name, t => t.Name == name && typeof(System.Web.UI.Control).IsAssignableFrom(t));
		}

		protected Result SwapView(string container, string path) {
			Page.Hold(ViewClass(path));
			Filled[container] = path;
			return InitialLoad(container);
		}

		protected Result FillTab(string source, string tab, string path) { return SwapView(tab, path); }

		protected string GetDecoratedName(string name) { return name; }

		public object FindControl(string id) { return Page == null ? null : Page.Find(id); }

		/// <summary>The value of the page's control whose ID contains the text.</summary>
		public object GetControlValueContaining(string part) {
			VisualControl control = Page == null ? null : Page.ControlList.FirstOrDefault(c => c.ID.Contains(part));
			return control == null ? null : control.Value;
		}

		protected bool ValidatePageControls() { return true; }

		// Messages
		public Result OpenMessageBox(string message) {
			Session.Messages.Add("message: " + message);
			return Result.Success;
		}
		public void OpenErrorBox(Exception ex) { Session.Messages.Add("error: " + ex.Message); }
		public void SetValidationMessage(string control, string message) { Page.AddCommand(new CmdSetValidationMsg(control, message)); }

		// Child applets
		public Result CallChildApplet(string moniker, EventDelegate closed, params object[] args) {
			VisualApplet child = Session.Create(moniker, this);
			child.Closed = closed;
			return Session.Start(child, args);
		}
		public Result CloseModalView() { return Session.Close(this); }
		public Result CloseView() { return Session.Close(this); }

		public Result AddChildAppletEx(object parent, string moniker, string container, string bind, object[] parms) {
			VisualDelegate old = ChildDelegates.FirstOrDefault(d => d.Container == container);
			if (old != null) {
				RemoveChild(old.AppletID);
			}
			VisualApplet child = Session.Create(moniker, this);
			var vd = new VisualDelegate { AppletID = child.AppletID, Moniker = moniker, Bind = bind, Container = container, Applet = child };
			ChildDelegates.Add(vd);
			Filled[container] = moniker;
			return string.IsNullOrEmpty(bind) ? Result.Success : CallChildApplet(vd, "LoadPrimaryKey", GetComponentProperty(bind));
		}
		public VisualDelegate FindChild(string moniker) { return ChildDelegates.FirstOrDefault(d => d.Moniker == moniker); }
		public void RemoveChild(string appletId) {
			VisualDelegate vd = ChildDelegates.First(d => d.AppletID == appletId);
			ChildDelegates.Remove(vd);
			Filled.Remove(vd.Container);
		}
		public object GetDelegateProperty(VisualDelegate vd, string name) {
			return vd.Applet.GetType().GetProperty(name).GetValue(vd.Applet, null);
		}
		public Result CallChildApplet(VisualDelegate vd, string method, params object[] args) {
			return (Result)vd.Applet.GetType().GetMethod(method).Invoke(vd.Applet, args);
		}

		/// <summary>Asks each embedded child; one that answers Success has its key written into its Bind path.</summary>
		public Result ValidateChildApplets() {
			Result result = Result.Success;
			foreach (VisualDelegate vd in ChildDelegates) {
				Result answer = vd.Applet.ValidateControl();
				if (answer.Severity == ResultSeverity.Success && !string.IsNullOrEmpty(vd.Bind)) {
					SetComponentProperty(vd.Bind, GetDelegateProperty(vd, "PrimaryKey"));
				}
				result += answer;
			}
			return result;
		}

		// Component properties by path, such as Escrow.AccountHolder.ContactKey
		public object GetComponentProperty(string path) {
			string[] names = path.Split('.');
			object value = CompList.GetByID(names[0]);
			for (int i = 1; i < names.Length && value != null; i++) {
				value = value.GetType().GetProperty(names[i]).GetValue(value, null);
			}
			return value;
		}
		public Result SetComponentProperty(string path, object value) {
			int dot = path.LastIndexOf('.');
			object owner = GetComponentProperty(path.Substring(0, dot));
			var property = owner.GetType().GetProperty(path.Substring(dot + 1));
			property.SetValue(owner, Converter.ChangeType(value, property.PropertyType), null);
			return Result.Success;
		}
	}

	public abstract class ChildVisualApplet : VisualApplet {
	}

	public abstract class InfoViewerApplet : VisualApplet {
		protected object UnwrapArray(object value) {
			object[] array = value as object[];
			return array != null && array.Length > 0 ? array[0] : value;
		}
		/// <summary>Keeps the key and the component that the viewer browses.</summary>
		protected Result InitInfoViewer(object key, string componentId) {
			SaveStateValue("InfoViewerKey", key);
			SaveStateValue("InfoViewerComponent", componentId);
			return Result.Success;
		}
		public virtual Result InfoNextButtonClicked(object val, bool windowClosed) { return Result.Success; }
		public virtual Result InfoPreviousButtonClicked(object val, bool windowClosed) { return Result.Success; }
		protected void UpdateGridStates() {
			foreach (Grid grid in Page.ControlList.OfType<Grid>()) {
				grid.State.Refresh(true);
			}
		}
	}
}

namespace Welririx.UI.Web.Core {
	using Welririx.Core;
	using Welririx.UI.Web.Controls;

	/// <summary>Shows one record's detail user control in a container.</summary>
	public abstract class BrowserDetailApplet : VisualApplet {
		protected abstract string PageUrl { get; }
		public override Result InitView(object key) { return InitViewEx(key, "uccBrowserDetail"); }
		public virtual Result InitViewEx(object key, string container) {
			VContext.Page = new Page { Messages = Session.Messages };
			return SwapView(container, PageUrl);
		}
	}
}

namespace Welririx.Search {
	using System.Linq;
	using Welririx.Core;
	using Welririx.Core.Data;
	using Welririx.UI.Web;
	using Welririx.UI.Web.Controls;

	public abstract class SearchApplet : VisualApplet {
		public string DefaultTitle { get; set; }

		public virtual Result InitView(bool modal, string page) {
			return page == null ? Result.Success : SetViewPage(page);
		}

		/// <summary>One operative per posted criterion whose control name is a common ID (% makes it LIKE).</summary>
		public Result OnSearch() {
			var wheres = new DBOperativeCollection();
			string module = GetType().Namespace.Split('.')[1];
			foreach (VisualControl c in Page.ControlList.Where(c => c.ID.Contains(".") && c.Posted != null)) {
				wheres.Add(new IDOperativeByCommonID(module, c.ID, c.Posted.Contains("%") ? ComparisonOperator.Like : ComparisonOperator.Equal, c.Posted));
			}
			return PerformSearch(wheres, false);
		}

		/// <summary>Loads the collection of the entity that the operatives name, kept as the entity's plural.</summary>
		protected virtual Result PerformSearch(DBOperativeCollection wheres, bool substitute) {
			IDOperativeByCommonID first = wheres.OfType<IDOperativeByCommonID>().First();
			string entity = first.CommonID.Split('.')[0];
			object collection = NewComponent("Welririx." + first.Module + "." + entity + "Collection");
			CompList.Add(collection, entity + "s");
			return (Result)collection.GetType().GetMethod("Load").Invoke(collection, new object[] { wheres });
		}
	}
}
