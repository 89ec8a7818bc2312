/*
 * Loads the page's XAML markup, binds each named element to a field, and builds a row template for
 * a list of documents. __InitComponentRuntime has to run before any of these fields is used. Each
 * field is filled by a name lookup, and the lookups only succeed after the markup has been loaded
 * into this instance. CreateDocumentItemTemplate is static and shares no state with the page. Its
 * template makes a new cell every time it is instantiated, and each cell reads its text from a
 * DocumentText property on the object set as its binding context.
 */
using Xamarin.Forms;
using Core.Base;

namespace DraveRel.UI.Profile.Views
{
    public partial class i9FormDetails : BaseView
    {
        /// <summary>
        /// Loads the markup and then looks up each named control and stores it in its field. Each
        /// string must match an x:Name in the markup exactly, and each type argument must match
        /// that element's type. If an element is renamed in the markup, the string here has to
        /// change with it.
        /// </summary>
        private void __InitComponentRuntime()
        {
            // This call must stay first. It builds the visual tree and registers the names that
            // every FindByName call below searches. A lookup placed above it would run against a
            // name scope that does not exist yet.
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::DraveRel.UI.Profile.Views.i9FormDetails));
            // The lookups below do not depend on each other, so their order among themselves does
            // not matter. They only need to follow LoadFromXaml. They run top to bottom in the
            // same grouping as the page's sections.
            candi_settings_About_navigationBackground = this.FindByName<global::DraveRel.Core.CustomControls.GradientView>("candi_settings_About_navigationBackground");
            Top_Bar_Grid = this.FindByName<global::Xamarin.Forms.Grid>("Top_Bar_Grid");
            can_i9_form_backbtn_image = this.FindByName<global::DraveRel.Core.CustomControls.IconView>("can_i9_form_backbtn_image");
            can_i9_form_backbtn = this.FindByName<global::DraveRel.Core.CustomControls.AndroidButton>("can_i9_form_backbtn");
            candi_i9_form_headingLabel = this.FindByName<global::DraveRel.Core.CustomControls.CustomLabelBold>("candi_i9_form_headingLabel");
            can_i9_form_issuebtn = this.FindByName<global::DraveRel.Core.CustomControls.AndroidButton>("can_i9_form_issuebtn");
            headcontent1_grid = this.FindByName<global::Xamarin.Forms.Grid>("headcontent1_grid");
            can_headcontent1_box1 = this.FindByName<global::Xamarin.Forms.BoxView>("can_headcontent1_box1");
            can_i9details_headcontent1_label = this.FindByName<global::DraveRel.Core.CustomControls.CustomLabel>("can_i9details_headcontent1_label");
            can_headcontent1_box = this.FindByName<global::Xamarin.Forms.BoxView>("can_headcontent1_box");
            // The employee section fields start here. Each edit icon is looked up separately from
            // the labels it sits next to, so handlers can be attached to the icon alone.
            employee_informationGrid = this.FindByName<global::Xamarin.Forms.Grid>("employee_informationGrid");
            can_i9FormDetails_employeeinfo_edit = this.FindByName<global::DraveRel.Core.CustomControls.IconView>("can_i9FormDetails_employeeinfo_edit");
            can_i9details_personaldetails_label = this.FindByName<global::DraveRel.Core.CustomControls.CustomLabelBold>("can_i9details_personaldetails_label");
            can_i9details_personalfirstname_label = this.FindByName<global::DraveRel.Core.CustomControls.CustomLabel>("can_i9details_personalfirstname_label");
            can_i9details_personalmiddlename_label = this.FindByName<global::DraveRel.Core.CustomControls.CustomLabel>("can_i9details_personalmiddlename_label");
            can_i9details_personallastname_label = this.FindByName<global::DraveRel.Core.CustomControls.CustomLabel>("can_i9details_personallastname_label");
            can_i9details_personalothername_label = this.FindByName<global::DraveRel.Core.CustomControls.CustomLabel>("can_i9details_personalothername_label");
            can_i9details_personaldateofbirth_label = this.FindByName<global::DraveRel.Core.CustomControls.CustomLabel>("can_i9details_personaldateofbirth_label");
            can_i9details_personalemail_label = this.FindByName<global::DraveRel.Core.CustomControls.CustomLabel>("can_i9details_personalemail_label");
            can_i9details_personalmobilenumber_label = this.FindByName<global::DraveRel.Core.CustomControls.CustomLabel>("can_i9details_personalmobilenumber_label");
            can_i9details_address_label = this.FindByName<global::DraveRel.Core.CustomControls.CustomLabelBold>("can_i9details_address_label");
            can_i9details_addressline1_label = this.FindByName<global::DraveRel.Core.CustomControls.CustomLabel>("can_i9details_addressline1_label");
            can_i9details_ssn_label = this.FindByName<global::DraveRel.Core.CustomControls.CustomLabelBold>("can_i9details_ssn_label");
            can_i9details_ssnvalue_label = this.FindByName<global::DraveRel.Core.CustomControls.CustomLabel>("can_i9details_ssnvalue_label");
            employee_attestation_grid_heading = this.FindByName<global::Xamarin.Forms.Grid>("employee_attestation_grid_heading");
            can_headcontent2_box1 = this.FindByName<global::Xamarin.Forms.BoxView>("can_headcontent2_box1");
            can_i9details_headcontent2_label = this.FindByName<global::DraveRel.Core.CustomControls.CustomLabel>("can_i9details_headcontent2_label");
            can_headcontent2_box = this.FindByName<global::Xamarin.Forms.BoxView>("can_headcontent2_box");
            citizenship_content_grid = this.FindByName<global::Xamarin.Forms.Grid>("citizenship_content_grid");
            can_i9FormDetails_citizenship_edit = this.FindByName<global::DraveRel.Core.CustomControls.IconView>("can_i9FormDetails_citizenship_edit");
            citizenship_content_label = this.FindByName<global::DraveRel.Core.CustomControls.CustomLabelBold>("citizenship_content_label");
            lawful_residence_content_grid = this.FindByName<global::Xamarin.Forms.Grid>("lawful_residence_content_grid");
            can_i9FormDetailslawfulresidence_edit = this.FindByName<global::DraveRel.Core.CustomControls.IconView>("can_i9FormDetailslawfulresidence_edit");
            citizenship_lawful_label = this.FindByName<global::DraveRel.Core.CustomControls.CustomLabelBold>("citizenship_lawful_label");
            lawful_alien_number_label = this.FindByName<global::DraveRel.Core.CustomControls.CustomLabel>("lawful_alien_number_label");
            alien_content_grid = this.FindByName<global::Xamarin.Forms.Grid>("alien_content_grid");
            can_i9FormDetails_edit_aliencontent = this.FindByName<global::DraveRel.Core.CustomControls.IconView>("can_i9FormDetails_edit_aliencontent");
            alient_conten_heading_label = this.FindByName<global::DraveRel.Core.CustomControls.CustomLabelBold>("alient_conten_heading_label");
            can_i9_expiry_label = this.FindByName<global::DraveRel.Core.CustomControls.CustomLabel>("can_i9_expiry_label");
            can_foregin_passport_label = this.FindByName<global::DraveRel.Core.CustomControls.CustomLabel>("can_foregin_passport_label");
            can_country_issurance_label = this.FindByName<global::DraveRel.Core.CustomControls.CustomLabel>("can_country_issurance_label");
            headcontent3_grid = this.FindByName<global::Xamarin.Forms.Grid>("headcontent3_grid");
            can_headcontent3_box1 = this.FindByName<global::Xamarin.Forms.BoxView>("can_headcontent3_box1");
            can_i9details_headcontent3_label = this.FindByName<global::DraveRel.Core.CustomControls.CustomLabel>("can_i9details_headcontent3_label");
            can_headcontent3_box = this.FindByName<global::Xamarin.Forms.BoxView>("can_headcontent3_box");
            data3_grid = this.FindByName<global::Xamarin.Forms.Grid>("data3_grid");
            // This is the one list control the lookups resolve. It uses the same FindByName call
            // as the plain labels around it.
            can_i9details = this.FindByName<global::DraveRel.Core.CustomControls.MyListView>("can_i9details");
            headcontent4_grid = this.FindByName<global::Xamarin.Forms.Grid>("headcontent4_grid");
            can_headcontent4_box1 = this.FindByName<global::Xamarin.Forms.BoxView>("can_headcontent4_box1");
            can_i9details_headcontent4_label = this.FindByName<global::DraveRel.Core.CustomControls.CustomLabel>("can_i9details_headcontent4_label");
            can_headcontent4_box2 = this.FindByName<global::Xamarin.Forms.BoxView>("can_headcontent4_box2");
            data4_grid = this.FindByName<global::Xamarin.Forms.Grid>("data4_grid");
            can_i9FormDetails_representative_edit = this.FindByName<global::DraveRel.Core.CustomControls.IconView>("can_i9FormDetails_representative_edit");
            can_i9details_repdetails_label = this.FindByName<global::DraveRel.Core.CustomControls.CustomLabelBold>("can_i9details_repdetails_label");
            can_i9details_firstname_label = this.FindByName<global::DraveRel.Core.CustomControls.CustomLabel>("can_i9details_firstname_label");
            can_i9details_lastname_label = this.FindByName<global::DraveRel.Core.CustomControls.CustomLabel>("can_i9details_lastname_label");
            can_i9details_email_label = this.FindByName<global::DraveRel.Core.CustomControls.CustomLabel>("can_i9details_email_label");
            can_i9details_mobilenumber_label = this.FindByName<global::DraveRel.Core.CustomControls.CustomLabel>("can_i9details_mobilenumber_label");
            gotit_button_grid = this.FindByName<global::Xamarin.Forms.Grid>("gotit_button_grid");
            // This is the last lookup. After this line, every field assigned above refers to the
            // live control built from the markup.
            can_i9details_bottom_btn = this.FindByName<global::DraveRel.Core.CustomControls.AndroidButton>("can_i9details_bottom_btn");
        }

        /// <summary>
        /// Returns a DataTemplate that builds one list row with a single bold title label. The
        /// method is static, so it touches no page field, and every call returns a separate
        /// template object.
        /// </summary>
        private static DataTemplate CreateDocumentItemTemplate()
        {
            // The factory lambda runs once for each cell the list creates from this template.
            // Controls declared inside it are therefore never shared between rows.
            return new DataTemplate(() =>
            {
                // InputTransparent lets taps pass through the label to the cell beneath it.
                // WordWrap makes a long document title grow onto more lines, and
                // MinimumHeightRequest of 20 keeps a short title from collapsing below that
                // height.
                var docTitle = new global::DraveRel.Core.CustomControls.CustomLabelBold
                {
                    // Every row gets this same StyleId, so it cannot tell rows apart. The
                    // AutomationId binding below gives each row its own identifier.
                    StyleId = "can_I9_formdetails_docTitle",
                    InputTransparent = true,
                    MinimumHeightRequest = 20,
                    FontFamily = "AvenirNext-DemiBold",
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    TextColor = Color.FromRgb(25, 29, 31),
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    FontSize = 15,
                    Margin = new Thickness(0, 0, 0, 2.5),
                    FontAttributes = FontAttributes.Bold,
                    LabelFontStyle = global::DraveRel.Core.CustomControls.FontStyle.DemiBold,
                    BackgroundColor = Color.Transparent,
                    LineBreakMode = LineBreakMode.WordWrap
                };
                // The path is resolved against the cell's binding context, which the list sets
                // from the item being shown. The label's text therefore follows that item's
                // DocumentText.
                docTitle.SetBinding(Label.TextProperty, "DocumentText");
                // The stringFormat puts the bound value into the pattern. For example, a
                // DocumentText of "Passport" gives the AutomationId
                // "lbl_i9FormDetails_Document_Passport". Two items with the same DocumentText get
                // the same AutomationId.
                docTitle.SetBinding(Element.AutomationIdProperty, new Binding("DocumentText", stringFormat: "lbl_i9FormDetails_Document_{0}"));

                // A spacing of zero keeps the stack from adding gaps. The label's 2.5 bottom
                // margin is then the only space under the title.
                var docStack = new StackLayout { Spacing = 0 };
                docStack.Children.Add(docTitle);

                // Row and column spacing are both zero and there is only one child, so the stack
                // fills row 0, column 0 with no extra inset. The transparent background lets the
                // list's own background show through.
                var cellGrid = new Grid
                {
                    StyleId = "ViewCell_grid",
                    BackgroundColor = Color.Transparent,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    RowSpacing = 0,
                    ColumnSpacing = 0
                };
                cellGrid.Children.Add(docStack);

                // The grid is wrapped in a ViewCell because the list takes cells, not bare views.
                // The factory returns a new cell on every run.
                return new ViewCell { View = cellGrid };
            });
        }
    }
}
