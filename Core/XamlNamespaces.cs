using Xamarin.Forms;

// The app's XAML names some namespaces with an assembly other than the one that holds their types
// (controls of DraveRel.Core.CustomControls live partly in Core and partly in DraveRel; BaseView is
// in DraveRel but is also named with assembly=Core). XAML looks a type up in every assembly listed
// here for the exact xmlns text it is written with.
[assembly: XmlnsDefinition("clr-namespace:DraveRel.Core.CustomControls;assembly=Core", "DraveRel.Core.CustomControls", AssemblyName = "Core")]
[assembly: XmlnsDefinition("clr-namespace:DraveRel.Core.CustomControls;assembly=Core", "DraveRel.Core.CustomControls", AssemblyName = "DraveRel")]
[assembly: XmlnsDefinition("clr-namespace:DraveRel.Core.CustomControls;assembly=DraveRel", "DraveRel.Core.CustomControls", AssemblyName = "DraveRel")]
[assembly: XmlnsDefinition("clr-namespace:DraveRel.Core.CustomControls;assembly=DraveRel", "DraveRel.Core.CustomControls", AssemblyName = "Core")]
[assembly: XmlnsDefinition("clr-namespace:DraveRel.Core.CustomControls", "DraveRel.Core.CustomControls", AssemblyName = "Core")]
[assembly: XmlnsDefinition("clr-namespace:DraveRel.Core.CustomControls", "DraveRel.Core.CustomControls", AssemblyName = "DraveRel")]
[assembly: XmlnsDefinition("clr-namespace:Core.Base;assembly=Core", "Core.Base", AssemblyName = "DraveRel")]
[assembly: XmlnsDefinition("clr-namespace:DraveRel.UI.JobOffers.Views;assembly=Core", "DraveRel.UI.JobOffers.Views", AssemblyName = "DraveRel")]
[assembly: XmlnsDefinition("clr-namespace:Lottie.Forms;assembly=Core", "Lottie.Forms", AssemblyName = "Lottie.Forms")]
