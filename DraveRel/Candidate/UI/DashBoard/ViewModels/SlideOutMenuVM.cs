/*
 * Builds and holds the side navigation menu for the candidate dashboard as one shared view model.
 * Instance creates it on first call. The constructor fills Slideoutlist with eight entries, each
 * pairing a localized title and an icon with a target page type and an ItemPageType tag, then
 * sizes the menu rows from the screen height. Badge counts come from
 * ActiveCandidateDashboardService: they are read once when the list is built, and UpdateBadge
 * refreshes them later by finding entries by their tag and changing them in place rather than
 * rebuilding the list.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Collections.Generic;
using Core.Base;
using DraveRel.Candidate.Business;
using DraveRel.Core;
using DraveRel.Utilities;
using Utilities;

namespace DraveRel.Candidate.UI.DashBoard.ViewModels
{
    public class SlideOutMenuVM : BaseViewModel
    {
        /// <summary>
        /// Set only by Instance, so after the first call every caller shares the same menu and the
        /// same item objects.
        /// </summary>
        public static SlideOutMenuVM slideOutViewModelInstance;
        List<ItemPageType> pagesToBeHidden = new List<ItemPageType>();
        ObservableCollection<SlideOutTemplateItem> _slideoutlist;

        /// <summary>
        /// Assigning a new collection raises a change notification for bound views, while adding or
        /// removing items goes through the ObservableCollection's own notifications.
        /// </summary>
        public ObservableCollection<SlideOutTemplateItem> Slideoutlist
        {
            get
            {
                return _slideoutlist;
            }

            set
            {
                _slideoutlist = value;
                OnPropertyChanged("Slideoutlist");
            }
        }

        /// <summary>
        /// Write-only. The stored list is replaced when the ProfileService refresh flag is set or
        /// when the new list differs from the current one in content or order. The flag is cleared
        /// here, so one forced refresh is used up per set.
        /// </summary>
        public List<ItemPageType> PagesToBeHidden
        {
            set
            {
                if (ProfileService.SlideOutListRefresh || !pagesToBeHidden.SequenceEqual(value))
                {
                    ProfileService.SlideOutListRefresh = false;
                    pagesToBeHidden = value;
                }
            }
        }

        // Constants for all the items in menu

        const string Navbar_Dashboard = "dashboard.png";
        const string Navbar_MyProfile = "my_profile.png";
        const string Navbar_JobOffers = "job_offers.png";
        const string Navbar_MyShifts = "\ue916";
        const string Navbar_MyEarnings = "MyEarnings.png";
        const string Navbar_Chats = "ChatSlideOutIcon.png";

        int _rowHeight;

        /// <summary>
        /// Row height in the units of App.ScreenHeight. The setter raises a notification only when
        /// the value actually changes.
        /// </summary>
        public int RowHeightMenu
        {
            get
            {
                return _rowHeight;
            }
            set
            {
                if(_rowHeight != value)
                {
                    _rowHeight = value;
                    OnPropertyChanged("RowHeight");
                }
            }
        }

        /// <summary>
        /// Constructor of SlideOutMenuVM
        /// </summary>
        private SlideOutMenuVM()
        {
            // The collection must exist before GenerateSlideOutList runs, because that method
            // clears it and adds to it directly.
            Slideoutlist = new ObservableCollection<SlideOutTemplateItem>();
            GenerateSlideOutList();
            // Row height is computed only once, here. A later change in screen height is not
            // picked up unless RowHeightMenu is set again.
            RowHeightMenu = CalculateRowHieght();
        }

        /// <summary>
        /// Get the instance only if already not present.
        /// </summary>
        public static SlideOutMenuVM Instance()
        {
            if (slideOutViewModelInstance == null)
            {
                slideOutViewModelInstance = new SlideOutMenuVM();
            }
            return slideOutViewModelInstance;
        }

        /// <summary>
        /// Calculates the row height
        /// </summary>
        private int CalculateRowHieght()
        {
            try
            {
                double height = (double)0.58 * App.ScreenHeight;             // taking 58% of screen since buttons occupies only 58% of total height.
                // A height of 10 or less, such as a screen height of 0, falls through to the fixed
                // default of 50.
                if (height > 10)
                {
                    // Divides the menu area into seven rows. For a screen height of 800: 0.58 ×
                    // 800 = 464, and 464 / 7 ≈ 66.3, which Convert.ToInt32 rounds to 66.
                    int rowHeight = Convert.ToInt32(height / 7);
                    return rowHeight;
                }
            }
            catch (Exception ex)
            {
                Logger.Log("CalculateRowHieght", ex, AppLogLevel.Error, ErrorInducedIn.ViewModel, false, string.Empty);
            }
            // Also reached after an exception is logged, so the caller always gets a usable
            // height.
            return 50;
        }

        /// <summary>
        /// Method to configure Slide out menu list 
        /// </summary>
        private void GenerateSlideOutList()
        {
            // Clearing first keeps the list from gaining duplicate entries if it is built again.
            Slideoutlist.Clear();
            Slideoutlist.Add(new SlideOutTemplateItem
            {
                Title = Localize.GetString("res_cand_dashboard"),
                IconSource = Navbar_Dashboard,
                TargetType = typeof(Views.ActiveCandidateDashboard),
                pageType = ItemPageType.DashBoard,
                IsBadgeVisible = false
            });

            Slideoutlist.Add(new SlideOutTemplateItem
            {
                Title = Localize.GetString("res_cand_myprofile"),
                IconSource = Navbar_MyProfile,
                TargetType = typeof(Views.CandidateProfilePage),
                pageType = ItemPageType.Profile,
                IsBadgeVisible = false
            });

            // Each badge getter is called twice per item, once for visibility and once for the
            // text. A badge shows only when its count is above zero.
            Slideoutlist.Add(new SlideOutTemplateItem
            {
                Title = Localize.GetString("res_cand_joboffers"),
                IconSource = Navbar_JobOffers,
                TargetType = typeof(DraveRel.Candidate.UI.JobOffers.Views.JobMatches),
                pageType = ItemPageType.JobOffers,
                IsBadgeVisible = ActiveCandidateDashboardService.Instance().GetValueOfOfferBadgeCount() > 0,
                BadgeCount = ActiveCandidateDashboardService.Instance().GetValueOfOfferBadgeCount().ToString()
            });

            // This is the only entry that sets Scale, enlarging its icon to 1.2 times.
            Slideoutlist.Add(new SlideOutTemplateItem
            {
                Title = Localize.GetString("res_cand_myshift"),
                IconSource = Navbar_MyShifts,
                TargetType = typeof(DraveRel.UI.Timesheets.Views.MyShiftPage),
                pageType = ItemPageType.MyShifts,
                IsBadgeVisible = ActiveCandidateDashboardService.Instance().GetValueOfShiftBadgeCount() > 0,
                BadgeCount = ActiveCandidateDashboardService.Instance().GetValueOfShiftBadgeCount().ToString(),
                Scale = 1.2
            });

            Slideoutlist.Add(new SlideOutTemplateItem
            {
                Title = Localize.GetString("res_cand_my_Earnings", string.Empty),
                IconSource = Navbar_MyEarnings,
                TargetType = typeof(DraveRel.UI.Profile.Views.PaySlip),
                pageType = ItemPageType.PaySlip,
                IsBadgeVisible = false
            });

            Slideoutlist.Add(new SlideOutTemplateItem
            {
                            Title = Localize.GetString("res_candi_chat_chattext", string.Empty),
                            IconSource = Navbar_Chats,
                            TargetType = typeof(DraveRel.Candidate.UI.Chat.Views.ChatList),
                            pageType = ItemPageType.Chat,
                IsBadgeVisible = ActiveCandidateDashboardService.Instance().GetValueOfChatBadgeCount() > 0,
                BadgeCount = ActiveCandidateDashboardService.Instance().GetValueOfChatBadgeCount().ToString()
            });

            Slideoutlist.Add(new SlideOutTemplateItem
            {
                Title = Localize.GetString("res_cand_settings", string.Empty),
                IconSource = "navbar_settings.svg",
                TargetType = typeof(UI.CandidateSettings.Views.CandidateSettings),
                pageType = ItemPageType.Settings,
                IsBadgeVisible = false
            });
            // IsBadgeVisible is not set here, so this entry keeps the property's default value.
            Slideoutlist.Add(new SlideOutTemplateItem
            {
                Title = Localize.GetString("res_cand_support_heading", string.Empty),
                IconSource = "navbar_help.svg",
                TargetType = typeof(DraveRel.UI.CandidateSettings.Views.SupportPage),
                pageType = ItemPageType.SupportScreen
            });
        }

        /// <summary>
        /// Updates the badges count in slide out menu list.
        /// </summary>
        public void UpdateBadge()
        {
            // Counts are refreshed in the service before they are read. Without this step, the
            // menu would keep showing the values from the service's last refresh.
            ActiveCandidateDashboardService.Instance().SetBadgeCount();
            int offerBadgeCount = ActiveCandidateDashboardService.Instance().GetValueOfOfferBadgeCount();
            int shiftBadgeCount = ActiveCandidateDashboardService.Instance().GetValueOfShiftBadgeCount();
            int chatsBadgeCount = ActiveCandidateDashboardService.Instance().GetValueOfChatBadgeCount();
            // A negative count skips the update, leaving that entry's previous badge text and
            // visibility unchanged. A count of zero sets the text to "0" but hides the badge.
            if (offerBadgeCount >= 0)
            {
                // Entries are matched by pageType rather than by position, so reordering the list
                // does not break updates. The existing objects are changed in place rather than
                // replaced.
                foreach (SlideOutTemplateItem items in Slideoutlist.Where(t => t.pageType == ItemPageType.JobOffers))
                {
                    items.BadgeCount = offerBadgeCount.ToString();
                    items.IsBadgeVisible = offerBadgeCount > 0;
                }
            }
            if (shiftBadgeCount >= 0)
            {
                foreach (SlideOutTemplateItem items in Slideoutlist.Where(t => t.pageType == ItemPageType.MyShifts))
                {
                    items.BadgeCount = shiftBadgeCount.ToString();
                    items.IsBadgeVisible = shiftBadgeCount > 0;
                }
            }
            if (chatsBadgeCount >= 0)
            {
                foreach (SlideOutTemplateItem items in Slideoutlist.Where(t => t.pageType == ItemPageType.Chat))
                {
                    items.BadgeCount = chatsBadgeCount.ToString();
                    items.IsBadgeVisible = chatsBadgeCount > 0;
                }
            }
        }
    }
}
