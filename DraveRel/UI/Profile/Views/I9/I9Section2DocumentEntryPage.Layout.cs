/*
 * Builds the I-9 Section 2 document entry page in code. A toolbar is bound to the back, exit and
 * help commands. Below it, a scroll view holds one field group per document list and then the next
 * button. DocumentFields makes each group from two inputs: a name prefix, used for StyleIds and
 * picker properties, and a path under Section2, used for values and error messages. Each group
 * stays hidden unless Section2.ProvidedDocsType equals its list. The number-only second List A
 * document sits inside the List A group, so it shows only when that group is visible and its own
 * title test also passes.
 */
using DraveRel.Converter;
using DraveRel.Enums;
using DraveRel.UI.Controls;
using Xamarin.Forms;

namespace DraveRel.UI.Profile.Views.I9
{
    /// <summary>
    /// The page's layout, built in code because neither XAML version of the page compiles: the
    /// toolbar, then the fields of the first List A document (with the number of a number-only
    /// second one) or of the List B and List C documents (whichever ProvidedDocsType chose), then
    /// the next button.
    /// </summary>
    public partial class I9Section2DocumentEntryPage
    {
        private I9ToolbarControl NavigationBarControl;

        private void InitializeComponent()
        {
            NavigationBarControl = new I9ToolbarControl { Padding = new Thickness(10) };
            NavigationBarControl.SetBinding(I9ToolbarControl.BackButtonCommandProperty, "BackButtonCommand");
            NavigationBarControl.SetBinding(I9ToolbarControl.ExitCommandProperty, "ExitCommand");
            NavigationBarControl.SetBinding(I9ToolbarControl.HelpCommandProperty, "ShowHelpFlyoutCommand");

            var next = new NextActionButtonControl { HorizontalOptions = LayoutOptions.End };
            next.SetBinding(NextActionButtonControl.CommandProperty, "NextStepCommand");

            var listA = DocumentFields("ListADoc1", "Section2.ListADoc1", Section2ProvidingDocTypeEnum.ListA);
            var listADoc2Number = new Entry { StyleId = "ListADoc2DocNumberEntry", Placeholder = "Document number" };
            listADoc2Number.SetBinding(Entry.TextProperty, "Section2.ListADoc2.DocNumber.Value", BindingMode.TwoWay);
            var listADoc2 = new StackLayout { Children = { listADoc2Number, Bound("Section2.ListADoc2.DocNumber.ErrorMessage") } };
            listADoc2.SetBinding(IsVisibleProperty, new Binding("Section2.ListADoc2.Title.Value", converter: new ValueEqualsConverter(), converterParameter: I9ListADocTitleEnum.DocNumberOnly));
            listA.Children.Add(listADoc2);
            var listB = DocumentFields("ListBDoc", "Section2.ListBDoc", Section2ProvidingDocTypeEnum.ListBandC);
            var listC = DocumentFields("ListCDoc", "Section2.ListCDoc", Section2ProvidingDocTypeEnum.ListBandC);

            Content = new StackLayout
            {
                Children = { NavigationBarControl, new ScrollView { Content = new StackLayout { Padding = new Thickness(20), Children = { listA, listB, listC, next } } } }
            };
        }

        private static StackLayout DocumentFields(string name, string path, Section2ProvidingDocTypeEnum shownFor)
        {
            var issuingAuthority = new Picker { StyleId = name + "IssuingAuthorityPicker" };
            issuingAuthority.SetBinding(Picker.ItemsSourceProperty, name + "IssuingAuthOptions");
            issuingAuthority.SetBinding(Picker.SelectedIndexProperty, name + "IssuingAuthSelectedIndex", BindingMode.TwoWay);
            var docNumber = new Entry { StyleId = name + "DocNumberEntry", Placeholder = "Document number" };
            docNumber.SetBinding(Entry.TextProperty, path + ".DocNumber.Value", BindingMode.TwoWay);
            var expirationDate = new I9DateFieldControl { StyleId = name + "ExpirationDatePicker" };
            expirationDate.SetBinding(I9DateFieldControl.DateProperty, path + ".ExpirationDate.Value", BindingMode.TwoWay);
            expirationDate.SetBinding(I9DateFieldControl.ErrorMessageProperty, path + ".ExpirationDate.ErrorMessage");

            var layout = new StackLayout { Children = { Bound(path + ".Title.Value"), issuingAuthority, Bound(path + ".IssuingAuthority.ErrorMessage"), docNumber, Bound(path + ".DocNumber.ErrorMessage"), expirationDate } };
            // ValueEqualsConverter receives shownFor as its parameter, and the List B and List C
            // groups share ListBandC, so they appear and disappear together.
            layout.SetBinding(IsVisibleProperty, new Binding("Section2.ProvidedDocsType", converter: new ValueEqualsConverter(), converterParameter: shownFor));
            return layout;
        }

        private static Label Bound(string path)
        {
            var label = new Label();
            label.SetBinding(Label.TextProperty, path);
            return label;
        }
    }
}
