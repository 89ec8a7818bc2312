/*
 * Attaches this page's markup and builds the rows of its paperwork list. __InitComponentRuntime
 * loads the markup onto the page, then looks up each named element and stores it in its typed
 * field. The nested class pm builds one ViewCell per list item: a three-column grid holding a
 * bound label and a one-unit separator, with tap recognizers that call back into the page through
 * root. Both root and parentValues must be set on a pm instance before LoadDataTemplate runs,
 * because the tap wiring dereferences root and the separator's color lookup copies parentValues.
 */
using System;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace DraveRel.UI.Profile.Views
{
    public partial class ConsentForm : global::Core.Base.BaseView
    {
        /// <summary>
        /// Loading the markup must come first, because the element names only exist in the page's
        /// name scope once LoadFromXaml has built the tree. Each lookup is cast to the field's
        /// type: a name that is not found yields null, and a name bound to an element of another
        /// type throws InvalidCastException.
        /// </summary>
        void __InitComponentRuntime() {
            // Builds the visual tree and registers every x:Name in the page's name scope, so the
            // FindByName calls below can resolve them.
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::DraveRel.UI.Profile.Views.ConsentForm));
            // Page-level resource dictionary, fetched by name like any other element so code can
            // read or change its entries later.
            EmploymentPaperworksCompliance = (global::Xamarin.Forms.ResourceDictionary)this.FindByName("EmploymentPaperworksCompliance");
            can_consent_form_main_grid = (global::Xamarin.Forms.Grid)this.FindByName("can_consent_form_main_grid");
            candi_settings_About_navigationBackground = (global::DraveRel.Core.CustomControls.GradientView)this.FindByName("candi_settings_About_navigationBackground");
            Top_Bar_Grid = (global::Xamarin.Forms.Grid)this.FindByName("Top_Bar_Grid");
            can_consent_form_backbtn = (global::DraveRel.Core.CustomControls.AndroidButton)this.FindByName("can_consent_form_backbtn");
            candi_settings_About_headingLabel_About = (global::DraveRel.Core.CustomControls.CustomLabelBold)this.FindByName("candi_settings_About_headingLabel_About");
            can_consent_form_issuebtn = (global::DraveRel.Core.CustomControls.AndroidButton)this.FindByName("can_consent_form_issuebtn");
            can_consent_form_page_status_grid = (global::Xamarin.Forms.Grid)this.FindByName("can_consent_form_page_status_grid");
            can_conset_form_status_img = (global::Xamarin.Forms.Image)this.FindByName("can_conset_form_status_img");
            can_consent_form_type_label = (global::DraveRel.Core.CustomControls.CustomLabelBold)this.FindByName("can_consent_form_type_label");
            main_content_grid = (global::Xamarin.Forms.Grid)this.FindByName("main_content_grid");
            can_consent_form_content_grid = (global::Xamarin.Forms.Grid)this.FindByName("can_consent_form_content_grid");
            can_consent_form_webview = (global::DraveRel.Core.CustomControls.CustomWebviewViewer)this.FindByName("can_consent_form_webview");
            can_consent_form_signature_grid = (global::DraveRel.Core.CustomControls.SignatureControl)this.FindByName("can_consent_form_signature_grid");
            can_consent_form_date_signature_grid = (global::DraveRel.Core.CustomControls.SignatureControl)this.FindByName("can_consent_form_date_signature_grid");
            can_consent_form_paper_work_handbook_grid = (global::Xamarin.Forms.Grid)this.FindByName("can_consent_form_paper_work_handbook_grid");
            can_compliance_employmentPaperwork = (global::DraveRel.Core.CustomControls.MyListView)this.FindByName("can_compliance_employmentPaperwork");
            can_compliance_verification_content_empty1 = (global::DraveRel.Core.CustomControls.CustomLabel)this.FindByName("can_compliance_verification_content_empty1");
            can_compliance_verification_content_label1 = (global::DraveRel.Core.CustomControls.CustomLabel)this.FindByName("can_compliance_verification_content_label1");
            can_compliance_verification_content_label2 = (global::DraveRel.Core.CustomControls.CustomLabel)this.FindByName("can_compliance_verification_content_label2");
            can_compliance_verification_content_label3 = (global::DraveRel.Core.CustomControls.CustomLabel)this.FindByName("can_compliance_verification_content_label3");
            can_compliance_verification_content_label4 = (global::DraveRel.Core.CustomControls.CustomLabel)this.FindByName("can_compliance_verification_content_label4");
            can_compliance_verification_content_empty2 = (global::DraveRel.Core.CustomControls.CustomLabel)this.FindByName("can_compliance_verification_content_empty2");
            can_compliance_workerHandBook_box = (global::Xamarin.Forms.BoxView)this.FindByName("can_compliance_workerHandBook_box");
            can_consent_form_submit_backgroundForm = (global::Xamarin.Forms.Grid)this.FindByName("can_consent_form_submit_backgroundForm");
            cand_joboffer_complianceform_firstname_label = (global::DraveRel.Core.CustomControls.CustomLabel)this.FindByName("cand_joboffer_complianceform_firstname_label");
            cand_joboffer_complianceform_firstNameEntry = (global::DraveRel.Core.CustomControls.MyEntryNoBorder)this.FindByName("cand_joboffer_complianceform_firstNameEntry");
            cand_joboffer_complianceform_firstNameBoxView = (global::Xamarin.Forms.BoxView)this.FindByName("cand_joboffer_complianceform_firstNameBoxView");
            cand_joboffer_complianceform_middlename_label = (global::DraveRel.Core.CustomControls.CustomLabel)this.FindByName("cand_joboffer_complianceform_middlename_label");
            cand_joboffer_complianceform_middleNameEntry = (global::DraveRel.Core.CustomControls.MyEntryNoBorder)this.FindByName("cand_joboffer_complianceform_middleNameEntry");
            cand_joboffer_complianceform_middleNameBoxView = (global::Xamarin.Forms.BoxView)this.FindByName("cand_joboffer_complianceform_middleNameBoxView");
            cand_joboffer_complianceform_lastname_label = (global::DraveRel.Core.CustomControls.CustomLabel)this.FindByName("cand_joboffer_complianceform_lastname_label");
            cand_joboffer_complianceform_lastNameEntry = (global::DraveRel.Core.CustomControls.MyEntryNoBorder)this.FindByName("cand_joboffer_complianceform_lastNameEntry");
            cand_joboffer_complianceform_lastNameBoxView = (global::Xamarin.Forms.BoxView)this.FindByName("cand_joboffer_complianceform_lastNameBoxView");
            cand_joboffer_complianceform_ssn_label = (global::DraveRel.Core.CustomControls.CustomLabel)this.FindByName("cand_joboffer_complianceform_ssn_label");
            cand_joboffer_complianceform_ssnEntry = (global::DraveRel.Core.CustomControls.MyEntryNoBorder)this.FindByName("cand_joboffer_complianceform_ssnEntry");
            cand_joboffer_complianceform_ssnBoxView = (global::Xamarin.Forms.BoxView)this.FindByName("cand_joboffer_complianceform_ssnBoxView");
            cand_joboffer_complianceform_dobLabel = (global::DraveRel.Core.CustomControls.CustomLabel)this.FindByName("cand_joboffer_complianceform_dobLabel");
            cand_joboffer_complianceform_dobPicker = (global::DraveRel.Core.CustomControls.MyDatePicker)this.FindByName("cand_joboffer_complianceform_dobPicker");
            cand_joboffer_complianceform_dobBoxView = (global::Xamarin.Forms.BoxView)this.FindByName("cand_joboffer_complianceform_dobBoxView");
            cand_joboffer_complianceform_compliance_errorlabel = (global::DraveRel.Core.CustomControls.CustomLabel)this.FindByName("cand_joboffer_complianceform_compliance_errorlabel");
            check_image = (global::DraveRel.Core.CustomControls.AcceptRadioButton)this.FindByName("check_image");
            can_applycomplete_list_info_image = (global::DraveRel.Core.CustomControls.IconView)this.FindByName("can_applycomplete_list_info_image");
            can_consent_form_i9_verification_grid = (global::Xamarin.Forms.Grid)this.FindByName("can_consent_form_i9_verification_grid");
            can_i9_verification_content_label1 = (global::DraveRel.Core.CustomControls.CustomLabel)this.FindByName("can_i9_verification_content_label1");
            can_i9_verification_content_label2 = (global::DraveRel.Core.CustomControls.CustomLabel)this.FindByName("can_i9_verification_content_label2");
            can_concent_form_next_btn = (global::DraveRel.Core.CustomControls.AndroidButton)this.FindByName("can_concent_form_next_btn");
            can_i9_loadingGrid = (global::Xamarin.Forms.Grid)this.FindByName("can_i9_loadingGrid");
            can_joboffer_joblisting_loading = (global::Xamarin.Forms.ActivityIndicator)this.FindByName("can_joboffer_joblisting_loading");
            // Last lookup; any field whose name is missing from the markup stays null, so code
            // using these fields after init must cope with that.
            LoadingWithMessage = (global::DraveRel.Core.CustomControls.LoadingWithMessage)this.FindByName("LoadingWithMessage");
        }
        /// <summary>
        /// Factory for the rows of the paperwork list: each call to LoadDataTemplate returns a new,
        /// independent cell.
        /// </summary>
        private sealed class pm
        {
/// <summary>
/// Ancestor objects of the list, copied after the cell's own objects when the separator's dynamic
/// color is resolved; must be non-null, since its Length is read.
/// </summary>
internal object[] parentValues;
/// <summary>
/// Page whose handlers the row taps invoke; must be set before LoadDataTemplate, since subscribing
/// to a null root throws NullReferenceException.
/// </summary>
internal global::DraveRel.UI.Profile.Views.ConsentForm root;
public pm() {}
/// <summary>
/// Creates every object up front, then configures the grid, its gestures, label and separator, and
/// returns the finished ViewCell.
/// </summary>
internal object LoadDataTemplate() {
// The three column definitions give the grid a narrow margin, a wide content column and a narrow
// margin.
global::Xamarin.Forms.ColumnDefinition column_angle0 = new global::Xamarin.Forms.ColumnDefinition ();
global::Xamarin.Forms.ColumnDefinition implicit1 = new global::Xamarin.Forms.ColumnDefinition ();
global::Xamarin.Forms.ColumnDefinition custom = new global::Xamarin.Forms.ColumnDefinition ();
// Binding extensions with no Path keep the default self path, so they bind to the row's whole data
// item.
global::Xamarin.Forms.Xaml.BindingExtension custom1 = new global::Xamarin.Forms.Xaml.BindingExtension ();
global::Xamarin.Forms.TapGestureRecognizer custom2 = new global::Xamarin.Forms.TapGestureRecognizer ();
global::Xamarin.Forms.Xaml.BindingExtension custom3 = new global::Xamarin.Forms.Xaml.BindingExtension ();
global::Xamarin.Forms.TapGestureRecognizer custom4 = new global::Xamarin.Forms.TapGestureRecognizer ();
global::Xamarin.Forms.Xaml.BindingExtension custom5 = new global::Xamarin.Forms.Xaml.BindingExtension ();
global::Xamarin.Forms.TapGestureRecognizer custom6 = new global::Xamarin.Forms.TapGestureRecognizer ();
global::Xamarin.Forms.Xaml.BindingExtension custom7 = new global::Xamarin.Forms.Xaml.BindingExtension ();
global::Xamarin.Forms.TapGestureRecognizer custom8 = new global::Xamarin.Forms.TapGestureRecognizer ();
global::Xamarin.Forms.Xaml.BindingExtension custom9 = new global::Xamarin.Forms.Xaml.BindingExtension ();
// Font size and family applied to the row label.
double custom10 = DraveRel.Utilities.FontSizes.TopBarSideLabel;
string custom11 = "AvenirNext-Medium";
global::Xamarin.Forms.Xaml.BindingExtension custom12 = new global::Xamarin.Forms.Xaml.BindingExtension ();
global::DraveRel.Core.CustomControls.CustomLabel custom13 = new global::DraveRel.Core.CustomControls.CustomLabel ();
global::Xamarin.Forms.Xaml.BindingExtension custom14 = new global::Xamarin.Forms.Xaml.BindingExtension ();
// Looks up the separator color by resource key at runtime rather than fixing it at creation time.
global::Xamarin.Forms.Xaml.DynamicResourceExtension custom15 = new global::Xamarin.Forms.Xaml.DynamicResourceExtension ();
global::Xamarin.Forms.BoxView custom16 = new global::Xamarin.Forms.BoxView ();
// Row grid that hosts the label, the separator and all tap recognizers.
global::Xamarin.Forms.Grid column_angle1 = new global::Xamarin.Forms.Grid ();
global::Xamarin.Forms.ViewCell custom17 = new global::Xamarin.Forms.ViewCell ();
global::Xamarin.Forms.Internals.NameScope namescope;
// Each cell gets its own name scope, so the name registered below is unique within that row rather
// than clashing across all rows of the list.
namescope = new global::Xamarin.Forms.Internals.NameScope ();
global::Xamarin.Forms.Internals.NameScope.SetNameScope (custom17, namescope);
((global::Xamarin.Forms.Internals.INameScope)namescope).RegisterName ("ViewCell_grid", (column_angle1)); if((column_angle1).StyleId == null) (column_angle1).StyleId = "ViewCell_grid";
// StyleId values act as stable identifiers for the cell, grid, gestures and separator.
custom17.StyleId ="uit_can_compliance_employmentPaperwork_viewcell";
// Places the grid in row 0 of any Grid parent; inside a ViewCell this attached value has no layout
// effect.
column_angle1.SetValue (global::Xamarin.Forms.Grid.RowProperty, 0);
column_angle1.StyleId = "uit_can_compliance_employmentPaperwork_viewcell_grid";
column_angle1.HorizontalOptions = global::Xamarin.Forms.LayoutOptions.FillAndExpand;
column_angle1.VerticalOptions = global::Xamarin.Forms.LayoutOptions.FillAndExpand;
column_angle1.RowSpacing = 0d;
column_angle1.ColumnSpacing = 0d;
// Star widths are proportional: .05 + .9 + .05 = 1.0 star, so on a 400-unit-wide cell with zero
// spacing the columns are 20, 360 and 20 units.
column_angle0.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString(".05*"));
column_angle1.ColumnDefinitions.Add (column_angle0);
implicit1.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString(".9*"));
column_angle1.ColumnDefinitions.Add (implicit1);
custom.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString(".05*"));
column_angle1.ColumnDefinitions.Add (custom);
// Holders for the Binding objects each extension produces; one per bound property below.
global::Xamarin.Forms.BindingBase custom18;
global::Xamarin.Forms.BindingBase custom19;
global::Xamarin.Forms.BindingBase custom20;
global::Xamarin.Forms.BindingBase custom21;
global::Xamarin.Forms.BindingBase custom22;
global::Xamarin.Forms.BindingBase custom23;
global::Xamarin.Forms.BindingBase custom24;
// ProvideValue turns the extension into a Binding; with no path set, the tap's CommandParameter
// becomes the row's data item.
custom18 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)custom1).ProvideValue (null);
custom2.SetBinding (global::Xamarin.Forms.TapGestureRecognizer.CommandParameterProperty, custom18);
custom2.StyleId="uit_can_compliance_employmentPaperwork_tap";
// A single tap on any part of the row calls the page's paperwork handler, with the tapped item
// available as the command parameter.
custom2.Tapped+=root.Employee_PaperWork_link_Clicked;
// Each recognizer fires only for its exact tap count, from 1 here to 4 further down.
custom2.SetValue (global::Xamarin.Forms.TapGestureRecognizer.NumberOfTapsRequiredProperty, 1);
column_angle1.GestureRecognizers.Add (custom2);
custom19 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)custom3).ProvideValue (null);
custom4.SetBinding (global::Xamarin.Forms.TapGestureRecognizer.CommandParameterProperty, custom19);
custom4.StyleId="uit_can_settings_employmentPaperwork_Btn";
// Double, triple and quadruple taps are routed to a separate page handler, each again bound to the
// row item.
custom4.Tapped+=root.NullClicker;
custom4.SetValue (global::Xamarin.Forms.TapGestureRecognizer.NumberOfTapsRequiredProperty, 2);
column_angle1.GestureRecognizers.Add (custom4);
custom20 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)custom5).ProvideValue (null);
custom6.SetBinding (global::Xamarin.Forms.TapGestureRecognizer.CommandParameterProperty, custom20);
custom6.StyleId="uit_can_settings_employmentPaperwork_Btn";
custom6.Tapped+=root.NullClicker;
custom6.SetValue (global::Xamarin.Forms.TapGestureRecognizer.NumberOfTapsRequiredProperty, 3);
column_angle1.GestureRecognizers.Add (custom6);
custom21 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)custom7).ProvideValue (null);
custom8.SetBinding (global::Xamarin.Forms.TapGestureRecognizer.CommandParameterProperty, custom21);
custom8.StyleId="uit_can_settings_employmentPaperwork_Btn";
custom8.Tapped+=root.NullClicker;
custom8.SetValue (global::Xamarin.Forms.TapGestureRecognizer.NumberOfTapsRequiredProperty, 4);
column_angle1.GestureRecognizers.Add (custom8);
// Label sits in the wide middle column, between the two margins.
custom13.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 1);
// The label's AutomationId is built from ExecutorName, so each row gets its own id; an
// ExecutorName of "W4" gives "lbl_ConsentForm_ExecutorName_W4".
custom9.StringFormat = "lbl_ConsentForm_ExecutorName_{0}";
custom9.Path =  "ExecutorName" ;
custom22 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)custom9).ProvideValue (null);
custom13.SetBinding (global::Xamarin.Forms.Element.AutomationIdProperty, custom22);
custom13.SetValue (global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.Transparent);
custom13.SetValue (global::Xamarin.Forms.Label.FontSizeProperty, custom10);
custom13.SetValue (global::Xamarin.Forms.Label.FontFamilyProperty, custom11);
custom13.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
// Input transparency lets taps on the text fall through to the grid's recognizers instead of
// stopping at the label.
custom13.SetValue (global::Xamarin.Forms.VisualElement.InputTransparentProperty, true);
// Long names are cut off at the end with an ellipsis, keeping the row to a single line.
custom13.SetValue (global::Xamarin.Forms.Label.LineBreakModeProperty, global::Xamarin.Forms.LineBreakMode.TailTruncation);
custom12.Path =  "ExecutorName" ;
custom23 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)custom12).ProvideValue (null);
// Displays the item's ExecutorName as the visible text; the same property feeds the AutomationId
// above.
custom13.SetBinding (global::Xamarin.Forms.Label.TextProperty, custom23);
// Opaque text color (alpha 1.0) given as red, green and blue fractions.
custom13.SetValue (global::Xamarin.Forms.Label.TextColorProperty, new global::Xamarin.Forms.Color (0.0, 0.8392156958580017, 0.47843137383461, 1.0));
custom13.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
column_angle1.Children.Add (custom13);
// Separator shares the middle column, so it lines up with the label rather than spanning the
// margins.
custom16.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 1);
// Separator id follows the same pattern as the label, such as "boxVw_ConsentForm_Separator_W4" for
// ExecutorName "W4".
custom14.StringFormat = "boxVw_ConsentForm_Separator_{0}";
custom14.Path =  "ExecutorName" ;
custom24 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)custom14).ProvideValue (null);
custom16.SetBinding (global::Xamarin.Forms.Element.AutomationIdProperty, custom24);
// Resource key the separator's Color follows; the color is read from whichever resource dictionary
// in the ancestor chain defines it.
custom15.Key =  "aircraft-white" ;
global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider xamlServiceProvider6;
xamlServiceProvider6 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider ();
global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider xamlServiceProvider7;
xamlServiceProvider7 = xamlServiceProvider6;
global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider simpleValueTargetProvider3;
global::System.Type type4;
type4 = typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget);
int nLength1;
object[] array2;
// The parent chain is the separator, the grid and the cell in slots 0 to 2, followed by the list's
// ancestors; with two parentValues the array holds five entries, and those two land in slots 3 and
// 4.
array2 = new object[(nLength1 = parentValues.Length) + 3];
// Copying rather than reusing parentValues keeps each cell's chain separate from the shared array.
global::System.Array.Copy (parentValues, 0, array2, 3, nLength1);
array2[0] = custom16;
array2[1] = column_angle1;
array2[2] = custom17;
// Tells the markup extension which object and property it is filling, BoxView.ColorProperty, and
// which name scope to search.
simpleValueTargetProvider3 = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider (array2, global::Xamarin.Forms.BoxView.ColorProperty, namescope);
object iProvideValueTargetProvider;
iProvideValueTargetProvider = simpleValueTargetProvider3;
xamlServiceProvider7.Add (type4, simpleValueTargetProvider3);
// The same target provider also serves reference lookups, so both service types walk the same
// parent chain.
xamlServiceProvider6.Add (typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), iProvideValueTargetProvider);
global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider xamlServiceProvider8;
xamlServiceProvider8 = xamlServiceProvider6;
global::System.Type type5;
type5 = typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver);
global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver xmlNamespaceResolver2;
xmlNamespaceResolver2 = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver ();
xmlNamespaceResolver2.Add ("", "http://xamarin.com/schemas/2014/forms");
xmlNamespaceResolver2.Add ("x", "http://schemas.microsoft.com/winfx/2009/xaml");
xmlNamespaceResolver2.Add ("page", "clr-namespace:Core.Base;assembly=DraveRel");
xmlNamespaceResolver2.Add ("controls", "clr-namespace:DraveRel.Core.CustomControls;assembly=Core");
xmlNamespaceResolver2.Add ("customControls", "clr-namespace:DraveRel.Core.CustomControls");
xmlNamespaceResolver2.Add ("utils", "clr-namespace:DraveRel.Utilities;assembly=Utilities");
xmlNamespaceResolver2.Add ("i18n", "clr-namespace:DraveRel;assembly=DraveRel");
xmlNamespaceResolver2.Add ("converter", "clr-namespace:DraveRel.Converter");
// Maps the markup's namespace prefixes to CLR namespaces and assemblies, so type names used in
// markup can be resolved against this assembly.
xamlServiceProvider8.Add (type5, new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver (xmlNamespaceResolver2, typeof(pm).GetTypeInfo().Assembly));
// Supplies a source position attached to any error the extension raises.
xamlServiceProvider6.Add (typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider (new global::Xamarin.Forms.Xaml.XmlLineInfo (44, 34)));
global::Xamarin.Forms.Internals.DynamicResource dynamicResource2;
// Produces a DynamicResource carrying the key; only its Key is used on the next line.
dynamicResource2 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.Internals.DynamicResource>)custom15).ProvideValue (xamlServiceProvider6);
((global::Xamarin.Forms.Internals.IDynamicResourceHandler)custom16).SetDynamicResource (global::Xamarin.Forms.BoxView.ColorProperty, dynamicResource2.Key);
// One unit tall and pinned to the bottom of the row, so it draws as a thin line under the label.
custom16.HeightRequest = 1d;
custom16.HorizontalOptions = global::Xamarin.Forms.LayoutOptions.FillAndExpand;
custom16.InputTransparent = true;
custom16.StyleId="uit_can_compliance_employmentPaperwork_box";
custom16.VerticalOptions = global::Xamarin.Forms.LayoutOptions.End;
column_angle1.Children.Add (custom16);
// The grid becomes the cell's only content; the cell returned here is what the list view shows for
// one item.
custom17.View = (column_angle1);
return custom17;
}
}
}
}
