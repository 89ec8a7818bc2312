/*
 * Turns a list of point rules into bindable rows for a "how to earn points" list. Each row copies
 * the rule's id, description and value. Rows alternate their background by position, and the point
 * value's sign picks its text color. The color helpers are public and pure, so they can also be
 * used outside the constructor.
 */
using System;
using System.Collections.ObjectModel;
using Core.Base;
using DraveRel.Candidate.ServiceModels;
using DraveRel.UI.Theming;
using DraveRel.Utilities;
using Xamarin.Forms;

namespace DraveRel.UI.Profile.ViewModels
{
    public class HowToEarnPointsVM : BaseViewModel
    {
        ObservableCollection<EarnPointsModel> pointDetails;

        /// <summary>
        /// A null source gives an empty, non-null PointDetails collection. The loop index is passed
        /// to SetBgColor so that striping follows the source order.
        /// </summary>
        public HowToEarnPointsVM(ObservableCollection<PointDetails> earnPointsDetails)
        {
            PointDetails = new ObservableCollection<EarnPointsModel>();
            if (earnPointsDetails != null)
            {
                for (int i = 0; i < earnPointsDetails.Count; i++)
                {
                    var model = new EarnPointsModel()
                    {
                        Id = earnPointsDetails[i].id,
                        Description = earnPointsDetails[i].description,
                        Point = earnPointsDetails[i].value,
                        BgColor = SetBgColor(i),
                        PointsColor = SetPointsColor(earnPointsDetails[i].value)
                    };
                    PointDetails.Add(model);
                }
            }
        }

        /// <summary>
        /// Even indexes (0, 2, 4…) get the alternate rewards background, and odd ones get white, so
        /// the first row is always the tinted one.
        /// </summary>
        public Color SetBgColor(int index)
        {
            Color bgColor = Color.White;
            if (index % 2 == 0)
            {
                bgColor = Colors.RewardsListAlternateBackgroundColor;
            }
            return bgColor;
        }

        /// <summary>
        /// Parses the value with Convert.ToInt32. Negative values such as "-5" get salmon, while
        /// zero and positive values get verditer. A null string parses as 0. Non-numeric text
        /// throws FormatException, which escapes the constructor.
        /// </summary>
        public Color SetPointsColor(String pointsValue)
        {
            Color pointColor = ResourceManager.Instance.GetColor("verditer");
            if (Convert.ToInt32(pointsValue) < 0)
            {
                pointColor = ResourceManager.Instance.GetColor("salmon");
            }
            return pointColor;
        }

        public ObservableCollection<EarnPointsModel> PointDetails
        {
            get { return pointDetails; }
            set { pointDetails = value; OnPropertyChanged("PointDetails"); }
        }
    }

    /// <summary>
    /// One display row. Each setter raises PropertyChanged only when the value actually changes.
    /// </summary>
    public class EarnPointsModel : BaseViewModel
    {
        int id;
        String description;
        String point;
        Color bgColor;
        Color pointsColor;

        public int Id
        {
            get { return id; }
            set
            {
                if (id != value)
                {
                    id = value;
                    OnPropertyChanged("Id");
                }
            }
        }

        public String Description
        {
            get { return description; }
            set
            {
                if (description != value)
                {
                    description = value;
                    OnPropertyChanged("Description");
                }
            }
        }

        public String Point
        {
            get { return point; }
            set
            {
                if (point != value)
                {
                    point = value;
                    OnPropertyChanged("Point");
                }
            }
        }

        public Color BgColor
        {
            get { return bgColor; }
            set
            {
                if (bgColor != value)
                {
                    bgColor = value;
                    OnPropertyChanged("BgColor");
                }
            }
        }

        public Color PointsColor
        {
            get { return pointsColor; }
            set
            {
                if (pointsColor != value)
                {
                    pointsColor = value;
                    OnPropertyChanged("PointsColor");
                }
            }
        }
    }
}
