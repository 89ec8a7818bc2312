/*
 * Hosts a slide-out menu page as the drawer and swaps the detail page when a menu item is chosen.
 * Both constructors run Intialize, which builds the menu, wires its selection event to
 * OnSlideOutItemSelected and hooks drawer opening and closing to a badge refresh. Choosing an item
 * creates a page of its TargetType inside a new NavigationPage, stores this page in App.mdpage,
 * then closes the drawer.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DraveRel.Core;
using DraveRel.Candidate.UI.Profile.Views;
using DraveRel.Candidate.UI.DashBoard.ViewModels;
using System.Threading.Tasks;

namespace DraveRel.Candidate.UI.DashBoard.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MasterDetail : MasterDetailPage
    {
        SlideOutMenu masterPage;

        public MasterDetail()
        {    
            InitializeComponent();
            Intialize();
        }

        public MasterDetail(Page detailPage)
        {
            // Detail is assigned before Intialize runs because Intialize sets a bar color on
            // Detail.
            Detail = new NavigationPage(detailPage);
            Intialize();
        }

        public void Intialize()
        {
            masterPage = new SlideOutMenu();

            NavigationPage.SetHasNavigationBar(this, false);

            masterPage.OnMenuItemSelected += OnSlideOutItemSelected;

            Master = masterPage;

            Detail.SetValue(NavigationPage.BarTextColorProperty, Color.White);

            IsPresentedChanged += Handle_IsPresentedChanged;

        }

        void Handle_IsPresentedChanged(object sender, EventArgs e)
        {
            try
            {
                // Runs whenever the drawer opens or closes; failures are logged, not rethrown.
                SlideOutMenuVM.Instance().UpdateBadge();
            }
            catch(Exception ex){
                Logger.Log("SlideOutMenu: Updating RSVP count", ex);
            }
        }

        private void OnSlideOutItemSelected(object sender, SlideOutTemplateItem item)
        {
            try
            {
                // A null item skips the page swap but still closes the drawer.
                if (item != null)
                {
                    // TargetType must derive from Page and have a public parameterless
                    // constructor, or creation or the cast throws and is logged below.
                    Detail = new NavigationPage((Page)Activator.CreateInstance(item.TargetType));
                    Detail.SetValue(NavigationPage.BarTextColorProperty, Color.White);
                    App.mdpage = this;
                }

                closeDrawer();
            }
            catch (Exception ex)
            {
                Logger.Log("Ignored Exception", ex);
            }
        }

        void closeDrawer()
        {        
            if (Device.RuntimePlatform == Device.Android)
            {
                // On Android the close waits 30 ms on a background task, then sets IsPresented on
                // the main thread, where UI properties must change.
                Task.Run(async () =>
                {
                    try
                    {
                        await Task.Delay(30);
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            IsPresented = false;
                        });
                    }
                    catch (Exception ex)
                    {
                        Logger.Log("SlideOutmenuItemClick", ex);
                    }
                });
            }
            else
            {
                // Other platforms close the drawer at once on the calling thread.
                IsPresented = false;
            }
        }
    }
}
