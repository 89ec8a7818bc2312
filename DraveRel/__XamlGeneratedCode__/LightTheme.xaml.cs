/*
 * Fills a resource dictionary with named colours and one string that holds two hex colours split
 * by a bar. The assembly attribute maps the embedded resource id to its path and this type.
 * Construction calls InitializeComponent, which loads the XAML at runtime when a loader or
 * provider answers. Otherwise it creates every colour first and then adds each one under its key.
 */
using System.Reflection;

[assembly: global::Xamarin.Forms.Xaml.XamlResourceIdAttribute("DraveRel.UI.Theming.LightTheme.xaml", "UI/Theming/LightTheme.xaml", typeof(global::__XamlGeneratedCode__.__Typed6892e0708524896a0e88a251437787f))]

namespace __XamlGeneratedCode__ {
    
    
    /// <summary>
    /// Colour channels are 0–1 doubles, so each equals a byte divided by 255; 0.23529411852359772
    /// is 60/255. Every alpha is 1, fully opaque.
    /// </summary>
    [global::Xamarin.Forms.Xaml.XamlFilePathAttribute("UI/Theming/LightTheme.xaml")]
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    public class __Typed6892e0708524896a0e88a251437787f : global::Xamarin.Forms.ResourceDictionary {
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        public __Typed6892e0708524896a0e88a251437787f() {
            this.InitializeComponent();
        }
        
        /// <summary>
        /// ArrowChangeColor is stored as plain text, so its two hex values are not turned into
        /// Color objects here.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent() {
            if (global::Xamarin.Forms.Internals.ResourceLoader.CanProvideContentFor(new global::Xamarin.Forms.Internals.ResourceLoader.ResourceLoadingQuery {
                        AssemblyName = typeof(__Typed6892e0708524896a0e88a251437787f).GetTypeInfo().Assembly.GetName(), 
                        ResourcePath = "UI/Theming/LightTheme.xaml", 
                        Instance = this})) {
                this.__InitComponentRuntime();
                return;
            }
            if (((global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider != null) 
                        && (global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider(this.GetType()) != null))) {
                this.__InitComponentRuntime();
                return;
            }
            Xamarin.Forms.Color __color_verdigris = new Xamarin.Forms.Color(0, 0.23529411852359772, 0.22745098173618317, 1);
            Xamarin.Forms.Color __color_british_racing = new Xamarin.Forms.Color(0, 0.30980393290519714, 0.22745098173618317, 1);
            Xamarin.Forms.Color __color_scotspine = new Xamarin.Forms.Color(0, 0.48235294222831726, 0.3921568691730499, 1);
            Xamarin.Forms.Color __color_niagara = new Xamarin.Forms.Color(0.14901961386203766, 0.6431372761726379, 0.5568627715110779, 1);
            Xamarin.Forms.Color __color_verditer = new Xamarin.Forms.Color(0, 0.7490196228027344, 0.6745098233222961, 1);
            Xamarin.Forms.Color __color_costa_rica = new Xamarin.Forms.Color(0.48235294222831726, 0.800000011920929, 0.7490196228027344, 1);
            Xamarin.Forms.Color __color_cruise = new Xamarin.Forms.Color(0.6901960968971252, 0.8784313797950745, 0.8470588326454163, 1);
            Xamarin.Forms.Color __color_ice = new Xamarin.Forms.Color(0.8745098114013672, 0.9490196108818054, 0.9411764740943909, 1);
            Xamarin.Forms.Color __color_off_black = new Xamarin.Forms.Color(0.01568627543747425, 0.01568627543747425, 0.01568627543747425, 1);
            Xamarin.Forms.Color __color_big_stone = new Xamarin.Forms.Color(0.27843138575553894, 0.37254902720451355, 0.41960784792900085, 1);
            Xamarin.Forms.Color __color_bismark = new Xamarin.Forms.Color(0.32156863808631897, 0.4274509847164154, 0.48235294222831726, 1);
            Xamarin.Forms.Color __color_lynch = new Xamarin.Forms.Color(0.47058823704719543, 0.5529412031173706, 0.5960784554481506, 1);
            Xamarin.Forms.Color __color_bali_hai = new Xamarin.Forms.Color(0.545098066329956, 0.615686297416687, 0.6549019813537598, 1);
            Xamarin.Forms.Color __color_heather = new Xamarin.Forms.Color(0.6980392336845398, 0.7450980544090271, 0.7686274647712708, 1);
            Xamarin.Forms.Color __color_zircon = new Xamarin.Forms.Color(0.8470588326454163, 0.8705882430076599, 0.8823529481887817, 1);
            Xamarin.Forms.Color __color_aircraft_white = new Xamarin.Forms.Color(0.9647058844566345, 0.9764705896377563, 0.9882352948188782, 1);
            Xamarin.Forms.Color __color_black_pearl = new Xamarin.Forms.Color(0.1411764770746231, 0.1882352977991104, 0.21568627655506134, 1);
            Xamarin.Forms.Color __color_flickery = new Xamarin.Forms.Color(0.30588236451148987, 0.5058823823928833, 0.9960784316062927, 1);
            Xamarin.Forms.Color __color_fennel = new Xamarin.Forms.Color(0.4627451002597809, 0.6039215922355652, 1, 1);
            Xamarin.Forms.Color __color_pastel_blue = new Xamarin.Forms.Color(0.6352941393852234, 0.7176470756530762, 1, 1);
            Xamarin.Forms.Color __color_lavender_blue = new Xamarin.Forms.Color(0.7843137383460999, 0.8274509906768799, 0.9960784316062927, 1);
            Xamarin.Forms.Color __color_facebook_blue = new Xamarin.Forms.Color(0.0941176488995552, 0.46666666865348816, 0.9490196108818054, 1);
            Xamarin.Forms.Color __color_linkedIn_blue = new Xamarin.Forms.Color(0, 0.4470588266849518, 0.6941176652908325, 1);
            Xamarin.Forms.Color __color_google_blue = new Xamarin.Forms.Color(0.25882354378700256, 0.5215686559677124, 0.95686274766922, 1);
            Xamarin.Forms.Color __color_hedge_green = new Xamarin.Forms.Color(0, 0.6549019813537598, 0.09019608050584793, 1);
            Xamarin.Forms.Color __color_aqua_green = new Xamarin.Forms.Color(0, 0.8627451062202454, 0.46666666865348816, 1);
            Xamarin.Forms.Color __color_emerald = new Xamarin.Forms.Color(0.32549020648002625, 0.8274509906768799, 0.33725491166114807, 1);
            Xamarin.Forms.Color __color_red_coral = new Xamarin.Forms.Color(1, 0.33725491166114807, 0.33725491166114807, 1);
            Xamarin.Forms.Color __color_salmon = new Xamarin.Forms.Color(1, 0.4313725531101227, 0.4313725531101227, 1);
            Xamarin.Forms.Color __color_mango = new Xamarin.Forms.Color(0.9960784316062927, 0.7372549176216125, 0.20000000298023224, 1);
            Xamarin.Forms.Color __color_de_sol = new Xamarin.Forms.Color(1, 0.8196078538894653, 0.37254902720451355, 1);
            Xamarin.Forms.Color __color_red = new Xamarin.Forms.Color(1, 0, 0, 1);
            Xamarin.Forms.Color __color_black = new Xamarin.Forms.Color(0, 0, 0, 1);
            Xamarin.Forms.Color __color_white = new Xamarin.Forms.Color(1, 1, 1, 1);
            string @__backing_ArrowChangeColor = "#2ED282|#708189";
            this.Add("verdigris", __color_verdigris);
            this.Add("british-racing", __color_british_racing);
            this.Add("scotspine", __color_scotspine);
            this.Add("niagara", __color_niagara);
            this.Add("verditer", __color_verditer);
            this.Add("costa-rica", __color_costa_rica);
            this.Add("cruise", __color_cruise);
            this.Add("ice", __color_ice);
            this.Add("off-black", __color_off_black);
            this.Add("big-stone", __color_big_stone);
            this.Add("bismark", __color_bismark);
            this.Add("lynch", __color_lynch);
            this.Add("bali-hai", __color_bali_hai);
            this.Add("heather", __color_heather);
            this.Add("zircon", __color_zircon);
            this.Add("aircraft-white", __color_aircraft_white);
            this.Add("black-pearl", __color_black_pearl);
            this.Add("flickery", __color_flickery);
            this.Add("fennel", __color_fennel);
            this.Add("pastel-blue", __color_pastel_blue);
            this.Add("lavender-blue", __color_lavender_blue);
            this.Add("facebook-blue", __color_facebook_blue);
            this.Add("linkedIn-blue", __color_linkedIn_blue);
            this.Add("google-blue", __color_google_blue);
            this.Add("hedge-green", __color_hedge_green);
            this.Add("aqua-green", __color_aqua_green);
            this.Add("emerald", __color_emerald);
            this.Add("red-coral", __color_red_coral);
            this.Add("salmon", __color_salmon);
            this.Add("mango", __color_mango);
            this.Add("de-sol", __color_de_sol);
            this.Add("red", __color_red);
            this.Add("black", __color_black);
            this.Add("white", __color_white);
            this.Add("ArrowChangeColor", @__backing_ArrowChangeColor);
        }
        
        /// <summary>
        /// Runtime path; the colours then come only from the XAML file.
        /// </summary>
        private void __InitComponentRuntime() {
            // On this path the keys come from parsing the XAML, so a colour edited only in the
            // code branch above will not appear.
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(__Typed6892e0708524896a0e88a251437787f));
        }
    }
}
