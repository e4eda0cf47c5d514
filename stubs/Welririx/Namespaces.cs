// Stand-in for the maker's Welririx framework: namespaces the module imports that hold nothing it uses.
namespace Welririx.Core.Modules.FieldSecurity { public static class NamespaceMarker { } }
namespace Welririx.Core.SystemConfiguration { public static class NamespaceMarker { } }
namespace Welririx.Core.DataFilter { public static class NamespaceMarker { } }
namespace Welririx.Core.Field { public static class NamespaceMarker { } }
namespace Welririx.Core.Localization { public static class NamespaceMarker { } }
namespace Welririx.Core.Rules { public static class NamespaceMarker { } }
namespace Welririx.Core.SiteDataView { public static class NamespaceMarker { } }
namespace Welririx.UI.Web.Controls.Validators { public static class NamespaceMarker { } }
namespace Welririx.UI.Web.Controls.Filter { public static class NamespaceMarker { } }
namespace Welririx.UI.Web.Controls.FilterUI { public static class NamespaceMarker { } }
namespace Welririx.UI.Web.Configuration { public static class NamespaceMarker { } }
namespace Welririx.UI.Web.State { public static class NamespaceMarker { } }
