/*
 * Fills a resource dictionary with font-family values, most of them OnPlatform entries holding one
 * iOS string and one Android string, plus one plain string. The assembly attribute maps the
 * embedded resource id to the XAML path and this type, so the loader can find the markup. The
 * constructor calls InitializeComponent, which either loads that markup at runtime or adds the
 * fixed keys in code.
 */
using System.Reflection;

[assembly: global::Xamarin.Forms.Xaml.XamlResourceIdAttribute("DraveRel.UI.Theming.Fonts.xaml", "UI/Theming/Fonts.xaml", typeof(global::__XamlGeneratedCode__.__Typebb238cf1010b4b9492eb6dadec1dd772))]

namespace __XamlGeneratedCode__ {
    
    
    /// <summary>
    /// Two resource paths: if a runtime XAML provider or resource loader answers, the XAML is
    /// parsed at runtime and the compiled keys below are skipped. Android values use
    /// "file.ttf#family", iOS the bare family name.
    /// </summary>
    [global::Xamarin.Forms.Xaml.XamlFilePathAttribute("UI/Theming/Fonts.xaml")]
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    public class __Typebb238cf1010b4b9492eb6dadec1dd772 : global::Xamarin.Forms.ResourceDictionary {
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        public __Typebb238cf1010b4b9492eb6dadec1dd772() {
            // Keys exist only once this call returns, so lookups made before construction finishes
            // find nothing.
            this.InitializeComponent();
        }
        
        /// <summary>
        /// The resource loader is tried first, then the file provider. If either answers, the
        /// method returns after the runtime load, so the code keys below are never added on top of
        /// the parsed ones.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent() {
            if (global::Xamarin.Forms.Internals.ResourceLoader.CanProvideContentFor(new global::Xamarin.Forms.Internals.ResourceLoader.ResourceLoadingQuery {
                        AssemblyName = typeof(__Typebb238cf1010b4b9492eb6dadec1dd772).GetTypeInfo().Assembly.GetName(), 
                        ResourcePath = "UI/Theming/Fonts.xaml", 
                        Instance = this})) {
                this.__InitComponentRuntime();
                return;
            }
            if (((global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider != null) 
                        && (global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider(this.GetType()) != null))) {
                this.__InitComponentRuntime();
                return;
            }
            global::Xamarin.Forms.OnPlatform<string> @__backing_FontAwesomeFamily = new global::Xamarin.Forms.OnPlatform<string>();
            global::Xamarin.Forms.On item = new global::Xamarin.Forms.On();
            item.Platform = new global::System.Collections.Generic.List<string>(1);
            ((global::System.Collections.Generic.ICollection<string>)item.Platform).Add("iOS");
            item.Value = "FontAwesome5Free-Solid";
            @__backing_FontAwesomeFamily.Platforms.Add(item);
            global::Xamarin.Forms.On item1 = new global::Xamarin.Forms.On();
            item1.Platform = new global::System.Collections.Generic.List<string>(1);
            ((global::System.Collections.Generic.ICollection<string>)item1.Platform).Add("Android");
            item1.Value = "fa-solid-900.ttf#FontAwesome5Free-Solid";
            @__backing_FontAwesomeFamily.Platforms.Add(item1);
            this.Add("FontAwesomeFamily", @__backing_FontAwesomeFamily);
            global::Xamarin.Forms.OnPlatform<string> @__backing_RobotoFamily = new global::Xamarin.Forms.OnPlatform<string>();
            global::Xamarin.Forms.On item2 = new global::Xamarin.Forms.On();
            item2.Platform = new global::System.Collections.Generic.List<string>(1);
            ((global::System.Collections.Generic.ICollection<string>)item2.Platform).Add("iOS");
            item2.Value = "Roboto-Regular";
            @__backing_RobotoFamily.Platforms.Add(item2);
            global::Xamarin.Forms.On item3 = new global::Xamarin.Forms.On();
            item3.Platform = new global::System.Collections.Generic.List<string>(1);
            ((global::System.Collections.Generic.ICollection<string>)item3.Platform).Add("Android");
            item3.Value = "Roboto-Regular.ttf#Roboto-Regular";
            @__backing_RobotoFamily.Platforms.Add(item3);
            this.Add("RobotoFamily", @__backing_RobotoFamily);
            global::Xamarin.Forms.OnPlatform<string> @__backing_RobotoMediumFamily = new global::Xamarin.Forms.OnPlatform<string>();
            global::Xamarin.Forms.On item4 = new global::Xamarin.Forms.On();
            item4.Platform = new global::System.Collections.Generic.List<string>(1);
            ((global::System.Collections.Generic.ICollection<string>)item4.Platform).Add("iOS");
            item4.Value = "Roboto-Medium";
            @__backing_RobotoMediumFamily.Platforms.Add(item4);
            global::Xamarin.Forms.On item5 = new global::Xamarin.Forms.On();
            item5.Platform = new global::System.Collections.Generic.List<string>(1);
            ((global::System.Collections.Generic.ICollection<string>)item5.Platform).Add("Android");
            item5.Value = "Roboto-Medium.ttf#Roboto-Medium";
            @__backing_RobotoMediumFamily.Platforms.Add(item5);
            this.Add("RobotoMediumFamily", @__backing_RobotoMediumFamily);
            global::Xamarin.Forms.OnPlatform<string> @__backing_RobotoBoldFamily = new global::Xamarin.Forms.OnPlatform<string>();
            global::Xamarin.Forms.On item6 = new global::Xamarin.Forms.On();
            item6.Platform = new global::System.Collections.Generic.List<string>(1);
            ((global::System.Collections.Generic.ICollection<string>)item6.Platform).Add("iOS");
            item6.Value = "Roboto-Bold";
            @__backing_RobotoBoldFamily.Platforms.Add(item6);
            global::Xamarin.Forms.On item7 = new global::Xamarin.Forms.On();
            item7.Platform = new global::System.Collections.Generic.List<string>(1);
            ((global::System.Collections.Generic.ICollection<string>)item7.Platform).Add("Android");
            item7.Value = "Roboto-Bold.ttf#Roboto-Bold";
            @__backing_RobotoBoldFamily.Platforms.Add(item7);
            this.Add("RobotoBoldFamily", @__backing_RobotoBoldFamily);
            global::Xamarin.Forms.OnPlatform<string> @__backing_RobotoItalicFamily = new global::Xamarin.Forms.OnPlatform<string>();
            global::Xamarin.Forms.On item8 = new global::Xamarin.Forms.On();
            item8.Platform = new global::System.Collections.Generic.List<string>(1);
            ((global::System.Collections.Generic.ICollection<string>)item8.Platform).Add("iOS");
            item8.Value = "Roboto-Italic";
            @__backing_RobotoItalicFamily.Platforms.Add(item8);
            global::Xamarin.Forms.On item9 = new global::Xamarin.Forms.On();
            item9.Platform = new global::System.Collections.Generic.List<string>(1);
            ((global::System.Collections.Generic.ICollection<string>)item9.Platform).Add("Android");
            item9.Value = "Roboto-Italic.ttf#Roboto-Italic";
            @__backing_RobotoItalicFamily.Platforms.Add(item9);
            this.Add("RobotoItalicFamily", @__backing_RobotoItalicFamily);
            global::Xamarin.Forms.OnPlatform<string> @__backing_RobotoBoldItalicFamily = new global::Xamarin.Forms.OnPlatform<string>();
            global::Xamarin.Forms.On item10 = new global::Xamarin.Forms.On();
            item10.Platform = new global::System.Collections.Generic.List<string>(1);
            ((global::System.Collections.Generic.ICollection<string>)item10.Platform).Add("iOS");
            item10.Value = "Roboto Condensed";
            @__backing_RobotoBoldItalicFamily.Platforms.Add(item10);
            global::Xamarin.Forms.On item11 = new global::Xamarin.Forms.On();
            item11.Platform = new global::System.Collections.Generic.List<string>(1);
            ((global::System.Collections.Generic.ICollection<string>)item11.Platform).Add("Android");
            item11.Value = "RobotoCondensed-BoldItalic.ttf#Roboto Condensed Bold Italic";
            @__backing_RobotoBoldItalicFamily.Platforms.Add(item11);
            this.Add("RobotoBoldItalicFamily", @__backing_RobotoBoldItalicFamily);
            global::Xamarin.Forms.OnPlatform<string> @__backing_UbuntuMediumFamily = new global::Xamarin.Forms.OnPlatform<string>();
            global::Xamarin.Forms.On item12 = new global::Xamarin.Forms.On();
            item12.Platform = new global::System.Collections.Generic.List<string>(1);
            ((global::System.Collections.Generic.ICollection<string>)item12.Platform).Add("iOS");
            item12.Value = "Ubuntu-Medium";
            @__backing_UbuntuMediumFamily.Platforms.Add(item12);
            global::Xamarin.Forms.On item13 = new global::Xamarin.Forms.On();
            item13.Platform = new global::System.Collections.Generic.List<string>(1);
            ((global::System.Collections.Generic.ICollection<string>)item13.Platform).Add("Android");
            item13.Value = "Ubuntu-Medium.ttf#Ubuntu-Medium";
            @__backing_UbuntuMediumFamily.Platforms.Add(item13);
            this.Add("UbuntuMediumFamily", @__backing_UbuntuMediumFamily);
            global::Xamarin.Forms.OnPlatform<string> @__backing_UbuntuRegularFamily = new global::Xamarin.Forms.OnPlatform<string>();
            global::Xamarin.Forms.On item14 = new global::Xamarin.Forms.On();
            item14.Platform = new global::System.Collections.Generic.List<string>(1);
            ((global::System.Collections.Generic.ICollection<string>)item14.Platform).Add("iOS");
            item14.Value = "Ubuntu-Regular";
            @__backing_UbuntuRegularFamily.Platforms.Add(item14);
            global::Xamarin.Forms.On item15 = new global::Xamarin.Forms.On();
            item15.Platform = new global::System.Collections.Generic.List<string>(1);
            ((global::System.Collections.Generic.ICollection<string>)item15.Platform).Add("Android");
            item15.Value = "Ubuntu-Regular.ttf#Ubuntu-Regular";
            @__backing_UbuntuRegularFamily.Platforms.Add(item15);
            this.Add("UbuntuRegularFamily", @__backing_UbuntuRegularFamily);
            global::Xamarin.Forms.OnPlatform<string> @__backing_UbuntuBoldFamily = new global::Xamarin.Forms.OnPlatform<string>();
            global::Xamarin.Forms.On item16 = new global::Xamarin.Forms.On();
            item16.Platform = new global::System.Collections.Generic.List<string>(1);
            ((global::System.Collections.Generic.ICollection<string>)item16.Platform).Add("iOS");
            item16.Value = "Ubuntu-Bold";
            @__backing_UbuntuBoldFamily.Platforms.Add(item16);
            global::Xamarin.Forms.On item17 = new global::Xamarin.Forms.On();
            item17.Platform = new global::System.Collections.Generic.List<string>(1);
            ((global::System.Collections.Generic.ICollection<string>)item17.Platform).Add("Android");
            item17.Value = "Ubuntu-Bold.ttf#Ubuntu-Bold";
            @__backing_UbuntuBoldFamily.Platforms.Add(item17);
            this.Add("UbuntuBoldFamily", @__backing_UbuntuBoldFamily);
            global::Xamarin.Forms.OnPlatform<string> @__backing_MaterialFontFamily = new global::Xamarin.Forms.OnPlatform<string>();
            global::Xamarin.Forms.On item18 = new global::Xamarin.Forms.On();
            item18.Platform = new global::System.Collections.Generic.List<string>(1);
            ((global::System.Collections.Generic.ICollection<string>)item18.Platform).Add("iOS");
            item18.Value = "Material Icons";
            @__backing_MaterialFontFamily.Platforms.Add(item18);
            global::Xamarin.Forms.On item19 = new global::Xamarin.Forms.On();
            item19.Platform = new global::System.Collections.Generic.List<string>(1);
            ((global::System.Collections.Generic.ICollection<string>)item19.Platform).Add("Android");
            item19.Value = "MaterialIcons-Regular.ttf#Material Icons";
            @__backing_MaterialFontFamily.Platforms.Add(item19);
            this.Add("MaterialFontFamily", @__backing_MaterialFontFamily);
            global::Xamarin.Forms.OnPlatform<string> @__backing_MaterialFontFamilyOutline = new global::Xamarin.Forms.OnPlatform<string>();
            global::Xamarin.Forms.On item20 = new global::Xamarin.Forms.On();
            item20.Platform = new global::System.Collections.Generic.List<string>(1);
            ((global::System.Collections.Generic.ICollection<string>)item20.Platform).Add("iOS");
            item20.Value = "Material Icons Outlined";
            @__backing_MaterialFontFamilyOutline.Platforms.Add(item20);
            global::Xamarin.Forms.On item21 = new global::Xamarin.Forms.On();
            item21.Platform = new global::System.Collections.Generic.List<string>(1);
            ((global::System.Collections.Generic.ICollection<string>)item21.Platform).Add("Android");
            item21.Value = "MaterialIconsOutlined-Regular.ttf#Material Icons Outlined";
            @__backing_MaterialFontFamilyOutline.Platforms.Add(item21);
            this.Add("MaterialFontFamilyOutline", @__backing_MaterialFontFamilyOutline);
            global::Xamarin.Forms.OnPlatform<string> @__backing_MaterialFontFamilyRound = new global::Xamarin.Forms.OnPlatform<string>();
            global::Xamarin.Forms.On item22 = new global::Xamarin.Forms.On();
            item22.Platform = new global::System.Collections.Generic.List<string>(1);
            ((global::System.Collections.Generic.ICollection<string>)item22.Platform).Add("iOS");
            item22.Value = "MaterialIconsRound-Regular";
            @__backing_MaterialFontFamilyRound.Platforms.Add(item22);
            global::Xamarin.Forms.On item23 = new global::Xamarin.Forms.On();
            item23.Platform = new global::System.Collections.Generic.List<string>(1);
            ((global::System.Collections.Generic.ICollection<string>)item23.Platform).Add("Android");
            item23.Value = "MaterialIconsRound-Regular.ttf#MaterialIconsRound-Regular";
            @__backing_MaterialFontFamilyRound.Platforms.Add(item23);
            this.Add("MaterialFontFamilyRound", @__backing_MaterialFontFamilyRound);
            string @__backing_FontFamilyAvenirDemiBold = "AvenirNext-DemiBold";
            this.Add("FontFamilyAvenirDemiBold", @__backing_FontFamilyAvenirDemiBold);
        }
        
        /// <summary>
        /// Runtime path; keys then come only from the XAML file.
        /// </summary>
        private void __InitComponentRuntime() {
            // Parses the XAML found for this type into this same instance.
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(__Typebb238cf1010b4b9492eb6dadec1dd772));
        }
    }
}
