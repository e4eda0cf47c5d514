// Stand-in for the maker's Welririx web controls: each keeps what the user posted and gives its value.
namespace Welririx.UI.Web.Controls {
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Reflection;
	using System.Web.UI;

	public class VisualControl {
		public string ID { get; set; }
		public string Posted { get; set; }
		public virtual void Post(string value) { Posted = value; }
		/// <summary>What the user posted, else the empty value.</summary>
		public virtual object Value { get { return Posted ?? ""; } }
	}

	/// <summary>An edit box; one whose ID ends in Date holds a date (DateTime.MinValue when empty).</summary>
	public class EditBox : VisualControl {
		public override object Value {
			get {
				if (!ID.EndsWith("Date")) {
					return base.Value;
				}
				return string.IsNullOrEmpty(Posted) ? DateTime.MinValue : DateTime.Parse(Posted);
			}
		}
	}

	/// <summary>A drop-down whose value is its selected index.</summary>
	public class DropDownBox : VisualControl {
		public int SelectedIndex { get; set; }
		public override void Post(string value) { SelectedIndex = int.Parse(value); }
		public override object Value { get { return SelectedIndex.ToString(); } }
	}

	public class Grid : VisualControl {
		public Grid() { State = new GridState(); }
		public GridState State { get; private set; }
		public override object Value { get { return State; } }
	}

	public class GridState {
		public GridState() { SelectedRows = new List<GridRow>(); }
		public List<GridRow> SelectedRows { get; private set; }
		public object SelectedKey { get { return SelectedRows.Count > 0 ? (object)SelectedRows[0].Key : null; } }
		public void Select(IEnumerable<int> keys) { SelectedRows.AddRange(keys.Select(k => new GridRow(k))); }
		/// <summary>Rebinds the grid: the selection is dropped.</summary>
		public void Refresh(bool rebind) { SelectedRows.Clear(); }

		public class GridRow {
			public GridRow(int key) { Key = key; Cells = new CellCollection(key); }
			public int Key { get; private set; }
			public CellCollection Cells { get; private set; }
		}
		/// <summary>The cells of a selected row give the row's key.</summary>
		public class CellCollection {
			private readonly int key;
			public CellCollection(int key) { this.key = key; }
			public GridCell this[string column] { get { return new GridCell { Value = key }; } }
		}
		public class GridCell {
			public object Value { get; set; }
		}
	}

	public class GridColumn : VisualControl { }
	public class GroupBox : VisualControl { }
	public class GroupArea : VisualControl { }
	public class NavigationBar : VisualControl { }
	public class UserControlContainer : VisualControl { }
	public class HTMLComments : VisualControl { }
	public class TextTemplate : VisualControl { }
	public class TabPage : VisualControl { }
	public class TabPane : VisualControl { }
	public class MenuCommand : VisualControl { }
	public class Button : VisualControl { }
	public class DropDownItem : VisualControl { }
	public class SearchGridLayout : VisualControl { }
	public class SearchRange : VisualControl { }

	public class CmdSetValidationMsg {
		public CmdSetValidationMsg(string control, string message) {
			Control = control;
			Message = message;
		}
		public string Control { get; private set; }
		public string Message { get; private set; }
		public override string ToString() { return "validation " + Control + ": " + Message; }
	}

	/// <summary>A page: the Welririx controls that its code-behind class and its user controls declare.</summary>
	public class Page : System.Web.UI.Page {
		public Page() { ControlList = new List<VisualControl>(); }
		public string Path { get; set; }
		public List<VisualControl> ControlList { get; private set; }
		public List<string> Messages { get; set; }

		public VisualControl Find(string id) { return ControlList.FirstOrDefault(c => c.ID == id); }

		public void AddCommand(object command) { Messages.Add(command.ToString()); }

		/// <summary>
		/// Adds the Welririx control fields that the type declares, each with its field name as ID, creates the
		/// type (unless abstract or this page itself), fills its fields and runs its OnInit and OnLoad.
		/// </summary>
		public void Hold(Type type) {
			object instance = type == null || type.IsAbstract ? null : type.IsInstanceOfType(this) ? this : Activator.CreateInstance(type);
			for (Type t = type; t != null && t.Assembly != typeof(Control).Assembly; t = t.BaseType) {
				foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (typeof(VisualControl).IsAssignableFrom(field.FieldType)) {
						var control = (VisualControl)Activator.CreateInstance(field.FieldType);
						control.ID = field.Name;
						ControlList.RemoveAll(c => c.ID == field.Name);
						ControlList.Add(control);
						if (instance != null) {
							field.SetValue(instance, control);
						}
					}
				}
			}
			if (instance != null) {
				foreach (string step in new[] { "OnInit", "OnLoad" }) {
					typeof(Control).GetMethod(step, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(instance, new object[] { EventArgs.Empty });
				}
			}
		}
	}
}
